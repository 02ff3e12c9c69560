namespace FendaTor.MindPad.Gui.FrameClassTreeView
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.Classes;

    using FendaTor.MindPad.DataModel.Core;
    using FendaTor.MindPad.DataModel.Persistance;
    using FendaTor.MindPad.Gui.UndoMan;
    
    /// <summary>
    /// Represents the delegate to handle FrameClassTreeView events...
    /// </summary>
    public delegate void FrameClassTreeViewEventHandler(object Sender, FrameClassTreeViewEventArgs e);

    public class FrameClassTreeViewEventArgs : EventArgs
    {
        private FrameClass FSelectedFrameClass;

        public FrameClassTreeViewEventArgs(FrameClass fc)
        {
            FSelectedFrameClass = fc;
        }

        public FrameClass SelectedFrameClass
        {
            get { return FSelectedFrameClass; }
        }
    }

    /// <summary>
    /// Shows frame classes as a tree by Ancestor/Children. Classes of the active model are black,
    /// of its base model blue, of other models gray. Each node keeps its FrameClass in Tag.
    /// </summary>
    public class FrameClassTreeView : TreeView
    {
        private Model FActiveModel;
        private FrameClassCollection FFrameClasses;
        private FrameClass FSelectedFrameClass;

        public FrameClassTreeView()
        {
            HideSelection = false;
            LabelEdit = true;
        }

        /// <summary>
        /// Top-level nodes are the root classes of this collection. When unset, those of the
        /// active model if it is a root model, else those of the root model.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public FrameClassCollection FrameClasses
        {
            set
            {
                FFrameClasses = value;
                RefreshNodes();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Model ActiveModel
        {
            set
            {
                FActiveModel = value;
                RefreshNodes();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public FrameClass SelectedFrameClass
        {
            get
            {
                return SelectedNode != null ? SelectedNode.Tag as FrameClass : null;
            }
            set
            {
                SelectedNode = NodeFromFrameClass(value);
                // No AfterSelect comes for no node, nor before the handle exists.
                ChangeSelection(SelectedFrameClass);
            }
        }

        public TreeNode NodeFromFrameClass(FrameClass fc)
        {
            return fc != null ? FindNode(Nodes, fc) : null;
        }

        private TreeNode FindNode(TreeNodeCollection nodes, FrameClass fc)
        {
            foreach (TreeNode node in nodes)
            {
                if (Equals(node.Tag, fc))
                    return node;
                TreeNode found = FindNode(node.Nodes, fc);
                if (found != null)
                    return found;
            }
            return null;
        }

        private Color NodeColor(FrameClass fc)
        {
            if (FActiveModel != null && fc.Model != null)
            {
                if (Equals(fc.Model, FActiveModel))
                    return Color.Black;
                if ((object)FActiveModel.BaseModel != null && fc.Model.Identity == FActiveModel.BaseModel)
                    return Color.Blue;
            }
            return Color.DarkGray;
        }

        private void AddFrameClass(TreeNodeCollection nodes, FrameClass fc)
        {
            TreeNode node = nodes.Add(fc.Name);
            node.Tag = fc;
            node.ForeColor = NodeColor(fc);
            for (int i = 0; i < fc.Children.Count; i++)
                AddFrameClass(node.Nodes, fc.Children[i]);
        }

        public void RefreshNodes()
        {
            RefreshNode(null);
        }

        /// <summary>
        /// Rebuilds the children of node from its class, or the whole tree for null.
        /// </summary>
        public void RefreshNode(TreeNode node)
        {
            FrameClass selected = SelectedFrameClass;
            BeginUpdate();
            try
            {
                if (node == null)
                {
                    Nodes.Clear();
                    FrameClassCollection fcs = FFrameClasses;
                    if (fcs == null && FActiveModel != null && (object)FActiveModel.BaseModel == null)
                        fcs = FActiveModel.FrameClasses;
                    if (fcs == null && ModelManager.RootModel != null)
                        fcs = ModelManager.RootModel.FrameClasses;
                    if (fcs != null)
                        for (int i = 0; i < fcs.Count; i++)
                            if (fcs[i].IsRoot)
                                AddFrameClass(Nodes, fcs[i]);
                }
                else
                {
                    FrameClass fc = node.Tag as FrameClass;
                    node.Nodes.Clear();
                    for (int i = 0; i < fc.Children.Count; i++)
                        AddFrameClass(node.Nodes, fc.Children[i]);
                    node.Expand();
                }
            }
            finally
            {
                EndUpdate();
            }
            // The selected node may have been removed with its parent; select its class anew.
            SelectedFrameClass = selected;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            ChangeSelection(e.Node != null ? e.Node.Tag as FrameClass : null);
        }

        private void ChangeSelection(FrameClass fc)
        {
            if (!Equals(fc, FSelectedFrameClass))
            {
                FSelectedFrameClass = fc;
                if (SelectedFrameClassChanged != null)
                    SelectedFrameClassChanged(this, new FrameClassTreeViewEventArgs(fc));
            }
        }

        [System.ComponentModel.Browsable(false)]
        public event FrameClassTreeViewEventHandler SelectedFrameClassChanged;
    }
}
