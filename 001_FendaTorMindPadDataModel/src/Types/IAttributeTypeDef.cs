/*
 * Contract each attribute type implements: a default value, converter and editor types, a display
 * name and the CLR value type.
 */
using System;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Types {
	public interface IAttributeTypeDef {
		object GetDefaultValue();
		Type GetTypeConverter();
		Type GetTypeEditor();
		string GetTypeName();
		Type GetUnderlyingType();
	}
}
