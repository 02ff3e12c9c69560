using System;
using FendaTor.MindPad.Types;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Any field added here must be serializable for runtime serialization to work.
    /// </summary>
    [Serializable()]
    public class TimeSpanTypeDef : IAttributeTypeDef
    {
    }
}
