using System;
using System.Drawing.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// Percentage held as a double. PercentConverter accepts only 0 to 100 when parsing text.
	/// </summary>
	[Serializable] 
	public partial class PercentTypeDef : IAttributeTypeDef
	{
		public	object  GetDefaultValue()
		{
#line 13 "DataModel\\Types\\PercentTypeDef.pas"
				// The d suffix boxes a double, which matches GetUnderlyingType.
				return 100d;
		}

		public	Type  GetTypeConverter()
		{
#line 17 "DataModel\\Types\\PercentTypeDef.pas"
				return typeof(PercentConverter);
		}

		public	Type  GetTypeEditor()
		{
#line 21 "DataModel\\Types\\PercentTypeDef.pas"
				return typeof(UITypeEditor);
		}

		public	string  GetTypeName()
		{
#line 25 "DataModel\\Types\\PercentTypeDef.pas"
				return "Per cent";
		}

		public	Type  GetUnderlyingType()
		{
#line 29 "DataModel\\Types\\PercentTypeDef.pas"
				return typeof(double);
		}
	}
}
