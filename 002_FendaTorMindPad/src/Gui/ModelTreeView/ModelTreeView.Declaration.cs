namespace FendaTor.MindPad.Gui.ModelTreeView
{
    using System.Windows.Forms;

    /// <summary>
    /// Represents the DM models as a tree...
    /// </summary>
    public partial class ModelTreeView : TreeView
    {
    }

}
