using FendaTor.MindPad.DataModel.Types;
using HC = FendaTor.MindPad.DataModel.Core.CoreCollection;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Helper class with utility methodes that support the infrastructure provided
	/// by the DataModel assembly.
	/// </summary>
	/// <remarks>
	/// Utils cannot be instantiated
	/// </remarks>
	public sealed partial class Utils
	{
		/// <summary>
		/// Private and sealed, so Utils is never instantiated or subclassed from outside.
		/// </summary>
		private Utils(){}
	}
}
