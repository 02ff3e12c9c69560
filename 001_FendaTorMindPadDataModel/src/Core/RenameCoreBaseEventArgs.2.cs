using System;
using System.Runtime.InteropServices;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Hidden from COM, like the RenameCoreBaseDelegate that carries these arguments.
	/// </summary>
	[ComVisible(false)]
	public class RenameCoreBaseEventArgs:EventArgs
	{
		public RenameCoreBaseEventArgs(NamedCoreBase AObject,string AOldName,string ANewName):base() {
		}
	}
}
