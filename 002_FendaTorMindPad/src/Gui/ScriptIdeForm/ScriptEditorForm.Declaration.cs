namespace FendaTor.MindPad.Gui.ScriptIdeForm
{
    using System.Windows.Forms;

    /// <summary>
    /// Represents Script IDE
    /// </summary>
    public partial class ScriptEditorForm : Form
    {
    }

}
