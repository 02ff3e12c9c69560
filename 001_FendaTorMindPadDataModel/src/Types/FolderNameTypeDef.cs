/*
 * Describes the folder attribute type: a string path, converted as plain text and chosen with the
 * Windows Forms folder-browser editor.
 */
using System;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types {

    [Serializable]
    public partial class FolderNameTypeDef : IAttributeTypeDef {
        public FolderNameTypeDef() {
        }

        public object GetDefaultValue() {
            // Unlike the file type, which defaults to an empty string, the default here is a drive
            // root.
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
}
