using System;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Being serializable, this type may only hold fields that are serializable.
    /// </summary>
    public partial class SizeTypeDef : IAttributeTypeDef
    {
    }
}
