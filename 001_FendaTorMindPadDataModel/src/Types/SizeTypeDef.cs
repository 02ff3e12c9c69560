using System;
using System.Drawing;
using System.Drawing.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// Attribute type for a System.Drawing.Size. It defaults to 100 by 50 and uses the framework's
	/// SizeConverter.
	/// </summary>
	[Serializable] 
	public partial class SizeTypeDef : IAttributeTypeDef
	{
		public	object  GetDefaultValue()
		{
#line 13 "DataModel\\Types\\SizeTypeDef.pas"
				return new Size(100, 50);
		}

		public	Type  GetTypeConverter()
		{
#line 17 "DataModel\\Types\\SizeTypeDef.pas"
				return typeof(SizeConverter);
		}

		public	Type  GetTypeEditor()
		{
#line 21 "DataModel\\Types\\SizeTypeDef.pas"
				return typeof(UITypeEditor);
		}

		public	string  GetTypeName()
		{
#line 25 "DataModel\\Types\\SizeTypeDef.pas"
				return "Size";
		}

		public	Type  GetUnderlyingType()
		{
#line 29 "DataModel\\Types\\SizeTypeDef.pas"
				return typeof(global::System.Drawing.Size);
		}
	}
}
