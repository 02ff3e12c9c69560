/*
 * Declares an empty Unit class that imports data-model Core, LineCapSettings and WinForms.
 */
namespace FendaTor.MindPad.Gui.LineCapAdjustForm;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Utils.LineCapSettings;
using System.Windows.Forms;
using static FendaTor.MindPad.DataModel.Core.Unit;

public class Unit
{
}
