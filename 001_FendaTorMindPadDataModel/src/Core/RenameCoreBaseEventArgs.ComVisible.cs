using System;
using System.Runtime.InteropServices;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Hidden from COM, like the RenameCoreBaseDelegate that carries these arguments.
	/// </summary>
	[ComVisible(false)]
	public partial class RenameCoreBaseEventArgs:EventArgs
	{
	}
}
