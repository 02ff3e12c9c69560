/*
 * Describes the plain string attribute type, empty by default, converted by StringConverter and
 * with no custom editor.
 */
using System;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types {

    [Serializable]
    public partial class StringTypeDef : IAttributeTypeDef {
        public StringTypeDef() {
        }

        public object GetDefaultValue() {
            return "";
        }

        public Type GetTypeConverter() {
            return typeof(StringConverter);
        }

        public Type GetTypeEditor() {
            return typeof(System.Drawing.Design.UITypeEditor);
        }

        public string GetTypeName() {
            // Types.Unit registers this type first, which makes it the first entry
            // AttributeTypeDefConverter falls back to for unknown names.
            return "String";
        }

        public Type GetUnderlyingType() {
            return typeof(string);
        }
    }
}
