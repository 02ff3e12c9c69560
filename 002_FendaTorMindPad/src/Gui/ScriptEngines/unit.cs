/*
 * Declares an empty Unit class that imports Vsa, VisualBasic and the DateTime statics.
 */
namespace FendaTor.MindPad.Gui.ScriptEngines;

using System;
using Microsoft.Vsa;
using static Borland.Delphi.Unit;
using Microsoft.VisualBasic;
using static System.DateTime;

public class Unit
{
}
