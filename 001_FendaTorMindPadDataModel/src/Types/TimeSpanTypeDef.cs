/*
 * Describes a time-span attribute type backed by System.TimeSpan, converted by TimeSpanConverter
 * and edited with the base UITypeEditor.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace FendaTor.MindPad.DataModel.Types
{
	[Serializable] 
	public partial class TimeSpanTypeDef : IAttributeTypeDef
	{
		/// <summary>
		/// The static constructor sets this once to one hour, since the arguments are hours,
		/// minutes and seconds. Each GetDefaultValue call boxes a separate copy.
		/// </summary>
		static TimeSpan FDefaultSpan;
		static TimeSpanTypeDef()
		{
			FDefaultSpan = new TimeSpan(1, 0, 0);
		}

		public	object  GetDefaultValue()
		{
				return FDefaultSpan;
		}

		public	Type  GetTypeConverter()
		{
				return typeof(TimeSpanConverter);
		}

		public	Type  GetTypeEditor()
		{
				return typeof(UITypeEditor);
		}

		public	string  GetTypeName()
		{
				return "Time span";
		}

		public	Type  GetUnderlyingType()
		{
				return typeof(global::System.TimeSpan);
		}
	}
}
