using System.Collections;

namespace FendaTor.MindPad.DataModel.Core
{
    /// <summary>
    /// Items live in CollectionBase's non-generic InnerList, which holds them as object.
    /// </summary>
    public partial class ModelIdentityCollection : CollectionBase
    {
    }
}
