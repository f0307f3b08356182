/*
 * Edits the current element row behind eLEMENTSBindingSource: a click toggles its EL_TEXTURE value
 * and the matching preview image, a dropped macro or picture file fills the field under the
 * cursor, and copied activity rows are pasted under its EL_KEY. Toggling and dropping only enable
 * btnSave. Pasting instead writes ELEMACT to the database at once through its table adapter. Each
 * handler shows any SystemException in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// Texture direction, the CNC templates, dropped files and pasted activities of an element.
    /// </summary>
    public partial class FormElements : Form
    {
        /// <summary>
        /// A click turns the texture direction (EL_TEXTURE 0 or 1), as on an order's element.
        /// </summary>
        private void picElTexture_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataRowView row = (DataRowView)eLEMENTSBindingSource.Current;
                if (row == null) return;
                string texture = row["EL_TEXTURE"].ToString();
                // An empty value (DBNull also gives "") or "0" becomes 1, and any other value
                // becomes 0.
                row["EL_TEXTURE"] = string.IsNullOrEmpty(texture) || texture == "0" ? 1 : 0;
                // The image is chosen from the value now stored in the row, so picture and row
                // stay in step.
                SetPictureElTexture(row["EL_TEXTURE"].ToString());
                btnSave.Enabled = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        private void SetPictureElTexture(string texture)
        {
            // Uses the same rule as the toggle: empty or "0" picks the first resource, anything
            // else the second.
            string name = string.IsNullOrEmpty(texture) || texture == "0" ? "TeksturaLB" : "TeksturaBL";
            picElTexture.Image = (Image)Properties.Resources.ResourceManager.GetObject(name);
        }

        private void btnCncTemplate_Click(object sender, EventArgs e)
        {
            using (FormTemplates form = new FormTemplates("CNC"))
                form.ShowDialog();
        }

        private void FormElements_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect, so other dragged data never reaches
            // FormElements_DragDrop.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// A macro file dropped on the macro field, or a picture dropped on the preview, is taken
        /// as that field's file (relative to the macro or picture folder).
        /// </summary>
        private void FormElements_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;
                // When several files are dropped, only the first is used.
                string filePath = ((string[])e.Data.GetData(DataFormats.FileDrop)).FirstOrDefault();
                if (string.IsNullOrEmpty(filePath)) return;
                string ext = Path.GetExtension(filePath).ToLower();
                // e.X and e.Y are screen coordinates, so each target's client rectangle is
                // converted to screen space before the hit test.
                Point drop = new Point(e.X, e.Y);

                // The extension test is a substring match on the lower-cased extension, not an
                // exact comparison.
                if (textEL_MAC.RectangleToScreen(textEL_MAC.ClientRectangle).Contains(drop) && ext.Contains("mac"))
                {
                    textEL_MAC.Text = MaterialsHelper.GetRelativePath(Global.Params.MacPath, filePath);
                    btnSave.Enabled = true;
                }
                else if (pictureBoxElPicFile.RectangleToScreen(pictureBoxElPicFile.ClientRectangle).Contains(drop) &&
                         new[] { ".jpg", ".jpeg", ".bmp", ".png", ".wmf" }.Contains(ext))
                {
                    // selectElPicFile decides the field: Pic2 fills the second picture field, and
                    // any other value fills the first.
                    TextBoxButton target = selectElPicFile == SelectElPicFile.Pic2 ? textEL_PIC_FILE2 : textEL_PIC_FILE;
                    target.Text = MaterialsHelper.GetRelativePath(Global.Params.PicPath, filePath);
                    // The preview loads from the full dropped path, while the field stores the
                    // path relative to PicPath.
                    pictureBoxElPicFile.Load(filePath);
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Adds the activity rows copied by btnCopyELACT to the current element and saves them.
        /// </summary>
        private void PasteELACT()
        {
            try
            {
                DataRowView element = (DataRowView)eLEMENTSBindingSource.Current;
                if (element == null) return;
                GridClipboard.PasteRows(dataSet1.ELEMACT, "EAC_EL_KEY", element["EL_KEY"].ToString());
                // Pending grid and binding edits are committed before the adapter writes ELEMACT.
                Validate();
                eLEMACTBindingSource.EndEdit();
                eLEMACTTableAdapter.Update(dataSet1.ELEMACT);
            }
            catch (SystemException ex)
            {
                // On failure the clipboard is also cleared, so a later paste has nothing to add.
                Clipboard.Clear();
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
