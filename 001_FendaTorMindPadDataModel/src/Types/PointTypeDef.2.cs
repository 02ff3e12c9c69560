using System;
using FendaTor.MindPad.Types;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Runtime serialization requires any field of this type to be serializable.
    /// </summary>
    [Serializable()]
    public class PointTypeDef : IAttributeTypeDef
    {
    }
}
