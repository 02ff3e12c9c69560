/*
 * Declares an empty Unit class; its imports expose the data-model Core and FrameClassTreeView
 * members statically.
 */
namespace FendaTor.MindPad.Gui.BrowseFrameClassForm;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.FrameClassTreeView;
using static Borland.Delphi.Unit;
using static FendaTor.MindPad.DataModel.Core.Unit;
using static FendaTor.MindPad.Gui.FrameClassTreeView.Unit;

public class Unit
{
}
