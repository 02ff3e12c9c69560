/*
 * A registration dialog that takes a key typed or pasted into a text box. OK is enabled only while
 * the box is non-empty. Clicking it looks up IRegInfo from the service provider on first use and
 * passes the text to RegisterKey. The link label opens the home page through the shell.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.ShellAPI;
using FendaTor.MindPad.AppInterface;

namespace FendaTor.MindPad.Gui.RegForm
{
	public class MindPadRegForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MindPadRegForm));
			this.Label1 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.lblHomePage = new System.Windows.Forms.LinkLabel();
			this.tbKey = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnPaste = new System.Windows.Forms.Button();
			base.SuspendLayout();
			// 
			// Label1
			// 
			this.Label1.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Label1.Location = new System.Drawing.Point(4, 8);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(256, 24);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Enter registration key below, please";
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.BackColor = System.Drawing.Color.Transparent;
			this.Label2.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Label2.Location = new System.Drawing.Point(16, 32);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(242, 20);
			this.Label2.TabIndex = 1;
			this.Label2.Text = "For more information read Ordering.txt";
			// 
			// Label3
			// 
			this.Label3.AutoSize = true;
			this.Label3.BackColor = System.Drawing.Color.Transparent;
			this.Label3.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Label3.Location = new System.Drawing.Point(16, 52);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(45, 20);
			this.Label3.TabIndex = 2;
			this.Label3.Text = "or visit";
			// 
			// lblHomePage
			// 
			this.lblHomePage.BackColor = System.Drawing.Color.Transparent;
			this.lblHomePage.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblHomePage.Image = ((System.Drawing.Image)(resources.GetObject("lblHomePage.Image")));
			this.lblHomePage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHomePage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lblHomePage.Location = new System.Drawing.Point(64, 52);
			this.lblHomePage.Name = "lblHomePage";
			this.lblHomePage.Size = new System.Drawing.Size(144, 16);
			this.lblHomePage.TabIndex = 3;
			this.lblHomePage.TabStop = true;
			this.lblHomePage.Text = "Mind Pad home page";
			this.lblHomePage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblHomePage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lblHomePage_LinkClicked);
			// 
			// tbKey
			// 
			this.tbKey.Location = new System.Drawing.Point(8, 72);
			this.tbKey.Multiline = true;
			this.tbKey.Name = "tbKey";
			this.tbKey.Size = new System.Drawing.Size(232, 112);
			this.tbKey.TabIndex = 0;
			this.tbKey.Text = "";
			this.tbKey.TextChanged += new System.EventHandler(this.tbKey_TextChanged);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(8, 192);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "O&K";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(88, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			// 
			// btnPaste
			// 
			this.btnPaste.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPaste.Location = new System.Drawing.Point(168, 192);
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.TabIndex = 7;
			this.btnPaste.Text = "&Paste";
			this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
			// 
			// MindPadRegForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(248, 219);
			this.Controls.Add(this.btnPaste);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.tbKey);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.lblHomePage);
			this.Controls.Add(this.Label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MindPadRegForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Registration";
			base.ResumeLayout(false);
		}

		private Label Label1;
		private Label Label2;
		private Label Label3;
		private LinkLabel lblHomePage;
		private TextBox tbKey;
		private Button btnOk;
		private Button btnCancel;
		private Button btnPaste;

		private IServiceProvider srvProv;
		private IRegInfo regInfo;

        public MindPadRegForm(IServiceProvider srvProv)
		{
			InitializeComponent();
			this.srvProv=srvProv;
		}

		private void btnPaste_Click(object sender, System.EventArgs e)
		{
			// Clearing first makes Paste replace the whole key rather than insert it at the caret.
			this.tbKey.Clear();
			this.tbKey.Paste();
		}

		private void tbKey_TextChanged(object sender, System.EventArgs e)
		{
			// Only an empty string disables OK, so a key made only of whitespace still enables it.
			this.btnOk.Enabled = this.tbKey.Text != "";
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			InitRegInfo();
			// btnOk's DialogResult is OK, so the form closes after this handler returns.
			regInfo.RegisterKey(this.tbKey.Text);
		}

		private void lblHomePage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The final argument 1 is the Win32 show-normal window state.
			Borland.Vcl.ShellAPI.Unit.ShellExecute(0, "open", "http://www.product-home.example", "", "", 1);
			lblHomePage.LinkVisited = true;
		}
		
		#region Clean up any resources being used.
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool Disposing )
		{
			if ( Disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( Disposing );
		}
		#endregion
		
		private void InitRegInfo()
		{
			// The service is fetched once and cached; `as` leaves regInfo null if the provider
			// does not return an IRegInfo.
			if (regInfo==null)
				regInfo= srvProv.GetService(typeof(IRegInfo)) as IRegInfo;
		}
	}
}
