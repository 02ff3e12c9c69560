using System;
using System.ComponentModel;
using System.Globalization;


namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// Converts between text such as "45.5%" and a double, using the given culture or, if none, the
	/// current one.
	/// </summary>
	partial class PercentConverter : TypeConverter
	{
		private	void  CheckRange(double value)
		{
#line 16 "DataModel\\Types\\PercentConverter.pas"
				// Both bounds are inclusive: 0 and 100 pass, 100.01 fails.
				if (value < 0.00 || value > 100.00)
#line 18 "DataModel\\Types\\PercentConverter.pas"
					throw new Exception("Value must be in range [0; 100]");
		}

#line 22 "DataModel\\Types\\PercentConverter.pas"
		public override bool  CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
#line 24 "DataModel\\Types\\PercentConverter.pas"
				if (object.Equals(sourceType, typeof(string)))
#line 25 "DataModel\\Types\\PercentConverter.pas"
					return true;
				else
#line 27 "DataModel\\Types\\PercentConverter.pas"
					return base.CanConvertFrom(context, sourceType);
		}

#line 29 "DataModel\\Types\\PercentConverter.pas"
		public override bool  CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
#line 31 "DataModel\\Types\\PercentConverter.pas"
				// Any primitive target is accepted besides those the base allows. An int target,
				// for example, goes through Convert.ChangeType.
				if (!base.CanConvertTo(context, destinationType) && 
					!destinationType.IsPrimitive)
#line 32 "DataModel\\Types\\PercentConverter.pas"
					return false;
				else
#line 34 "DataModel\\Types\\PercentConverter.pas"
					return true;
		}

#line 36 "DataModel\\Types\\PercentConverter.pas"
		public override object  ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			double res;
#line 38 "DataModel\\Types\\PercentConverter.pas"
			try {
				// Null or non-string input fails here and is reported through the catch below.
				string val = (value as string).Trim();
#line 40 "DataModel\\Types\\PercentConverter.pas"
				// A trailing sign is stripped, so " 50 % " becomes "50". A leading one, as in
				// "%50", stays and fails to parse.
				if (val.EndsWith("%"))
#line 41 "DataModel\\Types\\PercentConverter.pas"
					val = val.Replace('%', ' ').Trim();
#line 42 "DataModel\\Types\\PercentConverter.pas"
				if (culture == null)
#line 43 "DataModel\\Types\\PercentConverter.pas"
					culture = CultureInfo.CurrentCulture;
#line 45 "DataModel\\Types\\PercentConverter.pas"
				// Parsed with the culture, so "12,5%" gives 12.5 under a comma-decimal culture.
				res = double.Parse(val, culture);
#line 46 "DataModel\\Types\\PercentConverter.pas"
				CheckRange(res);
#line 47 "DataModel\\Types\\PercentConverter.pas"
				return res;
			}
			catch (Exception e) {
#line 49 "DataModel\\Types\\PercentConverter.pas"
				// Every failure, range errors included, is rethrown as a plain Exception naming
				// the input, with the cause kept as the inner exception.
				throw new Exception("Can't convert " + (value as string) + ": " + e.Message, e);
			}
		}

#line 52 "DataModel\\Types\\PercentConverter.pas"
		public override object  ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
#line 54 "DataModel\\Types\\PercentConverter.pas"
			if (destinationType == null)
#line 55 "DataModel\\Types\\PercentConverter.pas"
				throw new ArgumentNullException("destinationType");
#line 56 "DataModel\\Types\\PercentConverter.pas"
			if (object.Equals(destinationType, typeof(string)) && 
				value != null) {
				NumberFormatInfo numInfo;
#line 59 "DataModel\\Types\\PercentConverter.pas"
				if (culture == null)
#line 60 "DataModel\\Types\\PercentConverter.pas"
					culture = CultureInfo.CurrentCulture;
#line 61 "DataModel\\Types\\PercentConverter.pas"
				numInfo = culture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
#line 62 "DataModel\\Types\\PercentConverter.pas"
				// The value must be a boxed double. "G" with the same culture turns 12.5 into
				// "12.5%", which ConvertFrom reads back.
				return ((double)value).ToString("G", numInfo) + "%";
			}
			else
#line 64 "DataModel\\Types\\PercentConverter.pas"
				if (destinationType.IsPrimitive)
#line 65 "DataModel\\Types\\PercentConverter.pas"
					return Convert.ChangeType(value, destinationType);
				else
#line 67 "DataModel\\Types\\PercentConverter.pas"
					return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
