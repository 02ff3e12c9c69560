using System;

namespace FendaTor.MindPad.DataModel.Types
{
	public partial class ImageTypeDef : IAttributeTypeDef
	{
	}
}
