/*
 * Declares an empty Unit class that imports data-model Core, TypeDescriptors and WinForms.
 */
namespace FendaTor.MindPad.Gui.Commands;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.TypeDescriptors;
using System.Windows.Forms;
using static FendaTor.MindPad.DataModel.Core.Unit;

public class Unit
{
}
