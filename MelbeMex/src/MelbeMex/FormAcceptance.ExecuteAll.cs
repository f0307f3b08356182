/*
 * Receipt documents (MATERIALDOC rows with MD_TYPE 1) are moved into the MATSTOCK stock table in
 * two stages, and the document's MD_STATUS records each stage. ExecuteAll adds each line's
 * unit-converted quantity to stock and moves a document from status 0 to 1. Liquidation then
 * reprices the stock and sets status 2 together with the header fields: LikvOne handles the
 * current document and LikvAll handles every eligible status-1 document. btnLikvFak_Click picks
 * one of the two by the Ctrl key and shares one FbCommand with an open Firebird transaction.
 * InsertToMatStock walks a document's lines and uses ExistMaterial to choose between inserting a
 * stock row and calling UpdateQuantityInMatStock. ExecuteAll and LikvAll both overwrite the filter
 * of the form's mATERIALDOCBindingSource, so the form's list changes as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using Timer = System.Windows.Forms.Timer;
using VelraLin.LanguageSupport;
using VelraLin;
using System.Linq;
using System.Net.NetworkInformation;

namespace MelbeMex
{
    public partial class FormAcceptance : Form
    {
        #region ExecuteAll
        /// <summary>
        /// Adds receipt quantities to MATSTOCK. With callfromMatStock false it takes the status-0
        /// documents of the configured year and marks each one status 1 once its lines are applied.
        /// With true it reloads the documents and reapplies the status-1 ones without changing
        /// their status. A supplied cmdUpdIns runs the status update, so that update joins the
        /// caller's transaction.
        /// </summary>
        public void ExecuteAll(bool callfromMatStock, FbCommand cmdUpdIns = null)
        {
            if (callfromMatStock)
            {
                // Reloads the MATERIALDOC table through FillByType with 1, which matches the
                // MD_TYPE=1 filter set below.
                this.mATERIALDOCTableAdapter.FillByType(this.dsMaterials.MATERIALDOC, 1);
            }
            BindingSource binding = new BindingSource();
            // The new BindingSource is discarded and the form's own binding source is used, so the
            // filter set below stays on the form's list after this method returns.
            binding = this.mATERIALDOCBindingSource;
            int MatCommCalcYear = Global.SettingsData.MatCommCalcYear;
            // The filter text bounds MD_DATE by the first and last day of MatCommCalcYear, written
            // as dd.MM.yyyy literals.
            string yearfilter = " AND (MD_DATE >= '01.01."+MatCommCalcYear+"' AND MD_DATE <= '31.12."+MatCommCalcYear+"')";
            if (callfromMatStock)
            {
                // Reprocessing mode takes every status-1 receipt, with no year limit.
                binding.Filter = " MD_TYPE=" + 1 + " AND (MD_STATUS = 1 )";
            }
            else
            {
                // Normal mode takes only documents not yet in stock (status 0) that are dated
                // within the configured year.
                binding.Filter = "MD_TYPE=" + 1 + " AND MD_STATUS=0 " + yearfilter;
            }
            
            using (FormProgress formProgress = new FormProgress())
            {
                formProgress.Init(binding.Count);
                formProgress.SetCustomLabel(LangSupp.Data.LoadString("FormInitSate.Prevzemnica", "Prevzemnica"));
                formProgress.Show(false, true);
                FbConnection connect = new FbConnection(Global.DB.ConnectionString);
                try
                {
                    connect.Open();
                    FbCommand cmdSel = null;
                    FbDataReader dr = null;
                    var MatStockFields = new List<string>();
                    MatStockFields.Add("MST_MAT_KEY");
                    MatStockFields.Add("MST_QTY");
                    
                    // With the two field names this gives "INSERT INTO MATSTOCK (
                    // MST_MAT_KEY,MST_QTY )", and the next line gives " VALUES (
                    // @MST_MAT_KEY,@MST_QTY )", whose parameter names match the ParametriSql names
                    // added below.
                    string sqlIns = "INSERT INTO MATSTOCK ( " + String.Join(",", MatStockFields) + " )";
                    string sqlInsVal = " VALUES ( @" + String.Join(",", MatStockFields).Replace(",", ",@") + " )";
                    foreach (DataRowView current in binding)
                    {
                        if (current != null)
                        {
                            // Sum of all line values of the document; it is passed to
                            // UpdateQuantityInMatStock with each line, and it stays 0 when the sum
                            // cannot be read.
                            double totalMDL_VALUE = 0;
                            cmdSel = new FbCommand(" SELECT SUM(MDL_VALUE) AS MDL_VALUE FROM MATERIALDOCLINE " +
                                " WHERE MDL_MD_ID = " + MtConvert.StrToInt(current["MD_ID"].ToString()), connect);
                            dr = cmdSel.ExecuteReader();
                            if (dr.Read())
                                totalMDL_VALUE = MtConvert.StrToFloatCC(dr["MDL_VALUE"].ToString(), 0);
                            dr.Close();
                            // Lines are read in MDL_IDX order, so the stock is updated in the
                            // order the lines appear on the document.
                            cmdSel = new FbCommand(" SELECT * FROM MATERIALDOCLINE " +
                                " WHERE MDL_MD_ID = " + MtConvert.StrToInt(current["MD_ID"].ToString()) +
                                " ORDER BY MDL_IDX", connect);

                            dr = cmdSel.ExecuteReader();
                            while (dr.Read())
                            {
                                // Lines without a material key leave the stock untouched.
                                if (!String.IsNullOrEmpty(dr["MDL_MAT_KEY"].ToString()))
                                {
                                    // Units are converted with the supplier from the document row,
                                    // as in InsertToMatStock.
                                    double val = MaterialHelper.CompareUnit(dr["MDL_MAT_KEY"].ToString(), current["MD_SUPP"].ToString(), dr["MDL_MAT_SUPP_NR"].ToString(), connect);
                                    // A material with no MATSTOCK row gets a new row; one that
                                    // already has a row gets its quantity increased.
                                    if (!ExistMaterial(dr["MDL_MAT_KEY"].ToString(), connect))
                                    {


                                        var MatstockParams = new CollectionParametersSql();


                                        MatstockParams.Add(new ParametriSql("MST_MAT_KEY", dr["MDL_MAT_KEY"].ToString()));
                                        // A zero factor from CompareUnit falls back to 1, so the
                                        // entered quantity is stored unchanged; for example,
                                        // factor 12 and MDL_QTY 3 store MST_QTY 36, while factor 0
                                        // and MDL_QTY 3 store 3.
                                        if (val == 0)
                                            val = 1;
                                        var MST_QTY = val*MtConvert.StrToFloatCC(dr["MDL_QTY"].ToString());
                                        MatstockParams.Add(new ParametriSql("MST_QTY", (MST_QTY)));
                                        SqlFunc.ExecuteCmdSql(sqlIns + sqlInsVal, MatstockParams, false);
                                    }
                                    else
                                    {
                                        // Likvidiraj is false here, so UpdateQuantityInMatStock
                                        // only adds quantity times factor to MST_QTY; the value
                                        // and cost arguments do not affect that branch.
                                        UpdateQuantityInMatStock(dr["MDL_MAT_KEY"].ToString(),
                                            MtConvert.StrToFloatCC(dr["MDL_QTY"].ToString()),
                                            MtConvert.StrToFloatCC(dr["MDL_VALUE"].ToString()),
                                            totalMDL_VALUE, val, connect, false,
                                            MtConvert.StrToFloatCC(current["MD_COSTS"].ToString()),
                                            "", cmdUpdIns);
                                    }
                                }
                            }
                            // The status is written only to the database, not to the loaded rows,
                            // so the filtered list being enumerated keeps its rows while they are
                            // processed.
                            if (!callfromMatStock)
                            {
                                if (cmdUpdIns == null)
                                    SqlFunc.ExecuteCmdSqlWithConnect(
                                        " UPDATE MATERIALDOC SET MD_STATUS = " + 1 + "  WHERE MD_ID = " + current["MD_ID"].ToString(),
                                        connect);
                                else
                                {
                                    // The command keeps whatever connection and transaction the
                                    // caller attached to it; only its text is replaced.
                                    cmdUpdIns.CommandText = " UPDATE MATERIALDOC SET MD_STATUS = " + 1 + "  WHERE MD_ID = " + current["MD_ID"].ToString();
                                    cmdUpdIns.ExecuteNonQuery();

                                }
                            }
                        }
                        // This runs for every row of the binding, null rows included, so the bar
                        // reaches its full count when no error occurs.
                        formProgress.Increment();
                    }
                }
                catch (SystemException ex)
                {
                    // A SystemException shows the error and ends the whole run, so the remaining
                    // documents are left unprocessed.
                    MessageBoxes.ShowErrorException(ex);
                }
                finally
                {
                    connect = null;
                    formProgress.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes the header fields and the given status of one document and returns the
        /// binding-source position read before the write, or -1 after a reported error. With
        /// LikvAll true the values come from the data row; with false or null they come from the
        /// edit boxes. With cmd the statement runs on that command's connection and transaction.
        /// </summary>
        private int UpdateHeader(DataRowView current, int status, bool? LikvAll = false, FbCommand cmd = null)
        {
            try
            {
                string MD_TEXT = string.Empty;
                string MD_DELIVERY = string.Empty;
                string MD_DOFA_NR = string.Empty;
                CollectionParametersSql mdParams = new CollectionParametersSql();

                // LikvOne passes null, which is treated like false, so the header is then taken
                // from the edit boxes.
                if (!LikvAll.HasValue)
                {
                    LikvAll = false;
                }

                if (LikvAll.Value)
                {

                    // An empty value or a single space is stored as NULL; any other text goes
                    // through Convert.ToDateTime, which uses the current culture.
                    if (current["MD_DEL_DATE"].ToString() != " " && current["MD_DEL_DATE"].ToString() != "")
                        mdParams.Add(new ParametriSql("MD_DEL_DATE", Convert.ToDateTime(current["MD_DEL_DATE"].ToString())));
                    else
                        mdParams.Add(new ParametriSql("MD_DEL_DATE", DBNull.Value));

                    if (current["MD_DATE"].ToString() != " " && current["MD_DATE"].ToString() != "")
                        mdParams.Add(new ParametriSql("MD_DATE", Convert.ToDateTime(current["MD_DATE"].ToString())));
                    else
                        mdParams.Add(new ParametriSql("MD_DATE", DBNull.Value));

                    if (current["MD_DOFA_DATE"].ToString() != " " && current["MD_DOFA_DATE"].ToString() != "")
                        mdParams.Add(new ParametriSql("MD_DOFA_DATE", Convert.ToDateTime(current["MD_DOFA_DATE"].ToString())));
                    else
                        mdParams.Add(new ParametriSql("MD_DOFA_DATE", DBNull.Value));

                    mdParams.Add(new ParametriSql("MD_COSTS", MtConvert.StrToFloatCC(current["MD_COSTS"].ToString())));

                    MD_TEXT = current["MD_TEXT"].ToString();
                    MD_DELIVERY = current["MD_DELIVERY"].ToString();
                    MD_DOFA_NR = current["MD_DOFA_NR"].ToString();

                }
                else
                {
                    // The edit boxes must hold dd.MM.yyyy; any other text makes ParseExact throw a
                    // FormatException, which the catch below reports before returning -1.
                    if (this.textMD_DEL_DATE.Text != " " && this.textMD_DEL_DATE.Text != "")
                        mdParams.Add(new ParametriSql("MD_DEL_DATE", DateTime.ParseExact(this.textMD_DEL_DATE.Text, "dd.MM.yyyy", CultureInfo.CurrentCulture)));
                    else
                        mdParams.Add(new ParametriSql("MD_DEL_DATE", DBNull.Value));


                    if (this.textMD_DATE.Text != " " && this.textMD_DATE.Text != "")
                        mdParams.Add(new ParametriSql("MD_DATE", DateTime.ParseExact(this.textMD_DATE.Text, "dd.MM.yyyy", CultureInfo.CurrentCulture)));
                    else
                        mdParams.Add(new ParametriSql("MD_DATE", DBNull.Value));


                    if (this.textMD_DOFA_DATE.Text != " " && this.textMD_DOFA_DATE.Text != "")
                        mdParams.Add(new ParametriSql("MD_DOFA_DATE", DateTime.ParseExact(this.textMD_DOFA_DATE.Text, "dd.MM.yyyy", CultureInfo.CurrentCulture)));
                    else
                        mdParams.Add(new ParametriSql("MD_DOFA_DATE", DBNull.Value));

                    mdParams.Add(new ParametriSql("MD_COSTS", MtConvert.StrToFloatCC(this.textMD_COSTS.Text)));
                    MD_TEXT = this.textMD_TEXT.Text;
                    MD_DELIVERY = this.textMD_DELIVERY.Text;
                    MD_DOFA_NR = this.textMD_DOFA_NR.Text;
                }

                mdParams.Add(new ParametriSql("MD_TEXT", MD_TEXT));
                mdParams.Add(new ParametriSql("MD_DELIVERY", MD_DELIVERY));
                mdParams.Add(new ParametriSql("MD_DOFA_NR", MD_DOFA_NR));

                // The position is captured so that callers can return the user to the same record
                // after the table is reloaded.
                int pos = this.mATERIALDOCBindingSource.Position;


                if (cmd == null)
                    SqlFunc.ExecuteCmdSql("UPDATE MATERIALDOC SET MD_STATUS = " + status + ", MD_TEXT = @MD_TEXT, MD_DELIVERY = " +
                       "@MD_DELIVERY, MD_DEL_DATE = @MD_DEL_DATE, MD_DATE = @MD_DATE, MD_DOFA_NR = @MD_DOFA_NR" +
                       ",MD_DOFA_DATE = @MD_DOFA_DATE, MD_COSTS= @MD_COSTS" +
                       "  WHERE MD_ID = " + current["MD_ID"], mdParams, false);
                else
                {
                    // The shared command may still carry parameters from earlier statements, so
                    // they are cleared and only the seven header parameters are bound.
                    cmd.Parameters.Clear();
                    foreach (ParametriSql p in mdParams)
                        cmd.Parameters.Add(p.Parameter);
                    cmd.CommandText = " UPDATE MATERIALDOC SET MD_STATUS = " + status + ",  MD_TEXT = @MD_TEXT" +
                                      ",  MD_DELIVERY = @MD_DELIVERY,  MD_DEL_DATE = @MD_DEL_DATE," +
                                      "  MD_DATE = @MD_DATE,  MD_DOFA_NR = @MD_DOFA_NR" +
                                      ", MD_DOFA_DATE = @MD_DOFA_DATE,  MD_COSTS= @MD_COSTS" +
                                      "  WHERE MD_ID = " + current["MD_ID"];
                    cmd.ExecuteNonQuery();


                }
                return pos;
            }
            catch (SystemException ex)
            {

                // The -1 result tells callers that nothing was written; LikvOne and LikvAll store
                // it in Pos unchanged.
                MessageBoxes.ShowErrorException(ex);
                return -1;
            }
        }

        /// <summary>
        /// A plain click liquidates the current document, and Ctrl+click liquidates all eligible
        /// documents. Each run opens its own connection and transaction, carried by cmdUpdIns,
        /// commits on success and rolls back on any exception that reaches this handler.
        /// </summary>
        private void btnLikvFak_Click(object sender, EventArgs e)
        {
            try
            {
                // The comparison requires Ctrl alone; Ctrl together with Shift or Alt takes the
                // single-document branch.
                if (Control.ModifierKeys == Keys.Control)
                {
                    DialogResult res = MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.LikvAllAcceptance", "Želite likvidirate vse prevzeme z vpisanimi cenami?"), false);
                    if (res == DialogResult.Yes)
                    {


                        FbConnection fbconnect = new FbConnection(Global.DB.ConnectionString);
                        FbCommand cmdUpdIns = null;
                        cmdUpdIns = new FbCommand("", fbconnect);
                        cmdUpdIns.Connection.Open();
                        // Only statements issued through cmdUpdIns belong to this transaction;
                        // helpers that open their own FbConnection write outside it.
                        FbTransaction trans = cmdUpdIns.Connection.BeginTransaction();
                        cmdUpdIns.Transaction = trans;
                        try
                        {
                            LikvAll(cmdUpdIns);
                            trans.Commit();
                        }
                        catch
                        {
                            // The rollback shows no message; errors that LikvAll catches and
                            // reports itself never reach this block.
                            trans.Rollback();
                        }
                        finally
                        {
                            cmdUpdIns.Connection.Dispose();
                            // The table is reloaded whatever the outcome, and the "1=1" filter
                            // replaces the filter LikvAll left on the binding source; the view
                            // then returns to the first tab and record.
                            this.mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                            SetFilterForMaterialdDoc("1=1");
                            this.tabControl1.SelectedIndex = 0;
                            this.mATERIALDOCBindingSource.MoveFirst();
                        }

                    }
                }
                else
                {
                    DialogResult res = MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.LikvAcceptance", "Želite likvidirati fakturo?"), false);
                    if (res == DialogResult.Yes)
                    {
                        FbConnection fbconnect = new FbConnection(Global.DB.ConnectionString);
                        FbCommand cmdUpdIns = null;
                        cmdUpdIns = new FbCommand("", fbconnect);
                        cmdUpdIns.Connection.Open();
                        FbTransaction trans = cmdUpdIns.Connection.BeginTransaction();
                        cmdUpdIns.Transaction = trans;
                        try
                        {
                            // Returning here still runs the finally block, which disposes the
                            // connection without committing.
                            if (this.textMD_DOFA_NR.Text.Trim() == string.Empty)
                            {
                                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterDofa", "Vnesite številko prejetega računa!"));
                                return;
                            }
                            bool likvOne = LikvOne(cmdUpdIns);
                            // The commit also runs when LikvOne returns false, for example after
                            // the user declines the zero-price warning.
                            trans.Commit();

                            if (likvOne)
                            {


                                this.mATERIALDOCTableAdapter.FillBySuppAcceptance(this.dsMaterials.MATERIALDOC);
                                SetFilterForMaterialdDoc(filterStatus);
                                // When the view shows only status-0 documents, the just-liquidated
                                // document (now status 2) has dropped out, so the last record is
                                // selected instead of the saved position.
                                if (filterStatus == "MD_STATUS = 0")
                                {
                                    this.mATERIALDOCBindingSource.MoveLast();
                                }
                                else
                                {
                                    this.mATERIALDOCBindingSource.Position = Pos;
                                }

                                // The three handlers are detached while SetEnabledLikvidirano
                                // changes the controls and reattached afterwards, so a handler
                                // that was attached once ends up attached exactly once.
                                this.dgvMATERIALDOCLINE.CellDoubleClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                                this.textMD_SUPP.Button.Click -= new System.EventHandler(this.textMD_SUPP_Click);
                                this.dgvMATERIALDOCLINE.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);


                                SetEnabledLikvidirano();

                                this.dgvMATERIALDOCLINE.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
                                this.textMD_SUPP.Button.Click += new System.EventHandler(this.textMD_SUPP_Click);
                                this.dgvMATERIALDOCLINE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);
                            }
                        }
                        catch
                        {
                            trans.Rollback();
                        }
                        finally
                        {
                            cmdUpdIns.Connection.Dispose();
                        }
                    }

                }

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Liquidates the current document. It saves the edited line, requires an invoice number,
        /// warns about lines with a missing or zero price, reprices the stock through
        /// InsertToMatStock, runs CalculateStock for each line and writes the header with status 2.
        /// It returns true only when at least one line with a material key was applied.
        /// </summary>
        private bool LikvOne(FbCommand cmdUpdIns = null)
        {
            bool UpdateStatus = false;
            SaveLine();
            //pogledam če obstaja artikel z ceno 0
            DataRowView current = (DataRowView)this.mATERIALDOCBindingSource.Current;
            // Without an invoice number the method returns false before reading or writing
            // anything.
            if (this.textMD_DOFA_NR.Text.Trim() == string.Empty)
            {
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterDofa", "Vnesite številko prejetega računa!"));
                return false;
            }
            FbConnection connect = new FbConnection(Global.DB.ConnectionString);
            connect.Open();
            FbCommand cmd1 = new FbCommand("" +
                " SELECT MDL_MAT_KEY FROM MATERIALDOCLINE" +
                " WHERE " +
                " " +
                " ((MDL_PRICE is null) OR (MDL_PRICE = 0)) " +
                " AND " +
                " MDL_MD_ID = " + current["MD_ID"],
                connect);
            FbDataReader reader = cmd1.ExecuteReader();
            string nomat = String.Empty;
            bool moreMats = false;
            // The first description starts the list, and each further one is appended on a new
            // line and sets moreMats, which switches both texts to plural; two zero-price lines
            // give a two-line list with the "Materiali:" heading.
            while (reader.Read())
            {
                if (string.IsNullOrEmpty(nomat))
                {
                    nomat = MaterialHelper.GetMatDescWithKey(reader["MDL_MAT_KEY"].ToString(), connect);
                }
                else
                {
                    moreMats = true;
                    nomat = nomat + Environment.NewLine + MaterialHelper.GetMatDescWithKey(reader["MDL_MAT_KEY"].ToString(), connect);
                }
            }
            reader.Close();
            connect.Dispose();
            if (!String.IsNullOrEmpty(nomat))
            {
                string msg = String.Empty;
                if (!moreMats)
                {
                    msg = LangSupp.Data.LoadString("Msg.Material", "Material:");
                }
                else
                {
                    msg = LangSupp.Data.LoadString("Msg.Materials", "Materiali:");
                }
                string msg2 = String.Empty;
                if (!moreMats)
                {
                    msg2 = LangSupp.Data.LoadString("Msg.MaterialPriceZero", "ima ceno 0.");
                }
                else
                {
                    msg2 = LangSupp.Data.LoadString("Msg.MaterialsPriceZero", "imajo ceno 0.");
                }
                DialogResult res = MessageBoxes.ShowYesNo(msg + Environment.NewLine + Environment.NewLine + nomat + Environment.NewLine + Environment.NewLine + msg2 + Environment.NewLine + Environment.NewLine + LangSupp.Data.LoadString("Msg.Likv", " Ali želite vseeno izvesti likvidiranje?"), false);
                // Answering No leaves the stock and the document unchanged.
                if (res == DialogResult.No)
                {
                    return false;
                }
            }

            // UpdateStatus comes back true once at least one line with a material key has been
            // applied.
            InsertToMatStock(true, current["MD_ID"].ToString(),
                MtConvert.StrToFloatCC(current["MD_COSTS"].ToString()),
                current["MD_DOFA_NR"].ToString(), ref UpdateStatus, cmdUpdIns);


            if (UpdateStatus)
            {
                using (FormProgress formProgress = new FormProgress())
                {
                    formProgress.Init(this.mATERIALDOCLINEBindingSource.Count);
                    formProgress.Show(false, true);
                    foreach (DataRowView curLine in this.mATERIALDOCLINEBindingSource)
                    {
                        // The flag is set only for the duration of each Calcuate call, so any
                        // other use of CalculateStock sees false.
                        if (curLine["MDL_IDX"].ToString() != null && curLine["MDL_MAT_KEY"].ToString() != null)
                        {
                            CalculateStock.Likvidirano = true;
                            CalculateStock.Calcuate(curLine);
                            CalculateStock.Likvidirano = false;
                        }

                        formProgress.Increment();
                    }
                }

                // The null argument makes UpdateHeader use the edit boxes, and the returned
                // position goes into Pos, which the click handler uses to reselect the record.
                Pos = UpdateHeader(current, 2, null, cmdUpdIns);
            }
            return UpdateStatus;
        }

        /// <summary>
        /// Liquidates every status-1 receipt of the configured year that has an invoice number and
        /// no line with a missing or zero price, setting status 2 with header values from each row.
        /// It overwrites the filter on the form's binding source.
        /// </summary>
        public void LikvAll(FbCommand cmdUpdIns = null)
        {
            using (FormProgress formProgress = new FormProgress())
            {
                try
                {
                    using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        BindingSource binding = new BindingSource();
                        binding = this.mATERIALDOCBindingSource;
                        int MatCommCalcYear = Global.SettingsData.MatCommCalcYear;
                        string yearfilter = " AND (MD_DATE >= '01.01." + MatCommCalcYear + "' AND MD_DATE <= '31.12." + MatCommCalcYear + "')";
                        // The invoice-number condition excludes documents that LikvOne would
                        // reject for lacking one.
                        binding.Filter = " MD_TYPE=" + 1 + " AND MD_STATUS=1  " +
                                          " AND MD_DOFA_NR <> '' AND MD_DOFA_NR is not null " + yearfilter;

                        formProgress.Init(binding.Count);
                        formProgress.SetCustomLabel(LangSupp.Data.LoadString("Msg.Likvidrianje", "Likvidrianje"));
                        formProgress.Show(false, true);
                        connect.Open();

                        foreach (DataRowView current in binding)
                        {
                            // The key condition holds for every non-null key, empty text included,
                            // so the count covers lines with a non-null key whose price is null or
                            // 0.
                            FbCommand cmd1 =
                                new FbCommand(" SELECT count(*) as cou" +
                                              " FROM MATERIALDOCLINE" +
                                              " WHERE " +
                                              "" +
                                              " ((MDL_MAT_KEY is not null) OR (MDL_MAT_KEY <> ''))" +
                                              " AND " +
                                              " ((MDL_PRICE is null) OR (MDL_PRICE = 0)) " +
                                              " AND " +
                                              " MDL_MD_ID = " + current["MD_ID"],
                                    connect);
                            FbDataReader reader = cmd1.ExecuteReader();
                            // A document with any such line is skipped without a message and stays
                            // at status 1.
                            if (!reader.Read() || MtConvert.StrToInt(reader["cou"].ToString()) <= 0)
                            {
                                bool UpdateStatus = false;
                                InsertToMatStock(true, current["MD_ID"].ToString(),
                                    MtConvert.StrToFloatCC(current["MD_COSTS"].ToString()),
                                    current["MD_DOFA_NR"].ToString(), ref UpdateStatus, cmdUpdIns);
                                if (UpdateStatus)
                                {
                                    // True makes UpdateHeader read the row, because the edit boxes
                                    // show a different document; Pos ends up holding the result
                                    // for the last document liquidated.
                                    Pos = UpdateHeader(current, 2, true, cmdUpdIns);
                                }
                                formProgress.Increment();

                            }
                        }

                        connect.Dispose();
                    }
                }
                catch (SystemException ex)
                {
                    MessageBoxes.ShowErrorException(ex);
                }
            }
        }

        /// <summary>
        /// Applies a document's lines to MATSTOCK on a new connection. With Likvidiraj false it
        /// first books each line's quantity against open order lines and then adds the quantity to
        /// stock; with true it reprices the existing stock rows. In both modes a material without a
        /// stock row gets a new row holding the converted quantity. UpdateStatus starts false and
        /// becomes true for each line applied.
        /// </summary>
        private void InsertToMatStock(bool Likvidiraj, string MD_ID, double MD_COSTS, string MD_DOFA_NR, ref bool UpdateStatus, FbCommand cmdUpdIns = null)
        {
            FbCommand cmdSel = null;
            FbDataReader dr = null;

            UpdateStatus = false;
            try
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    var MatStockFields = new List<string>();
                    MatStockFields.Add("MST_MAT_KEY");
                    MatStockFields.Add("MST_QTY");
                    string sqlIns = "INSERT INTO MATSTOCK ( " + String.Join(",", MatStockFields) + " )";
                    string sqlInsVal = " VALUES ( @" + String.Join(",", MatStockFields).Replace(",", ",@") + " )";
                    connect.Open();
                    double totalMDL_VALUE = 0;
                    cmdSel = new FbCommand(" SELECT SUM(MDL_VALUE) AS MDL_VALUE FROM MATERIALDOCLINE " +
                                           " WHERE MDL_MD_ID = " + MtConvert.StrToInt(MD_ID), connect);
                    dr = cmdSel.ExecuteReader();
                    if (dr.Read())
                        totalMDL_VALUE = MtConvert.StrToFloatCC(dr["MDL_VALUE"].ToString(), 0);
                    dr.Close();
                    // The supplier in the edit box is only a fallback; the stored MD_SUPP of the
                    // document overrides it, so documents not shown in the form are converted with
                    // their own supplier.
                    string MD_SUPP = this.textMD_SUPP.Text.Trim();
                    cmdSel = new FbCommand(" SELECT MD_SUPP FROM MATERIALDOC WHERE MD_ID = @MD_ID", connect);
                    cmdSel.Parameters.AddWithValue("@MD_ID", MtConvert.StrToInt(MD_ID));
                    dr = cmdSel.ExecuteReader();
                    if (dr.Read())
                        MD_SUPP = dr["MD_SUPP"].ToString().Trim();
                    dr.Close();
                    cmdSel = new FbCommand(
                        " SELECT * FROM MATERIALDOCLINE " + " WHERE MDL_MD_ID = " + MtConvert.StrToInt(MD_ID) +
                        " ORDER BY MDL_IDX", connect);
                    dr = cmdSel.ExecuteReader();
                    while (dr.Read())
                    {
                        // DBNull converts to an empty string, so lines with a null or empty
                        // material key are skipped.
                        if (dr["MDL_IDX"].ToString() != null && dr["MDL_MAT_KEY"].ToString() != "")
                        {
                            // pri likvidaciji preračunam qty z MDL_MAT_SUPP_NR
                            double val = MaterialHelper.CompareUnit(dr["MDL_MAT_KEY"].ToString(), MD_SUPP, dr["MDL_MAT_SUPP_NR"].ToString(), connect);

                            if (!Likvidiraj)
                            {
                                // Open or partly delivered order lines for this material take the
                                // delivery in turn, each up to its open amount, and the delivered
                                // quantity stored on the order line is increased.
                                using (FbCommand matOD = new FbCommand(" SELECT MOD_ID, MOD_QTY, MOD_QTY_DELIVERY " +
                                    " FROM MATORDERDET " +
                                    " WHERE MOD_MAT = @MOD_MAT AND " +
                                    " MOD_STATUS IN (" + (int)MaterialOrderDocLineStatus.Odprto + "," + (int)MaterialOrderDocLineStatus.Delno + ")", connect))
                                {
                                    matOD.Parameters.AddWithValue("@MOD_MAT", dr["MDL_MAT_KEY"].ToString());
                                    // The allocation uses the unconverted MDL_QTY, not quantity
                                    // times val, and order lines are taken in whatever order the
                                    // database returns them.
                                    double restQty = MtConvert.StrToFloatCC(dr["MDL_QTY"].ToString(), 0);
                                    using (FbDataReader matODr = matOD.ExecuteReader())
                                    {
                                        while (matODr.Read())
                                        {
                                            if (restQty <= 0)
                                                break;
                                            int MOD_ID = MtConvert.StrToIntDef(matODr["MOD_ID"].ToString(), 0);
                                            double MOD_QTY = MtConvert.StrToFloatCC(matODr["MOD_QTY"].ToString(), 0);
                                            double MOD_QTY_DELIVERY = MtConvert.StrToFloatCC(matODr["MOD_QTY_DELIVERY"].ToString(), 0);
                                            // Takes the smaller of the remaining delivery and the
                                            // open amount, never less than 0; with 10 delivered,
                                            // an order line of 6 with 2 already delivered takes 4,
                                            // leaving 6 for the next order line.
                                            double MDL_QTY = Math.Max(0, Math.Min(restQty, MOD_QTY - MOD_QTY_DELIVERY));
                                            restQty -= MDL_QTY;
                                            var modParams = new CollectionParametersSql();
                                            modParams.Add(new ParametriSql("MOD_QTY_DELIVERY", MDL_QTY + MOD_QTY_DELIVERY));
                                            // An order line that reaches its ordered quantity is
                                            // closed, otherwise it is marked partly delivered; in
                                            // the example above the first line reaches 6 of 6 and
                                            // closes, and a following line of 20 takes the
                                            // remaining 6 and becomes partial.
                                            if ((MDL_QTY + MOD_QTY_DELIVERY) >= MOD_QTY)
                                            {
                                                SqlFunc.ExecuteCmdSqlWithConnect("UPDATE MATORDERDET SET MOD_STATUS =  " + (int)MaterialOrderDocLineStatus.Zakljuceno + ", MOD_QTY_DELIVERY = @MOD_QTY_DELIVERY WHERE MOD_ID = " + MOD_ID, modParams, connect);
                                            }
                                            else
                                            {
                                                SqlFunc.ExecuteCmdSqlWithConnect("UPDATE MATORDERDET SET MOD_STATUS =  " + (int)MaterialOrderDocLineStatus.Delno + ", MOD_QTY_DELIVERY = @MOD_QTY_DELIVERY WHERE MOD_ID = " + MOD_ID, modParams, connect);
                                            }
                                        }
                                    }
                                }
                            }

                            if (!ExistMaterial(dr["MDL_MAT_KEY"].ToString(), connect))
                            {
                                var MatstockParams = new CollectionParametersSql();


                                MatstockParams.Add(new ParametriSql("MST_MAT_KEY", dr["MDL_MAT_KEY"].ToString()));
                                if (val == 0)
                                    val = 1;
                                var MST_QTY = val * MtConvert.StrToFloatCC(dr["MDL_QTY"].ToString());
                                MatstockParams.Add(new ParametriSql("MST_QTY", (MST_QTY)));
                                SqlFunc.ExecuteCmdSqlWithConnect(sqlIns + sqlInsVal, MatstockParams, connect);
                            }
                            else
                            {
                                UpdateQuantityInMatStock(dr["MDL_MAT_KEY"].ToString(),
                                    MtConvert.StrToFloatCC(dr["MDL_QTY"].ToString()),
                                    MtConvert.StrToFloatCC(dr["MDL_VALUE"].ToString()),
                                    totalMDL_VALUE, val, connect, Likvidiraj, MD_COSTS, MD_DOFA_NR, cmdUpdIns);
                            }
                            // Set inside the loop, so a later exception still leaves it true when
                            // an earlier line was applied.
                            UpdateStatus = true;
                        }
                    }
                    dr.Close();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Changes one material's existing MATSTOCK row. With Likvidiraj false it adds quantity
        /// times factor to MST_QTY. With true it sets MST_PRICE to the weighted average of the
        /// stock held before this receipt, valued at the old price, and the receipt's line value.
        /// If no stock row is found, quantity, price and value are read as 0.
        /// </summary>
        private void UpdateQuantityInMatStock(string mat, double quantity, double MDL_VALUE, double totalMDL_VALUE, double factor,
            FbConnection connect, bool Likvidiraj, double MD_COSTS, string MD_DOFA_NR, FbCommand cmdUpdIns = null)
        {
            try
            {
                // The connection is opened only when it is closed, so a caller's open connection
                // is reused as it is.
                if (connect.State == ConnectionState.Closed)
                    connect.Open();
                double matstockQty = 0;
                double matstockPrice = 0;
                double matstockPriceVal = 0;
                var cmdSel = new FbCommand("SELECT MST_QTY, MST_PRICE, MST_VALUE FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", connect);
                cmdSel.Parameters.AddWithValue("@MST_MAT_KEY", mat);
                FbDataReader dr = cmdSel.ExecuteReader();
                if (dr.Read())
                {
                    matstockQty = MtConvert.StrToFloatCC(dr["MST_QTY"].ToString());
                    matstockPrice = MtConvert.StrToFloatCC(dr["MST_PRICE"].ToString());
                    matstockPriceVal = MtConvert.StrToFloatCC(dr["MST_VALUE"].ToString());
                }
                dr.Close();
                matstockPriceVal = matstockPriceVal + MDL_VALUE;

                if (factor == 0)
                    factor = 1;

                CollectionParametersSql Params = new CollectionParametersSql();
                if (Likvidiraj)
                {
                    double matstockPriceMDL_VALUE = 0;
                    matstockPriceMDL_VALUE = matstockPriceVal / (matstockQty + (quantity * factor));
                    Params.Add(new ParametriSql("MST_PRICE", matstockPriceMDL_VALUE));

                    // The stock quantity already includes this receipt, so subtracting it gives
                    // the stock held before it; for example, 15 in stock at price 2 with a receipt
                    // of 5 worth 20 gives (10·2+20)/15 ≈ 2.667.
                    double matstockQtyzacena = matstockQty - (quantity * factor);
                    double matstockQtyzacenaVal = matstockQtyzacena * matstockPrice;

                    double OstanekStanjaValue = matstockQtyzacenaVal + MDL_VALUE;
                    CollectionParametersSql p = new CollectionParametersSql();
                    // With zero stock the price is set to 0 rather than dividing by zero.
                    if (matstockQty != 0)
                        p.Add(new ParametriSql("MST_PRICE", OstanekStanjaValue / matstockQty));
                    else
                        p.Add(new ParametriSql("MST_PRICE", 0));
                    p.Add(new ParametriSql("MST_MAT_KEY", mat));
                    SqlFunc.ExecuteCmdSqlWithConnect(
                        "UPDATE MATSTOCK SET MST_PRICE = @MST_PRICE " +
                        " WHERE MST_MAT_KEY = @MST_MAT_KEY", p, connect);
                }
                else
                {
                    // For example, stock 10 plus a quantity of 3 with factor 12 stores 46.
                    Params.Add(new ParametriSql("MST_QTY", matstockQty + (quantity * factor)));
                    Params.Add(new ParametriSql("MST_MAT_KEY", mat));
                    SqlFunc.ExecuteCmdSqlWithConnect(
                        "UPDATE MATSTOCK SET MST_QTY = @MST_QTY" +
                        " WHERE MST_MAT_KEY = @MST_MAT_KEY", Params, connect);

                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Returns true when Data.Count reports at least one MATSTOCK row for the key; the key is
        /// wrapped by Quoted before it goes into the condition.
        /// </summary>
        private bool ExistMaterial(string mat, FbConnection connect)
        {
            if (Data.Count("MATSTOCK", connect, "MST_MAT_KEY = " + mat.Quoted()) <= 0)
            {
            return false;
            }

            return true;
        }
    }
}
