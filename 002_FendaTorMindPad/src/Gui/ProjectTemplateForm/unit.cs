/*
 * Declares an empty Unit class that imports WinForms and the Delphi runtime.
 */
namespace FendaTor.MindPad.Gui.ProjectTemplateForm;

using System.Windows.Forms;
using static Borland.Delphi.Unit;

public class Unit
{
}
