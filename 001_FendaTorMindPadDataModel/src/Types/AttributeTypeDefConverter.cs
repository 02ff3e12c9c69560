/*
 * Converts between type names and the IAttributeTypeDef instances registered in
 * AttributeTypeManager.Values. Property grids can then show an attribute's type as text and offer
 * the registered types as a drop-down list. ConvertFrom finds an instance by name, and ConvertTo
 * returns the instance's name.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using FendaTor.MindPad.DataModel.Types;

namespace FendaTor.MindPad.DataModel.Types {
	public partial class AttributeTypeDefConverter : TypeConverter {
		#region TypeConverter Overrides
		
		public override bool CanConvertFrom(
			ITypeDescriptorContext context,
			Type sourceType) {
			if (sourceType == typeof(String)) return true;
			return base.CanConvertFrom(context,sourceType);
		}

		public override bool CanConvertTo(
			ITypeDescriptorContext context,
			Type destinationType) {
			if (destinationType == typeof(IAttributeTypeDef)) return true;
			return base.CanConvertTo(context,destinationType);
		}

		public override object ConvertFrom(
			ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value) {
			if (value == null) return null;
			// Values that are not strings go to the base converter.
			if (value.GetType() != typeof(String)) return base.ConvertFrom(context,culture,value);

			// The trimmed text is compared exactly, including case, with each GetTypeName; for
			// example, " Integer " finds IntegerTypeDef. A name that matches nothing falls back to
			// the first registered entry.
			string s = ((string)value).Trim();
			foreach (IAttributeTypeDef typeDef in AttributeTypeManager.Values) {
				if(typeDef.GetTypeName()==s) return typeDef;
			}

			//default return
			return AttributeTypeManager.Values[0];
		}

		public override object ConvertTo(
			ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value,
			Type destinationType) {
			if (value == null) {
				System.Diagnostics.Debug.WriteLine("ConvertTo: value is null");
				return null;
			}
			// Only a string target with an IAttributeTypeDef value yields a name; any other value
			// or target gives an empty string, not a base conversion.
			if (destinationType == typeof(String) && typeof(IAttributeTypeDef).IsAssignableFrom(value.GetType())) 
				return((IAttributeTypeDef)value).GetTypeName();
			return "";
		}

		/// <summary>
		/// The list is built from the live registry, so every registered type appears without
		/// changes here.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			return new StandardValuesCollection(AttributeTypeManager.Values);
		}
		/// <summary>
		/// GetStandardValuesExclusive is not overridden and stays false, so users may type a name
		/// instead of choosing one.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}
		#endregion
	}
}
