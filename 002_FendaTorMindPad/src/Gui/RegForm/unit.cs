/*
 * Declares an empty Unit class that imports WinForms plus the Delphi shell and Windows units.
 */
namespace FendaTor.MindPad.Gui.RegForm;

using System.Windows.Forms;
using static Borland.Delphi.Unit;
using static Borland.Vcl.ShellAPI.Unit;
using static Borland.Vcl.Windows.Unit;

public class Unit
{
}
