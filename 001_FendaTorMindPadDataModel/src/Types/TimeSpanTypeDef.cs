using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// Attribute type for a TimeSpan, converted through the framework's TimeSpanConverter.
	/// </summary>
	[Serializable] 
	public partial class TimeSpanTypeDef : IAttributeTypeDef
	{
		/// <summary>
		/// One-hour default built once. TimeSpan is a value type, so each call returns its own
		/// boxed copy.
		/// </summary>
		static TimeSpan FDefaultSpan;
		static TimeSpanTypeDef()
		{
#line 11 "DataModel\\Types\\TimeSpanTypeDef.pas"
			FDefaultSpan = new TimeSpan(1, 0, 0);
		}

		public	object  GetDefaultValue()
		{
#line 12 "DataModel\\Types\\TimeSpanTypeDef.pas"
				return FDefaultSpan;
		}

		public	Type  GetTypeConverter()
		{
#line 16 "DataModel\\Types\\TimeSpanTypeDef.pas"
				return typeof(TimeSpanConverter);
		}

		public	Type  GetTypeEditor()
		{
#line 20 "DataModel\\Types\\TimeSpanTypeDef.pas"
				return typeof(UITypeEditor);
		}

		public	string  GetTypeName()
		{
#line 24 "DataModel\\Types\\TimeSpanTypeDef.pas"
				return "Time span";
		}

		public	Type  GetUnderlyingType()
		{
#line 28 "DataModel\\Types\\TimeSpanTypeDef.pas"
				return typeof(global::System.TimeSpan);
		}
	}
}
