/*
 * Declares an empty Unit class that imports data-model Core and Commands.
 */
namespace FendaTor.MindPad.Gui.UndoMan;


using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.Commands;
using static FendaTor.MindPad.DataModel.Core.Unit;

public class Unit
{
}
