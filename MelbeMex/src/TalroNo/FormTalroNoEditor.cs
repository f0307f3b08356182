/*
 * Tree dialog for choosing a material from an MPcatalogs catalogue. The constructor copies the
 * catalogue's item hierarchy into tree nodes, each tagged with its MPitem. It then asks the
 * catalogue to parse the given material and preselects the matching node. Closing with OK is
 * refused unless an item without Items is selected. On success the choice is written to
 * catalog.SelectedItem, so the caller reads the result from the catalogue it passed in, not from
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace TalroNo
{
    /// <summary>
    /// Picks a material from the catalogue tree. The material given as path\name is preselected;
    /// OK takes only a material (an item without Items) and sets the catalogue's SelectedItem.
    /// </summary>
    public class FormTalroNoEditor : Form
    {
        private readonly TreeView tree;
        private readonly MPcatalogs catalog;

        public FormTalroNoEditor(string material, MPcatalogs catalog)
        {
            this.catalog = catalog;
            Name = "FormTalroNoEditor";
            Text = LangSupp.Data.LoadString("FormTalroNoEditor", "Material");
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            Width = 400;
            Height = 500;

            tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LangSupp.Data.LoadString("Cancel", "Prekliči"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(tree);
            Controls.Add(buttons);

            AddNodes(tree.Nodes, catalog.Items);
            if (!string.IsNullOrEmpty(material))
            {
                // FindNode compares tags by reference. A node is therefore preselected only if,
                // after parsing, catalog.SelectedItem is one of the very objects in catalog.Items;
                // otherwise no node is selected.
                catalog.ParseSelectedMaterial(material);
                tree.SelectedNode = FindNode(tree.Nodes, catalog.SelectedItem);
            }
        }

        /// <summary>
        /// This makes a depth-first copy of the item tree, and each node keeps its MPitem in Tag. A
        /// null Items list ends the recursion, which is the same test OnFormClosing uses to tell a
        /// material from a folder.
        /// </summary>
        static void AddNodes(TreeNodeCollection nodes, List<MPitem> items)
        {
            if (items == null)
                return;
            foreach (MPitem item in items)
            {
                TreeNode node = nodes.Add(item.Name);
                node.Tag = item;
                AddNodes(node.Nodes, item.Items);
            }
        }

        /// <summary>
        /// Searches depth-first, parent before children, and returns the first node whose Tag is
        /// the same object as item. Returns null when no node holds it.
        /// </summary>
        static TreeNode FindNode(TreeNodeCollection nodes, MPitem item)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == item)
                    return node;
                TreeNode found = FindNode(node.Nodes, item);
                if (found != null)
                    return found;
            }
            return null;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                MPitem item = tree.SelectedNode == null ? null : (MPitem)tree.SelectedNode.Tag;
                // Only a null Items list marks a material. An empty but non-null list still counts
                // as a folder and keeps the dialog open.
                if (item == null || item.Items != null)
                {
                    // A folder is no material: the dialog stays open.
                    e.Cancel = true;
                    return;
                }
                // SelectedItem is written only on an accepted OK, so Cancel leaves the catalogue's
                // selection as ParseSelectedMaterial set it.
                catalog.SelectedItem = item;
            }
            base.OnFormClosing(e);
        }
    }
}
