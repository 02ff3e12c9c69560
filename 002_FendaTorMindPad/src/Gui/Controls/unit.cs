/*
 * Declares an empty Unit class with no fields or methods, so it keeps no state; its imports span
 * BaseViews, ViewBuilder, Globals and WinForms.
 */
namespace FendaTor.MindPad.Gui.Controls;

using FendaTor.MindPad.Gui.BaseViews;
using FendaTor.MindPad.Gui.ViewBuilder;
using FendaTor.MindPad.DataModel.Core;
using FendaTor.MindPad.Gui.Globals;
using Borland.VclRtl;
using System.Drawing.Text;
using System.Windows.Forms;
using static FendaTor.MindPad.DataModel.Core.Unit;
using static FendaTor.MindPad.Gui.Globals.Unit;
using static Borland.Vcl.Windows.Unit;
using static Borland.Delphi.Unit;

public class Unit
{
}
