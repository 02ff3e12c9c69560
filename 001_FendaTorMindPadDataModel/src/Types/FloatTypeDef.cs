/*
 * Describes the float attribute type: single-precision values, 0 by default, parsed and formatted
 * by SingleConverter, with no custom editor.
 */
using System;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types {

    [Serializable]
    public partial class FloatTypeDef : IAttributeTypeDef {
        public FloatTypeDef() {
        }

        public object GetDefaultValue() {
            // 0f boxes a float rather than an int, so the default matches GetUnderlyingType.
            return 0f;
        }

        public Type GetTypeConverter() {
            return typeof(SingleConverter);
        }

        public Type GetTypeEditor() {
            return typeof(System.Drawing.Design.UITypeEditor);
        }

        public string GetTypeName() {
            return "Float";
        }

        public Type GetUnderlyingType() {
            return typeof(float);
        }
    }
}
