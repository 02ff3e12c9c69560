using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Any conversion not overridden here falls back to the base TypeConverter behaviour.
    /// </summary>
    public partial class ObjectStyleConverter : TypeConverter
    {
    }
}
