/*
 * Declares an empty Unit class that imports data-model Core, BaseViews, Controls, Globals and the
 * Delphi runtime.
 */
namespace FendaTor.MindPad.Gui.ViewBuilder;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.BaseViews;
using FendaTor.MindPad.Gui.Controls;
using FendaTor.MindPad.Gui.Globals;
using static Borland.Delphi.Unit;
using static FendaTor.MindPad.DataModel.Core.Unit;

public class Unit
{
}
