using System;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Types
{
	[Serializable()]
	public partial class ObjectStyleRefTypeDef : IAttributeTypeDef
	{
	}
}
