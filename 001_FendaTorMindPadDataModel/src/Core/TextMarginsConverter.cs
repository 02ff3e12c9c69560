/*
 * Converts TextMargins to and from a single line of text and describes its four sides to designers
 * such as a property grid. Text is written in the order Top, Left, Right, Bottom, separated by the
 * first character of the culture's list separator; ConvertFrom splits on that same character.
 * GetProperties returns the four sides in that same order, and CreateInstance rebuilds a
 * TextMargins from edited sub-property values. Any other source or target type falls through to
 * the TypeConverter base.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;


using Borland.Delphi;
using Borland.Delphi.System;

namespace FendaTor.MindPad.DataModel.Core
{
	/// <summary>
	/// Summary description for TextMarginsConverter.
	/// </summary>
	public partial class TextMarginsConverter : TypeConverter
	{

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // We only support a string -> margins convert
            if (sourceType.Equals(typeof(string)))
                return true;
            return base.CanConvertFrom (context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // We only support a margins -> string convert
            if (destinationType.Equals(typeof(string)))
                return true;
            return base.CanConvertTo (context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            // Any source that is not a string goes to the base converter, which raises the
            // standard "cannot convert" error.
            if (!value.GetType().Equals(typeof(string))) return base.ConvertFrom(context, culture, value);
            else
            {
                // A null culture falls back to the current culture, matching ConvertTo, so text
                // round-trips under the same culture.
                if (culture == null) culture = CultureInfo.CurrentCulture;
                char sep = culture.TextInfo.ListSeparator[0];

                string v = (value as String);
                if (v.Length == 0) return null;

                // split the string into its components
                string[] pieces = v.Split(new Char[] { sep });
                // Needs exactly four pieces. For example, "1,2,3" fails, and so does "1,2,3,4,5".
                if (pieces.Length != 4) 
                    throw new ArgumentException("Expected text format is \"Top, Left, Right, Bottom\"");

                // Create and init numbers converter
                TypeConverter numbersConv = TypeDescriptor.GetConverter(typeof(Int32));
                // Each piece is parsed as an Int32 before the cast to uint. A piece such as
                // "3000000000" is out of Int32 range, so it fails to parse even though it would
                // fit in a uint.
                int[] nums = new int[4];

                // Convert the four pieces into the four ints.
                for (int z = 0; z < 4; ++z) 
                {
                    // The Int32 converter trims surrounding whitespace, so the space that
                    // ConvertTo puts after each separator is accepted. For example, "1, 2, 3, 4"
                    // splits into "1", " 2", " 3" and " 4" and parses as 1, 2, 3, 4.
                    nums[z] =  (int)numbersConv.ConvertFromString(context, culture, pieces[z]);
                }

                return new TextMargins((uint)nums[0], (uint)nums[1], (uint)nums[2], (uint)nums[3]);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
                throw new ArgumentNullException("destinationType");
            if (destinationType.Equals(typeof(string))) 
            {
                TextMargins tm = value as TextMargins;
                // No margins give empty text, which ConvertFrom reads back as null.
                if (tm == null) return "";
                // The fifth slot holds the separator so the format string can place it after each
                // of the first three values. With the values 1, 2, 3, 4 and ',' this gives "1, 2,
                // 3, 4".
                object[] args = new object[5];
                args[0] = tm.Top;
                args[1] = tm.Left;
                args[2] = tm.Right;
                args[3] = tm.Bottom;
                args[4] = (culture ?? CultureInfo.CurrentCulture).TextInfo.ListSeparator[0];
                // Output uses the culture's list separator, which ConvertFrom splits on.
                return String.Format("{0}{4} {1}{4} {2}{4} {3}", args);
            }
            return base.ConvertTo (context, culture, value, destinationType);
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Each entry must be present and hold a boxed uint; the direct unboxing casts throw
            // for a missing key or for any other numeric type.
            uint top  = (uint)propertyValues["Top"];
            uint left = (uint)propertyValues["Left"];
            uint right  = (uint)propertyValues["Right"];
            uint bottom = (uint)propertyValues["Bottom"];
            return new TextMargins(top, left, right, bottom);
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context) 
        {
            // Returning true tells designers to rebuild the whole object through CreateInstance
            // after any sub-property is edited.
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, 
            object value, System.Attribute[] attributes)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(TextMargins));
            // Sorts the descriptors into the same order the text form uses, so expanded rows read
            // Top, Left, Right, Bottom.
            return props.Sort(new String[] { "Top", "Left", "Right", "Bottom"});
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context) 
        {
            return true;
        }
	}
}
