/*
 * Declares an empty Unit class that imports Globals, Drawing2D and the data-model Core statics.
 */
namespace FendaTor.MindPad.Utils.LineCapSettings;

using FendaTor.MindPad.Gui.Globals;
using System.Drawing.Drawing2D;
using static FendaTor.MindPad.DataModel.Core.Unit;

public class Unit
{
}
