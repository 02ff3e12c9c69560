namespace FendaTor.MindPad.DataModel.Types {
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using FendaTor.MindPad.DataModel.Core;
    
    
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
    
    [System.Serializable()]
    public partial class ImageTypeDef : System.Object, IAttributeTypeDef {
        
        /// <summary>
        /// No image is attached until the user picks one, so code reading this value must allow
        /// null.
        /// </summary>
        public object GetDefaultValue() {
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
    
    [System.SerializableAttribute()]
    public partial class IntegerTypeDef : System.Object, IAttributeTypeDef {
        
        public object GetDefaultValue() {
            return 0;
        }
        
        public System.Type GetTypeConverter() {
            return typeof(Int32Converter);
        }
        
        public System.Type GetTypeEditor() {
            // The base UITypeEditor shows no drop-down or dialog, so the number is typed and
            // parsed by Int32Converter.
            return typeof(System.Drawing.Design.UITypeEditor);
        }
        
        public string GetTypeName() {
            return "Integer";
        }
        
        public System.Type GetUnderlyingType() {
            return typeof(int);
        }
    }
    
    [System.Serializable()]
    public partial class ObjectStyleRefTypeDef : System.Object, IAttributeTypeDef {
        
        public object GetDefaultValue() {
            return "";
        }
        
        public System.Type GetTypeEditor() {
            // The base UITypeEditor shows no drop-down or dialog. The choice list comes from
            // ObjectStyleRefTypeConverter's standard values instead.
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
    
    internal partial class ObjectStyleRefTypeConverter : TypeConverter
    {
        /// <summary>
        /// Names are read from whichever project is current when the list is requested, so they
        /// follow a project switch. With no project open, no names are offered.
        /// </summary>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            Project project = ProjectManager.CurrentProject;
            if (project != null)
                return new TypeConverter.StandardValuesCollection(project.ObjectStyles.GetNames());
            else
                return new TypeConverter.StandardValuesCollection((System.Collections.ICollection)null);
        }

        /// <summary>
        /// Standard values are offered but not made exclusive, so the base class still accepts a
        /// typed name that is not in the list.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
