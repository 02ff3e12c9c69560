/*
 * Declares an empty Unit class that imports data-model Core, resources and WinForms.
 */
namespace FendaTor.MindPad.Gui.FindReplaceForm;

using FendaTor.MindPad.DataModel.Core;
using System.Resources;
using System.Windows.Forms;
using static FendaTor.MindPad.DataModel.Core.Unit;
using static Borland.Delphi.Unit;

public class Unit
{
}
