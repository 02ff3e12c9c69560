/*
 * Describes the style ID attribute type: a string naming an object style, empty by default, with
 * ObjectStyleRefTypeConverter listing the current project's style names.
 */
namespace FendaTor.MindPad.DataModel.Types {
    
    
    [System.Serializable()]
    public partial class ObjectStyleRefTypeDef : System.Object, IAttributeTypeDef {
        
        public object GetDefaultValue() {
            return "";
        }
        
        public System.Type GetTypeEditor() {
            // The plain editor base has no UI, so the choice comes only from the converter's list.
            return typeof(System.Drawing.Design.UITypeEditor);
        }
        
        public System.Type GetTypeConverter() {
            return typeof(ObjectStyleRefTypeConverter);
        }
        
        public string GetTypeName() {
            return "Style ID";
        }
        
        public System.Type GetUnderlyingType() {
            return typeof(string);
        }
    }
}
