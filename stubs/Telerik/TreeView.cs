// Stand-in for Telerik UI for WinForms: RadTreeView over System.Windows.Forms.TreeView, nodes found
// by key through Nodes["Name"], and NodeMouseUp telling which node was released on.
// Written from selveLin's callers only.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class RadTreeNode : TreeNode
    {
        public RadTreeNode()
        {
        }

        public RadTreeNode(string text) : base(text)
        {
        }
    }

    public class RadTreeViewMouseEventArgs : MouseEventArgs
    {
        public RadTreeViewMouseEventArgs(RadTreeNode node, MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Node = node;
        }

        public RadTreeNode Node { get; }
    }

    public delegate void RadTreeViewMouseEventHandler(object sender, RadTreeViewMouseEventArgs e);

    public class RadTreeView : TreeView, ISupportInitialize
    {
        public RadTreeView()
        {
            RootElement = new RootRadElement();
        }

        public RootRadElement RootElement { get; }

        public string ThemeName { get; set; }

        /// <summary>Raised when a mouse button is released over a node.</summary>
        public event RadTreeViewMouseEventHandler NodeMouseUp;

        public RadElement GetChildAt(int index) => RootElement.GetChildAt(index);

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (GetNodeAt(e.X, e.Y) is RadTreeNode node)
                NodeMouseUp?.Invoke(this, new RadTreeViewMouseEventArgs(node, e));
        }
    }
}
