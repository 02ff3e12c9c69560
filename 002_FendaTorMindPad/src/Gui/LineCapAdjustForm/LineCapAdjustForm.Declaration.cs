namespace FendaTor.MindPad.Gui.LineCapAdjustForm
{
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.Gui.Commands;
    using FendaTor.MindPad.Gui.Globals;
    using FendaTor.MindPad.Utils.LineCapSettings;

    /// <summary>
    /// Represents a dialog to set line cap settings.
    /// </summary>
    public partial class LineCapAdjustForm : Form
    {
    }

}
