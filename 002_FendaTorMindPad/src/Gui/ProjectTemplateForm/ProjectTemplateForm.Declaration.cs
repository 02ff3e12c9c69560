namespace FendaTor.MindPad.Gui.ProjectTemplateForm
{
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.SysUtils;
    using Borland.Vcl.Windows;

    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.DataModel.Persistance;
    using FendaTor.MindPad.DataModel.Scripting;
    using FendaTor.MindPad.DataModel.Types;
    using FendaTor.MindPad.Gui.TypeDescriptors;
    /// <summary>
    /// Represents a dialog to edit a ProjectTemplate (and even the underlying DataModel)
    /// </summary>
    public partial class ProjectTemplateForm : Form
    {
    }

}
