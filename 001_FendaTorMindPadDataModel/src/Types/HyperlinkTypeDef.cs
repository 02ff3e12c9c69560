/*
 * Describes the hyperlink attribute type, whose value, converter and editor types all come from
 * the DataModel.Hyperlink namespace.
 */
namespace FendaTor.MindPad.DataModel.Types {
    
    
    [System.Serializable()]
    public partial class HyperlinkTypeDef : System.Object, IAttributeTypeDef {
        
        public object GetDefaultValue() {
            // A new Hyperlink built from an empty string is created on each call, so attributes
            // never share one default object.
            return new DataModel.Hyperlink.Hyperlink("");
        }
        
        public System.Type GetTypeEditor() {
            return typeof(DataModel.Hyperlink.HyperlinkEditor);
        }
        
        public System.Type GetTypeConverter() {
            return typeof(DataModel.Hyperlink.HyperlinkConverter);
        }
        
        public string GetTypeName() {
            return "Hyperlink";
        }
        
        public System.Type GetUnderlyingType() {
            return typeof(DataModel.Hyperlink.Hyperlink);
        }
    }
}
