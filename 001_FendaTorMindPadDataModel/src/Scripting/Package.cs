/*
 * Declares an empty IMindPadApplication interface and an empty Unit class for scripting.
 */
using FendaTor.MindPad.DataModel.Core;						

namespace FendaTor.MindPad.DataModel.Scripting {
	public interface IMindPadApplication
	{
	}

	public class Unit
	{
	}
}
