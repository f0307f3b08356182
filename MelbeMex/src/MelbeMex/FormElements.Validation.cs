/*
 * Drives the element edit form's material fields and extra-material grid. Edits made in the text
 * boxes are committed to the current element row with eLEMENTSBindingSource.EndEdit, and then
 * panelEdgeAll1.RefreshPicture redraws the edge picture from that row. Material keys are looked up
 * in MATERIALS to fill thickness and to set whether the thickness fields are editable, based on
 * the unit. F8 and F7 copy settings from one edge group (EF, EB, EL, ER) to the next.
 * btnSave.Enabled serves as the shared unsaved-changes flag: many handlers set it, and FormClosing
 * reads it.
 */
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using MelbeMex.Properties;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace MelbeMex
{
    /// <summary>
    /// Štrena za vnos in urejanje postavk programa
    /// </summary>
    public partial class FormElements : Form
    {
        /// <summary>
        /// Replaces only the displayed text of EEM_BUILTIN cells and leaves the stored value
        /// unchanged. "0" shows the FormElements.Workshop string and any other non-empty value
        /// shows FormElements.Mounting, so "1" and "2" look the same.
        /// </summary>
        private void dgvELEMEXTRAMAT_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Null and empty cells are left as they are, so a blank cell stays blank instead of
            // showing the Mounting text.
            if (dgvELEMEXTRAMAT.Columns[e.ColumnIndex].DataPropertyName == "EEM_BUILTIN" && e?.Value != null && e.Value.ToString() != "")
            {
                if (e.Value.ToString() == "0")
                {
                    e.Value = LangSupp.Data.LoadString("FormElements.Workshop", "V delavnici");
                }
                else
                {
                    e.Value = LangSupp.Data.LoadString("FormElements.Mounting", "Na montaži");
                }
            }
        }

        /// <summary>
        /// Toggles the EF edge flag between "1" and "0" through its hidden bound text box and swaps
        /// the picture to match. The EB, EL and ER handlers below follow the same steps for their
        /// own boxes.
        /// </summary>
        private void pictureBoxEL_EF_BA_Click(object sender, EventArgs e)
        {
            // An empty box counts as "0", so the first click on a new row sets "1" and shows
            // NalimekPred. A box holding "1" goes back to "0" and NalimekZa.
            if (string.IsNullOrEmpty(textEL_EF_BA.Text) || textEL_EF_BA.Text == "0")
            {
                // The box is made visible only while its Text is set and is hidden again right
                // after, so the user never sees it.
                textEL_EF_BA.Visible = true;
                textEL_EF_BA.Text = "1";
                pictureBoxEL_EF_BA.Image = MelbeMex.Properties.Resources.NalimekPred.GetDPIresizedImage();
                textEL_EF_BA.Visible = false;
            }
            else
            {
                textEL_EF_BA.Visible = true;
                textEL_EF_BA.Text = "0";
                pictureBoxEL_EF_BA.Image = MelbeMex.Properties.Resources.NalimekZa.GetDPIresizedImage();
                textEL_EF_BA.Visible = false;
            }
            // Commits the changed Text to the current row before RefreshPicture reads that row.
            // Without this step the picture would be drawn from the old flag value.
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Same toggle as the EF handler, applied to the EB flag box and its picture.
        /// </summary>
        private void pictureBoxEL_EB_BA_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textEL_EB_BA.Text) || textEL_EB_BA.Text == "0")
            {
                textEL_EB_BA.Visible = true;
                textEL_EB_BA.Text = "1";
                pictureBoxEL_EB_BA.Image = MelbeMex.Properties.Resources.NalimekPred.GetDPIresizedImage();
                textEL_EB_BA.Visible = false;
            }
            else
            {
                textEL_EB_BA.Visible = true;
                textEL_EB_BA.Text = "0";
                pictureBoxEL_EB_BA.Image = MelbeMex.Properties.Resources.NalimekZa.GetDPIresizedImage();
                textEL_EB_BA.Visible = false;
            }
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Same toggle as the EF handler, applied to the EL flag box and its picture.
        /// </summary>
        private void pictureBoxEL_EL_BA_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textEL_EL_BA.Text) || textEL_EL_BA.Text == "0")
            {
                textEL_EL_BA.Visible = true;
                textEL_EL_BA.Text = "1";
                pictureBoxEL_EL_BA.Image = MelbeMex.Properties.Resources.NalimekPred.GetDPIresizedImage();
                textEL_EL_BA.Visible = false;
            }
            else
            {
                textEL_EL_BA.Visible = true;
                textEL_EL_BA.Text = "0";
                pictureBoxEL_EL_BA.Image = MelbeMex.Properties.Resources.NalimekZa.GetDPIresizedImage();
                textEL_EL_BA.Visible = false;
            }
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Same toggle as the EF handler, applied to the ER flag box and its picture.
        /// </summary>
        private void pictureBoxEL_ER_BA_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textEL_ER_BA.Text) || textEL_ER_BA.Text == "0")
            {
                textEL_ER_BA.Visible = true;
                textEL_ER_BA.Text = "1";
                pictureBoxEL_ER_BA.Image = MelbeMex.Properties.Resources.NalimekPred.GetDPIresizedImage();
                textEL_ER_BA.Visible = false;
            }
            else
            {
                textEL_ER_BA.Visible = true;
                textEL_ER_BA.Text = "0";
                pictureBoxEL_ER_BA.Image = MelbeMex.Properties.Resources.NalimekZa.GetDPIresizedImage();
                textEL_ER_BA.Visible = false;
            }
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            btnSave.Enabled = true;
        }

        /// <summary>
        /// F8 copies EF to EB only. F7 cascades EF→EB→EL→ER.
        /// </summary>
        private void eL_EF_MATTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                CopyFromEFToEB(false);
            }
            else if (e.KeyCode == Keys.F7)
            {
                // Order matters: each copy reads the fields that the previous call just filled. F7
                // on EF therefore ends with all four edges holding EF's values.
                CopyFromEFToEB(false);
                CopyFromEBToEL(false);
                CopyFromELToER(false);
            }
        }

        /// <summary>
        /// F8 copies EB to EL. F7 cascades EB→EL→ER. EF is never touched from here.
        /// </summary>
        private void eL_EB_MATTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                CopyFromEBToEL(false);
            }
            else if (e.KeyCode == Keys.F7)
            {
                CopyFromEBToEL(false);
                CopyFromELToER(false);
            }
        }

        /// <summary>
        /// ER is the last edge, so F7 and F8 do the same thing here: copy EL to ER.
        /// </summary>
        private void eL_EL_MATTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8 || e.KeyCode == Keys.F7)
            {
                CopyFromELToER(false);
            }
        }

        /// <summary>
        /// Copy from EF to EB
        /// </summary>
        /// <param name="copyThick">take thickness from material</param>
        private void CopyFromEFToEB(bool copyThick)
        {
            // Copies material, thickness, RIB, LENP and ET text and the picture. Because the
            // thickness is copied first, calling ValidateTextBox with copyThick false keeps the
            // source's value.
            textEL_EB_MAT.Text = textEL_EF_MAT.Text;
            textEL_EB_THK.Text = textEL_EF_THK.Text;
            textEL_EB_RIB.Text = textEL_EF_RIB.Text;
            textEL_EB_LENP.Text = textEL_EF_LENP.Text;
            pictureBoxEL_EB_BA.Image = pictureBoxEL_EF_BA.Image;
            textEL_EB_ET.Text = textEL_EF_ET.Text;
            // Commits the copied Text values so the row holds the source flag before it is read
            // below.
            eLEMENTSBindingSource.EndEdit();
            DataRowView rView = (DataRowView)eLEMENTSBindingSource.Current;
            // Writes the EB flag straight into the row as 0 or 1, mirroring EF. An empty EF flag
            // counts as 0.
            if (string.IsNullOrEmpty(rView["EL_EF_BA"].ToString()) || rView["EL_EF_BA"].ToString() == "0")
            {
                rView["EL_EB_BA"] = 0;
            }
            else
            {
                rView["EL_EB_BA"] = 1;
            }
            // Focus moves to the target material box so the user can keep editing there.
            textEL_EB_MAT.Focus();
            // ValidateTextBox may overwrite the flag just copied: if the row's EL_SUR_F and
            // EL_SUR_B are both empty, EL_EB_BA is set back to "0" and the picture to NalimekZa.
            ValidateTextBox(textEL_EB_MAT, copyThick, true);
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Copy from EB to EL
        /// </summary>
        /// <param name="copyThick">take thickness from material</param>
        private void CopyFromEBToEL(bool copyThick)
        {
            // Same steps as CopyFromEFToEB, shifted to EB→EL. For EL, ValidateTextBox resets only
            // the row flag, not the picture, when both surfaces are empty.
            textEL_EL_MAT.Text = textEL_EB_MAT.Text;
            textEL_EL_THK.Text = textEL_EB_THK.Text;
            textEL_EL_RIB.Text = textEL_EB_RIB.Text;
            textEL_EL_LENP.Text = textEL_EB_LENP.Text;
            pictureBoxEL_EL_BA.Image = pictureBoxEL_EB_BA.Image;
            textEL_EL_ET.Text = textEL_EB_ET.Text;
            eLEMENTSBindingSource.EndEdit();
            DataRowView rView2 = (DataRowView)eLEMENTSBindingSource.Current;
            if (string.IsNullOrEmpty(rView2["EL_EB_BA"].ToString()) || rView2["EL_EB_BA"].ToString() == "0")
            {
                rView2["EL_EL_BA"] = 0;
            }
            else
            {
                rView2["EL_EL_BA"] = 1;
            }
            textEL_EL_MAT.Focus();
            ValidateTextBox(textEL_EL_MAT, copyThick, true);
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Copy from EL to ER
        /// </summary>
        /// <param name="copyThick">take thickness from material</param>
        private void CopyFromELToER(bool copyThick)
        {
            // Same steps as CopyFromEFToEB, shifted to EL→ER. ValidateTextBox can again reset
            // EL_ER_BA to "0" when both surfaces are empty.
            textEL_ER_MAT.Text = textEL_EL_MAT.Text;
            textEL_ER_THK.Text = textEL_EL_THK.Text;
            textEL_ER_RIB.Text = textEL_EL_RIB.Text;
            textEL_ER_LENP.Text = textEL_EL_LENP.Text;
            pictureBoxEL_ER_BA.Image = pictureBoxEL_EL_BA.Image;
            textEL_ER_ET.Text = textEL_EL_ET.Text;
            eLEMENTSBindingSource.EndEdit();
            DataRowView rView3 = (DataRowView)eLEMENTSBindingSource.Current;
            if (string.IsNullOrEmpty(rView3["EL_EL_BA"].ToString()) || rView3["EL_EL_BA"].ToString() == "0")
            {
                rView3["EL_ER_BA"] = 0;
            }
            else
            {
                rView3["EL_ER_BA"] = 1;
            }
            textEL_ER_MAT.Focus();
            ValidateTextBox(textEL_ER_MAT, copyThick, true);
            btnSave.Enabled = true;
        }

        /// <summary>
        /// F8 copies the first material's key, quantity and thickness into the second material.
        /// </summary>
        private void eL_MAT1_KEYTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                textEL_MAT2_KEY.Text = textEL_MAT1_KEY.Text;
                textEL_MAT2_QTY.Text = textEL_MAT1_QTY.Text;
                textEL_MAT2_THK.Text = textEL_MAT1_THK.Text;
                textEL_MAT2_KEY.Focus();
                // In the MAT2 branch, ValidateTextBox always reloads thickness through
                // MATERIALS.GetThick, so the thickness copied just above is replaced by the lookup
                // result.
                ValidateTextBox(textEL_MAT2_KEY, true, false);
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// F8 copies the F surface value to B. The VAR and SUR2 handlers below do the same for
        /// their own pairs.
        /// </summary>
        private void eL_SUR_FTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                textEL_SUR_B.Text = textEL_SUR_F.Text;
                textEL_SUR_B.Focus();
                btnSave.Enabled = true;
            }
        }

        private void eL_VAR_FTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                textEL_VAR_B.Text = textEL_VAR_F.Text;
                textEL_VAR_B.Focus();
                btnSave.Enabled = true;
            }
        }

        private void eL_SUR_F2TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                textEL_SUR_B2.Text = textEL_SUR_F2.Text;
                textEL_SUR_B2.Focus();
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Runs when focus leaves the first material key box. It fills quantity and thickness and
        /// marks the form changed if the key differs from the value stored in the row.
        /// </summary>
        private void textEL_MAT1_KEY_Leave(object sender, EventArgs e)
        {
            // Without a current row there is nothing to compare with, so the handler does nothing.
            DataRowView r = (DataRowView)eLEMENTSBindingSource.Current;
            if (r == null)
            {
                return;
            }
            // Read before any change, so the comparison below is between the stored key and what
            // the user typed.
            string OldMaterial = r["EL_MAT1_KEY"].ToString();
            // Clearing the key also zeroes quantity and thickness. The database lookup is skipped.
            if (string.IsNullOrEmpty(textEL_MAT1_KEY.Text))
            {
                textEL_MAT1_QTY.Text = "0";
                textEL_MAT1_THK.Text = "0";
            }
            else
            {
                // LeaveTextBox fills thickness only when the box shows exactly "0".
                LeaveTextBox(textEL_MAT1_KEY);
            }
            // Example: stored "A1" with typed "A1" leaves Save unchanged, while typed "A2" enables
            // it. Returning to the old key leaves the flag as it was.
            if(OldMaterial!= textEL_MAT1_KEY.Text)
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Same steps as textEL_MAT1_KEY_Leave, applied to the second material key, quantity and
        /// thickness.
        /// </summary>
        private void textEL_MAT2_KEY_Leave(object sender, EventArgs e)
        {
            DataRowView r = (DataRowView)eLEMENTSBindingSource.Current;
            if (r == null)
            {
                return;
            }
            string OldMaterial = r["EL_MAT2_KEY"].ToString();
            if (string.IsNullOrEmpty(textEL_MAT2_KEY.Text))
            {
                textEL_MAT2_QTY.Text = "0";
                textEL_MAT2_THK.Text = "0";
            }
            else
            {
                LeaveTextBox(textEL_MAT2_KEY);
            }
            if (OldMaterial != textEL_MAT2_KEY.Text)
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Edge version of the material leave handler. An empty key zeroes only the thickness, and
        /// the edge picture is refreshed afterwards.
        /// </summary>
        private void textEL_EF_MAT_Leave(object sender, EventArgs e)
        {
            DataRowView r = (DataRowView)eLEMENTSBindingSource.Current;
            if (r == null)
            {
                return;
            }
            // Captured before EndEdit below writes the box into the row. Reading it afterwards
            // would always match the box.
            string OldMaterial = r["EL_EF_MAT"].ToString();
            if (string.IsNullOrEmpty(textEL_EF_MAT.Text))
            {
                textEL_EF_THK.Text = "0";
            }
            else
            {
                LeaveTextBox(textEL_EF_MAT);
            }
            // Commits the box so RefreshPicture draws from the new material.
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            if (OldMaterial != textEL_EF_MAT.Text)
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Same steps as textEL_EF_MAT_Leave, applied to the EB edge fields.
        /// </summary>
        private void textEL_EB_MAT_Leave(object sender, EventArgs e)
        {
            DataRowView r = (DataRowView)eLEMENTSBindingSource.Current;
            if (r == null)
            {
                return;
            }
            string OldMaterial = r["EL_EB_MAT"].ToString();
            if (string.IsNullOrEmpty(textEL_EB_MAT.Text))
            {
                textEL_EB_THK.Text = "0";
            }
            else
            {
                LeaveTextBox(textEL_EB_MAT);
            }
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            if (OldMaterial != textEL_EB_MAT.Text)
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Same steps as textEL_EF_MAT_Leave, applied to the EL edge fields.
        /// </summary>
        private void textEL_EL_MAT_Leave(object sender, EventArgs e)
        {
            DataRowView r = (DataRowView)eLEMENTSBindingSource.Current;
            if (r == null)
            {
                return;
            }
            string OldMaterial = r["EL_EL_MAT"].ToString();
            if (string.IsNullOrEmpty(textEL_EL_MAT.Text))
            {
                textEL_EL_THK.Text = "0";
            }
            else
            {
                LeaveTextBox(textEL_EL_MAT);
            }
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            if (OldMaterial != textEL_EL_MAT.Text)
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Same steps as textEL_EF_MAT_Leave, applied to the ER edge fields.
        /// </summary>
        private void textEL_ER_MAT_Leave(object sender, EventArgs e)
        {
            DataRowView r = (DataRowView)eLEMENTSBindingSource.Current;
            if (r == null)
            {
                return;
            }
            string OldMaterial = r["EL_ER_MAT"].ToString();
            if (string.IsNullOrEmpty(textEL_ER_MAT.Text))
            {
                textEL_ER_THK.Text = "0";
            }
            else
            {
                LeaveTextBox(textEL_ER_MAT);
            }
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            if (OldMaterial != textEL_ER_MAT.Text)
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Looks up the sender's material, fills the matching thickness box if it still shows "0",
        /// and sets whether the thickness and RIB boxes are editable. Senders not listed below are
        /// ignored after the query has run.
        /// </summary>
        private void LeaveTextBox(object sender)
        {
            string ThickValue = string.Empty;
            string UnValue = string.Empty;
            // If the key is not in MATERIALS, ThickValue comes back "0" and UnValue stays empty.
            GetMatThickOUnFromMaterials(((TextBox)sender).Text, ref ThickValue, ref UnValue);
            // The boxes are editable only for unit M3 or KM3. For any other unit, including an
            // unknown key, they become ReadOnly.
            bool ThickReadOnly = UnValue == "M3" || UnValue == "KM3";
            // Each edge branch fills thickness only over a literal "0", so a thickness the user
            // entered is kept. An empty box is not treated as "0".
            if (sender == textEL_EF_MAT)
            {
                if (textEL_EF_THK.Text == "0")
                {
                    textEL_EF_THK.Text = ThickValue;
                }
                textEL_EF_THK.ReadOnly = !ThickReadOnly;
                textEL_EF_RIB.ReadOnly = !ThickReadOnly;
            }
            else if (sender == textEL_EB_MAT)
            {
                if (textEL_EB_THK.Text == "0")
                {
                    textEL_EB_THK.Text = ThickValue;
                }
                textEL_EB_THK.ReadOnly = !ThickReadOnly;
                textEL_EB_RIB.ReadOnly = !ThickReadOnly;
            }
            else if (sender == textEL_EL_MAT)
            {
                if (textEL_EL_THK.Text == "0")
                {
                    textEL_EL_THK.Text = ThickValue;
                }
                textEL_EL_THK.ReadOnly = !ThickReadOnly;
                textEL_EL_RIB.ReadOnly = !ThickReadOnly;
            }
            else if (sender == textEL_ER_MAT)
            {
                if (textEL_ER_THK.Text == "0")
                {
                    textEL_ER_THK.Text = ThickValue;
                }
                textEL_ER_THK.ReadOnly = !ThickReadOnly;
                textEL_ER_RIB.ReadOnly = !ThickReadOnly;
            }
            else if (sender == textEL_MAT1_KEY)
            {
                // For the two material keys only the thickness box is toggled, because these rows
                // have no RIB box. ReadOnly does not block setting Text from code, so the order of
                // these two steps does not matter.
                textEL_MAT1_THK.ReadOnly = !ThickReadOnly;
                if (textEL_MAT1_THK.Text == "0")
                {
                    textEL_MAT1_THK.Text = ThickValue;
                }
            }
            else if (sender == textEL_MAT2_KEY)
            {
                textEL_MAT2_THK.ReadOnly = !ThickReadOnly;
                if (textEL_MAT2_THK.Text == "0")
                {
                    textEL_MAT2_THK.Text = ThickValue;
                }
            }
        }

        /// <summary>
        /// Reads thickness and unit for one MAT_KEY from MATERIALS over a new Firebird connection,
        /// which the using block disposes.
        /// </summary>
        private void GetMatThickOUnFromMaterials(string value, ref string matThick, ref string matWUn)
        {
            using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
            {
                // Set before the query, so a key with no matching row yields "0". matWUn is left
                // with whatever the caller passed in.
                matThick = "0";
                con.Open();
                using (FbCommand cmd = new FbCommand(" SELECT MAT_THICK,  MAT_W_UN " +
                                             " FROM MATERIALS " +
                                             " WHERE MAT_KEY = @MAT_KEY", con))
                {
                    // The key is passed as a parameter, so quotes in a typed key cannot change the
                    // SQL.
                    cmd.Parameters.AddWithValue("@MAT_KEY", value);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read.
                        if (reader.Read())
                        {
                            // A NULL column gives "" from DBNull.ToString(), not "0". In that case
                            // LeaveTextBox writes an empty thickness.
                            matWUn = reader["MAT_W_UN"].ToString();  
                            matThick = reader["MAT_THICK"].ToString();  
                        }
                        reader.Close();
                    }
                }
                con.Dispose();
            }
        }

        /// <summary>
        /// Generic Validated handler: it never recomputes thickness from the material and always
        /// refreshes the edge picture.
        /// </summary>
        private void textBox_Validated(object sender, EventArgs e)
        {
            ValidateTextBox(sender, false, true);
        }

        /// <summary>
        /// Restores an emptied key box, sets thickness editability by unit, optionally reloads edge
        /// thickness, and may reset edge flags. It then refreshes the picture if asked. A sender
        /// that matches no branch only causes the refresh.
        /// </summary>
        private void ValidateTextBox(object sender, bool copyThick, bool refreshPictureNalimki)
        {
            // Returns early without a current row. The branches below index into this row.
            DataRowView rView = (DataRowView)eLEMENTSBindingSource.Current;
            if (rView == null)
            {
                return;
            }

            // The EB, EL and ER branches below repeat this one for their own boxes and columns.
            if (sender == textEL_EF_MAT)
            {
                // An emptied box gets the row's stored key back, so the material cannot be cleared
                // through this path.
                if (string.IsNullOrEmpty(textEL_EF_MAT.Text))
                {
                    textEL_EF_MAT.Text = rView["EL_EF_MAT"].ToString();
                }

                // The unit is looked up from the untrimmed text, while the thickness lookup below
                // uses the trimmed text.
                string WUn = MATERIALS.GetWUn(((TextBox)sender).Text);
                bool ThickReadOnly = WUn == "M3" || WUn == "KM3";
                // Thickness is reloaded only when the caller asks for it and the unit is not M3 or
                // KM3. For M3 and KM3 the user's editable value is kept.
                if (copyThick && !ThickReadOnly)
                {
                    textEL_EF_THK.Text = MATERIALS.GetThick(textEL_EF_MAT.Text.Trim());
                }
                textEL_EF_THK.ReadOnly = !ThickReadOnly;
                textEL_EF_RIB.ReadOnly = !ThickReadOnly;

                // With both surfaces empty in the row, the edge flag is forced to "0".
                if (string.IsNullOrEmpty(rView["EL_SUR_F"].ToString()) && string.IsNullOrEmpty(rView["EL_SUR_B"].ToString()))
                {
                    // The EF and EB branches also reset the picture. The EL and ER branches change
                    // only the row value.
                    pictureBoxEL_EF_BA.Image = MelbeMex.Properties.Resources.NalimekZa.GetDPIresizedImage();

                    rView["EL_EF_BA"] = "0";
                }
            }
            else if (sender == textEL_EB_MAT)
            {
                if (string.IsNullOrEmpty(textEL_EB_MAT.Text))
                {
                    textEL_EB_MAT.Text = rView["EL_EB_MAT"].ToString();
                }

                string WUn = MATERIALS.GetWUn(((TextBox)sender).Text);
                bool ThickReadOnly = WUn == "M3" || WUn == "KM3";
                if (copyThick && !ThickReadOnly)
                {
                    textEL_EB_THK.Text = MATERIALS.GetThick(textEL_EB_MAT.Text.Trim());
                }
                textEL_EB_THK.ReadOnly = !ThickReadOnly;
                textEL_EB_RIB.ReadOnly = !ThickReadOnly;

                if (string.IsNullOrEmpty(rView["EL_SUR_F"].ToString()) && string.IsNullOrEmpty(rView["EL_SUR_B"].ToString()))
                {
                    pictureBoxEL_EB_BA.Image = MelbeMex.Properties.Resources.NalimekZa.GetDPIresizedImage();

                    rView["EL_EB_BA"] = "0";
                }
            }
            else if (sender == textEL_EL_MAT)
            {
                if (string.IsNullOrEmpty(textEL_EL_MAT.Text))
                {
                    textEL_EL_MAT.Text = rView["EL_EL_MAT"].ToString();
                }

                string WUn = MATERIALS.GetWUn(((TextBox)sender).Text);
                bool ThickReadOnly = WUn == "M3" || WUn == "KM3";
                if (copyThick && !ThickReadOnly)
                {
                    textEL_EL_THK.Text = MATERIALS.GetThick(textEL_EL_MAT.Text.Trim());
                }
                textEL_EL_THK.ReadOnly = !ThickReadOnly;
                textEL_EL_RIB.ReadOnly = !ThickReadOnly;

                if (string.IsNullOrEmpty(rView["EL_SUR_F"].ToString()) && string.IsNullOrEmpty(rView["EL_SUR_B"].ToString()))
                {
                    rView["EL_EL_BA"] = "0";
                }
            }
            else if (sender == textEL_ER_MAT)
            {
                if (string.IsNullOrEmpty(textEL_ER_MAT.Text))
                {
                    textEL_ER_MAT.Text = rView["EL_ER_MAT"].ToString();
                }

                string WUn = MATERIALS.GetWUn(((TextBox)sender).Text);
                bool ThickReadOnly = WUn == "M3" || WUn == "KM3";
                if (copyThick && !ThickReadOnly)
                {
                    textEL_ER_THK.Text = MATERIALS.GetThick(textEL_ER_MAT.Text.Trim());
                }
                textEL_ER_THK.ReadOnly = !ThickReadOnly;
                textEL_ER_RIB.ReadOnly = !ThickReadOnly;

                if (string.IsNullOrEmpty(rView["EL_SUR_F"].ToString()) && string.IsNullOrEmpty(rView["EL_SUR_B"].ToString()))
                {
                    rView["EL_ER_BA"] = "0";
                }
            }
            else if (sender == textEL_MAT1_KEY)
            {
                // Unlike the edge branches, the material branches ignore copyThick and always
                // overwrite thickness from MATERIALS.GetThick.
                if (string.IsNullOrEmpty(textEL_MAT1_KEY.Text))
                {
                    textEL_MAT1_KEY.Text = rView["EL_MAT1_KEY"].ToString();
                }

                string WUn = MATERIALS.GetWUn(((TextBox)sender).Text);
                bool ThickReadOnly = WUn == "M3" || WUn == "KM3";
                textEL_MAT1_THK.Text = MATERIALS.GetThick(textEL_MAT1_KEY.Text.Trim());
                textEL_MAT1_THK.ReadOnly = !ThickReadOnly;
            }
            else if (sender == textEL_MAT2_KEY)
            {
                if (string.IsNullOrEmpty(textEL_MAT2_KEY.Text))
                {
                    textEL_MAT2_KEY.Text = rView["EL_MAT2_KEY"].ToString();
                }

                string WUn = MATERIALS.GetWUn(((TextBox)sender).Text);
                bool ThickReadOnly = WUn == "M3" || WUn == "KM3";
                textEL_MAT2_THK.Text = MATERIALS.GetThick(textEL_MAT2_KEY.Text.Trim());
                textEL_MAT2_THK.ReadOnly = !ThickReadOnly;
            }

            // The picture is drawn from the current row once, after the branch has run.
            if (refreshPictureNalimki)
            {
                panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
            }
        }

        /// <summary>
        /// Runs ValidateTextBox on every material box with thickness reload on. The edge picture is
        /// redrawn once, after the four edge boxes, instead of four times.
        /// </summary>
        private void ValidateAll()
        {
            ValidateTextBox(textEL_EF_MAT, true, false);
            ValidateTextBox(textEL_EB_MAT, true, false);
            ValidateTextBox(textEL_EL_MAT, true, false);
            ValidateTextBox(textEL_ER_MAT, true, true);
            ValidateTextBox(textEL_MAT1_KEY, true, false);
            ValidateTextBox(textEL_MAT2_KEY, true, false);
        }

        /// <summary>
        /// Change value
        /// </summary>
        /// <param name="frm"></param>
        public void ChangeValueControl(Form frm)
        {
            //assign values
            AssignHandlersForControlCollection(frm.Controls);
        }

        /// <summary>
        /// Walks the control tree and wires change tracking: clicks on check boxes, radio buttons
        /// and NumericUpDowns, ComboBox drop-down close, and TextBox key presses. Every call adds
        /// handlers again, and all of them only enable Save.
        /// </summary>
        private void AssignHandlersForControlCollection(Control.ControlCollection coll)
        {
            // The checks are separate ifs, so each control is tested against every type before its
            // children are visited.
            foreach (Control cntrl in coll)
            {
                if (cntrl is CheckBox)
                {
                    (cntrl as CheckBox).Click += new EventHandler(Change_Value);
                }
                if (cntrl is RadioButton)
                {
                    (cntrl as RadioButton).Click += new EventHandler(Change_Value);
                }
                if (cntrl is TextBox)
                {
                    (cntrl as TextBox).KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
                }
                if (cntrl is ComboBox)
                {
                    (cntrl as ComboBox).DropDownClosed += new EventHandler(Change_Value);
                }
                if (cntrl is NumericUpDown)
                {
                    (cntrl as NumericUpDown).Click += new EventHandler(Change_Value);
                }
                //If the user control have children
                if (cntrl.HasChildren)
                {
                    // Recursion reaches controls nested in panels, tabs and group boxes, at any
                    // depth.
                    AssignHandlersForControlCollection(cntrl.Controls);
                }
            }
        }

        /// <summary>
        /// Shared handler: any wired interaction marks the form as changed.
        /// </summary>
        private void Change_Value(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Marks the form changed on any character typed into a wired TextBox, with exceptions for
        /// the filter boxes and a few keys.
        /// </summary>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The filter boxes only narrow a list, so typing in them is not a record change.
            if (((TextBox)sender).Name == "txtFilterCode" || ((TextBox)sender).Name == "txtFilterDesc" || ((TextBox)sender).Name == "txtFilterDesc2")
            {
                return;
            }

            // Enter is skipped, so confirming or moving with Enter does not count as an edit.
            if (e.KeyChar == '\r')
            {
                //ENTER
                return;
            }

            // Character 3 is what KeyPress delivers for Ctrl+C. Copying text is not an edit, but
            // Backspace (character 8) still counts.
            if (e.KeyChar == (char)3)
            {
                //Ctrl+C
                return;
            }

            // Reached for every other character, including pasted or deleted text typed through
            // KeyPress.
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Also attached to the grid's editing controls in EditingControlShowing, so it fires while
        /// a cell is being edited too.
        /// </summary>
        private void dgvELEMEXTRAMAT_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                // F9 opens the material lookup, but only in the EEM_MAT_KEY column.
                if (e.KeyCode == Keys.F9)
                {
                    // With no current cell the address is (-1, -1). The indexer then throws, and
                    // the catch below reports it as a SystemException.
                    if (dgvELEMEXTRAMAT.Columns[dgvELEMEXTRAMAT.CurrentCellAddress.X].DataPropertyName == "EEM_MAT_KEY")
                    {
                        //DataGridView
                        DataGridViewCellEventArgs cE = new DataGridViewCellEventArgs(dgvELEMEXTRAMAT.CurrentCellAddress.X, dgvELEMEXTRAMAT.CurrentCellAddress.Y);
                        LookUpdgvELEMEXTRAMAT(cE);
                    }
                }
                // Any key other than F9 or Ctrl alone marks the form changed, including arrows and
                // Tab, because PreviewKeyDown cannot tell an edit from navigation.
                if (e.KeyCode != Keys.F9 && e.KeyCode != Keys.ControlKey)
                {
                    btnSave.Enabled = true;
                }
                if (e.Control && e.KeyCode == Keys.V)
                {
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Same change tracking for the CNC grid, without the F9 lookup.
        /// </summary>
        private void dgvELEMCNC_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyCode != Keys.F9 && e.KeyCode != Keys.ControlKey)
                {
                    btnSave.Enabled = true;
                }
                if (e.Control && e.KeyCode == Keys.V)
                {
                    btnSave.Enabled = true;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// The Delete key, with or without Ctrl, goes to the same confirmed delete as the toolbar
        /// button.
        /// </summary>
        private void dgvELEMEXTRAMAT_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current row is taken from the binding source rather than the grid.
                // DeleteElemExtraMat then removes the selected grid rows.
                if ((e.KeyCode == Keys.Delete && e.Control) || e.KeyCode == Keys.Delete)
                {
                    DataRowView rView = (DataRowView)eLEMEXTRAMATBindingSource.Current;
                    if (rView == null)
                    {
                        return;
                    }
                    DeleteElemExtraMat(rView);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// On close with unsaved changes, asks whether to save. Yes saves, No closes without
        /// saving, Cancel keeps the form open.
        /// </summary>
        private void FormElements_FormClosing(object sender, FormClosingEventArgs e)
        {
            // skipClosePrompt lets a close that was already confirmed skip the prompt; btnSave.Enabled is
            // the only unsaved-changes flag the form keeps.
            if (!skipClosePrompt && btnSave.Enabled)
            {
                // Shown only while Save is enabled and no earlier answer of No has set
                // skipClosePrompt.
                DialogResult Check = MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?"));
                if (Check == DialogResult.Yes)
                {
                    bool SaveResult;
                    // SaveData sets SaveResult when the save fails: the form stays open with the edits.
                    SaveData(false, out SaveResult);
                    if (SaveResult)
                    {
                        // Cancelling keeps the form and its unsaved edits on screen.
                        e.Cancel = true;
                    }
                }
                else if (Check == DialogResult.No)
                {
                    // Set before Close() so the nested close skips the prompt above.
                    skipClosePrompt = true;
                    Close();
                }
                else if (Check == DialogResult.Cancel)
                {
                    // Cancel aborts the close entirely.
                    e.Cancel = true;
                }
            }
            // Runs on every close attempt, even a cancelled one, and hands the trimmed element key
            // back to the caller of a dialog-style open.
            if (ShowDialogElement)
            {
                // Trimmed so surrounding spaces in the key box do not reach the caller.
                SelectedElKey = textEL_KEY.Text.Trim();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void dgvELEMEXTRAMAT_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                // The grid reuses its editing controls, so removing the handler before adding it
                // keeps a single subscription no matter how many times editing starts.
                DataGridViewTextBoxEditingControl tb = e.Control as DataGridViewTextBoxEditingControl;
                //access the TextBox control
                tb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvELEMEXTRAMAT_PreviewKeyDown);
                tb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvELEMEXTRAMAT_PreviewKeyDown);
            }

            // Combo-box cells get the same handler, so F9 and change tracking also work while a
            // drop-down cell is being edited.
            if (e.Control is ComboBox control2)
            {
                DataGridViewComboBoxEditingControl cb = e.Control as DataGridViewComboBoxEditingControl;
                cb.PreviewKeyDown -= new PreviewKeyDownEventHandler(dgvELEMEXTRAMAT_PreviewKeyDown);
                cb.PreviewKeyDown += new PreviewKeyDownEventHandler(dgvELEMEXTRAMAT_PreviewKeyDown);
            }
        }

        /// <summary>
        /// Toolbar path to the same confirmed delete as the Delete key.
        /// </summary>
        private void btnDeleteELEMEXTRAMAT_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView rView = (DataRowView)eLEMEXTRAMATBindingSource.Current;
                if (rView == null)
                {
                    return;
                }
                DeleteElemExtraMat(rView);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Asks once, naming only the current row, then removes every selected grid row. It writes
        /// ELEMEXTRAMAT to the database at once, without waiting for the main Save button.
        /// </summary>
        private void DeleteElemExtraMat(DataRowView current)
        {
            try
            {
                // Captured before the prompt so removing rows does not decide whether the element
                // counts as changed.
                bool saveWasEnabled = btnSave.Enabled;
                // The label text with its colons removed names the item type, and "key -
                // description" identifies the current row.
                DialogResult Check = MessageBoxes.ShowDelete(null, lblPosebniMaterial.Text.Replace(":", ""), current["EEM_MAT_KEY"] + " - " + current["MAT_DESC"]);
                if (Check == DialogResult.Yes)
                {
                    // With three rows selected, all three are removed even though the prompt named
                    // only one.
                    foreach (DataGridViewRow row in dgvELEMEXTRAMAT.SelectedRows)
                    {
                        dgvELEMEXTRAMAT.Rows.RemoveAt(row.Index);
                    }
                    // Validate and EndEdit commit any pending cell edit and the removals before
                    // the adapter writes.
                    Validate();
                    eLEMEXTRAMATBindingSource.EndEdit();
                    // Update sends the deleted rows, and any other pending ELEMEXTRAMAT changes,
                    // to the database straight away.
                    eLEMEXTRAMATTableAdapter.Update(dataSet1.ELEMEXTRAMAT);
                }
                // The save button keeps the state it had before the delete prompt.
                btnSave.Enabled = saveWasEnabled;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
