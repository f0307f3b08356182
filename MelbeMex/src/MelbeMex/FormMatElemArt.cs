/*
 * Shows a table of nested types as a tree and keeps the database in step with each change. The
 * load handler reads every row once and hangs each node under the node whose ID matches its parent
 * column, then selects the deepest level of MaterialElementType that exists in the tree. Adding,
 * deleting and renaming each open their own connection and write the change at once, so the tree
 * and the table differ only while a write is failing. Table, ID, PAR_ID, DESC and IDX must be set
 * before the form loads, since every statement is built from them. Each node's Tag holds the row's
 * integer ID, which every handler reads back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Editor of the material or element types (MATART, ELEMART): a tree of the types by parent,
    /// where types are added under the chosen one, renamed in place and deleted. Table and its
    /// ID, PAR_ID, DESC and IDX column names say which table it edits; the type path in
    /// MaterialElementType is selected on opening.
    /// </summary>
    public class FormMatElemArt : Form
    {
        public string Table { get; set; }
        public string ID { get; set; }
        public string PAR_ID { get; set; }
        public string DESC { get; set; }
        public string IDX { get; set; }
        /// <summary>
        /// Copied into the window title only when the form loads, so setting it afterwards has no
        /// effect.
        /// </summary>
        public string CaptionForm { get; set; }
        public TypeEleMat TypeEleMat { get; set; }
        public MaterialElementType MaterialElementType { get; set; }

        private TreeView treeView1;
        private Button btnAdd;
        private Button btnDelete;
        private Panel panelButtons;

        public FormMatElemArt()
        {
            treeView1 = new TreeView();
            btnAdd = new Button();
            btnDelete = new Button();
            panelButtons = new Panel();
            SuspendLayout();

            treeView1.Dock = DockStyle.Fill;
            // Keeps the selected type highlighted while focus is on the buttons, so the user can
            // see which node Add will nest under and which node Delete will remove.
            treeView1.HideSelection = false;
            // Allows renaming in place; treeView1_AfterLabelEdit writes the new text back to the
            // table.
            treeView1.LabelEdit = true;
            treeView1.Name = "treeView1";
            treeView1.AfterLabelEdit += treeView1_AfterLabelEdit;

            btnAdd.Location = new Point(8, 8);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(90, 25);
            // Falls back to the literal text when no language support object is loaded.
            btnAdd.Text = LangSupp.Common?.LoadString("New", "Nov") ?? "Nov";
            btnAdd.Click += btnAdd_Click;

            btnDelete.Location = new Point(104, 8);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(90, 25);
            btnDelete.Text = LangSupp.Common?.LoadString("Delete", "Briši") ?? "Briši";
            btnDelete.Click += btnDelete_Click;

            panelButtons.Controls.Add(btnAdd);
            panelButtons.Controls.Add(btnDelete);
            panelButtons.Dock = DockStyle.Top;
            panelButtons.Height = 41;
            panelButtons.Name = "panelButtons";

            // The tree is added before the Top panel. Docking lays out the later-added panel
            // first, so the Fill tree gets the space below the buttons.
            ClientSize = new Size(420, 520);
            Controls.Add(treeView1);
            Controls.Add(panelButtons);
            Name = "FormMatElemArt";
            StartPosition = FormStartPosition.CenterParent;
            Load += FormMatElemArt_Load;
            ResumeLayout(false);
        }

        private void FormMatElemArt_Load(object sender, EventArgs e)
        {
            Text = CaptionForm;
            try
            {
                var dt = new DataTable();
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    // Rows arrive in IDX order, and children are appended in that order, so
                    // siblings keep it under each parent.
                    using (var da = new FbDataAdapter("SELECT " + ID + ", " + PAR_ID + ", " + DESC + " FROM " + Table + " ORDER BY " + IDX, conn))
                        da.Fill(dt);
                }

                // There are two passes. The first creates a node for every ID, so the second can
                // attach a child even when its parent row sorts after it. A repeated ID keeps only
                // the last node created for it.
                var nodes = new Dictionary<int, TreeNode>();
                foreach (DataRow row in dt.Rows)
                    nodes[Convert.ToInt32(row[ID])] = new TreeNode(row[DESC].ToString()) { Tag = Convert.ToInt32(row[ID]) };
                foreach (DataRow row in dt.Rows)
                {
                    TreeNode node = nodes[Convert.ToInt32(row[ID])];
                    TreeNode parent;
                    // A null parent, or a parent ID that no row has (such as the -1 that
                    // btnAdd_Click writes for top-level types), puts the node at the root.
                    if (row[PAR_ID] != DBNull.Value && nodes.TryGetValue(Convert.ToInt32(row[PAR_ID]), out parent))
                        parent.Nodes.Add(node);
                    else
                        treeView1.Nodes.Add(node);
                }

                SelectPath(nodes);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Selects the deepest type of MaterialElementType's path that exists.
        /// </summary>
        private void SelectPath(Dictionary<int, TreeNode> nodes)
        {
            if (MaterialElementType == null)
                return;
            // Levels are tried from Art5 down to Art1, so the first hit is the deepest one; 0
            // marks an unset level and is skipped. Example: Art1 = 3, Art2 = 7 and the rest 0
            // selects node 7, or node 3 when no node 7 exists.
            foreach (int art in new[] { MaterialElementType.Art5, MaterialElementType.Art4, MaterialElementType.Art3, MaterialElementType.Art2, MaterialElementType.Art1 })
            {
                TreeNode node;
                if (art != 0 && nodes.TryGetValue(art, out node))
                {
                    treeView1.SelectedNode = node;
                    // Expands the ancestors and scrolls, so the selected node is on screen when
                    // the form opens.
                    node.EnsureVisible();
                    return;
                }
            }
        }

        /// <summary>
        /// Inserts a row with a placeholder name under the selected node, or at the root when
        /// nothing is selected. It then starts in-place editing so the user types the real name,
        /// which treeView1_AfterLabelEdit saves.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode parent = treeView1.SelectedNode;
                int parentId = parent == null ? -1 : (int)parent.Tag;
                string text = LangSupp.Common?.LoadString("New", "Nov") ?? "Nov";
                int id;
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    // The next ID is one above the current maximum, or 1 on an empty table; a
                    // maximum of 41 gives 42.
                    using (FbCommand cmd = new FbCommand("SELECT COALESCE(MAX(" + ID + "), 0) + 1 FROM " + Table, conn))
                        id = Convert.ToInt32(cmd.ExecuteScalar());
                    // @ID fills both the ID and the IDX column, so the new ID also sets the row's
                    // place in the next load's ORDER BY.
                    using (FbCommand cmd = new FbCommand("INSERT INTO " + Table + " (" + ID + ", " + PAR_ID + ", " + DESC + ", " + IDX + ") VALUES (@ID, @PAR_ID, @DESC, @ID)", conn))
                    {
                        cmd.Parameters.AddWithValue("@ID", id);
                        cmd.Parameters.AddWithValue("@PAR_ID", parentId);
                        cmd.Parameters.AddWithValue("@DESC", text);
                        cmd.ExecuteNonQuery();
                    }
                }
                // The ID goes into Tag so that a later rename or delete can find the row.
                var node = new TreeNode(text) { Tag = id };
                if (parent == null)
                    treeView1.Nodes.Add(node);
                else
                    parent.Nodes.Add(node);
                treeView1.SelectedNode = node;
                node.BeginEdit();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            // Only leaf nodes are deleted; a node that still has children is ignored without a
            // message, so a subtree has to be emptied from the bottom up.
            if (node == null || node.Nodes.Count > 0)
                return;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand cmd = new FbCommand("DELETE FROM " + Table + " WHERE " + ID + " = @ID", conn))
                    {
                        cmd.Parameters.AddWithValue("@ID", (int)node.Tag);
                        cmd.ExecuteNonQuery();
                    }
                }
                // The node is removed only after the DELETE succeeded; if it throws, the node
                // stays in the tree.
                node.Remove();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit ends without new text, so there is nothing to write.
            if (e.Label == null)
                return;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand cmd = new FbCommand("UPDATE " + Table + " SET " + DESC + " = @DESC WHERE " + ID + " = @ID", conn))
                    {
                        cmd.Parameters.AddWithValue("@DESC", e.Label);
                        cmd.Parameters.AddWithValue("@ID", (int)e.Node.Tag);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (SystemException ex)
            {
                // Cancelling puts the old text back on the node, so the tree still matches the
                // table after a failed update.
                e.CancelEdit = true;
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
