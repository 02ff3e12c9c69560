/*
 * Converts between percentage strings and doubles in the range [0, 100]. ConvertFrom parses the
 * text and checks the range. ConvertTo formats with "G" and appends "%", or uses
 * Convert.ChangeType when the destination is primitive.
 */
using System;
using System.ComponentModel;
using System.Globalization;


namespace FendaTor.MindPad.DataModel.Types
{
	partial class PercentConverter : TypeConverter
	{
		private	void  CheckRange(double value)
		{
				if (value < 0.00 || value > 100.00)
					throw new Exception("Value must be in range [0; 100]");
		}

		public override bool  CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
				if (object.Equals(sourceType, typeof(string)))
					return true;
				else
					return base.CanConvertFrom(context, sourceType);
		}

		public override bool  CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
				// This returns true for any primitive destination even when the base converter
				// refuses it.
				if (!base.CanConvertTo(context, destinationType) && 
					!destinationType.IsPrimitive)
					return false;
				else
					return true;
		}

		public override object  ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			double res;
			try {
				string val = (value as string).Trim();
				if (val.EndsWith("%"))
					val = val.Replace('%', ' ').Trim();
				// A null culture falls back to the current culture, so the decimal separator
				// depends on the machine.
				if (culture == null)
					culture = CultureInfo.CurrentCulture;
				res = double.Parse(val, culture);
				CheckRange(res);
				return res;
			}
			catch (Exception e) {
				throw new Exception("Can't convert " + (value as string) + ": " + e.Message, e);
			}
		}

		public override object  ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException("destinationType");
			if (object.Equals(destinationType, typeof(string)) && 
				value != null) {
				NumberFormatInfo numInfo;
				if (culture == null)
					culture = CultureInfo.CurrentCulture;
				numInfo = culture.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
				// The value is unboxed as a double, so it must be a boxed double. For example,
				// 42.5 becomes "42.5%" under a culture that uses a dot separator.
				return ((double)value).ToString("G", numInfo) + "%";
			}
			else
				if (destinationType.IsPrimitive)
					return Convert.ChangeType(value, destinationType);
				else
					return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
