namespace FendaTor.MindPad.Gui.PropertyGridForm
{
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Delphi.System;
    /// <summary>
    /// Represents basic PropertyGrid form...
    /// </summary>
    public partial class PropertyGridForm : Form
    {
    }

}
