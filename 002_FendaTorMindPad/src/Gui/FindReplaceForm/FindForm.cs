/*
 * Dialog that holds the text to find and three search options. Callers can preset FindText and
 * FindOptions before showing the form and read both back afterwards. OK and Cancel close the form
 * through their DialogResult values, and AcceptButton and CancelButton tie Enter and Escape to
 * those two buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FendaTor.MindPad.DataModel.Core;
namespace FendaTor {
namespace MindPad {
namespace Gui {
namespace FindReplaceForm {
/// <summary>
/// Summary description for FindForm.
/// </summary>
public partial class FindForm : System.Windows.Forms.Form {
    private System.ComponentModel.Container components;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.TextBox tbFindText;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.CheckBox chbCaseSensitive;
    private System.Windows.Forms.CheckBox chbWholeWord;
    private System.Windows.Forms.CheckBox chbReverseSearch;
    private System.Windows.Forms.GroupBox gbOptions;
    #region Windows Forms Designer generated code
    /// <summary>
    /// FixedDialog border, no maximize or minimize box, no taskbar entry and CenterParent keep the
    /// form a fixed-size dialog over its owner.
    /// </summary>
    void InitializeComponent() {
        System.Resources.ResourceManager resources =
                                          new System.Resources.ResourceManager(
                                              this.FindForm().GetType());
        this.Label1 = new System.Windows.Forms.Label();
        this.tbFindText = new System.Windows.Forms.TextBox();
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.gbOptions = new System.Windows.Forms.GroupBox();
        this.chbReverseSearch =
              new System.Windows.Forms.CheckBox();
        this.chbWholeWord = new System.Windows.Forms.CheckBox();
        this.chbCaseSensitive = new System.Windows.Forms.CheckBox();
        this.gbOptions.SuspendLayout();
        this.SuspendLayout();
        this.Label1.AutoSize = true;
        this.Label1.Location = new System.Drawing.Point(8, 18);
        this.Label1.Name = "Label1";
        this.Label1.Size = new System.Drawing.Size(62, 17);
        this.Label1.TabIndex = 0;
        this.Label1.Text = "&Text to find";
        this.tbFindText.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top |
                                                                          System.Windows.Forms.AnchorStyles.Left) |
                                                                         System.Windows.Forms.AnchorStyles.Right);
        this.tbFindText.Location = new System.Drawing.Point(72, 16);
        this.tbFindText.Name = "tbFindText";
        this.tbFindText.Size = new System.Drawing.Size(282, 21);
        this.tbFindText.TabIndex = 1;
        this.tbFindText.Text = "";
        this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom |
                                                                     System.Windows.Forms.AnchorStyles.Right);
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnOk.Location = new System.Drawing.Point(200, 152);
        this.btnOk.Name = "btnOk";
        this.btnOk.TabIndex = 2;
        this.btnOk.Text = "O&K";
        this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom |
                                                                         System.Windows.Forms.AnchorStyles.Right);
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.btnCancel.Location = new System.Drawing.Point(280, 152);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.TabIndex = 3;
        this.btnCancel.Text = "&Cancel";
        this.gbOptions.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top |
                                                                          System.Windows.Forms.AnchorStyles.Left) |
                                                                         System.Windows.Forms.AnchorStyles.Bottom) |
                                                                        System.Windows.Forms.AnchorStyles.Right);
        this.gbOptions.Controls.Add(this.chbReverseSearch);
        this.gbOptions.Controls.Add(this.chbWholeWord);
        this.gbOptions.Controls.Add(this.chbCaseSensitive);
        this.gbOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.gbOptions.Location = new System.Drawing.Point(8, 48);
        this.gbOptions.Name = "gbOptions";
        this.gbOptions.Size = new System.Drawing.Size(344, 96);
        this.gbOptions.TabIndex = 5;
        this.gbOptions.TabStop = false;
        this.gbOptions.Text = " Options ";
        this.chbReverseSearch.Location = new System.Drawing.Point(8, 64);
        this.chbReverseSearch.Name = "chbReverseSearch";
        this.chbReverseSearch.Size = new System.Drawing.Size(160, 24);
        this.chbReverseSearch.TabIndex = 5;
        this.chbReverseSearch.Text = "Search &backward";
        this.chbWholeWord.Location = new System.Drawing.Point(8, 40);
        this.chbWholeWord.Name = "chbWholeWord";
        this.chbWholeWord.Size = new System.Drawing.Size(160, 24);
        this.chbWholeWord.TabIndex = 4;
        this.chbWholeWord.Text = "&Whole words only";
        this.chbCaseSensitive.Location = new System.Drawing.Point(8, 16);
        this.chbCaseSensitive.Name = "chbCaseSensitive";
        this.chbCaseSensitive.Size = new System.Drawing.Size(160, 24);
        this.chbCaseSensitive.TabIndex = 3;
        this.chbCaseSensitive.Text = "Case &sensitive";
        this.AcceptButton = this.btnOk;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(362, 181);
        this.Controls.Add(this.gbOptions);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.tbFindText);
        this.Controls.Add(this.Label1);
        this.Font = new System.Drawing.Font("Tahoma",
                                            8.25F,
                                            System.Drawing.FontStyle.Regular,
                                            System.Drawing.GraphicsUnit.Point,
                                            ((System.Byte)(204)));
        this.FormBorderStyle =
         System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon =
         ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FindForm";
        this.ShowInTaskbar = false;
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Find text";
        this.gbOptions.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion
    protected override void Dispose(bool Disposing) {
        if (Disposing && components != null)
            components.Dispose();
        base.Dispose(Disposing);
    }
    [Browsable(false)]
    public FendaTor.MindPad.DataModel.Core.FindTextOptions FindOptions {
        get {
            // Starts with no flags and ORs in one flag per checked box, so Case sensitive plus
            // Search backward gives CaseSensitive | Reverse.
            FendaTor.MindPad.DataModel.Core.FindTextOptions result = 0;
            if (this.chbCaseSensitive.Checked)
                result |= FindTextOptions.CaseSensitive;
            if (this.chbWholeWord.Checked)
                result |= FindTextOptions.WholeWord;
            if (this.chbReverseSearch.Checked)
                result |= FindTextOptions.Reverse;
            return result;
        }
        [param: In]
        set {
            // Each box is checked exactly when its own flag bit is set in value, and any other
            // bits in value have no effect.
            this.chbCaseSensitive.Checked = (value & FindTextOptions.CaseSensitive) != 0;
            this.chbWholeWord.Checked = (value & FindTextOptions.WholeWord) != 0;
            this.chbReverseSearch.Checked = (value & FindTextOptions.Reverse) != 0;
        }
    }
    [Browsable(false)]
    public string FindText {
        get { return this.tbFindText.Text; }
        [param: In]
        set { this.tbFindText.Text = value; }
    }
    public FindForm() {
        this.InitializeComponent();
    }
}
}
}
}
}
