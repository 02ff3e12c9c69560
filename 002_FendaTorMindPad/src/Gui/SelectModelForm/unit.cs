/*
 * Declares an empty Unit class that holds no state and imports the data-model Core and
 * Organization units, ModelTreeView, resources, WinForms and the Delphi runtime.
 */
namespace FendaTor.MindPad.Gui.SelectModelForm;

using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.DataModel.Organization;
using FendaTor.MindPad.Gui.ModelTreeView;
using System.Resources;
using System.Windows.Forms;
using static FendaTor.MindPad.DataModel.Core.Unit;
using static FendaTor.MindPad.DataModel.Organization.Unit;
using static Borland.Delphi.Unit;
using static Borland.Delphi.System.Unit;

public class Unit
{
}
