/*
 * Describes the Boolean attribute type: values are bool, false by default, and converted by
 * BooleanConverter.
 */
using System;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types {

    [Serializable]
    public partial class BooleanTypeDef : IAttributeTypeDef {
        public BooleanTypeDef() {
        }

        public object GetDefaultValue() {
            return false;
        }

        public Type GetTypeConverter() {
            return typeof(BooleanConverter);
        }

        public Type GetTypeEditor() {
            // The base UITypeEditor shows no dialog or drop-down, so editing goes through the
            // converter alone.
            return typeof(System.Drawing.Design.UITypeEditor);
        }

        public string GetTypeName() {
            return "Boolean";
        }

        public Type GetUnderlyingType() {
            return typeof(bool);
        }
    }
}
