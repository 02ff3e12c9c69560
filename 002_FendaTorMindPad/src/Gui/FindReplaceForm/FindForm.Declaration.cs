namespace FendaTor.MindPad.Gui.FindReplaceForm
{
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.SysUtils;

    /// <summary>
    /// Represents the variant of Find dialog (i.e., one text field and find)
    /// </summary>
    public partial class FindForm : Form
    {
    }

}
