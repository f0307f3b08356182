/*
 * Fills four independent chains of five cascading material combo boxes: the plain chain and the
 * Plosce, Ultrapasi and DelovnePlosce chains, each numbered 1 to 5. Each handler first works out
 * from the sender's Name which chain it belongs to and then acts only on that chain's boxes.
 * Opening a box reloads its own list through FillCmbMatArt, and closing a box reloads the next box
 * from the id just chosen. Across these steps the fields selectedValue2 to selectedValue5 carry
 * the text shown in the lower boxes, so the earlier choice can be selected again after the lists
 * are rebuilt. The Exist3, Exist4 and Exist5 calls then carry the rebuild on down the chain.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public partial class FormEdgeStrip : Form
    {
        #region fields
        #endregion
        #region combo
        /// <summary>
        /// Runs when a level-1 box opens. It reloads that box's full list, asking FillCmbMatArt
        /// with the id "-1", and keeps whatever item was shown before. It also records the shown
        /// text of levels 2 to 5, which the later DropDownClosed handlers read.
        /// </summary>
        private void cmbMAT_ART1_DropDown(object sender, EventArgs e)
        {
            // The old choice is saved by its display text, not by its id, because the DataSource
            // is cleared just below and the item itself is lost.
            string selectedValue1 = ((ComboBox)sender).GetItemText(((ComboBox)sender).SelectedItem);

            // Only these four sender names are handled. With any other name the fields keep their
            // old values, but the sender's own list is still rebuilt below.
            if (((ComboBox)sender).Name == "cmbMAT_ART1")
            {
                // These field writes are the shared state. cmbMAT_ART1_DropDownClosed reads
                // selectedValue2 and cmbMAT_ART2_DropDownClosed reads selectedValue3 to select the
                // same text again in the rebuilt boxes.
                selectedValue2 = cmbMAT_ART2.GetItemText(cmbMAT_ART2.SelectedItem);
                selectedValue3 = cmbMAT_ART3.GetItemText(cmbMAT_ART3.SelectedItem);
                selectedValue4 = cmbMAT_ART4.GetItemText(cmbMAT_ART4.SelectedItem);
                selectedValue5 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART1Plosce")
            {
                selectedValue2 = cmbMAT_ART2Plosce.GetItemText(cmbMAT_ART2Plosce.SelectedItem);
                selectedValue3 = cmbMAT_ART3Plosce.GetItemText(cmbMAT_ART3Plosce.SelectedItem);
                selectedValue4 = cmbMAT_ART4Plosce.GetItemText(cmbMAT_ART4Plosce.SelectedItem);
                selectedValue5 = cmbMAT_ART5Plosce.GetItemText(cmbMAT_ART5Plosce.SelectedItem);
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART1Ultrapasi")
            {
                selectedValue2 = cmbMAT_ART2Ultrapasi.GetItemText(cmbMAT_ART2Ultrapasi.SelectedItem);
                selectedValue3 = cmbMAT_ART3Ultrapasi.GetItemText(cmbMAT_ART3Ultrapasi.SelectedItem);
                selectedValue4 = cmbMAT_ART4Ultrapasi.GetItemText(cmbMAT_ART4Ultrapasi.SelectedItem);
                selectedValue5 = cmbMAT_ART5Ultrapasi.GetItemText(cmbMAT_ART5Ultrapasi.SelectedItem);
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART1DelovnePlosce")
            {
                selectedValue2 = cmbMAT_ART2DelovnePlosce.GetItemText(cmbMAT_ART2DelovnePlosce.SelectedItem);
                selectedValue3 = cmbMAT_ART3DelovnePlosce.GetItemText(cmbMAT_ART3DelovnePlosce.SelectedItem);
                selectedValue4 = cmbMAT_ART4DelovnePlosce.GetItemText(cmbMAT_ART4DelovnePlosce.SelectedItem);
                selectedValue5 = cmbMAT_ART5DelovnePlosce.GetItemText(cmbMAT_ART5DelovnePlosce.SelectedItem);
            }

            ((ComboBox)sender).DataSource = null;
            // A new connection is created on each opening and disposed when the using block ends,
            // so no connection is held between events.
            using (var connection = new FbConnection(Global.DB.ConnectionString))
            {
                DataSet ds;
                DataTable dt;
                // "-1" is the id passed for level 1. The result set ds and the empty table dt come
                // back through the out parameters, and the loop below copies ds into dt.
                FillCmbMatArt(connection, "-1", out ds, out dt);

                // Rows from every table in ds are appended in order, so dt lists them in the order
                // the query returned them.
                foreach (DataTable table in ds.Tables)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        // Each row is copied as text; the MA_ID column takes it back as an int, so
                        // SelectedValue is an int, as the saved and looked-up ids are.
                        dt.Rows.Add(row["MA_ID"].ToString(), row["MA_DESC"].ToString());
                    }
                }

                ((ComboBox)sender).ValueMember = dt.Columns["MA_ID"].ToString();
                ((ComboBox)sender).DisplayMember = dt.Columns["MA_DESC"].ToString();
                ((ComboBox)sender).DataSource = dt;

                // ii tracks the index in dt of the row being checked, which is the same as its
                // index in the bound list.
                int ii = 0;


                // The loop does not stop at the first match. If two rows show the same text, the
                // later one is selected. If none matches, for example when nothing was chosen
                // before, the selection that came with the binding is left as it is.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.ItemArray[1].ToString() == selectedValue1)
                    {
                        ((ComboBox)sender).SelectedIndex = ii;
                    }
                    ii++;
                }

            }
        }

        /// <summary>
        /// Runs when a level-1 box closes. It empties levels 2 to 5 of that chain, rebuilds level 2
        /// from the chosen id and selects the saved selectedValue2 text again. It then hands the
        /// same connection and table state to Exist3, Exist4 and Exist5 for the lower levels.
        /// </summary>
        private void cmbMAT_ART1_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox item2 = null;
            ComboBox item3 = null;
            ComboBox item4 = null;
            ComboBox item5 = null;

            // Clearing all four lower boxes first makes sure none of them keeps a list that
            // belonged to the previous level-1 choice.
            if (((ComboBox)sender).Name == "cmbMAT_ART1")
            {
                cmbMAT_ART2.DataSource = null;
                cmbMAT_ART3.DataSource = null;
                cmbMAT_ART4.DataSource = null;
                cmbMAT_ART5.DataSource = null;

                // Controls.Find with true searches nested containers as well. FirstOrDefault
                // together with as ComboBox gives null when no control has that name.
                item2 = this.Controls.Find("cmbMAT_ART2", true).FirstOrDefault() as ComboBox;
                item3 = this.Controls.Find("cmbMAT_ART3", true).FirstOrDefault() as ComboBox;
                item4 = this.Controls.Find("cmbMAT_ART4", true).FirstOrDefault() as ComboBox;
                item5 = this.Controls.Find("cmbMAT_ART5", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART1Plosce")
            {
                cmbMAT_ART2Plosce.DataSource = null;
                cmbMAT_ART3Plosce.DataSource = null;
                cmbMAT_ART4Plosce.DataSource = null;
                cmbMAT_ART5Plosce.DataSource = null;

                item2 = this.Controls.Find("cmbMAT_ART2Plosce", true).FirstOrDefault() as ComboBox;
                item3 = this.Controls.Find("cmbMAT_ART3Plosce", true).FirstOrDefault() as ComboBox;
                item4 = this.Controls.Find("cmbMAT_ART4Plosce", true).FirstOrDefault() as ComboBox;
                item5 = this.Controls.Find("cmbMAT_ART5Plosce", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART1Ultrapasi")
            {
                cmbMAT_ART2Ultrapasi.DataSource = null;
                cmbMAT_ART3Ultrapasi.DataSource = null;
                cmbMAT_ART4Ultrapasi.DataSource = null;
                cmbMAT_ART5Ultrapasi.DataSource = null;

                item2 = this.Controls.Find("cmbMAT_ART2Ultrapasi", true).FirstOrDefault() as ComboBox;
                item3 = this.Controls.Find("cmbMAT_ART3Ultrapasi", true).FirstOrDefault() as ComboBox;
                item4 = this.Controls.Find("cmbMAT_ART4Ultrapasi", true).FirstOrDefault() as ComboBox;
                item5 = this.Controls.Find("cmbMAT_ART5Ultrapasi", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART1DelovnePlosce")
            {
                cmbMAT_ART2DelovnePlosce.DataSource = null;
                cmbMAT_ART3DelovnePlosce.DataSource = null;
                cmbMAT_ART4DelovnePlosce.DataSource = null;
                cmbMAT_ART5DelovnePlosce.DataSource = null;

                item2 = this.Controls.Find("cmbMAT_ART2DelovnePlosce", true).FirstOrDefault() as ComboBox;
                item3 = this.Controls.Find("cmbMAT_ART3DelovnePlosce", true).FirstOrDefault() as ComboBox;
                item4 = this.Controls.Find("cmbMAT_ART4DelovnePlosce", true).FirstOrDefault() as ComboBox;
                item5 = this.Controls.Find("cmbMAT_ART5DelovnePlosce", true).FirstOrDefault() as ComboBox;
            }

            // If nothing is chosen at level 1, no query is run and level 2 stays empty.
            if (((ComboBox)sender).SelectedValue != null)
            {
                using (var connection = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds;
                    DataTable dt;
                    // The chosen MA_ID is turned into a string and passed as the key for the next
                    // level.
                    FillCmbMatArt(connection, ((ComboBox)sender).SelectedValue.ToString(), out ds, out dt);
                    // This row gets no values, so it becomes the first entry in level 2, and every
                    // row from the query moves down one index. For example, with three query rows
                    // the list is blank, r0, r1, r2 at indexes 0 to 3. This gives the user a way
                    // to choose nothing at level 2.
                    dt.Rows.Add();

                    foreach (DataTable table in ds.Tables)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            dt.Rows.Add(row["MA_ID"].ToString(), row["MA_DESC"].ToString());
                        }
                    }

                    // dt is bound only to the level-2 box of the sender's chain.
                    if (((ComboBox)sender).Name == "cmbMAT_ART1")
                    {
                        cmbMAT_ART2.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART2.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2.DataSource = dt;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART1Plosce")
                    {
                        cmbMAT_ART2Plosce.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART2Plosce.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2Plosce.DataSource = dt;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART1Ultrapasi")
                    {
                        cmbMAT_ART2Ultrapasi.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART2Ultrapasi.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2Ultrapasi.DataSource = dt;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART1DelovnePlosce")
                    {
                        cmbMAT_ART2DelovnePlosce.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART2DelovnePlosce.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2DelovnePlosce.DataSource = dt;
                    }

                    // The index loop also counts the blank row. If selectedValue2 was empty, the
                    // blank row's text is empty as well (DBNull prints as ""), so index 0 matches
                    // and level 2 shows blank again.
                    int ii = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // This matches by display text, as in the level-1 handler. With duplicate
                        // texts the last matching index wins.
                        if (dr.ItemArray[1].ToString() == selectedValue2)
                        {
                            if (((ComboBox)sender).Name == "cmbMAT_ART1")
                            {
                                cmbMAT_ART2.SelectedIndex = ii;        
                            }
                            else if (((ComboBox)sender).Name == "cmbMAT_ART1Plosce")
                            {
                                cmbMAT_ART2Plosce.SelectedIndex = ii;
                            }
                            else if (((ComboBox)sender).Name == "cmbMAT_ART1Ultrapasi")
                            {
                                cmbMAT_ART2Ultrapasi.SelectedIndex = ii;
                            }
                            else if (((ComboBox)sender).Name == "cmbMAT_ART1DelovnePlosce")
                            {
                                cmbMAT_ART2DelovnePlosce.SelectedIndex = ii;
                            }
                        }
                        ii++;
                    }

                    // After the loop, ii equals dt.Rows.Count. The calls pass ds, dt and ii by
                    // reference and take the boxes in pairs (2,3), (3,4), (4,5), in that order, so
                    // each call sees the state the call before it left.
                    Exist3(connection, ref ds, ref dt, ref ii, item2, item3);
                    Exist4(connection, ref ds, ref dt, ref ii, item3, item4);
                    Exist5(connection, ref ds, ref dt, ref ii, item4, item5);
                }
            }
            else
            {
                // This runs when the level-1 box is closed with no selection. Level 2 is emptied,
                // and levels 3 to 5 were already emptied above.
                if (((ComboBox)sender).Name == "cmbMAT_ART1")
                {
                    cmbMAT_ART2.DataSource = null;
                }
                else if (((ComboBox)sender).Name == "cmbMAT_ART1Plosce")
                {
                    cmbMAT_ART2Plosce.DataSource = null;
                }
                else if (((ComboBox)sender).Name == "cmbMAT_ART1Ultrapasi")
                {
                    cmbMAT_ART2Ultrapasi.DataSource = null;
                }
                else if (((ComboBox)sender).Name == "cmbMAT_ART1DelovnePlosce")
                {
                    cmbMAT_ART2DelovnePlosce.DataSource = null;
                }

            }
        }

        /// <summary>
        /// Runs when a level-2 box opens. It rebuilds that box's list from the id currently chosen
        /// in the matching level-1 box and keeps the shown text. It also records the text of levels
        /// 3 to 5 for cmbMAT_ART2_DropDownClosed.
        /// </summary>
        private void cmbMAT_ART2_DropDown(object sender, EventArgs e)
        {
            ComboBox item1 = null;
            // This is a local variable that hides the selectedValue2 field, so opening level 2
            // does not change the field. The text is used only for the selection loop below.
            string selectedValue2 = ((ComboBox)sender).GetItemText(((ComboBox)sender).SelectedItem);

            if (((ComboBox)sender).Name == "cmbMAT_ART2")
            {
                selectedValue3 = cmbMAT_ART3.GetItemText(cmbMAT_ART3.SelectedItem);
                selectedValue4 = cmbMAT_ART4.GetItemText(cmbMAT_ART4.SelectedItem);
                selectedValue5 = cmbMAT_ART5.GetItemText(cmbMAT_ART5.SelectedItem);
                // item1 is the level-1 box of the same chain. Its SelectedValue is the key used
                // for this list. If the sender matches none of the four names, item1 stays null
                // when it is read below.
                item1 = this.Controls.Find("cmbMAT_ART1", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART2Plosce")
            {
                selectedValue3 = cmbMAT_ART3Plosce.GetItemText(cmbMAT_ART3Plosce.SelectedItem);
                selectedValue4 = cmbMAT_ART4Plosce.GetItemText(cmbMAT_ART4Plosce.SelectedItem);
                selectedValue5 = cmbMAT_ART5Plosce.GetItemText(cmbMAT_ART5Plosce.SelectedItem);
                item1 = this.Controls.Find("cmbMAT_ART1Plosce", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART2Ultrapasi")
            {
                selectedValue3 = cmbMAT_ART3Ultrapasi.GetItemText(cmbMAT_ART3Ultrapasi.SelectedItem);
                selectedValue4 = cmbMAT_ART4Ultrapasi.GetItemText(cmbMAT_ART4Ultrapasi.SelectedItem);
                selectedValue5 = cmbMAT_ART5Ultrapasi.GetItemText(cmbMAT_ART5Ultrapasi.SelectedItem);
                item1 = this.Controls.Find("cmbMAT_ART1Ultrapasi", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART2DelovnePlosce")
            {
                selectedValue3 = cmbMAT_ART3DelovnePlosce.GetItemText(cmbMAT_ART3DelovnePlosce.SelectedItem);
                selectedValue4 = cmbMAT_ART4DelovnePlosce.GetItemText(cmbMAT_ART4DelovnePlosce.SelectedItem);
                selectedValue5 = cmbMAT_ART5DelovnePlosce.GetItemText(cmbMAT_ART5DelovnePlosce.SelectedItem);
                item1 = this.Controls.Find("cmbMAT_ART1DelovnePlosce", true).FirstOrDefault() as ComboBox;
            }

            ((ComboBox)sender).DataSource = null;

            // The DataSource has already been cleared, so when level 1 has no value the level-2
            // box is left empty.
            if (item1.SelectedValue != null)
            {
                using (var connection = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds;
                    DataTable dt;
                    // Unlike cmbMAT_ART1_DropDownClosed, no blank row is added before the copy.
                    // After this box is opened, its list therefore starts directly with the first
                    // row from the query.
                    FillCmbMatArt(connection, item1.SelectedValue.ToString(), out ds, out dt);

                    foreach (DataTable table in ds.Tables)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            dt.Rows.Add(row["MA_ID"].ToString(), row["MA_DESC"].ToString());
                        }
                    }

                    ((ComboBox)sender).ValueMember = dt.Columns["MA_ID"].ToString();
                    ((ComboBox)sender).DisplayMember = dt.Columns["MA_DESC"].ToString();
                    ((ComboBox)sender).DataSource = dt;

                    int ii = 0;

                    // This uses the same last-match-wins text search as the other handlers. It
                    // compares against the local selectedValue2, not the field.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr.ItemArray[1].ToString() == selectedValue2)
                        {
                            ((ComboBox)sender).SelectedIndex = ii;
                        }
                        ii++;
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a level-2 box closes. It empties level 3 of that chain, rebuilds it from the
        /// chosen id with a leading blank row, selects the saved selectedValue3 text again, and
        /// then passes the state on to Exist4 and Exist5.
        /// </summary>
        private void cmbMAT_ART2_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox item2 = null;
            ComboBox item3 = null;
            ComboBox item4 = null;
            ComboBox item5 = null;

            if (((ComboBox)sender).Name == "cmbMAT_ART2")
            {
                // Here item2 and item3 both refer to the level-3 box. item2 is used only to clear
                // that box, and item3 is the first box passed to Exist4.
                item2 = this.Controls.Find("cmbMAT_ART3", true).FirstOrDefault() as ComboBox;
                item3 = this.Controls.Find("cmbMAT_ART3", true).FirstOrDefault() as ComboBox;
                item4 = this.Controls.Find("cmbMAT_ART4", true).FirstOrDefault() as ComboBox;
                item5 = this.Controls.Find("cmbMAT_ART5", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART2Plosce")
            {
                item2 = this.Controls.Find("cmbMAT_ART3Plosce", true).FirstOrDefault() as ComboBox;
                item3 = this.Controls.Find("cmbMAT_ART3Plosce", true).FirstOrDefault() as ComboBox;
                item4 = this.Controls.Find("cmbMAT_ART4Plosce", true).FirstOrDefault() as ComboBox;
                item5 = this.Controls.Find("cmbMAT_ART5Plosce", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART2Ultrapasi")
            {
                item2 = this.Controls.Find("cmbMAT_ART3Ultrapasi", true).FirstOrDefault() as ComboBox;
                item3 = this.Controls.Find("cmbMAT_ART3Ultrapasi", true).FirstOrDefault() as ComboBox;
                item4 = this.Controls.Find("cmbMAT_ART4Ultrapasi", true).FirstOrDefault() as ComboBox;
                item5 = this.Controls.Find("cmbMAT_ART5Ultrapasi", true).FirstOrDefault() as ComboBox;
            }
            else if (((ComboBox)sender).Name == "cmbMAT_ART2DelovnePlosce")
            {
                item2 = this.Controls.Find("cmbMAT_ART3DelovnePlosce", true).FirstOrDefault() as ComboBox;
                item3 = this.Controls.Find("cmbMAT_ART3DelovnePlosce", true).FirstOrDefault() as ComboBox;
                item4 = this.Controls.Find("cmbMAT_ART4DelovnePlosce", true).FirstOrDefault() as ComboBox;
                item5 = this.Controls.Find("cmbMAT_ART5DelovnePlosce", true).FirstOrDefault() as ComboBox;
            }

            // Only level 3 is cleared directly. Levels 4 and 5 are changed only through Exist4 and
            // Exist5, and only when a value is chosen.
            item2.DataSource = null;

            // If nothing is chosen at level 2, level 3 stays empty and the lower levels are not
            // touched.
            if (((ComboBox)sender).SelectedValue != null)
            {
                using (var connection = new FbConnection(Global.DB.ConnectionString))
                {
                    DataSet ds;
                    DataTable dt;
                    FillCmbMatArt(connection, ((ComboBox)sender).SelectedValue.ToString(), out ds, out dt);
                    // As at level 2, the blank row sits at index 0, so an empty selectedValue3
                    // matches it. Every query row's index is its position in ds plus one.
                    dt.Rows.Add();

                    foreach (DataTable table in ds.Tables)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            dt.Rows.Add(row["MA_ID"].ToString(), row["MA_DESC"].ToString());
                        }
                    }

                    if (((ComboBox)sender).Name == "cmbMAT_ART2")
                    {
                        cmbMAT_ART3.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART3.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3.DataSource = dt;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART2Plosce")
                    {
                        cmbMAT_ART3Plosce.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART3Plosce.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3Plosce.DataSource = dt;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART2Ultrapasi")
                    {
                        cmbMAT_ART3Ultrapasi.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART3Ultrapasi.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3Ultrapasi.DataSource = dt;
                    }
                    else if (((ComboBox)sender).Name == "cmbMAT_ART2DelovnePlosce")
                    {
                        cmbMAT_ART3DelovnePlosce.ValueMember = dt.Columns["MA_ID"].ToString();
                        cmbMAT_ART3DelovnePlosce.DisplayMember = dt.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3DelovnePlosce.DataSource = dt;
                    }

                    int ii = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // selectedValue3 is the field set by the last level-1 or level-2 DropDown.
                        // That handler has to have run for the earlier level-3 text to be found.
                        if (dr.ItemArray[1].ToString() == selectedValue3)
                        {
                            if (((ComboBox)sender).Name == "cmbMAT_ART2")
                            {
                                cmbMAT_ART3.SelectedIndex = ii;
                            }
                            else if (((ComboBox)sender).Name == "cmbMAT_ART2Plosce")
                            {
                                cmbMAT_ART3Plosce.SelectedIndex = ii;
                            }
                            else if (((ComboBox)sender).Name == "cmbMAT_ART2Ultrapasi")
                            {
                                cmbMAT_ART3Ultrapasi.SelectedIndex = ii;
                            }
                            else if (((ComboBox)sender).Name == "cmbMAT_ART2DelovnePlosce")
                            {
                                cmbMAT_ART3DelovnePlosce.SelectedIndex = ii;
                            }
                        }
                        ii++;
                    }

                    // ii again equals dt.Rows.Count here. The pairs (3,4) and then (4,5) carry the
                    // rebuild down to the last level.
                    Exist4(connection, ref ds, ref dt, ref ii, item3, item4);
                    Exist5(connection, ref ds, ref dt, ref ii, item4, item5);
                }
            }
        }
        #endregion
    }
}
