using System;
using FendaTor.MindPad.Types;

namespace FendaTor.MindPad.DataModel.Types
{
    /// <summary>
    /// Being serializable, this type may only hold fields that are serializable.
    /// </summary>
    [Serializable()]
    public class SizeTypeDef : IAttributeTypeDef
    {
    }
}
