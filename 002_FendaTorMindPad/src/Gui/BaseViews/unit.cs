/*
 * Declares an empty Unit class, bringing the data-model Core and Types, Globals, Controls and
 * LineCapSettings into scope.
 */
namespace FendaTor.MindPad.Gui.BaseViews;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Types;
using static FendaTor.MindPad.DataModel.Core.Unit;
using FendaTor.MindPad.Gui.Globals;
using FendaTor.MindPad.Gui.Controls;
using FendaTor.MindPad.Utils.LineCapSettings;

public class Unit
{
}
