/*
 * Describes a percent attribute type. It is stored as a double, defaults to 100, and is converted
 * by PercentConverter and edited with the base UITypeEditor.
 */
using System;
using System.Drawing.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	[Serializable] 
	public partial class PercentTypeDef : IAttributeTypeDef
	{
		public	object  GetDefaultValue()
		{
				return 100d;
		}

		public	Type  GetTypeConverter()
		{
				return typeof(PercentConverter);
		}

		public	Type  GetTypeEditor()
		{
				return typeof(UITypeEditor);
		}

		public	string  GetTypeName()
		{
				return "Per cent";
		}

		public	Type  GetUnderlyingType()
		{
				return typeof(double);
		}
	}
}
