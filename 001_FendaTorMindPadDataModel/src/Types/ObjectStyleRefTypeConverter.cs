/*
 * Supplies the drop-down list for style ID attributes: the object style names of the current
 * project, read again on each request.
 */
namespace FendaTor.MindPad.DataModel.Types {
    using System.ComponentModel;
    using FendaTor.MindPad.DataModel.Core;
    
    
    internal partial class ObjectStyleRefTypeConverter : TypeConverter
    {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            Project project = ProjectManager.CurrentProject;
            // With no current project, the returned collection wraps null instead of style names.
            if (project != null)
                return new TypeConverter.StandardValuesCollection(project.ObjectStyles.GetNames());
            else
                return new TypeConverter.StandardValuesCollection(null);
        }

        /// <summary>
        /// Exclusivity is not overridden, so a style name can still be typed by hand.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
