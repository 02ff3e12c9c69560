/*
 * Describes the integer attribute type as Int32, with Int32Converter and no custom editor.
 */
namespace FendaTor.MindPad.DataModel.Types {
    using System.ComponentModel;
    
    
    [System.SerializableAttribute()]
    public partial class IntegerTypeDef : System.Object, IAttributeTypeDef {
        
        public object GetDefaultValue() {
            // The literal 0 boxes an int, which matches GetUnderlyingType;
            // AttributeTypeDefConverter finds this entry under the name "Integer".
            return 0;
        }
        
        public System.Type GetTypeConverter() {
            return typeof(Int32Converter);
        }
        
        public System.Type GetTypeEditor() {
            return typeof(System.Drawing.Design.UITypeEditor);
        }
        
        public string GetTypeName() {
            return "Integer";
        }
        
        public System.Type GetUnderlyingType() {
            return typeof(int);
        }
    }
}
