using System.Collections;
using FendaTor.MindPad.Types;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Items live in CollectionBase's non-generic InnerList, which holds them as object.
    /// </summary>
    public class ModelIdentityCollection : CollectionBase
    {
    }
}
