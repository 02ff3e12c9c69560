/*
 * Declares an empty Unit class that imports DataModel.Scripting, Vsa, resources, WinForms and the
 * Delphi runtime units.
 */
namespace FendaTor.MindPad.VsaEngine;

using FendaTor.MindPad.DataModel.Scripting;
using Microsoft.Vsa;
using System.Resources;
using System.Windows.Forms;
using static Borland.Delphi.Unit;
using static FendaTor.MindPad.DataModel.Scripting.Unit;
using static Borland.Delphi.System.Unit;

public class Unit
{
}
