/*
 * Describes the font attribute type, backed by System.Drawing.Font and converted by FontConverter,
 * with no custom editor.
 */
using System;
using System.Drawing;

namespace FendaTor.MindPad.DataModel.Types {

    [Serializable]
    public partial class FontTypeDef : IAttributeTypeDef {
        public FontTypeDef() {
        }

        public object GetDefaultValue() {
            // The default comes from Control.DefaultFont, the font Windows Forms controls use when
            // none is set.
            return System.Windows.Forms.Control.DefaultFont;
        }

        public Type GetTypeConverter() {
            return typeof(FontConverter);
        }

        public Type GetTypeEditor() {
            return typeof(System.Drawing.Design.UITypeEditor);
        }

        public string GetTypeName() {
            return "Font";
        }

        public Type GetUnderlyingType() {
            return typeof(Font);
        }
    }
}
