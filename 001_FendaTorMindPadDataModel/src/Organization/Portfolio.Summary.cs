using FendaTor.MindPad.DataModel;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.DataModel.Organization
{
    /// <summary>
    /// Portfolio is the main data collection for MindMap data. The collection contains
    /// multiple projects representing one or more open documents.
    /// </summary>
    public partial class Portfolio : CoreBase, IPortfolio
    {
    }
}
