using System;
using System.Drawing;
using System.Drawing.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// Attribute type for a System.Drawing.Point. It defaults to (0, 0) and uses the framework's
	/// PointConverter.
	/// </summary>
	[Serializable] 
	public partial class PointTypeDef : IAttributeTypeDef
	{
		public	object  GetDefaultValue()
		{
#line 13 "DataModel\\Types\\PointTypeDef.pas"
				return new Point(0, 0);
		}

		public	Type  GetTypeConverter()
		{
#line 17 "DataModel\\Types\\PointTypeDef.pas"
				return typeof(PointConverter);
		}

		public	Type  GetTypeEditor()
		{
#line 21 "DataModel\\Types\\PointTypeDef.pas"
				return typeof(UITypeEditor);
		}

		public	string  GetTypeName()
		{
#line 25 "DataModel\\Types\\PointTypeDef.pas"
				return "Point";
		}

		public	Type  GetUnderlyingType()
		{
#line 29 "DataModel\\Types\\PointTypeDef.pas"
				return typeof(global::System.Drawing.Point);
		}
	}
}
