/*
 * Hosts a FrameClassTreeView filled with the given collection and fully expanded. Each
 * SelectedFrameClassChanged event copies the chosen class into SelectedFrameClass and enables OK
 * only for a non-null class, so callers read SelectedFrameClass after ShowDialog returns OK.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.BrowseFrameClassForm
{
    /// <summary>
    /// Lets the user pick a frame class from the tree of the given classes. OK is enabled only
    /// while a class is selected.
    /// </summary>
    public class BrowseFrameClassForm : Form
    {
        private Container components;
        private Button OkButton;
        private Button CancelBtn;
        private Label HintLabel;
        private FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeView FrameClassTreeView;

        /// <summary>
        /// OkButton starts disabled, so the dialog cannot be accepted until the tree reports a
        /// selection.
        /// </summary>
        private void InitializeComponent()
        {
            OkButton = new Button();
            CancelBtn = new Button();
            HintLabel = new Label();
            FrameClassTreeView = new FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeView();
            SuspendLayout();
            // 
            // OkButton
            // 
            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButton.DialogResult = DialogResult.OK;
            OkButton.Enabled = false;
            OkButton.FlatStyle = FlatStyle.System;
            OkButton.Location = new Point(142, 328);
            OkButton.Name = "OkButton";
            OkButton.TabIndex = 1;
            OkButton.Text = "&OK";
            // 
            // CancelBtn
            // 
            CancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelBtn.DialogResult = DialogResult.Cancel;
            CancelBtn.FlatStyle = FlatStyle.System;
            CancelBtn.Location = new Point(230, 328);
            CancelBtn.Name = "CancelBtn";
            CancelBtn.TabIndex = 2;
            CancelBtn.Text = "&Cancel";
            // 
            // HintLabel
            // 
            HintLabel.AutoSize = true;
            HintLabel.Location = new Point(8, 8);
            HintLabel.Name = "HintLabel";
            HintLabel.TabIndex = 3;
            HintLabel.Text = "Select frame class for new frames";
            // 
            // FrameClassTreeView
            // 
            FrameClassTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            FrameClassTreeView.LabelEdit = false;
            FrameClassTreeView.Location = new Point(0, 32);
            FrameClassTreeView.Name = "FrameClassTreeView";
            FrameClassTreeView.Size = new Size(312, 288);
            FrameClassTreeView.TabIndex = 0;
            FrameClassTreeView.SelectedFrameClassChanged += new FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeViewEventHandler(FrameClassTreeView_SelectedFrameClassChanged);
            // 
            // BrowseFrameClassForm
            // 
            AcceptButton = OkButton;
            CancelButton = CancelBtn;
            AutoScaleBaseSize = new Size(5, 14);
            ClientSize = new Size(314, 359);
            Controls.Add(FrameClassTreeView);
            Controls.Add(HintLabel);
            Controls.Add(CancelBtn);
            Controls.Add(OkButton);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BrowseFrameClassForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Frame class";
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

        public BrowseFrameClassForm(FrameClassCollection frameClasses)
        {
            InitializeComponent();
            // Set after InitializeComponent so the tree exists; ExpandAll then shows every level
            // at once.
            FrameClassTreeView.FrameClasses = frameClasses;
            FrameClassTreeView.ExpandAll();
        }

        /// <summary>
        /// Null while no class is selected. Kept here: Mono drops the tree's selection with its handle when the dialog closes.
        /// </summary>
        [Browsable(false)]
        public FrameClass SelectedFrameClass { get; private set; }

        private void FrameClassTreeView_SelectedFrameClassChanged(object Sender, FendaTor.MindPad.Gui.FrameClassTreeView.FrameClassTreeViewEventArgs e)
        {
            // A null selection both clears the property and disables OK.
            SelectedFrameClass = e.SelectedFrameClass;
            OkButton.Enabled = e.SelectedFrameClass != null;
        }
    }
}
