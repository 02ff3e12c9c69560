/*
 * Declares an empty Unit class that statically imports the data-model Core and Organization units.
 */
namespace FendaTor.MindPad.Gui.ModelTreeView;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Organization;
using static FendaTor.MindPad.DataModel.Core.Unit;
using static FendaTor.MindPad.DataModel.Organization.Unit;

public class Unit
{
}
