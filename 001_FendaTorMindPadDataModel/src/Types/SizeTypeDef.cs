/*
 * Describes a size attribute type backed by System.Drawing.Size. It defaults to a width of 100 and
 * a height of 50, is converted by SizeConverter, and is edited with the base UITypeEditor.
 */
using System;
using System.Drawing;
using System.Drawing.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	[Serializable] 
	public partial class SizeTypeDef : IAttributeTypeDef
	{
		public	object  GetDefaultValue()
		{
				return new Size(100, 50);
		}

		public	Type  GetTypeConverter()
		{
				return typeof(SizeConverter);
		}

		public	Type  GetTypeEditor()
		{
				return typeof(UITypeEditor);
		}

		public	string  GetTypeName()
		{
				return "Size";
		}

		public	Type  GetUnderlyingType()
		{
				return typeof(global::System.Drawing.Size);
		}
	}
}
