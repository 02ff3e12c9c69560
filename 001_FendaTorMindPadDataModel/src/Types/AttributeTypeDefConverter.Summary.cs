using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Conversions not overridden here behave as in the base TypeConverter.
    /// </summary>
    public partial class AttributeTypeDefConverter : TypeConverter
    {
    }
}
