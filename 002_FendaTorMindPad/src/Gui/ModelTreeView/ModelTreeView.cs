/*
 * Shows a hierarchy of Model objects as a tree and reports which model the user selects. Assigning
 * a different RootModel makes RefreshView clear the nodes and rebuild them recursively through
 * AddModel. Each node keeps its Model in Tag. OnAfterSelect reads the Tag back to set
 * SelectedModel, then raises SelectedModelChanged. Because Sorted is true, siblings appear in
 * alphabetical order by name, not in ChildModels order.
 */
using System;
using System.Windows.Forms;

using FendaTor.MindPad.DataModel.Core;


namespace FendaTor.MindPad.Gui.ModelTreeView
{
    /// <summary>
    /// Summary description for ModelTreeView.
    /// </summary>
    public partial class ModelTreeView : TreeView
    {
        /// <summary>
        /// Root of the displayed hierarchy; null leaves the tree empty.
        /// </summary>
        private Model FRootModel;

        // Selektiertes Model (statt "Node", das ist uninteressant)
        private Model FSelectedModel;

        [System.ComponentModel.Browsable(false)]
        public Model RootModel
        {
            get => FRootModel;
			set
			{
				// The static Equals accepts nulls. Assigning the same instance again does not
				// rebuild the tree, so changes inside an unchanged root need an explicit
				// RefreshView call.
				if (!Equals(FRootModel, value))
				{
					FRootModel = value;
					RefreshView();
				}
			}
        }

        /// <summary>
        /// Gets the selected model (if any)
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Model SelectedModel => FSelectedModel;

        /// <summary>
        /// Adds MDL as a top-level node when ParentNode is null, otherwise as a child of
        /// ParentNode, then recurses into every child. The index runs 1..Count and reads I - 1, so
        /// all children from 0 to Count - 1 are visited.
        /// </summary>
        private void AddModel(TreeNode ParentNode, Model MDL)
        {
            TreeNode Node;
            if (ParentNode == null)
                Node = Nodes.Add(MDL.Identity.Name);
            else
                Node = ParentNode.Nodes.Add(MDL.Identity.Name);
            // OnAfterSelect depends on this Tag to map a clicked node back to its model.
            Node.Tag = MDL;
            for (int I = 1; I <= MDL.ChildModels.Count; I++)
                AddModel(Node, MDL.ChildModels[I - 1]);
        }

        public ModelTreeView()
        {
            // Initialisierungen
            HideSelection = false;
            ShowRootLines = false;
            // With sorting on, nodes are placed by their text, so the shown order can differ from
            // ChildModels.
            Sorted = true;
            FRootModel = null;
        }

        public void RefreshView()
        {
            // Clearing happens even when the root is null, which empties the view.
            Nodes.Clear();
            if (FRootModel != null)
            {
                BeginUpdate();
                // EndUpdate sits in finally so redrawing resumes even if AddModel throws partway
                // through the tree.
                try
                {
                    AddModel(null, FRootModel);
                    ExpandAll();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            Model TempModel;
            if (e.Node != null)
                TempModel = e.Node.Tag as Model;
            else
                TempModel = null;

            // The event fires only when the model instance changes. If the Tag is not a Model, the
            // selection counts as null.
            if (!Equals(TempModel, FSelectedModel))
            {
                FSelectedModel = TempModel;
                OnSelectedModelChanged();
            }
        }

        /// <summary>
        /// Raises the SelectedModelChanged event
        /// </summary>
        protected void OnSelectedModelChanged()
        {
            // With no subscribers the event field is null, so raising it is skipped.
            if (SelectedModelChanged != null)
                 SelectedModelChanged(this, EventArgs.Empty);
		}

        [System.ComponentModel.Browsable(false)]
        public event EventHandler SelectedModelChanged;
    }
}
