/*
 * Builds a tree from the render catalogue, preselects the material the caller passes and writes
 * the chosen node's item back into the catalogue. The constructor fills the tree and has the
 * catalogue parse the material into SelectedItem. It then finds that item's node. OK follows the
 * selection through AfterSelect, and FormClosing stores the choice only when the dialog ends with
 * OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace MegaRAY
{
    /// <summary>
    /// Choice of a render material from the catalogue tree. The given material starts selected;
    /// on OK the chosen material is the catalogue's SelectedItem. Only a material (an item without
    /// children) can be chosen.
    /// </summary>
    public class FormMegaRayEditor : global::MTpro.FormPlain
    {
        private readonly MRcatalogs catalog;
        private TreeView tree;

        public FormMegaRayEditor(string material, MRcatalogs catalog) : base("Render material")
        {
            this.catalog = catalog;
            tree = AddWide(new TreeView { Width = 380, Height = 420 });
            if (catalog != null)
            {
                Fill(tree.Nodes, catalog.Items);
                if (!string.IsNullOrEmpty(material))
                {
                    catalog.ParseSelectedMaterial(material);
                    TreeNode selected = Find(tree.Nodes, catalog.SelectedItem);
                    if (selected != null) tree.SelectedNode = selected;
                }
            }
            // The handler is attached after the preselection, so that selection never passes this
            // check: OK starts enabled for any preselected node.
            tree.AfterSelect += (s, e) => btnOK.Enabled = e.Node.Tag is MRitem && ((MRitem)e.Node.Tag).Items == null;
            btnOK.Enabled = tree.SelectedNode != null;
            AddButtons();
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK && catalog != null && tree.SelectedNode != null)
                    catalog.SelectedItem = tree.SelectedNode.Tag as MRitem;
            };
        }

        private static void Fill(TreeNodeCollection nodes, List<MRitem> items)
        {
            if (items == null) return;
            foreach (MRitem item in items)
            {
                TreeNode node = nodes.Add(item.Name);
                node.Tag = item;
                Fill(node.Nodes, item.Items);
            }
        }

        private static TreeNode Find(TreeNodeCollection nodes, MRitem item)
        {
            if (item == null) return null;
            foreach (TreeNode node in nodes)
            {
                // Tags are compared by reference, depth-first, so the first node holding that very
                // item wins; an equal but distinct item is not found.
                if (node.Tag == item) return node;
                TreeNode found = Find(node.Nodes, item);
                if (found != null) return found;
            }
            return null;
        }
    }
}
