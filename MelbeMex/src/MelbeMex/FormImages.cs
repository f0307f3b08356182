/*
 * Lists the pictures stored in IMAGES in the base query grid and previews the selected row's blob
 * beside it. A button inserts a chosen file as a new row. The list loads on the form's Load event
 * and again after each insert, so the grid matches the table. Selection changes drive the preview,
 * and Accept copies the current row's IMG_ID into ImgId when the dialog is confirmed.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Picture chooser for a material: the stored pictures (IMAGES) with a preview, and a button
    /// that adds a picture file. OK returns the chosen picture's id (ImgId) and shows it in
    /// Picture.
    /// </summary>
    public class FormImages : QueryGridForm
    {
        public string MatKey { get; set; }
        public int ImgId { get; private set; }
        public PictureBox Picture;
        private Button btnAdd;

        public FormImages()
            : base("FormImages", "Slike")
        {
            // Zoom mode scales the picture to fit the 260-pixel panel and keeps its aspect ratio,
            // so large and small files both show whole.
            Picture = new PictureBox { Dock = DockStyle.Right, Width = 260, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Name = "Picture" };
            // The caption falls back to the built-in text when the common language resource is
            // missing or LoadString returns null.
            btnAdd = new Button { Dock = DockStyle.Top, Name = "btnAdd", Text = VelraLin.LanguageSupport.LangSupp.Common?.LoadString("Open", "Odpri") ?? "Odpri" };
            btnAdd.Click += btnAdd_Click;
            Controls.Add(Picture);
            Controls.Add(btnAdd);
            // Every selection change re-reads the blob of the current row, so the preview always
            // follows the grid cursor.
            dgvList.SelectionChanged += (sender, e) => ShowPicture();
            Load += (sender, e) => LoadImages();
        }

        private void LoadImages()
        {
            ShowQuery("SELECT IMG_ID, IMG_BLOB FROM IMAGES ORDER BY IMG_ID");
            // The blob column must stay in the data because ShowPicture reads it, but it is hidden
            // from view. The Contains check keeps a query without that column from throwing here.
            if (dgvList.Columns.Contains("IMG_BLOB"))
                dgvList.Columns["IMG_BLOB"].Visible = false;
        }

        private void ShowPicture()
        {
            // A missing row, a database null or any non-byte-array value all become null through
            // the as cast. An empty array is treated the same way, so the preview is cleared
            // instead of failing in Image.FromStream.
            var data = CurrentRow?["IMG_BLOB"] as byte[];
            Picture.Image = data == null || data.Length == 0 ? null : Image.FromStream(new MemoryStream(data));
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif|*.*|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();
                        int id;
                        // The new id is one above the current maximum, or 1 when the table is
                        // empty. For example, with ids 1, 2 and 5 stored, the new row gets 6.
                        using (FbCommand cmd = new FbCommand("SELECT COALESCE(MAX(IMG_ID), 0) + 1 FROM IMAGES", conn))
                            id = Convert.ToInt32(cmd.ExecuteScalar());
                        using (FbCommand cmd = new FbCommand("INSERT INTO IMAGES (IMG_ID, IMG_BLOB) VALUES (@IMG_ID, @IMG_BLOB)", conn))
                        {
                            cmd.Parameters.AddWithValue("@IMG_ID", id);
                            cmd.Parameters.AddWithValue("@IMG_BLOB", File.ReadAllBytes(dialog.FileName));
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // The reload runs after the connection is closed, so the new row appears and
                    // becomes selectable.
                    LoadImages();
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// With no current row, false is returned and ImgId keeps whatever value it had before.
        /// </summary>
        protected override bool Accept()
        {
            var row = CurrentRow;
            if (row == null)
                return false;
            ImgId = Convert.ToInt32(row["IMG_ID"]);
            return true;
        }
    }
}
