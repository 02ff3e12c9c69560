/*
 * Declares an empty Unit class; its imports reach the VsaEngine and DataModel.Scripting units,
 * WinForms, the DateTime statics and the Delphi runtime.
 */
namespace FendaTor.MindPad.Gui.ScriptIdeForm;

using FendaTor.MindPad.VsaEngine;
using FendaTor.MindPad.DataModel.Scripting;
using System;
using System.Windows.Forms;
using static Borland.Delphi.Unit;
using static FendaTor.MindPad.DataModel.Scripting.Unit;
using static System.DateTime;
using static FendaTor.MindPad.VsaEngine.Unit;
using static Borland.Delphi.System.Unit;

public class Unit
{
}
