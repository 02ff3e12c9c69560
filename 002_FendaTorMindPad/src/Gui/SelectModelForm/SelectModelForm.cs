/*
 * Modal dialog for choosing a base model from a tree. The caller passes the root through
 * SetRootModel before showing the dialog and reads SelectedModel afterwards. OK and Cancel close
 * the dialog only through their DialogResult values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using FendaTor.MindPad.Gui.ModelTreeView;
using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.SelectModelForm
{
    public partial class SelectModelForm : Form
    {
        private Container components;
        private Button OkButton;
        private Button CancelButton;
        private Label HintLabel;
        private Panel TreeHostPanel;
        /// <summary>
        /// Created in the constructor after InitializeComponent, because it is placed inside
        /// TreeHostPanel.
        /// </summary>
        private ModelTreeView.ModelTreeView ModelTreeView;

        private void InitializeComponent()
        {
            ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectModelForm));
            OkButton = new Button();
            CancelButton = new Button();
            HintLabel = new Label();
            TreeHostPanel = new Panel();
            SuspendLayout();
            // 
            // OkButton
            // 
            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButton.DialogResult = DialogResult.OK;
            OkButton.FlatStyle = FlatStyle.System;
            OkButton.Location = new Point(142, 328);
            OkButton.Name = "OkButton";
            OkButton.TabIndex = 0;
            OkButton.Text = "&OK";
            // 
            // CancelButton
            // 
            CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.FlatStyle = FlatStyle.System;
            CancelButton.Location = new Point(230, 328);
            CancelButton.Name = "CancelButton";
            CancelButton.TabIndex = 1;
            CancelButton.Text = "&Cancel";
            // 
            // HintLabel
            // 
            HintLabel.AutoSize = true;
            HintLabel.Location = new Point(8, 8);
            HintLabel.Name = "HintLabel";
            HintLabel.Size = new Size(175, 17);
            HintLabel.TabIndex = 2;
            HintLabel.Text = "Select base model for new project";
            // 
            // TreeHostPanel
            // 
            TreeHostPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            TreeHostPanel.Location = new Point(0, 32);
            TreeHostPanel.Name = "TreeHostPanel";
            TreeHostPanel.Size = new Size(312, 288);
            TreeHostPanel.TabIndex = 3;
            // 
            // SelectModelForm
            // 
            AutoScaleBaseSize = new Size(5, 14);
            ClientSize = new Size(314, 359);
            Controls.Add(TreeHostPanel);
            Controls.Add(HintLabel);
            Controls.Add(CancelButton);
            Controls.Add(OkButton);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = resources.GetObject("$this.Icon") as Icon;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectModelForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select model";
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

        #region Properties

        /// <summary>
        /// Null when no node is selected, even if the dialog closed with OK.
        /// </summary>
        [Browsable(false)]
        public Model SelectedModel => ModelTreeView.SelectedModel;

        [Browsable(false)]
        public string SelectedModelName => "";
        
        #endregion

        public SelectModelForm()
        {
            InitializeComponent();
            ModelTreeView = new FendaTor.MindPad.Gui.ModelTreeView.ModelTreeView();
			ModelTreeView.Dock = DockStyle.Fill;
			// Dock Fill makes the tree resize with the anchored panel.
			TreeHostPanel.Controls.Add(ModelTreeView);
		}

        public void SetRootModel(Model mdl) => ModelTreeView.RootModel = mdl;
    }
}
