/*
 * A checkbox tree view that keeps parent and child check states in step and gathers checked nodes
 * by category. OnAfterCheck pushes a node's state down to its children. On the way up it unchecks
 * all ancestors, or checks each parent whose children are all checked, and the dontRecurse flag
 * stops those parent changes from cascading back down. Ctrl+A toggles checking every node, and
 * GetSelectedNode turns checked node names into five comma-separated key lists.
 */
using System.Windows.Forms;

namespace MelbeMex
{
    class PlanlesTreeView:TreeView
    {
        // dole je definisano kako se odabiru roditelj i child u stabru

        TreeNode currentNode;
        /// <summary>
        /// Set while OnAfterCheck changes ancestors, so the AfterCheck events those changes raise
        /// return at once instead of altering the ancestors' other children.
        /// </summary>
        bool dontRecurse;
        /// <summary>
        /// Working flag of the upward walk; it stays true while every sibling seen so far is
        /// checked.
        /// </summary>
        bool isChecked;
        /// <summary>
        /// Toggle state for Ctrl+A; it records only the last Ctrl+A action, not checks made by
        /// hand.
        /// </summary>
        bool selectAll;

        /// <summary>
        /// Every layout pass forces checkboxes on and keeps the selection highlighted when focus
        /// leaves, so these settings are restored even if changed elsewhere.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {

            this.CheckBoxes = true;
            this.HideSelection = false; // nece nista biti selektovano a prikazati siva boja zapamtiti
        }

        /// <summary>
        /// Walks the tree depth first, children before their parent. Each checked node whose Name
        /// has the form key-digit adds its key to the list for that digit from 1 to 5; for example,
        /// Name "A7-2" makes Art2 "A7", or turns "B3" into "B3,A7". Lists must start as empty
        /// strings, and other digits are ignored.
        /// </summary>
        public void GetSelectedNode(System.Windows.Forms.TreeNodeCollection nodes,ref string Art1, ref string Art2, ref string Art3, ref string Art4, ref string Art5)
        {
            foreach (TreeNode tn in nodes)
            {             
                GetSelectedNode(tn.Nodes, ref Art1, ref Art2, ref Art3, ref Art4, ref Art5);               
                if (tn.Checked == true && !string.IsNullOrEmpty(tn.Name))
                {                    
                    // The character right after the first '-' picks the list, and the text before
                    // that '-' is the key.
                    if (tn.Name.Substring(tn.Name.IndexOf("-") + 1, 1) == "1")
                    {
                        if (Art1 == "")
                        {
                            Art1 = tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                        else
                        {
                            Art1 = Art1 + "," + tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                    }

                    if (tn.Name.Substring(tn.Name.IndexOf("-") + 1, 1) == "2")
                    {
                        if (Art2 == "")
                        {
                            Art2 = tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                        else
                        {
                            Art2 = Art2 + "," + tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                    }

                    if (tn.Name.Substring(tn.Name.IndexOf("-") + 1, 1) == "3")
                    {
                        if (Art3 == "")
                        {
                            Art3 = tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                        else
                        {
                            Art3 = Art3 + "," + tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }

                    }

                    if (tn.Name.Substring(tn.Name.IndexOf("-") + 1, 1) == "4")
                    {
                        if (Art4 == "")
                        {
                            Art4 = tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                        else
                        {
                            Art4 = Art4 + "," + tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                    }

                    if (tn.Name.Substring(tn.Name.IndexOf("-") + 1, 1) == "5")
                    {
                        if (Art5 == "")
                        {
                            Art5 = tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                        else
                        {
                            Art5 = Art5 + "," + tn.Name.Substring(0, tn.Name.IndexOf("-"));
                        }
                    }

                }                
            }
        }        
       
        /// <summary>
        /// The first Ctrl+A checks every node; the next unchecks them all and collapses the first
        /// root node.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((ModifierKeys == Keys.Control) && (e.KeyCode == Keys.A))
            {
                if (!selectAll)
                {
                    CheckUncheckTreeNode(this.Nodes, true);
                    selectAll = true;
                }
                else 
                { 
                    CheckUncheckTreeNode(this.Nodes, false);
                    selectAll = false;
                    this.Nodes[0].Collapse();
                }
                
            }
        }

       private void CheckUncheckTreeNode(System.Windows.Forms.TreeNodeCollection trNodeCollection, bool isCheck)
        {
            foreach (TreeNode trNode in trNodeCollection)
            {
                // Each assignment raises AfterCheck, so OnAfterCheck also runs for every node
                // changed here.
                trNode.Checked = isCheck;
                if (trNode.Nodes.Count > 0)
                {
                    CheckUncheckTreeNode(trNode.Nodes, isCheck);
                }
            }
        }

        /// <summary>
        /// Runs after every check change, including the ones it makes itself: setting a child's
        /// Checked re-enters this method for that child, which then updates its own children.
        /// </summary>
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (dontRecurse)
            {
                return;
            }

            currentNode = e.Node;

            if (currentNode.Checked)
            {
                // A checked node becomes the selected node, and unchecking any node clears the
                // selection.
                SelectedNode = currentNode;
            }
            else
            {
                SelectedNode = null;
            }

            // Pass the currenNode check status to child nodes 
            if (currentNode.Nodes.Count > 0)
            {
                foreach (TreeNode subnode in currentNode.Nodes)
                {
                    subnode.Checked = currentNode.Checked;
                }
            }
            // Reset because the nested AfterCheck calls for the children overwrote the shared
            // currentNode field.
            currentNode = e.Node;
            if (currentNode.Parent != null)
            {
                // subnode ==> false,then his parent should be false
                if (!currentNode.Checked)
                {
                    // Unchecking a node clears every ancestor up to the root; dontRecurse keeps
                    // those changes from unchecking the ancestors' other children.
                    dontRecurse = true;
                    for (TreeNode p = currentNode.Parent; p != null; p = p.Parent)
                        p.Checked = false;
                    dontRecurse = false;
                }
                else  //set parent check according to children node situation : use define variable:ischecked 
                {
                    // Climbs one level at a time: a parent is checked only when all its other
                    // children are checked, and the climb stops at the first parent that stays
                    // unchecked. For example, if P has children A and B and B is already checked,
                    // checking A checks P, and then P's siblings decide P's parent.
                    dontRecurse = true;
                    isChecked = true;
                    TreeNode child = currentNode;
                    while (isChecked && child.Parent != null)
                    {
                        foreach (TreeNode n in child.Parent.Nodes)
                        {
                            if (n != child && n.Checked == false)
                                isChecked = false;
                        }
                        if (isChecked == true)
                        {
                            child.Parent.Checked = true;
                        }
                        child = child.Parent;
                    }

                    dontRecurse = false;

                }
            }
        }




    }
}
