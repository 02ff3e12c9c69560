using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace FendaTor.MindPad.DataModel.Types {

    /// <summary>
    /// This is free text; new attributes start as an empty string.
    /// </summary>
    [Serializable]
    public partial class StringTypeDef : IAttributeTypeDef {
        public StringTypeDef() {
        }

        public object GetDefaultValue() {
            return "";
        }

        public Type GetTypeConverter() {
            return typeof(StringConverter);
        }

        public Type GetTypeEditor() {
            // The base UITypeEditor offers no drop-down or dialog, so values are edited as text
            // through the converter.
            return typeof(System.Drawing.Design.UITypeEditor);
        }

        public string GetTypeName() {
            return "String";
        }

        public Type GetUnderlyingType() {
            return typeof(string);
        }
    }

    [Serializable]
    public sealed partial class AttributeTypeManager {
        /// <summary>
        /// The registry is static, so every AttributeTypeManager instance sees the same lists.
        /// </summary>
        private static AttributeTypeDefCollection FTypeDefInsts;
        private static ArrayList FRegTypes;

        static AttributeTypeManager() {
            FTypeDefInsts = new AttributeTypeDefCollection();
            FRegTypes = new ArrayList();
        }

        public AttributeTypeManager() {
        }

        public static void RegisterType(Type attrType) {
            if (attrType == null)
                throw new ArgumentNullException("attrType");
            // Registering the same type twice is ignored, so each kind has exactly one shared
            // instance, and FRegTypes and FTypeDefInsts grow together in the same order.
            if (!FRegTypes.Contains(attrType)) {
                // CreateInstance needs a public parameterless constructor and throws otherwise; it
                // runs before either list is touched, so such a failure leaves the registry
                // unchanged.
                IAttributeTypeDef typeDef = Activator.CreateInstance(attrType) as IAttributeTypeDef;
                FRegTypes.Add(attrType);
                FTypeDefInsts.Add(typeDef);
            }
        }

        /// <summary>
        /// Hidden from property grids.
        /// </summary>
        [Browsable(false)]
        public static AttributeTypeDefCollection Values {
            get { return FTypeDefInsts; }
        }
    }

    public partial class AttributeTypeDefCollection : CollectionBase {
        /// <summary>
        /// Exposes the indexer under the name "Items" instead of the default "Item".
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public IAttributeTypeDef this[int idx] {
            get { return InnerList[idx] as IAttributeTypeDef; }
        }

        public int Add(IAttributeTypeDef Element) {
            // This goes through List rather than InnerList, so the CollectionBase hooks run, and a
            // null element throws ArgumentNullException.
            return List.Add(Element);
        }

        public bool Contains(IAttributeTypeDef Element) {
            return InnerList.Contains(Element);
        }

        public void CopyTo(Array arr) {
            InnerList.CopyTo(arr);
        }

        public int IndexOf(IAttributeTypeDef Element) {
            return InnerList.IndexOf(Element);
        }

        public void Remove(IAttributeTypeDef Element) {
            List.Remove(Element);
        }
    }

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
            return typeof(System.Drawing.Design.UITypeEditor);
        }

        public string GetTypeName() {
            return "Boolean";
        }

        public Type GetUnderlyingType() {
            return typeof(bool);
        }
    }

    [Serializable]
    public partial class ColorTypeDef : IAttributeTypeDef {
        public ColorTypeDef() {
        }

        public object GetDefaultValue() {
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

    [Serializable]
    public partial class DateTimeTypeDef : IAttributeTypeDef {
        private static DateTime FDefaultDate;

        static DateTimeTypeDef() {
            // This is a fixed default with DateTimeKind.Unspecified, and it is built once for all
            // instances.
            FDefaultDate = new DateTime(2004, 1, 1, 0, 0, 0, 0);
        }

        public DateTimeTypeDef() {
        }

        public object GetDefaultValue() {
            return FDefaultDate;
        }

        public Type GetTypeConverter() {
            return typeof(DateTimeConverter);
        }

        public Type GetTypeEditor() {
            return typeof(System.ComponentModel.Design.DateTimeEditor);
        }

        public string GetTypeName() {
            return "Date/time";
        }

        public Type GetUnderlyingType() {
            return typeof(DateTime);
        }
    }

    [Serializable]
    public partial class FileNameTypeDef : IAttributeTypeDef {
        public FileNameTypeDef() {
        }

        public object GetDefaultValue() {
            return "";
        }

        public Type GetTypeConverter() {
            return typeof(StringConverter);
        }

        public Type GetTypeEditor() {
            return typeof(System.Windows.Forms.Design.FileNameEditor);
        }

        public string GetTypeName() {
            return "File";
        }

        public Type GetUnderlyingType() {
            return typeof(string);
        }
    }

    [Serializable]
    public partial class FloatTypeDef : IAttributeTypeDef {
        public FloatTypeDef() {
        }

        public object GetDefaultValue() {
            // The literal 0f boxes as float, which matches GetUnderlyingType; a plain 0 would box
            // as int.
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

    [Serializable]
    public partial class FolderNameTypeDef : IAttributeTypeDef {
        public FolderNameTypeDef() {
        }

        public object GetDefaultValue() {
            // New folder attributes start at a fixed drive root, not an empty string.
            return "C:\\";
        }

        public Type GetTypeConverter() {
            return typeof(StringConverter);
        }

        public Type GetTypeEditor() {
            return typeof(System.Windows.Forms.Design.FolderNameEditor);
        }

        public string GetTypeName() {
            return "Folder";
        }

        public Type GetUnderlyingType() {
            return typeof(string);
        }
    }

    [Serializable]
    public partial class FontTypeDef : IAttributeTypeDef {
        public FontTypeDef() {
        }

        public object GetDefaultValue() {
            // This returns the shared default font, not a new Font, so a holder of this value must
            // not dispose it.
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
