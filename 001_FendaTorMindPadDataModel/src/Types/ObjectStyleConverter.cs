/*
 * Converts between an ObjectStyle and its ID string by searching the ObjectStyles of
 * ProjectManager.CurrentProject. It also offers that project's styles as standard values. With no
 * current project, a string converts to null and the standard values are built from null.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections;
using FendaTor.MindPad.DataModel.Core;
using System.Reflection;

namespace FendaTor.MindPad.DataModel.Types
{
	public partial class ObjectStyleConverter : TypeConverter
	{
		public override bool  CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
				if (object.Equals(sourceType, typeof(string)))
					return true;
				else
					return base.CanConvertFrom(context, sourceType);
		}

		public override bool  CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
				if (object.Equals(destinationType, typeof(ObjectStyle)))
					return true;
				else
					return base.CanConvertTo(context, destinationType);
		}

		public override object  ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object result = null;
				if (value != null)
					if (object.Equals(value.GetType(), typeof(string))) {
						Project project;
						project = ProjectManager.CurrentProject;
						if (project != null) {
							IEnumerator styles;
							styles = project.ObjectStyles.GetEnumerator();
							while (styles.MoveNext())
								if ((styles.Current as ObjectStyle)
									.ID == value.ToString()) {
									result = styles.Current as ObjectStyle;
									break;
								}
						}
					}
					else
						result = base.ConvertFrom(context, culture, value);
			return result;
		}

		public override object  ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == null)
				throw new ArgumentNullException("destinationType");
			// A null value always converts to the empty string, whatever the destination type.
			if (value != null)
				if (object.Equals(destinationType, typeof(string)) && 
					object.Equals(value.GetType(), typeof(ObjectStyle)))
					return (value as ObjectStyle).ID;
				else
					return base.ConvertTo(context, culture, value, destinationType);
			else
				return "";
		}

		public override PropertyDescriptorCollection  GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(typeof(ObjectStyle));
		}

		public override bool  GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// Returning false tells callers not to ask GetProperties for sub-properties.
			return false;
		}

		public override StandardValuesCollection  GetStandardValues(ITypeDescriptorContext context)
		{
			Project project;
			object[] arr = default(object[]);
			project = ProjectManager.CurrentProject;
			if (project != null) {
				// The styles are copied into a fresh array on every call.
				arr = new object[project.ObjectStyles.Count];
				project.ObjectStyles.CopyTo(arr, 0);
				return new StandardValuesCollection(arr);
			}
			else
				return new StandardValuesCollection(null);
		}

		public override bool  GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

	}
}
