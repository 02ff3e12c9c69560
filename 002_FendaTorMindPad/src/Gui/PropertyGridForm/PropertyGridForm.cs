/*
 * Hosts a property grid for editing the object passed to EditObject, with a context-menu command
 * that resets the selected property to its default. The change handler given to the constructor is
 * hooked to the grid's value-changed event and is also called directly after a reset, so the
 * caller is told of both kinds of edit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FendaTor.MindPad.Gui.PropertyGridForm 
{
	public partial class PropertyGridForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		public System.Windows.Forms.PropertyGrid PropertyGrid;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.ContextMenu mnuProperties;
		private System.Windows.Forms.MenuItem mnuResetValue;
		internal System.Windows.Forms.PropertyValueChangedEventHandler PropChangedDelegate;

		private void  InitializeComponent()
		{
			this.PropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.mnuProperties = new System.Windows.Forms.ContextMenu();
			this.mnuResetValue = new System.Windows.Forms.MenuItem();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// PropertyGrid
			// 
			this.PropertyGrid.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.PropertyGrid.CommandsVisibleIfAvailable = true;
			this.PropertyGrid.ContextMenu = this.mnuProperties;
			this.PropertyGrid.LargeButtons = false;
			this.PropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropertyGrid.Location = new System.Drawing.Point(0, 0);
			this.PropertyGrid.Name = "PropertyGrid";
			this.PropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.PropertyGrid.Size = new System.Drawing.Size(252, 280);
			this.PropertyGrid.TabIndex = 0;
			this.PropertyGrid.Text = "PropertyGrid";
			this.PropertyGrid.ToolbarVisible = false;
			this.PropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.PropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// mnuProperties
			// 
			this.mnuProperties.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuResetValue});
			// 
			// mnuResetValue
			// 
			this.mnuResetValue.Index = 0;
			this.mnuResetValue.Text = "Reset to default";
			this.mnuResetValue.Click += new System.EventHandler(this.mnuResetValue_Click);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(168, 288);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "O&K";
			// 
			// PropertyGridForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(256, 317);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.PropertyGrid);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(176, 248);
			this.Name = "PropertyGridForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Properties";
			this.ResumeLayout(false);
		}

		[System.ComponentModel.Browsable(false)]
		public object EditObject
		{
			set
			{
				PropertyGrid.SelectedObject = value;
			}
			get
			{
				return PropertyGrid.SelectedObject;
			}
		}

		private void  mnuResetValue_Click(object sender, System.EventArgs e)
		{
			object oldValue;
			// Reads the value before resetting so the handler receives the pre-reset value as the
			// old value; Refresh then redraws the grid with the default.
			oldValue = PropertyGrid.SelectedGridItem.Value;
			PropertyGrid.ResetSelectedProperty();
			PropChangedDelegate(PropertyGrid, new System.Windows.Forms.PropertyValueChangedEventArgs(PropertyGrid.SelectedGridItem, oldValue));
			PropertyGrid.Refresh();
		}
		
		public PropertyGridForm(System.Windows.Forms.PropertyValueChangedEventHandler propChangedDelegate)
		{
			this.InitializeComponent();
			PropChangedDelegate = propChangedDelegate;
			PropertyGrid.PropertyValueChanged += propChangedDelegate;
		}
		
		protected override void  Dispose(bool Disposing)
		{
			if (Disposing)
			{
				if (components != null)
				{
					// Unhooks the handler so the grid no longer holds a reference to the caller's
					// delegate.
					PropertyGrid.PropertyValueChanged -= PropChangedDelegate;
					PropChangedDelegate = null;
					components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}
		static PropertyGridForm() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);}
	}
}
