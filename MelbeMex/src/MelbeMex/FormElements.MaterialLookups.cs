/*
 * Part of the elements form that manages how element records are edited and stored. A chain of
 * category combo boxes is filled from ELEMART rows, where each list holds the children of the
 * value chosen in the box before it. Material text boxes and the extra-material grid get their
 * keys from a materials lookup dialog, and grid entries are checked against MATERIALS. Navigation,
 * save, delete and copy buttons, plus keyboard shortcuts, handle moving between records and
 * storing them. The methods share the enabled state of btnSave as the form's dirty flag, the
 * current row of eLEMENTSBindingSource, CellValue2.Value2 (filled before each lookup dialog opens)
 * and the ErrorEEM_MAT_KEY flag between the grid methods.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Drawing.Drawing2D;
using VelraLin;
using VelraLin.LanguageSupport;


namespace MelbeMex
{
    public partial class FormElements : Form
    {
        #region KeyDown
        /// <summary>
        /// Rebuilds the fifth category list from scratch each time its drop-down opens, so it
        /// always holds the children of whatever is now selected in cmbEL_ART4.
        /// </summary>
        private void eL_ART5ComboBox_DropDown(object sender, EventArgs e)
        {
            // The shown text is kept before the list is cleared, because clearing DataSource loses
            // the selection; it is used at the end to reselect the same entry by its description.
            string selectedValueArt5 = this.cmbEL_ART5.GetItemText(this.cmbEL_ART5.SelectedItem);

            // The list is cleared before the check, so when cmbEL_ART4 has nothing selected the
            // fifth box is left with no items at all.
            this.cmbEL_ART5.DataSource = null;
            if (cmbEL_ART4.SelectedValue != null)
            {
                
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds; System.Data.DataTable table3;

                    // table3 comes back with the EA_ID and EA_DESC columns but no rows; ds holds
                    // the query result, and its rows are copied into table3 below.
                    FillCmbMatArt(connect, cmbEL_ART4.SelectedValue.ToString(), out ds, out table3);
                    foreach (DataTable dataTable in ds.Tables)
                    {
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            // Unlike Exist3, Exist4 and Exist5, no blank row is added here, so
                            // every entry in this list is a real ELEMART row.
                            table3.Rows.Add(dr["EA_ID"].ToString(), dr["EA_DESC"].ToString());
                        }
                    }
                    // ValueMember and DisplayMember are set before DataSource, so the combo binds
                    // with the right columns from the start.
                    this.cmbEL_ART5.ValueMember = table3.Columns["EA_ID"].ToString();
                    this.cmbEL_ART5.DisplayMember = table3.Columns["EA_DESC"].ToString();
                    this.cmbEL_ART5.DataSource = table3;
                    int i = 0;
                    // Reselects by description (ItemArray[1] is EA_DESC). The loop keeps going
                    // after a match, so if two rows share the text the last one is selected. For
                    // example, with rows A, B, B and saved text "B", index 2 ends up selected.
                    foreach (DataRow dr in table3.Rows)
                    {
                        if (dr.ItemArray[1].ToString() == selectedValueArt5)
                        {
                            this.cmbEL_ART5.SelectedIndex = i;
                        }
                        i++;
                    }
                    connect.Dispose();
                }
            }
        }
        /// <summary>
        /// Fills cmbEL_ART3 with the children of the value selected in cmbEL_ART2 and reselects the
        /// entry whose description equals the selectedValue3 field. ds, table3 and i are
        /// overwritten and hold the new list and row count when the method returns.
        /// </summary>
        private void Exist3(FbConnection connect, ref DataSet ds, ref System.Data.DataTable table3, ref int i)
        {
            if (cmbEL_ART2.SelectedValue != null)
            {
                FillCmbMatArt(connect, cmbEL_ART2.SelectedValue.ToString(), out ds, out table3);
                // A blank first row is added so the list offers an empty choice at index 0, and
                // the real entries start at index 1.
                table3.Rows.Add();
                foreach (DataTable dataTable in ds.Tables)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        table3.Rows.Add(dr["EA_ID"].ToString(), dr["EA_DESC"].ToString());
                    }
                }
                this.cmbEL_ART3.ValueMember = table3.Columns["EA_ID"].ToString();
                this.cmbEL_ART3.DisplayMember = table3.Columns["EA_DESC"].ToString();
                this.cmbEL_ART3.DataSource = table3;
                i = 0;
                // Example: if the query returns A and B, table3 holds [blank, A, B], and a
                // selectedValue3 of "B" gives SelectedIndex 2. If nothing matches, SelectedIndex
                // is not set here.
                foreach (DataRow dr in table3.Rows)
                {
                    if (dr.ItemArray[1].ToString() == selectedValue3)
                    {
                        this.cmbEL_ART3.SelectedIndex = i;
                    }
                    i++;
                }
                // The connection passed in by the caller is disposed here, so the caller cannot
                // use it after this method returns.
                connect.Dispose();
            }
        }
        /// <summary>
        /// Does the same as Exist3, one level down: it fills cmbEL_ART4 from the selection in
        /// cmbEL_ART3 and reselects by selectedValue4. Unlike Exist3 it does not dispose the
        /// connection, which stays open if FillCmbMatArt opened it.
        /// </summary>
        private void Exist4(FbConnection connect, ref DataSet ds, ref System.Data.DataTable table3, ref int i)
        {

            if (cmbEL_ART3.SelectedValue != null)
            {
                FillCmbMatArt(connect, cmbEL_ART3.SelectedValue.ToString(), out ds, out table3);
                table3.Rows.Add();
                foreach (DataTable dataTable in ds.Tables)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        table3.Rows.Add(dr["EA_ID"].ToString(), dr["EA_DESC"].ToString());

                    }
                }
                this.cmbEL_ART4.ValueMember = table3.Columns["EA_ID"].ToString();
                this.cmbEL_ART4.DisplayMember = table3.Columns["EA_DESC"].ToString();
                this.cmbEL_ART4.DataSource = table3;

                i = 0;
                foreach (DataRow dr in table3.Rows)
                {
                    if (dr.ItemArray[1].ToString() == selectedValue4)
                    {
                        this.cmbEL_ART4.SelectedIndex = i;
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// Does the same as Exist4 for cmbEL_ART5: it takes the children of the cmbEL_ART4
        /// selection and reselects by selectedValue5, with a blank first row, and it leaves the
        /// connection undisposed.
        /// </summary>
        private void Exist5(FbConnection connect, ref DataSet ds, ref System.Data.DataTable table3, ref int i)
        {

            if (cmbEL_ART4.SelectedValue != null)
            {
                FillCmbMatArt(connect, cmbEL_ART4.SelectedValue.ToString(), out ds, out table3);
                table3.Rows.Add();
                foreach (DataTable dataTable in ds.Tables)
                {
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        table3.Rows.Add(dr["EA_ID"].ToString(), dr["EA_DESC"].ToString());

                    }
                }
                this.cmbEL_ART5.ValueMember = table3.Columns["EA_ID"].ToString();
                this.cmbEL_ART5.DisplayMember = table3.Columns["EA_DESC"].ToString();
                this.cmbEL_ART5.DataSource = table3;

                i = 0;
                foreach (DataRow dr in table3.Rows)
                {
                    if (dr.ItemArray[1].ToString() == selectedValue5)
                    {
                        this.cmbEL_ART5.SelectedIndex = i;
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// Returns a new empty two-column table for the combo and a DataSet with the ELEMART rows
        /// whose EA_PAR_ID equals Value. The caller owns the connection, and this method never
        /// closes it.
        /// </summary>
        private static void FillCmbMatArt(FbConnection connect, string Value, out DataSet ds, out System.Data.DataTable table3)
        {
            // Both out values are assigned before the try block, so callers get usable (possibly
            // empty) objects even when the query fails.
            ds = new DataSet();
            table3 = new System.Data.DataTable();
            table3.Columns.Add("EA_ID");
            table3.Columns.Add("EA_DESC");
            try
            {
                // For a null or empty parent value no query runs, ds has no tables, and the
                // callers' copy loops add nothing.
                if (!string.IsNullOrEmpty(Value))
                {
                    // The connection is opened only when it is Closed; a connection the caller
                    // already opened is used as it is.
                    if (connect.State == ConnectionState.Closed)
                    {
                        connect.Open();
                    }
                    // The parent id is passed as a parameter. Rows are ordered by EA_IDX, so the
                    // combo shows them in that order rather than by id or description.
                    FbDataAdapter da = new FbDataAdapter(
                        " SELECT EA_ID,EA_DESC,EA_IDX " +
                        " FROM ELEMART " +
                        " WHERE EA_PAR_ID = @parId" +
                        " ORDER BY EA_IDX ", connect);
                    da.SelectCommand.Parameters.AddWithValue("@parId", Value);
                    // The rows go into a table named ELEMART; callers loop over every table in ds
                    // and read only EA_ID and EA_DESC.
                    da.Fill(ds, "ELEMART");
                }
            }
            catch (SystemException ex)
            {
                // Errors are shown to the user and not rethrown, so the caller goes on with
                // whatever ds holds at that point.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region EL_VAR_B
        /// <summary>
        /// Opens the materials lookup for one of the material text boxes. On OK it copies the
        /// chosen key and thickness into the ref arguments. On any other result they keep the
        /// values the caller passed in, which are empty strings in every handler here.
        /// </summary>
        private void showpage(string value, object sender, ref string keyValue, ref string matThick)
        {
            // The box's current text is stored in the shared CellValue2.Value2 before the dialog
            // is created.
            CellValue2.Value2 = value;
            using (FormLookup ulp = new FormLookup(LookupTypes.LookupMaterials))
            {

                // For textEL_MAT1_KEY, LookUpSettings is set only while the box is empty. For
                // every other box it is always set to the box's name. sender must be a
                // TextBoxButton, or the cast throws.
                if (((TextBoxButton)sender).Name == "textEL_MAT1_KEY")
                {
                    if (string.IsNullOrEmpty(textEL_MAT1_KEY.Text))
                    {
                        ulp.LookUpSettings = "textEL_MAT1_KEY";
                    }
                }
                else
                {
                    ulp.LookUpSettings = ((TextBoxButton)sender).Name;
                }

                if (ulp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    keyValue = ulp.KeyValue;
                    matThick = ulp.MatThick;
                    // Save is enabled whenever the dialog returns OK, even if the same key was
                    // picked again.
                    btnSave.Enabled = true;
                }
            }
        }
        /// <summary>
        /// This is the pattern used by each lookup handler in this file: run the lookup, replace
        /// the text only if a key came back, then put the caret at the end of the box.
        /// </summary>
        public void EL_VAR_BTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_VAR_B.Text, textEL_VAR_B, ref keyValue, ref matThick);

            // An empty keyValue means the dialog was not confirmed, so the box keeps its old text.
            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_VAR_B.Text = keyValue;
            }
            textEL_VAR_B.Focus();
            // Setting SelectionStart to the text length puts the caret after the last character
            // instead of selecting the whole text.
            textEL_VAR_B.SelectionStart = textEL_VAR_B.Text.Length;
        }
        #endregion
        #region EL_VAR_F
        private void EL_VAR_FTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_VAR_F.Text, textEL_VAR_F, ref keyValue, ref matThick);

            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_VAR_F.Text = keyValue;
            }
            textEL_VAR_F.Focus();
            textEL_VAR_F.SelectionStart = textEL_VAR_F.Text.Length;
        }
        #endregion
        #region EL_SUR_B2
        private void EL_SUR_B2TextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_SUR_B2.Text, textEL_SUR_B2, ref keyValue, ref matThick);

            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_SUR_B2.Text = keyValue;
            }
            textEL_SUR_B2.Focus();
            textEL_SUR_B2.SelectionStart = textEL_SUR_B2.Text.Length;
        }
        #endregion
        #region EL_SUR_B
        private void EL_SUR_BTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            // This box uses ShowPageFB, which adds a filter to the lookup, instead of showpage.
            ShowPageFB(textEL_SUR_B.Text, textEL_SUR_B, ref keyValue, ref matThick);

            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_SUR_B.Text = keyValue;
            }
            textEL_SUR_B.Focus();
            textEL_SUR_B.SelectionStart = textEL_SUR_B.Text.Length;
        }
        #endregion
        #region EL_SUR_F2
        private void EL_SUR_F2TextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_SUR_F2.Text, textEL_SUR_F2, ref keyValue, ref matThick);

            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_SUR_F2.Text = keyValue;
            }
            textEL_SUR_F2.Focus();
            textEL_SUR_F2.SelectionStart = textEL_SUR_F2.Text.Length;
        }
        #endregion
        #region EL_ER_MAT
        private void EL_ER_MATTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_ER_MAT.Text, textEL_ER_MAT, ref keyValue, ref matThick);

            // Key, thickness and the row update are handled by EL_ER_MAT, which does nothing when
            // keyValue is empty.
            EL_ER_MAT(keyValue, matThick);
            textEL_ER_MAT.Focus();
            textEL_ER_MAT.SelectionStart = textEL_ER_MAT.Text.Length;
        }
        /// <summary>
        /// Writes the chosen material and thickness into the text boxes and into the current
        /// ELEMENTS row, then redraws the edge picture. The thickness and rib boxes are editable
        /// only when the material's unit from MATERIALS.GetWUn is "M3".
        /// </summary>
        private void EL_ER_MAT(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_ER_MAT.Text = keyValue;
                textEL_ER_THK.Text = matThick;
                DataRowView view = (DataRowView)eLEMENTSBindingSource.Current;
                // With no current row the method returns here. The text boxes have already been
                // changed, but the read-only states below are left as they were.
                if (view == null) return;
                // The columns are written into the row directly, so the picture redrawn on the
                // next line already sees the new material.
                view["EL_ER_MAT"] = keyValue;
                view["EL_ER_THK"] = matThick;
                panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
                // Example: a material whose unit is "M3" unlocks textEL_ER_THK and textEL_ER_RIB;
                // any other unit, including an empty result, locks both.
                if (MATERIALS.GetWUn(textEL_ER_MAT.Text) == "M3")
                {
                    textEL_ER_THK.ReadOnly = false;
                    textEL_ER_RIB.ReadOnly = false;
                }
                else
                {
                    textEL_ER_THK.ReadOnly = true;
                    textEL_ER_RIB.ReadOnly = true;
                }
            }
        }
        #endregion
        #region EL_EL_MAT
        private void EL_EL_MATTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_EL_MAT.Text, textEL_EL_MAT, ref keyValue, ref matThick);

            EL_EL_MAT(keyValue, matThick);

            textEL_EL_MAT.Focus();
            textEL_EL_MAT.SelectionStart = textEL_EL_MAT.Text.Length;
        }
        /// <summary>
        /// Does the same as EL_ER_MAT for the EL_EL_MAT and EL_EL_THK columns and their boxes.
        /// </summary>
        private void EL_EL_MAT(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_EL_MAT.Text = keyValue;
                textEL_EL_THK.Text = matThick;
                DataRowView view = (DataRowView)eLEMENTSBindingSource.Current;
                if (view == null) return;
                view["EL_EL_MAT"] = keyValue;
                view["EL_EL_THK"] = matThick;
                panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
                if (MATERIALS.GetWUn(textEL_EL_MAT.Text) == "M3")
                {
                    textEL_EL_THK.ReadOnly = false;
                    textEL_EL_RIB.ReadOnly = false;
                }
                else
                {
                    textEL_EL_THK.ReadOnly = true;
                    textEL_EL_RIB.ReadOnly = true;
                }
            }
        }
        #endregion
        #region EL_EB_MAT
        private void EL_EB_MATTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_EB_MAT.Text, textEL_EB_MAT, ref keyValue, ref matThick);

            EL_EB_MAT(keyValue, matThick);

            textEL_EB_MAT.Focus();
            textEL_EB_MAT.SelectionStart = textEL_EB_MAT.Text.Length;
        }
        /// <summary>
        /// Does the same as EL_ER_MAT for the EL_EB_MAT and EL_EB_THK columns and their boxes.
        /// </summary>
        private void EL_EB_MAT(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_EB_MAT.Text = keyValue;
                textEL_EB_THK.Text = matThick;
                DataRowView view = (DataRowView)eLEMENTSBindingSource.Current;
                if (view == null) return;
                view["EL_EB_MAT"] = keyValue;
                view["EL_EB_THK"] = matThick;
                panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
                if (MATERIALS.GetWUn(textEL_EB_MAT.Text) == "M3")
                {
                    textEL_EB_THK.ReadOnly = false;
                    textEL_EB_RIB.ReadOnly = false;
                }
                else
                {
                    textEL_EB_THK.ReadOnly = true;
                    textEL_EB_RIB.ReadOnly = true;
                }
            }
        }
        #endregion
        #region EL_EF_MAT
        private void EL_EF_MATTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_EF_MAT.Text, textEL_EF_MAT, ref keyValue, ref matThick);

            EL_EF_MAT(keyValue, matThick);

            textEL_EF_MAT.Focus();
            textEL_EF_MAT.SelectionStart = textEL_EF_MAT.Text.Length;
        }
        /// <summary>
        /// Does the same as EL_ER_MAT for the EL_EF_MAT and EL_EF_THK columns and their boxes.
        /// </summary>
        private void EL_EF_MAT(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_EF_MAT.Text = keyValue;
                textEL_EF_THK.Text = matThick;
                DataRowView view = (DataRowView)eLEMENTSBindingSource.Current;
                if (view == null) return;
                view["EL_EF_MAT"] = keyValue;
                view["EL_EF_THK"] = matThick;
                panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
                if (MATERIALS.GetWUn(textEL_EF_MAT.Text) == "M3")
                {
                    textEL_EF_THK.ReadOnly = false;
                    textEL_EF_RIB.ReadOnly = false;
                }
                else
                {
                    textEL_EF_THK.ReadOnly = true;
                    textEL_EF_RIB.ReadOnly = true;
                }
            }
        }
        #endregion
        #region EL_MAT2_KEY
        private void EL_MAT2_KEYTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_MAT2_KEY.Text, textEL_MAT2_KEY, ref keyValue, ref matThick);

            eL_MAT2_KEY(keyValue, matThick);
            textEL_MAT2_KEY.Focus();
            textEL_MAT2_KEY.SelectionStart = textEL_MAT2_KEY.Text.Length;
        }
        /// <summary>
        /// Unlike the edge versions, this sets only the text boxes. It writes nothing into the
        /// current row and does not redraw the picture. Only the thickness box changes read-only
        /// state, depending on whether the unit is "M3".
        /// </summary>
        private void eL_MAT2_KEY(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_MAT2_KEY.Text = keyValue;
                textEL_MAT2_THK.Text = matThick;
                if (MATERIALS.GetWUn(textEL_MAT2_KEY.Text) == "M3")
                {
                    textEL_MAT2_THK.ReadOnly = false;
                }
                else
                {
                    textEL_MAT2_THK.ReadOnly = true;
                }
            }
        }
        #endregion
        #region EL_MAT1_KEY
        private void EL_MAT1_KEYTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            showpage(textEL_MAT1_KEY.Text, textEL_MAT1_KEY, ref keyValue, ref matThick);

            eL_MAT1_KEY(keyValue, matThick);
            textEL_MAT1_KEY.Focus();
            textEL_MAT1_KEY.SelectionStart = textEL_MAT1_KEY.Text.Length;
        }
        /// <summary>
        /// Does the same as eL_MAT2_KEY for the first material's key and thickness boxes.
        /// </summary>
        private void eL_MAT1_KEY(string keyValue, string matThick)
        {
            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_MAT1_KEY.Text = keyValue;
                textEL_MAT1_THK.Text = matThick;
                if (MATERIALS.GetWUn(textEL_MAT1_KEY.Text) == "M3")
                {
                    textEL_MAT1_THK.ReadOnly = false;
                }
                else
                {
                    textEL_MAT1_THK.ReadOnly = true;
                }
            }
        }
        #endregion
        #region EL_SUR_F
        private void EL_SUR_FTextBox_Click(object sender, EventArgs e)
        {
            string keyValue = string.Empty, matThick = string.Empty;

            // SUR_F uses the filtered lookup, the same as SUR_B.
            ShowPageFB(textEL_SUR_F.Text, textEL_SUR_F, ref keyValue, ref matThick);

            if (!string.IsNullOrEmpty(keyValue))
            {
                textEL_SUR_F.Text = keyValue;
            }
            textEL_SUR_F.Focus();
            textEL_SUR_F.SelectionStart = textEL_SUR_F.Text.Length;
        }
        /// <summary>
        /// Works like showpage, with two differences: LookUpSettings is always set to the sender's
        /// name, and the lookup's Filter is replaced by the one FilterPloseFurnir returns before
        /// the dialog is shown.
        /// </summary>
        private void ShowPageFB(string value, object sender, ref string keyValue, ref string matThick)
        {
            CellValue2.Value2 = value;
            using (FormLookup ulp = new FormLookup(LookupTypes.LookupMaterials))
            {
                ulp.LookUpSettings = ((TextBoxButton)sender).Name;
                ulp.Filter = ulp.FilterPloseFurnir();
                if (ulp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    keyValue = ulp.KeyValue;
                    matThick = ulp.MatThick;
                    btnSave.Enabled = true;
                }
            }
        }
        #endregion
        #region textEL_THK
        /// <summary>
        /// Leaving the thickness box commits the pending edit to the row first, so RefreshPicture
        /// draws with the new value rather than the old one.
        /// </summary>
        private void textEL_THK_Leave(object sender, EventArgs e)
        {
            eLEMENTSBindingSource.EndEdit();
            panelEdgeAll1.RefreshPicture((DataRowView)eLEMENTSBindingSource.Current, "EL");
        }
        #endregion
        
        #region ButtonNavigator
        /// <summary>
        /// Each navigation button first asks to save pending changes. If the user cancels or the
        /// save fails, End is true and the position does not change.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            bool end;
            SaveData(true, out end);
            if (end) return;
            eLEMENTSBindingSource.MoveFirst();
        }
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            bool end;
            SaveData(true, out end);
            if (end) return;
            eLEMENTSBindingSource.MovePrevious();

            // The key box is taken from the current row of eLEMENTSBindingSource, so it always
            // shows the element the binding source is positioned on.
            DataRowView current = (DataRowView)eLEMENTSBindingSource.Current;
            if (current != null) textEL_KEY.Text = current["EL_KEY"].ToString();
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            bool end;
            SaveData(true, out end);
            if (end) return;
            eLEMENTSBindingSource.MoveNext();

            // This follows the same rule as in btnPrevious_Click: the key comes from the binding
            // source's current row. At the last record MoveNext does not advance,
            // so the same key is written again.
            DataRowView current = (DataRowView)eLEMENTSBindingSource.Current;
            if (current != null) textEL_KEY.Text = current["EL_KEY"].ToString();
        }
        private void btnLast_Click(object sender, EventArgs e)
        {
            bool end;
            SaveData(true, out end);
            if (end) return;
            eLEMENTSBindingSource.MoveLast();
        }
        /// <summary>
        /// Runs only the save prompt and does not move. The caller does the move and gets no sign
        /// that the user cancelled.
        /// </summary>
        public void bindingNavigatorMoveNextItemFunc()
        {
            bool end;
            SaveData(true, out end);
        }
        public void bindingNavigatorMovePreviousItemFunc()
        {
            bool end;
            SaveData(true, out end);
        }
        #endregion
        #region Save
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool end;
                // With ShowMessage false there is no prompt; SaveData reports its own failures, so
                // this catch only sees errors thrown outside its inner try.
                SaveData(false, out end);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Saves pending edits only when the Save button is enabled, so the enabled state stands as
        /// the form's "dirty" flag. With ShowMessage true the user is asked Yes, No or Cancel. Yes
        /// saves, No rejects all pending changes, and Cancel sets End so that callers stay on the
        /// current record with Save still enabled. A failed save is shown here and also sets End and
        /// leaves Save enabled. Otherwise the button is disabled on exit.
        /// </summary>
        private void SaveData(bool ShowMessage, out bool End)
        {
            End = false;
            if (btnSave.Enabled == false) return;

            bool save = false;
            // With ShowMessage false (the Save button), the code skips the question and goes
            // straight to saving.
            if (ShowMessage)
            {
                switch (MessageBoxes.ShowYesNoCancel(LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?")))
                {
                    case DialogResult.Yes: save = true;
                        break;
                    case DialogResult.Cancel:
                        End = true;
                        return;
                    case DialogResult.No:
                        // On No, the changes to all four tables are rolled back and the open edits
                        // on three binding sources are cancelled. The method then falls through
                        // and disables Save, so the record is no longer treated as changed.
                        dataSet1.ELEMENTS.RejectChanges();
                        dataSet1.ELEMEXTRAMAT.RejectChanges();
                        dataSet1.ELEMCNC.RejectChanges();
                        dataSet1.ELEMACT.RejectChanges();
                        this.eLEMENTSBindingSource.CancelEdit();
                        this.eLEMEXTRAMATBindingSource.CancelEdit();
                        this.eLEMCNCBindingSource.CancelEdit();
                        break;
                }
            }
            else
            {
                save = true;
            }
            if (save)
            {
                try
                {
                    // A first material with quantity "0" is saved with quantity "1". For example,
                    // key set and QTY "0" becomes QTY "1", while an empty key leaves QTY as it is.
                    if (!string.IsNullOrEmpty(textEL_MAT1_KEY.Text) && textEL_MAT1_QTY.Text == "0")
                    {
                        textEL_MAT1_QTY.Text = "1";
                    }
                    this.Validate();
                    // Mono's Validate does nothing: the box still being typed in writes its value here,
                    // and the grid cell still being typed in ends its edit.
                    if (this.ActiveControl != null) foreach (Binding binding in this.ActiveControl.DataBindings) binding.WriteValue();
                    if (this.ActiveControl is IDataGridViewEditingControl) ((IDataGridViewEditingControl)this.ActiveControl).EditingControlDataGridView.EndEdit();
                    // Every binding source is committed before any adapter runs; otherwise a row
                    // still being edited would not be written.
                    eLEMENTSBindingSource.EndEdit();
                    eLEMEXTRAMATBindingSource.EndEdit();
                    eLEMCNCBindingSource.EndEdit();
                    eLEMACTBindingSource.EndEdit();

                    // SaveAdditionalData runs before any table is written, and SaveAdditionalData1
                    // runs after ELEMENTS has been written.
                    SaveAdditionalData();

                    // The three detail tables are written before ELEMENTS. Each Update runs on its
                    // own, so if a later one throws, the earlier ones stay stored and the error
                    // path below leaves Save enabled.
                    this.eLEMACTTableAdapter.Update(this.dataSet1.ELEMACT);
                    this.eLEMEXTRAMATTableAdapter.Update(this.dataSet1.ELEMEXTRAMAT);
                    this.eLEMCNCTableAdapter.Update(this.dataSet1.ELEMCNC);

                    this.eLEMENTSTableAdapter.Update(this.dataSet1.ELEMENTS);
                    // A copy of ELEMENTS is taken only after its update succeeds, so
                    // StoreDataTable.dtElements holds the data as just saved.
                    StoreDataTable.dtElements = this.dataSet1.ELEMENTS.Copy();

                    SaveAdditionalData1();
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                    End = true;
                    return;
                }
            }
            // Reached after a successful save or after No. Disabling Save marks the form as
            // unchanged, so the next SaveData returns at once.
            btnSave.Enabled = false;
        }
        #endregion
        #region SetCurrentPosition
        /// <summary>
        /// Moves the binding source straight to pos without calling SaveData, so no save prompt is
        /// shown.
        /// </summary>
        public void SetCurrentPosition(int pos)
        {
            eLEMENTSBindingSource.Position = pos;
        }
        #endregion
        #region CopyButton
        private void btnCopyToolStrip_Click(object sender, EventArgs e)
        {
            try
            {
                CopyElements.Copy(eLEMENTSBindingSource, dataSet1, eLEMENTSTableAdapter, true, this, null);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region btnDelete
        /// <summary>
        /// After the user confirms, the current element is removed and ELEMENTS is written to the
        /// database at once, without going through SaveData. Any other pending changes in ELEMENTS
        /// are written by the same Update.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView view = (DataRowView)eLEMENTSBindingSource.Current;
                if (view == null) return;
                // The confirmation text is built from the row's key and description, for example
                // "K1 - Desk top".
                if (MessageBoxes.ShowDelete(null, this.Text, view["EL_KEY"].ToString() + " - " + view["EL_DESC"].ToString()) == DialogResult.Yes)
                {
                    // The row is removed through the navigator's binding source, which is the one
                    // EndEdit and the adapter use on the next lines.
                    eLEMENTSBindingNavigator.BindingSource.RemoveCurrent();
                    this.Validate();
                    eLEMENTSBindingSource.EndEdit();
                    eLEMENTSTableAdapter.Update(dataSet1.ELEMENTS);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region KeyDown
        /// <summary>
        /// Handles form-level shortcuts. Enter moves focus like Tab, Delete marks the record as
        /// changed, and F3 and F4 step to the previous and next record through the buttons, so the
        /// save prompt still applies.
        /// </summary>
        private void FormElements_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is turned into Tab on every tab except the first, and never in the memo box,
            // where Enter must still break lines.
            if (e.KeyCode == Keys.Return && tabControl1.SelectedIndex != 0 && !this.textEL_MEMO.Focused)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            // Pressing Delete anywhere but the four lookup filter boxes enables Save, on the
            // assumption that the deleted text changed the record.
            if (!ucLookup1.txtFilterCode.Focused
                && !ucLookup1.txtFilterCode2.Focused
                && !ucLookup1.txtFilterDesc.Focused
                && !ucLookup1.txtFilterDesc2.Focused
                && e.KeyCode == Keys.Delete
                )
            {

                btnSave.Enabled = true;
            }
            if (e.KeyCode == Keys.F3)
            {
                // PerformClick runs the button's handler, so the same save prompt and End check
                // apply as for a mouse click.
                btnPrevious.PerformClick();
            }
            else if (e.KeyCode == Keys.F4)
            {
                btnNext.PerformClick();
            }

        }
        #endregion
        #region EEM
        #region dgvELEMEXTRAMAT
        /// <summary>
        /// A double-click opens the material lookup only in the EEM_MAT_KEY column; other columns
        /// are ignored.
        /// </summary>
        private void dgvELEMEXTRAMAT_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvELEMEXTRAMAT.Columns[e.ColumnIndex].DataPropertyName == "EEM_MAT_KEY")
                {
                    LookUpdgvELEMEXTRAMAT(e);
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Lets the user pick a material for the current extra-material row, writes it into the row
        /// and the grid, and checks it with CellEndEditELEMEXTRAMAT. If the key is not valid it is
        /// cleared and focus goes back to the key cell; if valid, focus moves on to the quantity
        /// cell.
        /// </summary>
        private void LookUpdgvELEMEXTRAMAT(DataGridViewCellEventArgs e)
        {
            try
            {
                ErrorEEM_MAT_KEY = false;
                DataGridViewRow row;
                // The grid row comes from the current cell, and the data row comes from the
                // binding source's Current. Both must point at the same record.
                row = dgvELEMEXTRAMAT.Rows[dgvELEMEXTRAMAT.CurrentCell.RowIndex];
                DataRowView view = (DataRowView)eLEMEXTRAMATBindingSource.Current;

                CellValue2.Value2 = view["EEM_MAT_KEY"].ToString();
                using (FormLookup ulp = new FormLookup(LookupTypes.LookupMaterials))
                {
                    // LookUpSettings is set only when the row has no key yet.
                    if(string.IsNullOrEmpty(view["EEM_MAT_KEY"].ToString()))
                    {
                        ulp.LookUpSettings = this.EEM_MAT_KEY.Name;
                    }
                    if (ulp.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        view["EEM_MAT_KEY"] = ulp.KeyValue;
                        // The key is written into both the data row and the grid cell, because the
                        // check below reads the cell's value and not the row.
                        row.Cells["EEM_MAT_KEY"].Value = ulp.KeyValue;

                        // This reuses the end-edit check, which sets ErrorEEM_MAT_KEY when the key
                        // is not in MATERIALS and fills in the description and unit when it is.
                        CellEndEditELEMEXTRAMAT(e);

                        Key.sKey = string.Empty;
                        dgvELEMEXTRAMAT.BeginEdit(true);

                        if (ErrorEEM_MAT_KEY)
                        {
                            view["EEM_MAT_KEY"] = "";
                            // On an error the key is cleared, and the current cell moves to
                            // quantity and then back to the key, which leaves the key cell
                            // selected for a new entry.
                            dgvELEMEXTRAMAT.CurrentCell = dgvELEMEXTRAMAT["EEM_QTY", dgvELEMEXTRAMAT.CurrentCell.RowIndex];
                            dgvELEMEXTRAMAT.CurrentCell = dgvELEMEXTRAMAT["EEM_MAT_KEY", dgvELEMEXTRAMAT.CurrentCell.RowIndex];
                        }
                        else
                        {
                            dgvELEMEXTRAMAT.CurrentCell = dgvELEMEXTRAMAT["EEM_QTY", dgvELEMEXTRAMAT.CurrentCell.RowIndex];
                        }

                        // The grid edit is ended and the currency manager commits the current row,
                        // so the chosen key reaches the data table before Save is enabled.
                        dgvELEMEXTRAMAT.CurrentRow.DataGridView.EndEdit();
                        CurrencyManager cm = (CurrencyManager)dgvELEMEXTRAMAT.BindingContext[dgvELEMEXTRAMAT.DataSource, dgvELEMEXTRAMAT.DataMember];
                        cm.EndCurrentEdit();

                        btnSave.Enabled = true;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Key.sKey is cleared before BeginEdit and again in finally, so it is empty
                // however the method exits.
                Key.sKey = string.Empty;
            }
        }
        private void dgvELEMEXTRAMAT_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            CellEndEditELEMEXTRAMAT(e);
        }
        /// <summary>
        /// Checks a typed or looked-up material key against MATERIALS. A known key fills the row's
        /// description and unit; an unknown key blanks them, shows a message and sets
        /// ErrorEEM_MAT_KEY. Other columns, and null or empty keys, are skipped with the flag left
        /// false.
        /// </summary>
        private void CellEndEditELEMEXTRAMAT(DataGridViewCellEventArgs e)
        {
            // The flag is reset on every call, so it only ever reflects the cell checked last.
            ErrorEEM_MAT_KEY = false;
            if (dgvELEMEXTRAMAT.Columns[e.ColumnIndex].DataPropertyName == "EEM_MAT_KEY")
            {
                if (dgvELEMEXTRAMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null
                    && dgvELEMEXTRAMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
                {
                    try
                    {
                        string mat = dgvELEMEXTRAMAT.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        int count = 0;

                        // The check opens its own connection rather than using any connection of
                        // the form.
                        using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                        {
                            connect.Open();
                            FbCommand cmd = new FbCommand(" SELECT COUNT(MAT_KEY) AS ST" +
                            " FROM MATERIALS" +
                            " WHERE MAT_KEY = @matKey", connect);
                            cmd.Parameters.AddWithValue("@matKey", mat);

                            FbDataReader dr = cmd.ExecuteReader();

                            if (dr.Read())
                            {
                                // COUNT gives 0 or more; a value above Int16's range would throw
                                // an OverflowException, which the catch below shows.
                                count = Convert.ToInt16(dr["ST"].ToString());
                            }

                            dr.Close();

                            cmd = new FbCommand(" SELECT MAT_DESC,MAT_W_UN" +
                                                     " FROM MATERIALS" +
                                                     " where MAT_KEY = @matKey", connect);
                            cmd.Parameters.AddWithValue("@matKey", mat);

                            dr = cmd.ExecuteReader();

                            if (dr.Read())
                            {
                                // The description and unit come from the second query; if the key
                                // is not found, these cells keep their old values until the count
                                // check below blanks them.
                                dgvELEMEXTRAMAT.Rows[e.RowIndex].Cells["MAT_DESC"].Value = dr["MAT_DESC"].ToString();

                                dgvELEMEXTRAMAT.Rows[e.RowIndex].Cells["EEM_MAT_W_UN"].Value = dr["MAT_W_UN"].ToString();
                            }
                            
                            dr.Close();
                            connect.Dispose();
                        }
                        // Example: an unknown key "X" gives a count of 0, so the current cell goes
                        // back to EEM_MAT_KEY, the description and unit are cleared, and the
                        // message is shown.
                        if (count == 0)
                        {
                            dgvELEMEXTRAMAT.CurrentCell = dgvELEMEXTRAMAT.Rows[dgvELEMEXTRAMAT.CurrentCell.RowIndex].Cells[dgvELEMEXTRAMAT.Columns["EEM_MAT_KEY"].Index];
                            dgvELEMEXTRAMAT.Rows[e.RowIndex].Cells["MAT_DESC"].Value = "";
                            dgvELEMEXTRAMAT.Rows[e.RowIndex].Cells["EEM_MAT_W_UN"].Value = "";
                            MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.MatNotExist", "Šifa materiala, ki ste jo vnesli ne obstaja!"));
                            ErrorEEM_MAT_KEY = true;
                        }
                    }
                    catch (SystemException ex)
                    {
                        MessageBoxes.ShowErrorException(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Handling the event at all stops the grid's default data-error dialog; with an empty
        /// body, these errors pass without any message.
        /// </summary>
        private void dgvELEMEXTRAMAT_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        #endregion
        #endregion
    }
}
