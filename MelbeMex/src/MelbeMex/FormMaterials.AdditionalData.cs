/*
 * Loads and saves the extra fields of the material that is current in mATERIALSBindingSource, and
 * fills the secondary grids of the materials form. FillAdditionData opens one Firebird connection,
 * fills the lookup combos, and reads the material's row joined to its image by MAT_KEY. It then
 * pushes memo, picture, article combos, units, router group, drill type and date into the controls
 * and the current row, and adjusts visibility through SetControlsVisibleEnabled.
 * SaveAdditionalData goes the other way, copying combo selections and the UTF-8 memo back into the
 * current DataRowView. LoadOtherGrid starts backgroundWorker2, whose DoWork runs LoadOtherGridData
 * on the UI thread to register the grids and fill MATACT, MATSUPP, MATKTMKM3 and MATCONTI from the
 * StoreDataTable cache or the database. RunWorkerCompleted then applies the saved grid layouts and
 * reattaches the MATSUPP PositionChanged handler that LoadOtherGridData detached.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelbeMex;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Drawing;
using System.Data;
using VelraLin.LanguageSupport;
using System.IO;

namespace MelbeMex
{
    public partial class FormMaterials : Form
    {
        #region FillAdditionData
        /// <summary>
        /// Binds the router-group combo with the group names from ROUTERSGROUPS, using the
        /// connection the caller already opened. Once a DataSource is set, later calls return
        /// without querying, so the list is built only once for this combo.
        /// </summary>
        private void FillRoutersGroup(FbConnection connect)
        {

            // The non-null DataSource, set at the end of this block, is what marks the combo as
            // already filled.
            if (cmbMAT_ROUTER_GROUP.DataSource == null)
            {
                // DISTINCT with ORDER BY gives each group name once, in ascending order, so the
                // list needs no sorting or de-duplication here.
                using (FbDataAdapter daRouters = new FbDataAdapter("SELECT DISTINCT RG_NAME FROM ROUTERSGROUPS ORDER BY RG_NAME ASC", connect))
                {
                    DataSet dsRouters = new DataSet();
                    daRouters.Fill(dsRouters, "ROUTERSGROUPS");
                    DataTable dtCmbRouters = new DataTable();
                    dtCmbRouters.Columns.Add("RG_NAME");
                    // An empty first row is added before the database names, so the list starts
                    // with a blank entry.
                    dtCmbRouters.Rows.Add();
                    // The names are copied into a one-column table of strings that holds only
                    // RG_NAME, which keeps the combo's value a plain string.
                    foreach (DataTable t1 in dsRouters.Tables)
                    {
                        foreach (DataRow dr1 in t1.Rows)
                        {
                            dtCmbRouters.Rows.Add(dr1["RG_NAME"].ToString());
                        }
                    }

                    // Display and value members are both RG_NAME, so SelectedValue is the group
                    // name itself. FillAdditionData sets it from MAT_ROUTER_GROUP and
                    // SaveAdditionalData writes it back unchanged.
                    this.cmbMAT_ROUTER_GROUP.DisplayMember = dtCmbRouters.Columns["RG_NAME"].ToString();
                    this.cmbMAT_ROUTER_GROUP.ValueMember = dtCmbRouters.Columns["RG_NAME"].ToString();
                    // DataSource is assigned after DisplayMember and ValueMember, so the binding
                    // is built with both members already in place.
                    this.cmbMAT_ROUTER_GROUP.DataSource = dtCmbRouters;
                }
            }
        }
        /// <summary>
        /// Refreshes every extra control for the current material with a single row read, then
        /// refreshes visibility, the hole data, supplier-dependent controls and the "CON" grid. Any
        /// SystemException along the way ends the method and is shown in a message box.
        /// </summary>
        public void FillAdditionData()
        {
            try
            {
                DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
                // With no current row there is no MAT_KEY to look up, so every control keeps what
                // it showed before.
                if (drv == null)   return;// nova polja nsu vidljiva novi zapis
                
               
                // One connection serves the fill helpers that take it and the detail query. It is
                // closed when the using block ends.
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();
                    // The combo lists are filled before any SelectedValue is set below. A value
                    // can only be selected once it is present in the bound list.
                    FillMaterials(connect);
                    FillCmbUnits(connect);
                    FillCmbMatDrill();
                    FillRoutersGroup(connect);
                    // The LEFT OUTER JOIN keeps the material row even when MAT_IMAGE_ID matches no
                    // IMAGES row; IMG_BLOB is then null and the picture is cleared.
                    using (FbCommand cmd = new FbCommand(" SELECT MAT_MEMO, MAT_ART1,MAT_ART2, IMG_BLOB,  MAT_ART3, MAT_ART4, MAT_ART5, MAT_W_UN, MAT_O_UN, MAT_DRILL, MAT_ROUTER_GROUP, MAT_DATE " +
                                                        " FROM MATERIALS LEFT OUTER JOIN IMAGES ON MATERIALS.MAT_IMAGE_ID = IMAGES.IMG_ID " +
                                                            " WHERE MAT_KEY = @MAT_KEY", connect))
                    {
                        // The key is passed as a parameter. Its text comes from the current grid
                        // row, not from any control.
                        cmd.Parameters.AddWithValue("@MAT_KEY", drv["MAT_KEY"].ToString());
                        using (FbDataReader drMaterials = cmd.ExecuteReader())
                        {
                            // Only the first matching row is read. When there is none, the else
                            // branch below clears the controls.
                            if (drMaterials.Read())
                            {
                                //vrednosti za sapke koje se prvi put unose
                                //ovde se pise i nakon svakog uapdeta
                                if (!string.IsNullOrEmpty(drMaterials["MAT_MEMO"].ToString()))
                                {
                                    //unosi iz Blog polja u text polje 
                                    byte[] data = (byte[])drMaterials["MAT_MEMO"];
                                    // A null column gives an empty string from ToString, which is
                                    // why the empty test comes first. The stored bytes are decoded
                                    // as UTF-8, the same encoding SaveAdditionalData uses to write
                                    // MAT_MEMO.
                                    textMAT_MEMO.Text = Encoding.UTF8.GetString(data, 0, data.Length);
                                }
                                else
                                {
                                    textMAT_MEMO.Text = string.Empty;
                                }
                                //<<<<<<<<<<<<<<< SLIKA
                                if (!string.IsNullOrEmpty(drMaterials["IMG_BLOB"].ToString()))
                                {
                                    /////////////////////// slika je inace deo tabele materials,              
                                    byte[] data = (byte[])drMaterials["IMG_BLOB"];
                                    // The stream is not disposed because Image.FromStream requires
                                    // the stream to stay open for as long as the Image is used.
                                    MemoryStream ms = new MemoryStream(data);
                                    Picture.Image = Image.FromStream(ms);
                                }
                                else
                                {
                                    Picture.Image = null;
                                }
                                //>>>>>>>>>>>>>> END SLIKA
                                if (!string.IsNullOrEmpty(drMaterials["MAT_ART1"].ToString()))
                                {
                                    // The text is converted to int so that it matches integer
                                    // value members. Text that is not a number throws a
                                    // FormatException, which the outer catch shows as an error.
                                    cmbMAT_ART1.SelectedValue = Convert.ToInt32(drMaterials["MAT_ART1"].ToString());
                                }
                                else
                                {
                                    // An empty column sets string.Empty as the selection rather
                                    // than an int. The same pattern repeats for ART2 to ART5
                                    // below.
                                    cmbMAT_ART1.SelectedValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(drMaterials["MAT_ART2"].ToString()))
                                {
                                    cmbMAT_ART2.SelectedValue = Convert.ToInt32(drMaterials["MAT_ART2"].ToString());
                                }
                                else
                                {
                                    cmbMAT_ART2.SelectedValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(drMaterials["MAT_ART3"].ToString()))
                                {
                                    cmbMAT_ART3.SelectedValue = Convert.ToInt32(drMaterials["MAT_ART3"].ToString());
                                }
                                else
                                {
                                    cmbMAT_ART3.SelectedValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(drMaterials["MAT_ART4"].ToString()))
                                {
                                    cmbMAT_ART4.SelectedValue = Convert.ToInt32(drMaterials["MAT_ART4"].ToString());
                                }
                                else
                                {
                                    cmbMAT_ART4.SelectedValue = string.Empty;
                                }

                                if (!string.IsNullOrEmpty(drMaterials["MAT_ART5"].ToString()))
                                {
                                    cmbMAT_ART5.SelectedValue = Convert.ToInt32(drMaterials["MAT_ART5"].ToString());
                                }
                                else
                                {
                                    cmbMAT_ART5.SelectedValue = string.Empty;
                                }
                                
                                if (!string.IsNullOrEmpty(drMaterials["MAT_ROUTER_GROUP"].ToString()))
                                {
                                    // Router group is set as a string, which matches the RG_NAME
                                    // value member bound in FillRoutersGroup.
                                    cmbMAT_ROUTER_GROUP.SelectedValue = drMaterials["MAT_ROUTER_GROUP"].ToString();
                                }
                                else
                                {
                                    cmbMAT_ROUTER_GROUP.SelectedValue = string.Empty;
                                }

                                // All four price labels first get the plain currency. They keep it
                                // whenever the weight-unit branch below finds no matching unit.
                                lblMS_PRICE_DISC_WUDesc.Text = settingsCompany.CompCurrency;
                                lblMS_PRICE_WUDesc.Text = settingsCompany.CompCurrency;
                                lblCenaDelaDesc.Text = settingsCompany.CompCurrency;
                                lblMS_PRICE_CALC_WU_DESC.Text = settingsCompany.CompCurrency;

                                if (!string.IsNullOrEmpty(drMaterials["MAT_W_UN"].ToString()))
                                {
                                    cmbMAT_W_UN.SelectedValue = drMaterials["MAT_W_UN"].ToString();
                                    // On a bound combo, a value not found in its list leaves
                                    // SelectedValue null. The unit description is then cleared and
                                    // the price labels keep the plain currency set above.
                                    if (cmbMAT_W_UN.SelectedValue != null)
                                    {
                                        lblmAT_W_UNDesc.Text = UNITS.GetDescription(cmbMAT_W_UN.SelectedValue.ToString());
                                        // Example: with currency EUR and unit code U1, this label
                                        // reads "kg / U1" and the four price labels read "EUR /
                                        // U1".
                                        lblTezaDelEn.Text = "kg / " + cmbMAT_W_UN.SelectedValue.ToString();
                                        lblCenaDelaDesc.Text = settingsCompany.CompCurrency + " / " + cmbMAT_W_UN.SelectedValue.ToString();
                                        lblMS_PRICE_DISC_WUDesc.Text = settingsCompany.CompCurrency + " / " + cmbMAT_W_UN.SelectedValue.ToString();
                                        lblMS_PRICE_WUDesc.Text = settingsCompany.CompCurrency + " / " + cmbMAT_W_UN.SelectedValue.ToString();
                                        lblMS_PRICE_CALC_WU_DESC.Text = settingsCompany.CompCurrency + " / " + cmbMAT_W_UN.SelectedValue.ToString();
                                    }
                                    else
                                    {
                                        lblmAT_W_UNDesc.Text = string.Empty;
                                    }
                                }
                                else
                                {
                                    cmbMAT_W_UN.SelectedValue = string.Empty;
                                    lblmAT_W_UNDesc.Text = string.Empty;
                                    // Without a weight unit, the weight label keeps its "kg /"
                                    // prefix and the price labels drop the unit suffix.
                                    lblTezaDelEn.Text = "kg /";
                                    lblCenaDelaDesc.Text = settingsCompany.CompCurrency;
                                    lblMS_PRICE_DISC_WUDesc.Text = settingsCompany.CompCurrency;
                                    lblMS_PRICE_WUDesc.Text = settingsCompany.CompCurrency;
                                    lblMS_PRICE_CALC_WU_DESC.Text = settingsCompany.CompCurrency;                                    
                                }

                                if (!string.IsNullOrEmpty(drMaterials["MAT_O_UN"].ToString()))
                                {
                                    cmbMAT_O_UN.SelectedValue = drMaterials["MAT_O_UN"].ToString();
                                    if (cmbMAT_O_UN.SelectedValue != null)
                                    {
                                        lblmAT_O_UNDesc.Text = UNITS.GetDescription(cmbMAT_O_UN.SelectedValue.ToString());
                                        // These three labels take their unit from cmbMS_O_UN, not
                                        // cmbMAT_O_UN. When that combo has no selection, they keep
                                        // their previous text.
                                        if (cmbMS_O_UN.SelectedValue != null)
                                        {
                                            lblMS_PRICE_DISC_Desc.Text = settingsCompany.CompCurrency + " / "+ cmbMS_O_UN.SelectedValue.ToString();
                                            lblMS_PRICE_Desc.Text = settingsCompany.CompCurrency + " / " + cmbMS_O_UN.SelectedValue.ToString();
                                            lblMS_PRICE_CALC_DESC.Text = settingsCompany.CompCurrency + " / " + cmbMS_O_UN.SelectedValue.ToString();                                           
                                        }
                                        
                                    }
                                    else
                                    {
                                        lblmAT_O_UNDesc.Text = string.Empty;
                                    }
                                }
                                else
                                { 
                                    // Without an order unit, the three labels end in " / " with
                                    // nothing after it.
                                    lblMS_PRICE_DISC_Desc.Text = settingsCompany.CompCurrency + " / " ;
                                    lblMS_PRICE_Desc.Text = settingsCompany.CompCurrency + " / ";
                                    lblMS_PRICE_CALC_DESC.Text = settingsCompany.CompCurrency + " / ";
                                    cmbMAT_O_UN.SelectedValue = string.Empty;
                                    lblmAT_O_UNDesc.Text = string.Empty;
                                }

                                // The factor label shows the weight unit alone, or "weight /
                                // order" when both are set, e.g. "U1 / U2". With no weight unit,
                                // neither test passes and the label keeps its earlier text.
                                if (cmbMAT_W_UN.SelectedValue != null && cmbMAT_O_UN.SelectedValue == null)
                                {
                                    lblFaktorPretvorbe.Text = cmbMAT_W_UN.SelectedValue.ToString();
                                }
                                if (cmbMAT_W_UN.SelectedValue != null && cmbMAT_O_UN.SelectedValue != null)
                                {
                                    lblFaktorPretvorbe.Text = cmbMAT_W_UN.SelectedValue.ToString() + " / " + cmbMAT_O_UN.SelectedValue.ToString();
                                }
                                      
                                if (!string.IsNullOrEmpty(drMaterials["MAT_DRILL"].ToString()))
                                {                                                                        
                                    // The stored integer is cast to DrillTypes so it compares
                                    // against enum-typed values. A null column selects the enum
                                    // value 0.
                                    cmbMatDrill.SelectedValue = (DrillTypes)(Convert.ToInt32(drMaterials["MAT_DRILL"].ToString()));               
                                }
                                else                            
                                    cmbMatDrill.SelectedValue = (DrillTypes)(Convert.ToInt32(0));
                                
                                // The database date is copied into the current row only when
                                // present. A null date leaves the row's MAT_DATE as it was.
                                if (!string.IsNullOrEmpty(drMaterials["MAT_DATE"].ToString()))
                                {
                                    try
                                    {
                                        // If the value cannot be cast to DateTime, the catch below
                                        // puts today's date in the row instead.
                                        drv["MAT_DATE"] = (DateTime)drMaterials["MAT_DATE"]; //6.10.2019. KADA U BAZI NEMA DATUMA, NE SME DA SE UCITAJE 01.01.1900
                                    }
                                    catch { drv["MAT_DATE"] = DateTime.Today; }
                                }

                                drMaterials.Close();
                            }
                            else
                            {//ako nema podesenih dodatnih podataka. obrsi ih ako su selektovani
                                // With no stored row, only the memo, picture, the five ART combos,
                                // the two unit combos and the router group are reset. The drill
                                // combo, date and unit labels keep their previous values.
                                textMAT_MEMO.Text = string.Empty;
                                Picture.Image = null;
                                cmbMAT_ART1.SelectedValue = string.Empty;
                                cmbMAT_ART2.SelectedValue = string.Empty;
                                cmbMAT_ART3.SelectedValue = string.Empty;
                                cmbMAT_ART4.SelectedValue = string.Empty;
                                cmbMAT_ART5.SelectedValue = string.Empty;
                                cmbMAT_W_UN.SelectedValue = string.Empty;
                                cmbMAT_O_UN.SelectedValue = string.Empty;
                                cmbMAT_ROUTER_GROUP.SelectedValue = string.Empty;
                            }
                        }

                    }

                    connect.Dispose();
                }

                // Visibility depends on cmbMAT_W_UN as set above, so it must run after the query.
                SetControlsVisibleEnabled();
                LoadIzvrtine();

                // Calls the supplier-position handler directly with null arguments, as if the
                // position had changed, so supplier-dependent controls follow the newly loaded
                // material.
                mATSUPPBindingSource_PositionChanged(null, null);

                // The "CON" grid is emptied for every material and refilled only when the weight
                // unit is exactly "CON".
                dgvCon.DataSource = null;
                if (cmbMAT_W_UN.SelectedValue != null && cmbMAT_W_UN.SelectedValue.ToString() == "CON")
                {
                    panelCON.Visible = true;
                    lblVrstaIzvrtine.Visible = !panelCON.Visible;
                    cmbMatDrill.Visible = !panelCON.Visible;
                    FilldgvCON();
                }
                pictureBox1.Image = null;
                // The second picture box is cleared first and painted only when the text in
                // textMAT_MAC ends with "mtsx", compared in lower case.
                if (textMAT_MAC.Text.ToLower().EndsWith("mtsx"))
                    MaterialsHelper.pictureBoxPaintPng(textMAT_MAC, pictureBox1);
            }
            catch (SystemException exc)
            {
                // SystemException covers conversion, cast and image-decoding failures. The
                // remaining steps of the method are skipped.
                MessageBoxes.ShowErrorException(exc);
            }
        }
        /// <summary>
        /// Shows or enables controls from two sources. The drill type comes from the current row's
        /// MAT_DRILL column, and the unit comes from the weight-unit combo. No current row leaves
        /// everything unchanged.
        /// </summary>
        private void SetControlsVisibleEnabled()
        {
            DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
            if (drv == null) return;
            // A missing selection becomes an empty string, so none of the unit comparisons below
            // match and all unit-specific parts are hidden.
            string matWUN = cmbMAT_W_UN.SelectedValue == null ? string.Empty : cmbMAT_W_UN.SelectedValue.ToString();
            DrillTypes drilltype = (DrillTypes)VelraLin.MtConvert.StrToInt(drv["MAT_DRILL"].ToString());

            // Example: unit "KST" enables the button whatever the drill type. Any other unit
            // enables it only for Hinge or Lift drill types.
            btnMatKey.Enabled = matWUN == "KST" || drilltype == DrillTypes.Hinge || drilltype == DrillTypes.Lift;
            panelCON.Visible = matWUN == "CON";
            lblVrstaIzvrtine.Visible = !panelCON.Visible;
            cmbMatDrill.Visible = !panelCON.Visible;
            // The grid, its label and its navigator are shown together only for units "KTM" and
            // "KM3".
            dgvMATKTMKM3.Visible = matWUN == "KTM" || matWUN == "KM3";
            lblSirRobMat.Visible = dgvMATKTMKM3.Visible;
            mATKTMKM3Navigator.Visible = dgvMATKTMKM3.Visible;
        }

        #endregion

        #region SaveAdditionalData
        /// <summary>
        /// Copies the extra controls into the current DataRowView only; nothing here writes to the
        /// database. A row with an empty MAT_KEY is left untouched, and a combo without a selection
        /// leaves its column unchanged.
        /// </summary>
        private void SaveAdditionalData()
        {
            DataRowView drv = (DataRowView)mATERIALSBindingSource.Current;
            if (drv == null) return;
            if (!string.IsNullOrEmpty(drv["MAT_KEY"].ToString()))
            {
                if (cmbMAT_ART1.SelectedValue != null)
                {
                   drv["MAT_ART1"] = cmbMAT_ART1.SelectedValue;
                }
                if (cmbMAT_ART2.SelectedValue != null)
                {
                    drv["MAT_ART2"] = cmbMAT_ART2.SelectedValue;
                }
                if (cmbMAT_ART3.SelectedValue != null)
                {
                    drv["MAT_ART3"] = cmbMAT_ART3.SelectedValue;
                }
                if (cmbMAT_ART4.SelectedValue != null)
                {
                    drv["MAT_ART4"] = cmbMAT_ART4.SelectedValue;
                }
                if (cmbMAT_ART5.SelectedValue != null)
                {
                    drv["MAT_ART5"] = cmbMAT_ART5.SelectedValue;
                }
                if (cmbMAT_W_UN.SelectedValue != null)
                {
                    drv["MAT_W_UN"] = cmbMAT_W_UN.SelectedValue;
                }
                if (cmbMAT_O_UN.SelectedValue != null)
                {
                    drv["MAT_O_UN"] = cmbMAT_O_UN.SelectedValue;
                }
                if (cmbMatDrill.SelectedValue != null)
                {
                    drv["MAT_DRILL"] = cmbMatDrill.SelectedValue;
                }
                // Only the exact text "0" turns MAT_FACT into 1. Text such as "0.0" or an empty
                // box leaves the column as it is.
                if (textMAT_FACT.Text == "0")
                    drv["MAT_FACT"] = 1;

                if (cmbMAT_ROUTER_GROUP.SelectedValue != null)
                {
                    drv["MAT_ROUTER_GROUP"] = cmbMAT_ROUTER_GROUP.SelectedValue;
                }
                // The memo is always written, even when empty, as UTF-8 bytes. An empty box stores
                // a zero-length array, which FillAdditionData reads back as empty text.
                drv["MAT_MEMO"] = Encoding.UTF8.GetBytes(textMAT_MEMO.Text);
            }
        }
        #endregion

        #region BackgroundWorker2

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if backgroundWorker2 is still busy, so a
        /// second call must wait for RunWorkerCompleted.
        /// </summary>
        private void LoadOtherGrid()
        {
            // The worker hands the grid setup and table fills to the UI thread; see DoWork and
            // RunWorkerCompleted.
            backgroundWorker2.RunWorkerAsync();            
        }
        /// <summary>
        /// Returns true only when both tables hold the same MS_SUPP_KEY values in the same row
        /// order. Example: keys A,B against A,B give true; A,B against B,A give false, as do tables
        /// with different row counts.
        /// </summary>
        private bool CompareRows(DataTable table1, DataTable table2)
        {
            // Works on a copy, so the cached table2 keeps all its columns. Constraints are cleared
            // so that columns used in keys can be removed.
            DataTable table3 = table2.Copy();
            table3.Constraints.Clear();
            // Removing from the last index down keeps the not-yet-visited indices stable. The loop
            // stops at 1, so column 0 is always kept along with MS_SUPP_KEY.
            for (int i = table3.Columns.Count - 1; i >= 1; i--)
            {
                if (table3.Columns[i].ColumnName != "MS_SUPP_KEY")
                    table3.Columns.RemoveAt(i);
            }
            if (table1.Rows.Count != table3.Rows.Count)
                return false;
            for (int i = 0; i < table1.Rows.Count; i++)
            {
                if (table1.Rows[i]["MS_SUPP_KEY"].ToString() != table3.Rows[i]["MS_SUPP_KEY"].ToString())
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Invoke blocks the worker thread until LoadOtherGridData finishes, so RunWorkerCompleted
        /// only runs after all tables are filled. An exception thrown there comes back through
        /// Invoke and ends up in the completed event's Error.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The grids and their bound tables belong to the UI thread, so the work is handed to it.
            this.Invoke((MethodInvoker)this.LoadOtherGridData);
        }

        /// <summary>
        /// Runs on the UI thread. Detaching the MATSUPP PositionChanged handler keeps it from
        /// firing while MATSUPP is filled or merged; RunWorkerCompleted attaches it again.
        /// </summary>
        private void LoadOtherGridData()
        {
            mATSUPPBindingSource.PositionChanged -= mATSUPPBindingSource_PositionChanged;
            // These twenty grids are registered in the same order in which RunWorkerCompleted
            // loads their layouts with the numbers 1 to 20.
            formSettings.AddGrid(dgvMATSUPP, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvMATCONTI, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvMATKTMKM3, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvMATACT, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvCon, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvSlidingDoorVar, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvSlidingHoles, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvHingeKpnData, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvHingeHoles, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvLiftHoles, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvInteriorHoles, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvConnector1, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvConnector2, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvMountingPlate, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvLegHoles, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvLockHoles, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvDrawerAvailableLen, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvDrawerVariables, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvDrawerFrontHoles, LangSupp.Common, LangSupp.TableFields);
            formSettings.AddGrid(dgvLegAddOn, LangSupp.Common, LangSupp.TableFields);
            // MATACT is filled from the database on every call, with no cached copy.
            mATACTTableAdapter.FillByActivities(dataSet1.MATACT);
            // A fresh list of supplier keys, in MS_ID order, is read only to test whether the
            // cached MATSUPP table still matches the database.
            DataTable dtMatsuppFilled = new DataTable();
            dtMatsuppFilled.Columns.Add(new DataColumn("MS_SUPP_KEY", typeof(string)));
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                using (FbCommand cmd = new FbCommand("SELECT MS_SUPP_KEY FROM MATSUPP ORDER BY MS_ID", connect))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            DataRow row = dtMatsuppFilled.NewRow();
                            row["MS_SUPP_KEY"] = dr["MS_SUPP_KEY"].ToString();
                            dtMatsuppFilled.Rows.Add(row);
                        }
                        dr.Close();
                    }
                }
                connect.Dispose();
            }
            // There are three outcomes. An empty cache or a changed key list refills from the
            // database. A cached row count different from the table's record count also refills.
            // Otherwise the cached rows are merged into dataSet1 without querying MATSUPP again.
            if (StoreDataTable.dtMATSUPP.Rows.Count == 0 || !CompareRows(dtMatsuppFilled, StoreDataTable.dtMATSUPP))
            {
                mATSUPPTableAdapter.FillBySupplier(dataSet1.MATSUPP);
                StoreDataTable.dtMATSUPP.Clear();
                // The cache gets its own copy, so later edits to dataSet1.MATSUPP do not change
                // StoreDataTable.dtMATSUPP.
                StoreDataTable.dtMATSUPP = dataSet1.MATSUPP.Copy();
            }
            else if (StoreDataTable.dtMATSUPP.Rows.Count != StoreDataTable.TotalCountRecord("MATSUPP", string.Empty))
            {
                StoreDataTable.dtMATSUPP.Clear();
                mATSUPPTableAdapter.FillBySupplier(dataSet1.MATSUPP);
                StoreDataTable.dtMATSUPP = dataSet1.MATSUPP.Copy();
            }
            else dataSet1.MATSUPP.Merge(StoreDataTable.dtMATSUPP);

            // MATKTMKM3 is only checked by row count against the database, not by content.
            if (StoreDataTable.dtMATKTMKM3.Rows.Count == 0)
            {
                mATKTMKM3TableAdapter.Fill(dataSet1.MATKTMKM3);
                StoreDataTable.dtMATKTMKM3 = dataSet1.MATKTMKM3.Copy();
            }
            else if (StoreDataTable.dtMATKTMKM3.Rows.Count != StoreDataTable.TotalCountRecord("MATKTMKM3", string.Empty))
            {
                StoreDataTable.dtMATKTMKM3.Clear();
                mATKTMKM3TableAdapter.Fill(dataSet1.MATKTMKM3);
                StoreDataTable.dtMATKTMKM3 = dataSet1.MATKTMKM3.Copy();
            }
            else dataSet1.MATKTMKM3.Merge(StoreDataTable.dtMATKTMKM3);

            if (StoreDataTable.dtMATCONTI.Rows.Count == 0)
            {
                mATCONTITableAdapter.FillByMatContiMaterials(dataSet1.MATCONTI);
                StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();
                // After a first fill, the method returns here, since dataSet1.MATCONTI already
                // holds the rows.
                return;
            }
            else if (StoreDataTable.dtMATCONTI.Rows.Count != StoreDataTable.TotalCountRecord("MATCONTI", string.Empty))
            {
                StoreDataTable.dtMATCONTI.Clear();
                mATCONTITableAdapter.FillByMatContiMaterials(dataSet1.MATCONTI);
                StoreDataTable.dtMATCONTI = dataSet1.MATCONTI.Copy();
            }
            // In the count-mismatch case, the freshly copied cache is merged back into the table
            // just filled. The MATSUPP and MATKTMKM3 branches skip the merge after a refill.
            dataSet1.MATCONTI.Merge(StoreDataTable.dtMATCONTI);
        }

        /// <summary>
        /// Applies each grid's saved layout, using the numbers that match the registration order in
        /// LoadOtherGridData. It then sets selection modes, reattaches the supplier handler and,
        /// when showCopyMaterial is set, copies the record.
        /// </summary>
        private void BackgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                formSettings.LoadGridSettings(1, dgvMATSUPP, false);
                formSettings.LoadGridSettings(2, dgvMATCONTI, false);
                formSettings.LoadGridSettings(3, dgvMATKTMKM3, false);
                formSettings.LoadGridSettings(4, dgvMATACT, false);
                formSettings.LoadGridSettings(5, dgvCon, false);
                formSettings.LoadGridSettings(6, dgvSlidingDoorVar, false);
                formSettings.LoadGridSettings(7, dgvSlidingHoles, false);
                formSettings.LoadGridSettings(8, dgvHingeKpnData, false);
                formSettings.LoadGridSettings(9, dgvHingeHoles, false);
                formSettings.LoadGridSettings(10, dgvLiftHoles, false);
                // After its layout is loaded, LiftCondition is forced visible at position 5, so a
                // saved layout cannot hide or move it. The null check covers grids without that
                // column.
                if (dgvLiftHoles.Columns["LiftCondition"] != null)
                {
                    dgvLiftHoles.Columns["LiftCondition"].Visible = true;
                    dgvLiftHoles.Columns["LiftCondition"].DisplayIndex = 5;
                }
                formSettings.LoadGridSettings(11, dgvInteriorHoles, false);
                // Both interior columns are shown at fixed positions 2 and 7 whenever
                // InteriorHoleType exists.
                if (dgvInteriorHoles.Columns["InteriorHoleType"] != null)
                {
                    dgvInteriorHoles.Columns["InteriorHoleType"].Visible = true;
                    dgvInteriorHoles.Columns["InteriorMaterial"].Visible = true;
                    dgvInteriorHoles.Columns["InteriorHoleType"].DisplayIndex = 2;
                    dgvInteriorHoles.Columns["InteriorMaterial"].DisplayIndex = 7;
                }
                formSettings.LoadGridSettings(12, dgvConnector1, false);
                formSettings.LoadGridSettings(13, dgvConnector2, false);
                formSettings.LoadGridSettings(14, dgvMountingPlate, false);
                formSettings.LoadGridSettings(15, dgvLegHoles, false);
                formSettings.LoadGridSettings(16, dgvLockHoles, false);
                formSettings.LoadGridSettings(17, dgvDrawerAvailableLen, false);
                formSettings.LoadGridSettings(18, dgvDrawerVariables, false);
                formSettings.LoadGridSettings(19, dgvDrawerFrontHoles, false);
                formSettings.LoadGridSettings(20, dgvLegAddOn, false);

                // Selection modes are set after the layouts are loaded. Only dgvMATCONTI is
                // limited to single selection.
                dgvMATCONTI.MultiSelect = false;
                dgvMountingPlate.MultiSelect = true;
                dgvHingeHoles.MultiSelect = true;
                dgvHingeKpnData.MultiSelect = true;
                dgvLiftHoles.MultiSelect = true;
                dgvMATACT.MultiSelect = true;
                dgvLockHoles.MultiSelect = true;
                dgvInteriorHoles.MultiSelect = true;

                // Reattaching here, after every fill and layout step, means supplier position
                // changes are handled again only once the grids are ready.
                mATSUPPBindingSource.PositionChanged += mATSUPPBindingSource_PositionChanged;

                // Copying the record waits until the supplier and other tables are loaded.
                if (showCopyMaterial)
                    CopyRecord();
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }
        #endregion

        #region UNUSED METHODS
        /// <summary>
        /// Copies the quantity from each MATSTOCK row into the MST_QTY column of every MATERIALS
        /// row whose MAT_KEY matches. A key without a stock row keeps its old value.
        /// </summary>
        public void ReadStockQtyToMaterialTable()
        {
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                using (FbCommand cmd = new FbCommand(" SELECT MST_MAT_KEY, MST_QTY " +
                                                    " FROM MATSTOCK ", connect))
                {
                    using (FbDataReader drStock = cmd.ExecuteReader())
                    {
                        while (drStock.Read())
                        {
                            // Single quotes in the key are doubled for the DataTable.Select
                            // filter, e.g. key O'K becomes the filter MAT_KEY= 'O''K'.
                            foreach (DataRow dr1 in dataSet1.MATERIALS.Select("MAT_KEY= '" + drStock["MST_MAT_KEY"].ToString().Replace("'", "''") + "'"))
                            {
                                dr1["MST_QTY"] = VelraLin.MtConvert.StrToFloatCC(drStock["MST_QTY"].ToString());
                            }
                        }
                        // AcceptChanges marks the updated rows unchanged, so the quantities are
                        // not treated as pending edits when MATERIALS is later saved.
                        dataSet1.MATERIALS.AcceptChanges();
                        drStock.Close();
                    }
                }
                connect.Dispose();
            }
        }
        /// <summary>
        /// Supplies the image value for a lookup grid cell. A row with an image id is served from
        /// the StoreDataTable.dtImages cache, which loads that image when it is not yet there. A
        /// row with only MAT_MC_MAT falls back to a file in the VIEW folder under
        /// Global.Params.MegacadPath.
        /// </summary>
        private void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (ucLookup1.dataGridView1.Rows[e.RowIndex].Cells["MAT_IMAGE_ID"].Value == null)
                return;
            string imgID = ucLookup1.dataGridView1.Rows[e.RowIndex].Cells["MAT_IMAGE_ID"].Value.ToString();
            if (!string.IsNullOrEmpty(imgID))
            {
                if (StoreDataTable.dtImages.Rows.Count > 0)
                {
                    // The image id is matched against IMG_ID as a quoted string in the Select
                    // filter.
                    DataRow[] dr1 = StoreDataTable.dtImages.Select("IMG_ID= '" + imgID + "'");
                    if (dr1 != null)
                    {
                        if (dr1.Length > 0)
                        {   //traz imgID u store tabeli u kojoj nema 11 gridview centi_projects je inace snimljen pod 
                            SetImage(e, dr1);
                        }
                        else
                        { //dohvati iz select imgID baze. u mt.adb materials imgID
                            // On a cache miss, just this one image is loaded into dtImages, and
                            // the lookup is repeated.
                            StoreDataTable.FillDataTableImages(imgID);
                            dr1 = StoreDataTable.dtImages.Select("IMG_ID= '" + imgID + "'");

                            if (dr1 != null)
                                SetImage(e, dr1);
                        }
                    }
                    else
                    {  //dohvati iz select imgID baze. u mt.adb materials imgID
                        StoreDataTable.FillDataTableImages(imgID);
                        dr1 = StoreDataTable.dtImages.Select("IMG_ID= '" + imgID + "'");

                        if (dr1 != null)
                            SetImage(e, dr1);
                    }
                }
                else
                {
                    // With an empty cache, the image is loaded first and then looked up in the
                    // same way.
                    StoreDataTable.FillDataTableImages(imgID);
                    DataRow[] dr1 = StoreDataTable.dtImages.Select("IMG_ID= '" + imgID + "'");
                    if (dr1 != null)
                    {
                        SetImage(e, dr1);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(ucLookup1.dataGridView1.Rows[e.RowIndex].Cells["MAT_MC_MAT"].Value.ToString()))
            {
                //ovo se nece retko desavati kad se nalaze u servisnim uputstvima
                string matImagePath1 = ".bmp";
                string environmentStr = Global.Params.MegacadPath;
                string imagePath1 = Path.Combine(environmentStr, "VIEW");
                string imgMat = ucLookup1.dataGridView1.Rows[e.RowIndex].Cells["MAT_MC_MAT"].Value.ToString();
                string _path = Path.Combine(imagePath1, imgMat + matImagePath1);

                // File extensions are tried in the order .bmp, .jpg, .png. The first one that
                // exists is used.
                if (!File.Exists(_path))
                {
                    matImagePath1 = ".jpg";
                    _path = string.Empty;
                    _path = Path.Combine(imagePath1, imgMat + matImagePath1);
                    if (!File.Exists(_path))
                    {
                        matImagePath1 = ".png";
                        _path = string.Empty;
                        _path = Path.Combine(imagePath1, imgMat + matImagePath1);
                    }
                }
                // If none of the three files exists, e.Value is left unset and the cell stays
                // empty.
                if (File.Exists(_path))
                {
                    Image img1 = Image.FromFile(_path);
                    if (img1 != null)
                    {
                        var row = ucLookup1.dataGridView1.Rows[e.RowIndex];
                        // The row is set to 66 pixels, and the thumbnail is 3 pixels smaller each
                        // way. Example: an IMG_BLOB column 100 wide gives a 97 by 63 thumbnail.
                        row.Height = 66;
                        e.Value = img1.GetThumbnailImage(ucLookup1.dataGridView1.Columns["IMG_BLOB"].Width - 3, row.Height - 3, null, IntPtr.Zero);
                    }
                }
            }
        }

        #endregion
    }
}
