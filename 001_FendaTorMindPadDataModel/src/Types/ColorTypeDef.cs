using System;

namespace FendaTor.MindPad.DataModel.Types
{
	[Serializable()]
	public partial class ColorTypeDef : IAttributeTypeDef
	{
	}
}
