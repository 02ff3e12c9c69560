namespace FendaTor.MindPad.Gui.SelectModelForm
{
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.Dialogs;
    using Borland.Vcl.SysUtils;

    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.DataModel.Organization;
    using FendaTor.MindPad.Gui.ModelTreeView;

    /// <summary>
    /// Represents a dialog to select a model.
    /// </summary>
    public partial class SelectModelForm : Form
    {
    }

}
