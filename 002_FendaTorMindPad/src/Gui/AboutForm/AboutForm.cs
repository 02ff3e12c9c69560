/*
 * Shows a fixed-size dialog. Its version label comes from the version of the assembly that holds
 * AboutForm, and its registration line is chosen from the IRegInfo that the given service provider
 * returns. The home-page label opens its own text through the shell.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FendaTor.MindPad.AppInterface;

namespace FendaTor.MindPad.Gui.AboutForm
{
    /// <summary>
    /// Shows the product name, the version of this assembly and the registration state that the
    /// service provider reports.
    /// </summary>
    public class AboutForm : Form
    {
        private Container components;
        private Label lblProduct;
        private Label lblVersion;
        private Label lblRegState;
        private LinkLabel lblHomePage;
        private Button btnOk;

        /// <summary>
        /// OK is both AcceptButton and CancelButton, so Enter and Esc both close the dialog with
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            lblProduct = new Label();
            lblVersion = new Label();
            lblRegState = new Label();
            lblHomePage = new LinkLabel();
            btnOk = new Button();
            SuspendLayout();
            // 
            // lblProduct
            // 
            lblProduct.Font = new Font("Tahoma", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            lblProduct.Location = new Point(8, 8);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(272, 24);
            lblProduct.TabIndex = 0;
            lblProduct.Text = "Mind Pad";
            // 
            // lblVersion
            // 
            lblVersion.Location = new Point(8, 40);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(272, 17);
            lblVersion.TabIndex = 1;
            // 
            // lblRegState
            // 
            lblRegState.Location = new Point(8, 64);
            lblRegState.Name = "lblRegState";
            lblRegState.Size = new Size(272, 34);
            lblRegState.TabIndex = 2;
            // 
            // lblHomePage
            // 
            lblHomePage.Location = new Point(8, 104);
            lblHomePage.Name = "lblHomePage";
            lblHomePage.Size = new Size(272, 17);
            lblHomePage.TabIndex = 3;
            lblHomePage.TabStop = true;
            lblHomePage.Text = "http://www.example-vendor.example";
            lblHomePage.LinkClicked += new LinkLabelLinkClickedEventHandler(lblHomePage_LinkClicked);
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.FlatStyle = FlatStyle.System;
            btnOk.Location = new Point(205, 130);
            btnOk.Name = "btnOk";
            btnOk.TabIndex = 4;
            btnOk.Text = "OK";
            // 
            // AboutForm
            // 
            AcceptButton = btnOk;
            CancelButton = btnOk;
            AutoScaleBaseSize = new Size(5, 14);
            ClientSize = new Size(288, 162);
            Controls.Add(btnOk);
            Controls.Add(lblHomePage);
            Controls.Add(lblRegState);
            Controls.Add(lblVersion);
            Controls.Add(lblProduct);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About Mind Pad";
            ResumeLayout(false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && components != null)
                components.Dispose();
            base.Dispose(Disposing);
        }

        public AboutForm(IServiceProvider srvProv)
        {
            InitializeComponent();
            lblVersion.Text = "Version " + typeof(AboutForm).Assembly.GetName().Version.ToString();

            // Same wording rules as the main window title.
            IRegInfo regInfo = srvProv.GetService(typeof(IRegInfo)) as IRegInfo;
            // A user name wins over the day count; DaysLeft 0 still reads as unregistered with 0
            // days left, and only a negative count shows the expired text.
            if (!string.IsNullOrEmpty(regInfo.UserName))
                lblRegState.Text = "Registered to " + regInfo.UserName;
            else if (regInfo.DaysLeft >= 0)
                lblRegState.Text = String.Format("UNREGISTERED - {0} day(s) left", regInfo.DaysLeft);
            else
                lblRegState.Text = "EXPIRED - Running in read only mode";
        }

        private void lblHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The shell's result is ignored, and the link is marked visited either way.
            Borland.Vcl.ShellAPI.Unit.ShellExecute(0, "open", lblHomePage.Text, "", "", 1);
            lblHomePage.LinkVisited = true;
        }
    }
}
