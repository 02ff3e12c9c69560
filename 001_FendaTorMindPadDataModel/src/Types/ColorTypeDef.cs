/*
 * Describes the Color attribute type, backed by System.Drawing.Color, converted by ColorConverter
 * and picked with the designer color editor.
 */
using System;
using System.Drawing;

namespace FendaTor.MindPad.DataModel.Types {

    [Serializable]
    public partial class ColorTypeDef : IAttributeTypeDef {
        public ColorTypeDef() {
        }

        public object GetDefaultValue() {
            // New attributes of this type start as white.
            return Color.White;
        }

        public Type GetTypeConverter() {
            return typeof(ColorConverter);
        }

        public Type GetTypeEditor() {
            return typeof(System.Drawing.Design.ColorEditor);
        }

        public string GetTypeName() {
            return "Color";
        }

        public Type GetUnderlyingType() {
            return typeof(Color);
        }
    }
}
