/*
 * Describes the image attribute type, backed by System.Drawing.Image, with ImageConverter and the
 * designer ImageEditor.
 */
namespace FendaTor.MindPad.DataModel.Types {
    using System.Drawing;
    
    
    [System.Serializable()]
    public partial class ImageTypeDef : System.Object, IAttributeTypeDef {
        
        public object GetDefaultValue() {
            // The default is null, so a new attribute holds no image until one is assigned and
            // consumers must accept null.
            return null;
        }
        
        public System.Type GetTypeConverter() {
            return typeof(ImageConverter);
        }
        
        public System.Type GetTypeEditor() {
            return typeof(System.Drawing.Design.ImageEditor);
        }
        
        public string GetTypeName() {
            return "Image";
        }
        
        public System.Type GetUnderlyingType() {
            return typeof(Image);
        }
    }
}
