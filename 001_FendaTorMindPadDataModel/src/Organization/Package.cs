/*
 * Declares an empty IPortfolio interface and an empty Unit class for the organization namespace.
 */
using FendaTor.MindPad.DataModel.Types;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Organization
{
	public interface IPortfolio
	{
	}

	public class Unit
	{
	}
}
