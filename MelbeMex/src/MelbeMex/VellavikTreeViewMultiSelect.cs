using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Tree view where Ctrl+click adds or removes a node and Shift+click adds the nodes between
    /// the last clicked node and this one (same parent); a plain click selects one node.
    /// SelectedNodes holds the selection in click order; selected nodes are drawn highlighted.
    /// </summary>
    public class VellavikTreeViewMultiSelect : TreeView
    {
        private ArrayList selectedNodes = new ArrayList();
        private TreeNode lastNode;

        public ArrayList SelectedNodes
        {
            get { return selectedNodes; }
            set
            {
                UnpaintSelected();
                selectedNodes = value ?? new ArrayList();
                PaintSelected();
            }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);

            // Ctrl on an already selected node takes it out of the selection instead.
            if ((ModifierKeys & Keys.Control) != 0 && selectedNodes.Contains(e.Node))
            {
                e.Cancel = true;
                UnpaintSelected();
                selectedNodes.Remove(e.Node);
                PaintSelected();
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            bool control = (ModifierKeys & Keys.Control) != 0;
            bool shift = (ModifierKeys & Keys.Shift) != 0;

            UnpaintSelected();

            if (control)
            {
                if (!selectedNodes.Contains(e.Node))
                    selectedNodes.Add(e.Node);
            }
            else if (shift && lastNode != null && lastNode.Parent == e.Node.Parent && lastNode != e.Node)
            {
                TreeNode from = lastNode.Index < e.Node.Index ? lastNode : e.Node;
                TreeNode to = from == lastNode ? e.Node : lastNode;
                for (TreeNode n = from; n != null; n = n.NextNode)
                {
                    if (!selectedNodes.Contains(n))
                        selectedNodes.Add(n);
                    if (n == to)
                        break;
                }
            }
            else
            {
                selectedNodes.Clear();
                selectedNodes.Add(e.Node);
            }

            lastNode = e.Node;
            PaintSelected();

            base.OnAfterSelect(e);
        }

        private void PaintSelected()
        {
            foreach (TreeNode n in selectedNodes)
            {
                n.BackColor = SystemColors.Highlight;
                n.ForeColor = SystemColors.HighlightText;
            }
        }

        private void UnpaintSelected()
        {
            foreach (TreeNode n in selectedNodes)
            {
                n.BackColor = BackColor;
                n.ForeColor = ForeColor;
            }
        }
    }
}
