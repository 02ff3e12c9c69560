/*
 * Declares an empty Unit class that imports Commands, UndoMan, SysUtils and the data-model Core,
 * Organization and Types statics.
 */
namespace FendaTor.MindPad.Gui.TypeDescriptors;

using FendaTor.MindPad.Gui.Commands;
using FendaTor.MindPad.Gui.UndoMan;
using Borland.Vcl.SysUtils;
using static FendaTor.MindPad.DataModel.Core.Unit;
using static FendaTor.MindPad.DataModel.Organization.Unit;
using static FendaTor.MindPad.DataModel.Types.Unit;
using static Borland.Vcl.SysUtils.Unit;

public class Unit
{
}
