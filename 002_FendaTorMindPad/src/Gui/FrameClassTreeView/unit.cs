/*
 * Declares an empty Unit class that imports data-model Core and WinForms.
 */
namespace FendaTor.MindPad.Gui.FrameClassTreeView;

using FendaTor.MindPad.DataModel.Core;
using System.Windows.Forms;
using static FendaTor.MindPad.DataModel.Core.Unit;
using static Borland.Delphi.Unit;

public class Unit
{
}
