using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections;
using FendaTor.MindPad.DataModel.Core;
using System.Reflection;

namespace FendaTor.MindPad.DataModel.Types
{
	/// <summary>
	/// Maps an ObjectStyle to its ID and back through the styles of ProjectManager.CurrentProject,
	/// and offers those styles as a drop-down list.
	/// </summary>
	public partial class ObjectStyleConverter : TypeConverter
	{
		public override bool  CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
#line 15 "DataModel\\Types\\ObjectStyleConverter.pas"
				if (object.Equals(sourceType, typeof(string)))
#line 16 "DataModel\\Types\\ObjectStyleConverter.pas"
					return true;
				else
#line 18 "DataModel\\Types\\ObjectStyleConverter.pas"
					return base.CanConvertFrom(context, sourceType);
		}

		public override bool  CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
#line 21 "DataModel\\Types\\ObjectStyleConverter.pas"
				if (object.Equals(destinationType, typeof(ObjectStyle)))
#line 22 "DataModel\\Types\\ObjectStyleConverter.pas"
					return true;
				else
#line 24 "DataModel\\Types\\ObjectStyleConverter.pas"
					return base.CanConvertTo(context, destinationType);
		}

		public override object  ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
#line 27 "DataModel\\Types\\ObjectStyleConverter.pas"
			// Null input, no open project or an unknown ID all return null rather than throwing.
			object result = null;
#line 28 "DataModel\\Types\\ObjectStyleConverter.pas"
				if (value != null)
#line 29 "DataModel\\Types\\ObjectStyleConverter.pas"
					if (object.Equals(value.GetType(), typeof(string))) {
						Project project;
#line 31 "DataModel\\Types\\ObjectStyleConverter.pas"
						project = ProjectManager.CurrentProject;
#line 32 "DataModel\\Types\\ObjectStyleConverter.pas"
						if (project != null) {
							IEnumerator styles;
#line 34 "DataModel\\Types\\ObjectStyleConverter.pas"
							styles = project.ObjectStyles.GetEnumerator();
#line 34 "DataModel\\Types\\ObjectStyleConverter.pas"
							// IDs are compared with ==, which is ordinal and case-sensitive. If
							// IDs repeat, the first match wins.
							while (styles.MoveNext())
#line 35 "DataModel\\Types\\ObjectStyleConverter.pas"
								if ((styles.Current as ObjectStyle)
									.ID == value.ToString()) {
#line 36 "DataModel\\Types\\ObjectStyleConverter.pas"
									result = styles.Current as ObjectStyle;
#line 37 "DataModel\\Types\\ObjectStyleConverter.pas"
									break;
								}
						}
					}
					else
#line 40 "DataModel\\Types\\ObjectStyleConverter.pas"
						result = base.ConvertFrom(context, culture, value);
#line 41 "DataModel\\Types\\ObjectStyleConverter.pas"
			return result;
		}

		public override object  ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
#line 44 "DataModel\\Types\\ObjectStyleConverter.pas"
			if (destinationType == null)
#line 45 "DataModel\\Types\\ObjectStyleConverter.pas"
				throw new ArgumentNullException("destinationType");
#line 47 "DataModel\\Types\\ObjectStyleConverter.pas"
			// A null style is shown as the empty string.
			if (value != null)
#line 48 "DataModel\\Types\\ObjectStyleConverter.pas"
				if (object.Equals(destinationType, typeof(string)) && 
					object.Equals(value.GetType(), typeof(ObjectStyle)))
#line 49 "DataModel\\Types\\ObjectStyleConverter.pas"
					return (value as ObjectStyle).ID;
				else
#line 51 "DataModel\\Types\\ObjectStyleConverter.pas"
					return base.ConvertTo(context, culture, value, destinationType);
			else
#line 53 "DataModel\\Types\\ObjectStyleConverter.pas"
				return "";
		}

		public override PropertyDescriptorCollection  GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
		{
#line 56 "DataModel\\Types\\ObjectStyleConverter.pas"
			return TypeDescriptor.GetProperties(typeof(ObjectStyle));
		}

		/// <summary>
		/// Returning false keeps a property grid from expanding a style, even though GetProperties
		/// would list ObjectStyle's properties.
		/// </summary>
		public override bool  GetPropertiesSupported(ITypeDescriptorContext context)
		{
#line 58 "DataModel\\Types\\ObjectStyleConverter.pas"
			return false;
		}

		public override StandardValuesCollection  GetStandardValues(ITypeDescriptorContext context)
		{
#line 60 "DataModel\\Types\\ObjectStyleConverter.pas"
			Project project;
#line 60 "DataModel\\Types\\ObjectStyleConverter.pas"
			object[] arr = default(object[]);
#line 62 "DataModel\\Types\\ObjectStyleConverter.pas"
			project = ProjectManager.CurrentProject;
#line 63 "DataModel\\Types\\ObjectStyleConverter.pas"
			if (project != null) {
#line 64 "DataModel\\Types\\ObjectStyleConverter.pas"
				// The values are a snapshot. Styles added to the project later appear only on the
				// next call.
				arr = new object[project.ObjectStyles.Count];
#line 65 "DataModel\\Types\\ObjectStyleConverter.pas"
				project.ObjectStyles.CopyTo(arr, 0);
#line 66 "DataModel\\Types\\ObjectStyleConverter.pas"
				return new StandardValuesCollection(arr);
			}
			else
#line 68 "DataModel\\Types\\ObjectStyleConverter.pas"
				return new StandardValuesCollection(null);
		}

		/// <summary>
		/// A drop-down is always offered. GetStandardValuesExclusive is not overridden, so a typed
		/// ID is still accepted.
		/// </summary>
		public override bool  GetStandardValuesSupported(ITypeDescriptorContext context)
		{
#line 70 "DataModel\\Types\\ObjectStyleConverter.pas"
			return true;
		}

	}
}
