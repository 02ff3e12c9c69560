/*
 * Declares an empty Unit class in this namespace, bringing WinForms, the RegForm unit and Delphi
 * shell and Windows units into scope.
 */
namespace FendaTor.MindPad.Gui.AboutForm;


using FendaTor.MindPad.Gui.RegForm;
using Borland.Vcl.ShellAPI;
using System.Windows.Forms;
using static FendaTor.MindPad.Gui.RegForm.Unit;
using static Borland.Delphi.Unit;
using static Borland.Vcl.Windows.Unit;
using static Borland.Vcl.ShellAPI.Unit;

public class Unit
{
}
