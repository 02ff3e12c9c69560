using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Organization
{
	/// <summary>
	/// Declares no members. Everything comes from CoreBase, which must also satisfy IPortfolio.
	/// </summary>
	public partial class Portfolio : CoreBase, IPortfolio
	{
	}
}
