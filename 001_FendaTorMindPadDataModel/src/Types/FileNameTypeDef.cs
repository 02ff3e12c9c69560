/*
 * Describes the file attribute type: a string value, empty by default, converted by
 * StringConverter and chosen with the Windows Forms file-name editor.
 */
using System;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types {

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
            // "File" is the name AttributeTypeDefConverter shows and matches.
            return "File";
        }

        public Type GetUnderlyingType() {
            return typeof(string);
        }
    }
}
