using System;
using System.ComponentModel;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Serializable lets runtime formatters persist instances, so every field must itself be
    /// serializable.
    /// </summary>
    public partial class PercentTypeDef : IAttributeTypeDef
    {
    }

    /// <summary>
    /// This is the unique TypeConverter for a PercentType. Used primarily to pass in and
    /// out of an array to return values that are assignable to strongly typed
    /// properties of our components.
    /// </summary>
    internal partial class PercentConverter : TypeConverter
    {
    }

}
