using System;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Types
{
	public partial class ObjectStyleRefTypeDef : IAttributeTypeDef
	{
	}
}
