using System;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Any field added here must be serializable for runtime serialization to work.
    /// </summary>
    public partial class TimeSpanTypeDef : IAttributeTypeDef
    {
    }
}
