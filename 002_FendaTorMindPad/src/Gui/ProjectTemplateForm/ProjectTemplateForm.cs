/*
 * Shows a modal list of template file paths, labelled by bare file name, and reports the one the
 * user picks. The caller assigns Templates, which fills the sorted list and selects the first
 * entry. Each selection change then updates the stored path and the OK button, and
 * SelectedTemplate returns that path after the dialog closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;

namespace FendaTor.MindPad.Gui.ProjectTemplateForm 
{
	public partial class ProjectTemplateForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ListBox lbTemplates;
		private string fSelectedTemplate;
		
		private void  InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProjectTemplateForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lbTemplates = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(216, 288);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(136, 288);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "O&K";
			// 
			// lbTemplates
			// 
			this.lbTemplates.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.lbTemplates.IntegralHeight = false;
			this.lbTemplates.Location = new System.Drawing.Point(0, 0);
			this.lbTemplates.Name = "lbTemplates";
			this.lbTemplates.Size = new System.Drawing.Size(296, 280);
			this.lbTemplates.Sorted = true;
			this.lbTemplates.TabIndex = 0;
			this.lbTemplates.DoubleClick += new System.EventHandler(this.lbTemplates_DoubleClick);
			this.lbTemplates.SelectedIndexChanged += new System.EventHandler(this.lbTemplates_SelectedIndexChanged);
			// 
			// ProjectTemplateForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(296, 315);
			this.Controls.Add(this.lbTemplates);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Icon = resources.GetObject("$this.Icon") as System.Drawing.Icon;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(176, 184);
			this.Name = "ProjectTemplateForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Select template for new project";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Keeps fSelectedTemplate and the OK button in step with the list: a selection stores its
		/// full path, and no selection stores an empty string and disables OK.
		/// </summary>
		private void  lbTemplates_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lbTemplates.SelectedIndex != -1)
				fSelectedTemplate = ((CaptionedFileName) lbTemplates.SelectedItem).FileName;
			else
				fSelectedTemplate = "";
			btnOk.Enabled = lbTemplates.SelectedItem != null;
		}

		private void  lbTemplates_DoubleClick(object sender, System.EventArgs e)
		{
			int index;
			// Uses the pointer position at the time of the event, so a double-click on blank space
			// below the last item gives -1 and does nothing.
			index = lbTemplates.IndexFromPoint(lbTemplates.PointToClient(System.Windows.Forms.Control.MousePosition));
			if (index != -1) // Point is not empty
			{
				lbTemplates.SelectedIndex = index; // item should be selected
				DialogResult = System.Windows.Forms.DialogResult.OK; // Exit with OK result
			}
		}
		
		protected override void  Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(Disposing);
		}
		
		[System.ComponentModel.Browsable(false)]
		public string[] Templates
		{
			// Replaces all items. Because the list is sorted, items appear ordered by caption, not
			// in input order, and selecting index 0 runs the selection handler, which stores the
			// path and enables OK.
			set
			{
				int i;
				lbTemplates.Items.Clear();
				for (i = 0; i <= value.Length - 1; i++)
					lbTemplates.Items.Add(new CaptionedFileName(value[i]));
				if (lbTemplates.Items.Count > 0) // There are any templates
				{
					lbTemplates.SelectedIndex = 0; // Select first template
				}
			}
			// Returns paths in displayed (sorted) order, so {"b.tpl", "a.tpl"} comes back as
			// {"a.tpl", "b.tpl"}.
			get
			{
				int i;
				ArrayList tmp;
				tmp = new System.Collections.ArrayList();
				for (i = 0; i <= lbTemplates.Items.Count - 1; i++)
					tmp.Add(((CaptionedFileName) lbTemplates.Items[i]).FileName);
				return (string[]) tmp.ToArray(typeof(string));
			}
		}
		
		public ProjectTemplateForm()
		{
			InitializeComponent();
			lbTemplates.Focus();
		}
		
		[System.ComponentModel.Browsable(false)]
		public string SelectedTemplate
		{
			get
			{
				return fSelectedTemplate;
			}
		}
		static ProjectTemplateForm() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);}
	}
}

/// <summary>
/// Wraps a path so the list box shows only its name: ToString gives the caption, so
/// "Templates\Basic.tpl" is shown as "Basic", while FileName keeps the full path.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
internal struct CaptionedFileName 
{
	private string fileName;

	public string Caption
	{
		get
		{
			return System.IO.Path.GetFileNameWithoutExtension(FileName);
		}
	}

	public CaptionedFileName(string FileName)
	{
		fileName = FileName;
	}

	public override string ToString()
	{
		return Caption;
	}

	public string FileName
	{
		get
		{
			return fileName;
		}
	}
	static CaptionedFileName() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FendaTor.MindPad.Gui.ProjectTemplateForm.Unit).TypeHandle);}
}
