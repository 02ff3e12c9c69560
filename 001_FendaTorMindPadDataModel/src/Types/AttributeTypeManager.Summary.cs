using System;

namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// Manages all the known AttributeTypeDefs
	/// </summary>
	public sealed partial class AttributeTypeManager
	{
	}
}
