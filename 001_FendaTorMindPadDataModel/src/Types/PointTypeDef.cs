/*
 * Describes a point attribute type backed by System.Drawing.Point. It defaults to the origin, is
 * converted by the framework's PointConverter, and is edited with the base UITypeEditor.
 */
using System;
using System.Drawing;
using System.Drawing.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	[Serializable] 
	public partial class PointTypeDef : IAttributeTypeDef
	{
		public	object  GetDefaultValue()
		{
				return new Point(0, 0);
		}

		public	Type  GetTypeConverter()
		{
				return typeof(PointConverter);
		}

		public	Type  GetTypeEditor()
		{
				return typeof(UITypeEditor);
		}

		public	string  GetTypeName()
		{
				return "Point";
		}

		public	Type  GetUnderlyingType()
		{
				return typeof(global::System.Drawing.Point);
		}
	}
}
