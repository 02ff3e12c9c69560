using System;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Runtime serialization requires any field of this type to be serializable.
    /// </summary>
    public partial class PointTypeDef : IAttributeTypeDef
    {
    }
}
