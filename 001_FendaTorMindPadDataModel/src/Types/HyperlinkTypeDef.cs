namespace FendaTor.MindPad.DataModel.Types {
    
    
    [System.Serializable()]
    public partial class HyperlinkTypeDef : System.Object, IAttributeTypeDef {
        
        public object GetDefaultValue() {
            return new DataModel.Hyperlink.Hyperlink("");
        }
        
        public System.Type GetTypeEditor() {
            System.Type result = default(System.Type);
            result = typeof(DataModel.Hyperlink.HyperlinkEditor);
            return result;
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
