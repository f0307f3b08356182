/*
 * A partial Windows Forms class that drives three generators (edge strips, plates and ultrapas)
 * from one screen, using material-article lists read from the MATART table. FillListArt loads each
 * combo from the database. Each generate button first runs its CheckFields* validator, then
 * collects the selected ids into a GenerateEdgeStrip.MatArt, splits the decor text into lines and
 * hands both to the matching generator over a fresh Firebird connection. On close, every combo's
 * selection is copied into the shared data settings object, which is written to an XML file. The
 * remaining handlers manage the edge-thickness grid and its colour column.
 */
namespace MelbeMex
{
	using System;
    using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;
    using static AlsaZo.Megacad;
    using VelraLin;
    using LanguageSupport = VelraLin.LanguageSupport;


    public partial class FormEdgeStrip : Form
    {
        #region FillCmbMatArt

        /// <summary>
        /// Static helper that reads the MATART rows whose parent id equals Value, in MA_IDX order,
        /// into ds. It also returns an empty two-column table3 (MA_ID as int, MA_DESC) for the
        /// caller to fill. The connection is opened if needed but is neither closed nor disposed
        /// here, so the caller keeps ownership of it.
        /// </summary>
        private static void FillCmbMatArt(FbConnection connect, string Value, out DataSet ds, out DataTable table3)
        {
            // Both out parameters are assigned before the try block, so they are definitely
            // assigned even when the catch branch runs; the caller always receives non-null
            // objects.
            ds = new DataSet();
            table3 = new DataTable();
            try
            {
                // An empty or null Value skips the query entirely, so ds comes back with no tables
                // while table3 still gets its columns.
                if (!string.IsNullOrEmpty(Value))
                {
                    // Only a Closed connection is opened. An already open connection is reused as
                    // is.
                    if (connect.State == ConnectionState.Closed)
                    {
                        connect.Open();
                    }

                    FbDataAdapter da1 = new FbDataAdapter(" SELECT MA_ID,MA_DESC,MA_IDX " +
                                                          " FROM  MATART " +
                                                          " WHERE MA_PAR_ID = @parId " +
                                                          " ORDER BY MA_IDX ", connect);
                    // The parent id is passed as a bound parameter rather than being concatenated
                    // into the SQL text.
                    da1.SelectCommand.Parameters.AddWithValue("@parId", Value);
                    da1.Fill(ds, "MATART");
                }

                // The column layout is added outside the if block, so it exists whether or not the
                // query ran.
                table3.Columns.Add("MA_ID", typeof(int));
                table3.Columns.Add("MA_DESC");
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Fills all twenty material-article combos from MATART over one connection that is
        /// disposed at the end. Top-level rows (parent id -1) go to the four MAT_ART1 combos, and
        /// all rows with a positive parent id go to the sixteen MAT_ART2 to MAT_ART5 combos. Any
        /// failure is reported in a message box, and combos not yet bound stay empty.
        /// </summary>
        private void FillListArt()
        {
            try
            {
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();
                #region CmbMAT_ART

                // Parent id -1 marks the top-level articles, which feed the first combo of each of
                // the four groups (edge, plates, ultrapas, working plates).
                using (FbDataAdapter da1 = new FbDataAdapter("SELECT MA_ID, MA_DESC"
                                                             + " FROM MATART"
                                                             + " WHERE MA_PAR_ID = -1"
                                                             + " ORDER BY MA_IDX ", connect))
                {
                    DataSet ds = new DataSet();
                    da1.Fill(ds, "MATART");
                    DataTable table3 = new DataTable();
                    table3.Columns.Add("MA_ID", typeof(int));
                    table3.Columns.Add("MA_DESC");

                    // Fill with a table name yields a single MATART table, so this outer loop runs
                    // once; its rows are copied into the int-keyed table3.
                    foreach (DataTable table in ds.Tables)
                    {
                        foreach (DataRow row in table.Rows)
                        {
                            // Ids are held as ints (Mono's SelectedValue finds only an equal value, so
                            // an int id is not found among strings); it is read back with StrToInt.
                            table3.Rows.Add(new object[] { row["MA_ID"].ToString(), row["MA_DESC"].ToString() });
                        }
                    }

                    // Each combo gets its own copy because controls on one form bound to the same
                    // DataTable share a CurrencyManager, and a selection in one would move all the
                    // others. Copy keeps both the schema and the rows.
                    DataTable table4 = table3.Copy();
                    DataTable table5 = table3.Copy();
                    DataTable table6 = table3.Copy();

                    // DataColumn.ToString returns the column name for a plain column, so this is
                    // just "MA_ID". The members are set before DataSource so the binding uses them
                    // from the start.
                    cmbMAT_ART1.ValueMember = table3.Columns["MA_ID"].ToString();
                    cmbMAT_ART1.DisplayMember = table3.Columns["MA_DESC"].ToString();
                    cmbMAT_ART1.DataSource = table3;

                    cmbMAT_ART1Plosce.ValueMember = table4.Columns["MA_ID"].ToString();
                    cmbMAT_ART1Plosce.DisplayMember = table4.Columns["MA_DESC"].ToString();
                    cmbMAT_ART1Plosce.DataSource = table4;

                    cmbMAT_ART1Ultrapasi.ValueMember = table5.Columns["MA_ID"].ToString();
                    cmbMAT_ART1Ultrapasi.DisplayMember = table5.Columns["MA_DESC"].ToString();
                    cmbMAT_ART1Ultrapasi.DataSource = table5;

                    cmbMAT_ART1DelovnePlosce.ValueMember = table6.Columns["MA_ID"].ToString();
                    cmbMAT_ART1DelovnePlosce.DisplayMember = table6.Columns["MA_DESC"].ToString();
                    cmbMAT_ART1DelovnePlosce.DataSource = table6;
                }
                #endregion

                #region CmbMAT_ART2

                // Every row with any positive parent id is loaded here, across all parents at
                // once, so the lists that follow do not depend on what is chosen in a MAT_ART1
                // combo.
                using (FbDataAdapter da1 = new FbDataAdapter(" SELECT MA_ID,MA_DESC,MA_IDX " +
                                                             " FROM MATART " +
                                                             " WHERE MA_PAR_ID > 0 " +
                                                             " ORDER BY MA_IDX ", connect))
                {
                    DataSet ds = new DataSet();
                    DataTable table3;
                        da1.Fill(ds, "MATART");
                        table3 = new DataTable();
                        table3.Columns.Add("MA_ID", typeof(int));
                        table3.Columns.Add("MA_DESC");

                        foreach (DataTable table in ds.Tables)
                        {
                            foreach (DataRow row in table.Rows)
                            {
                                table3.Rows.Add(new object[] { row["MA_ID"].ToString(), row["MA_DESC"].ToString() });
                            }
                        }

                        // The first consumer binds table3 itself, and every later combo binds a
                        // separate Copy of it, for the same reason as with the first group.
                        cmbMAT_ART2.ValueMember = table3.Columns["MA_ID"].ToString();
                        cmbMAT_ART2.DisplayMember = table3.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2.DataSource = table3;

                        DataTable table4 = table3.Copy();
                        cmbMAT_ART2Plosce.ValueMember = table4.Columns["MA_ID"].ToString();
                        cmbMAT_ART2Plosce.DisplayMember = table4.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2Plosce.DataSource = table4;

                        DataTable table5 = table3.Copy();
                        cmbMAT_ART2Ultrapasi.ValueMember = table5.Columns["MA_ID"].ToString();
                        cmbMAT_ART2Ultrapasi.DisplayMember = table5.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2Ultrapasi.DataSource = table5;

                        DataTable table6 = table3.Copy();
                        cmbMAT_ART2DelovnePlosce.ValueMember = table6.Columns["MA_ID"].ToString();
                        cmbMAT_ART2DelovnePlosce.DisplayMember = table6.Columns["MA_DESC"].ToString();
                        cmbMAT_ART2DelovnePlosce.DataSource = table6;

                        // The MAT_ART3, MAT_ART4 and MAT_ART5 combos in all four groups receive
                        // exactly the same child rows as MAT_ART2.
                        DataTable table7 = table3.Copy();
                        cmbMAT_ART3.ValueMember = table7.Columns["MA_ID"].ToString();
                        cmbMAT_ART3.DisplayMember = table7.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3.DataSource = table7;

                        DataTable table8 = table3.Copy();
                        cmbMAT_ART3Plosce.ValueMember = table8.Columns["MA_ID"].ToString();
                        cmbMAT_ART3Plosce.DisplayMember = table8.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3Plosce.DataSource = table8;

                        DataTable table9 = table3.Copy();
                        cmbMAT_ART3Ultrapasi.ValueMember = table9.Columns["MA_ID"].ToString();
                        cmbMAT_ART3Ultrapasi.DisplayMember = table9.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3Ultrapasi.DataSource = table9;

                        DataTable table10 = table3.Copy();
                        cmbMAT_ART3DelovnePlosce.ValueMember = table10.Columns["MA_ID"].ToString();
                        cmbMAT_ART3DelovnePlosce.DisplayMember = table10.Columns["MA_DESC"].ToString();
                        cmbMAT_ART3DelovnePlosce.DataSource = table10;

                        DataTable table11 = table3.Copy();
                        cmbMAT_ART4.ValueMember = table11.Columns["MA_ID"].ToString();
                        cmbMAT_ART4.DisplayMember = table11.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4.DataSource = table11;

                        DataTable table12 = table3.Copy();
                        cmbMAT_ART4Plosce.ValueMember = table12.Columns["MA_ID"].ToString();
                        cmbMAT_ART4Plosce.DisplayMember = table12.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4Plosce.DataSource = table12;

                        DataTable table13 = table3.Copy();
                        cmbMAT_ART4Ultrapasi.ValueMember = table13.Columns["MA_ID"].ToString();
                        cmbMAT_ART4Ultrapasi.DisplayMember = table13.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4Ultrapasi.DataSource = table13;

                        DataTable table14 = table3.Copy();
                        cmbMAT_ART4DelovnePlosce.ValueMember = table14.Columns["MA_ID"].ToString();
                        cmbMAT_ART4DelovnePlosce.DisplayMember = table14.Columns["MA_DESC"].ToString();
                        cmbMAT_ART4DelovnePlosce.DataSource = table14;

                        DataTable table15 = table3.Copy();
                        cmbMAT_ART5.ValueMember = table15.Columns["MA_ID"].ToString();
                        cmbMAT_ART5.DisplayMember = table15.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5.DataSource = table15;

                        DataTable table16 = table3.Copy();
                        cmbMAT_ART5Plosce.ValueMember = table16.Columns["MA_ID"].ToString();
                        cmbMAT_ART5Plosce.DisplayMember = table16.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5Plosce.DataSource = table16;

                        DataTable table17 = table3.Copy();
                        cmbMAT_ART5Ultrapasi.ValueMember = table17.Columns["MA_ID"].ToString();
                        cmbMAT_ART5Ultrapasi.DisplayMember = table17.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5Ultrapasi.DataSource = table17;

                        DataTable table18 = table3.Copy();
                        cmbMAT_ART5DelovnePlosce.ValueMember = table18.Columns["MA_ID"].ToString();
                        cmbMAT_ART5DelovnePlosce.DisplayMember = table18.Columns["MA_DESC"].ToString();
                        cmbMAT_ART5DelovnePlosce.DataSource = table18;
                    }

                #endregion
                }
            }
            catch (SystemException ex)
            {
                // Only exceptions derived from SystemException are caught here; other exception
                // types propagate to the caller.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        /// <summary>
        /// Runs the edge-strip generator. It validates the inputs, reads the five edge combos,
        /// splits the decor text into lines and calls GenerateEdgeStrip.GenerateEdge with the saved
        /// edge settings. A completion message is shown only when no exception was thrown.
        /// </summary>
        private void btnGenerateEdge_Click(object sender, EventArgs e)
        {
            // When validation fails, the validator has already shown its own message, so the
            // handler just returns.
            if (!CheckFields())
            {
                return;
            }

            try
            {
                // A combo with no selection leaves the matching MatArt field at whatever value the
                // new MatArt instance starts with.
                GenerateEdgeStrip.MatArt matArt = new GenerateEdgeStrip.MatArt();
                if (cmbMAT_ART1.SelectedValue != null)
                {
                    // SelectedValue is an int here because of the int-typed MA_ID column, so
                    // ToString yields digits; for example, 12 becomes "12" and then 12 again.
                    matArt.MatArt1 = MtConvert.StrToInt(cmbMAT_ART1.SelectedValue.ToString());
                }

                if (cmbMAT_ART2.SelectedValue != null)
                {
                    matArt.MatArt2 = MtConvert.StrToInt(cmbMAT_ART2.SelectedValue.ToString());
                }

                if (cmbMAT_ART3.SelectedValue != null)
                {
                    matArt.MatArt3 = MtConvert.StrToInt(cmbMAT_ART3.SelectedValue.ToString());
                }

                if (cmbMAT_ART4.SelectedValue != null)
                {
                    matArt.MatArt4 = MtConvert.StrToInt(cmbMAT_ART4.SelectedValue.ToString());
                }

                if (cmbMAT_ART5.SelectedValue != null)
                {
                    matArt.MatArt5 = MtConvert.StrToInt(cmbMAT_ART5.SelectedValue.ToString());
                }

                // Each line of the decor box is one decor code, and blank lines are dropped. For
                // example, "A" + NewLine + NewLine + "B" gives ["A", "B"]. A line holding only
                // spaces is kept.
                string[] lineArray = textDecore.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                // A new connection is opened for this single generator call and is disposed right
                // after it, even if the call throws.
                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();

                    // Prefix, hyphen, thickness and width lists and the length over-dimension all
                    // come from the persisted data settings object, not directly from the text
                    // boxes.
                    GenerateEdgeStrip.GenerateEdge(connect, data.EdgePrefix, data.EdgeHypen, matArt, lineArray, data.EdgeThkList, data.EdgeWidList, data.EdgeOverDimLen, false);
                }

                // This line is reached only when GenerateEdge returned without throwing.
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.GeneratorFinish", "Generator robnih trakov je končan!"));
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Works the same way as the edge handler but for plates: it reads the Plosce combos and
        /// passes the plate prefix, thickness list, length and width, and both over-dimensions to
        /// GeneratePlosce. The decor lines come from the same textDecore box, and the hyphen
        /// setting is the same EdgeHypen used for edges.
        /// </summary>
        private void btnGeneratePlosce_Click(object sender, EventArgs e)
        {
            if (!CheckFieldsPlosce())
            {
                return;
            }

            try
            {
                GenerateEdgeStrip.MatArt matArt = new GenerateEdgeStrip.MatArt();
                if (cmbMAT_ART1Plosce.SelectedValue != null)
                {
                    matArt.MatArt1 = MtConvert.StrToInt(cmbMAT_ART1Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART2Plosce.SelectedValue != null)
                {
                    matArt.MatArt2 = MtConvert.StrToInt(cmbMAT_ART2Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART3Plosce.SelectedValue != null)
                {
                    matArt.MatArt3 = MtConvert.StrToInt(cmbMAT_ART3Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART4Plosce.SelectedValue != null)
                {
                    matArt.MatArt4 = MtConvert.StrToInt(cmbMAT_ART4Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART5Plosce.SelectedValue != null)
                {
                    matArt.MatArt5 = MtConvert.StrToInt(cmbMAT_ART5Plosce.SelectedValue.ToString());
                }

                string[] lineArray = textDecore.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();

                    // The plate generator receives separate length and width over-dimensions,
                    // whereas the edge call takes only a length one.
                    GenerateEdgeStrip.GeneratePlosce(connect, data.PlatePrefix, data.EdgeHypen, matArt, lineArray, data.PlateThkList, data.PlateLen, data.PlateWid, data.PlateOverDimLen, data.PlateOverDimWid);
                }

                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.GeneratorPlosceFinish", "Generator plošč je končan!"));
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Ultrapas counterpart of the generate handlers. It reads the Ultrapasi combos and passes
        /// a single thickness value (UltrapasThk) rather than a list, along with length, width and
        /// both over-dimensions.
        /// </summary>
        private void btnGenerateUltrapas_Click(object sender, EventArgs e)
        {
            if (!CheckFieldsUltrapas())
            {
                return;
            }

            try
            {
                GenerateEdgeStrip.MatArt matArt = new GenerateEdgeStrip.MatArt();
                if (cmbMAT_ART1Ultrapasi.SelectedValue != null)
                {
                    matArt.MatArt1 = MtConvert.StrToInt(cmbMAT_ART1Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART2Ultrapasi.SelectedValue != null)
                {
                    matArt.MatArt2 = MtConvert.StrToInt(cmbMAT_ART2Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART3Ultrapasi.SelectedValue != null)
                {
                    matArt.MatArt3 = MtConvert.StrToInt(cmbMAT_ART3Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART4Ultrapasi.SelectedValue != null)
                {
                    matArt.MatArt4 = MtConvert.StrToInt(cmbMAT_ART4Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART5Ultrapasi.SelectedValue != null)
                {
                    matArt.MatArt5 = MtConvert.StrToInt(cmbMAT_ART5Ultrapasi.SelectedValue.ToString());
                }

                string[] lineArray = textDecore.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                {
                    connect.Open();

                    GenerateEdgeStrip.GenerateUltrapas(connect, data.UltrapasPrefix, data.EdgeHypen, matArt, lineArray, data.UltrapasThk, data.UltrapasLen, data.UltrapasWid, data.UltrapasOverDimLen, data.UltrapasOverDimWid);
                }

                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.GeneratorUltrapasFinish", "Generator ultrapasov je končan!"));
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        
        /// <summary>
        /// Lets Enter act like Tab to move between fields. textDecore is exempt so Enter can still
        /// insert the line breaks that the generators split on.
        /// </summary>
        private void FormEdgeStrip_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !textDecore.Focused)
            {
                // Marking the key handled keeps the original Enter from also reaching the focused
                // control.
                e.Handled = true;
                // SendKeys injects a Tab keystroke, so focus moves to the next control in tab
                // order.
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Validates the edge tab in a fixed order (thickness rows, decor, prefix, width rows). It
        /// shows the message for the first missing item only and returns false; it returns true
        /// when all four are present.
        /// </summary>
        private bool CheckFields()
        {
            // RowCount also counts the grid's empty new-row line when the grid allows adding rows,
            // so a count of 1 can mean no thickness has been entered yet.
            if (dgvEdgeThick.RowCount <= 1)
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertThick", "Vnesite debelino!"));
                return false;
            }

            // Trim makes a decor box that holds only whitespace count as empty.
            if (string.IsNullOrEmpty(textDecore.Text.Trim()))
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertDekor", "Vnesite šifro dekorja!"));
                return false;
            }

            if (string.IsNullOrEmpty(textEdgePrefix.Text.Trim()))
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertPrefix", "Vnesite prefix!"));
                return false;
            }

            if (dgvEdgeWidth.RowCount <= 1)
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertWidth", "Vnesite širino!"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Plate validation checks only the thickness rows and the prefix. Decor and width are not
        /// checked here, unlike the edge check.
        /// </summary>
        private bool CheckFieldsPlosce()
        {
            if (dgvPlateThick.RowCount <= 1)
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertThick", "Vnesite debelino!"));
                return false;
            }

            if (string.IsNullOrEmpty(textPlatePrefix.Text.Trim()))
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertPrefix", "Vnesite prefix!"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ultrapas thickness is a single text field, so it is checked for non-blank text instead
        /// of a grid row count.
        /// </summary>
        private bool CheckFieldsUltrapas()
        {
            if (string.IsNullOrEmpty(textUltrapasThk.Text.Trim()))
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertThick", "Vnesite debelino!"));
                return false;
            }

            if (string.IsNullOrEmpty(textUltrapasPrefix.Text.Trim()))
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertPrefix", "Vnesite prefix!"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates the working-plates tab with the same two checks, thickness text and then
        /// prefix, using that tab's own text boxes.
        /// </summary>
        private bool CheckFieldsDelovnePlosce()
        {
            if (string.IsNullOrEmpty(textDelovnePlosceThk.Text.Trim()))
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertThick", "Vnesite debelino!"));
                return false;
            }

            if (string.IsNullOrEmpty(textDelovnePloscePrefix.Text.Trim()))
            {
                MessageBoxes.ShowInfo(LanguageSupport.LangSupp.Data.LoadString("Msg.InsertPrefix", "Vnesite prefix!"));
                return false;
            }

            return true;
        }

        #region GetMaId

        /// <summary>
        /// Get the first MA_ID of a parent from MATART DB table.
        /// </summary>
        /// <param name="connect">The connect<see cref="FbConnection"/>.</param>
        /// <param name="maParId">The maParId<see cref="int"/>.</param>
        /// <returns>The <see cref="int"/>.</returns>
        private static int GetMaId(FbConnection connect, int maParId)
        {
            // 0 is the result both when the parent has no child rows and when an exception is
            // caught, so callers cannot tell these two cases apart.
            int maIdx = 0;
            try
            {
                // Unlike FillCmbMatArt, this opens the connection in any state other than Open,
                // not just when it is Closed.
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                // FIRST 1 is Firebird's row limit. Combined with ORDER BY MA_IDX, it picks the
                // child with the lowest MA_IDX.
                using (FbCommand cmd = new FbCommand(
                    " SELECT FIRST 1 MA_ID " +
                    " FROM  MATART " +
                    " WHERE MA_PAR_ID = " + maParId +
                    " ORDER BY MA_IDX ", connect))
                {
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // The value goes through its string form into StrToInt, so the result
                            // is whatever StrToInt makes of that text.
                            maIdx = MtConvert.StrToInt(dr["MA_ID"].ToString());
                        }

                        // Close is called explicitly before the reader's using block disposes it.
                        // The reader is closed either way before the command is disposed.
                        dr.Close();
                    }
                }
            }
            catch (SystemException ex)
            {
                // The error is shown, and execution continues to return the default 0.
                MessageBoxes.ShowErrorException(ex);
            }

            return maIdx;
        }

        #endregion GetMaId

        /// <summary>
        /// Persists every combo's current selection into the data object and writes that object to
        /// FormEdgeStripData.xml under the configured ini path, so the next session can restore it.
        /// A combo with no selection keeps the value data already held.
        /// </summary>
        private void FormEdgeStrip_FormClosed(object sender, FormClosedEventArgs e)
        {
			try
			{
                // The twenty blocks follow one pattern, group by group. If any of them throws, the
                // rest and the XML write are skipped, and only the error is shown.
                if (cmbMAT_ART1.SelectedValue != null)
                {
                    data.EdgeMatArt1 = MtConvert.StrToInt(cmbMAT_ART1.SelectedValue.ToString());
                }

                if (cmbMAT_ART2.SelectedValue != null)
                {
                    data.EdgeMatArt2 = MtConvert.StrToInt(cmbMAT_ART2.SelectedValue.ToString());
                }

                if (cmbMAT_ART3.SelectedValue != null)
                {
                    data.EdgeMatArt3 = MtConvert.StrToInt(cmbMAT_ART3.SelectedValue.ToString());
                }

                if (cmbMAT_ART4.SelectedValue != null)
                {
                    data.EdgeMatArt4 = MtConvert.StrToInt(cmbMAT_ART4.SelectedValue.ToString());
                }

                if (cmbMAT_ART5.SelectedValue != null)
                {
                    data.EdgeMatArt5 = MtConvert.StrToInt(cmbMAT_ART5.SelectedValue.ToString());
                }

                if (cmbMAT_ART1Plosce.SelectedValue != null)
                {
                    data.PlateMatArt1 = MtConvert.StrToInt(cmbMAT_ART1Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART2Plosce.SelectedValue != null)
                {
                    data.PlateMatArt2 = MtConvert.StrToInt(cmbMAT_ART2Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART3Plosce.SelectedValue != null)
                {
                    data.PlateMatArt3 = MtConvert.StrToInt(cmbMAT_ART3Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART4Plosce.SelectedValue != null)
                {
                    data.PlateMatArt4 = MtConvert.StrToInt(cmbMAT_ART4Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART5Plosce.SelectedValue != null)
                {
                    data.PlateMatArt5 = MtConvert.StrToInt(cmbMAT_ART5Plosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART1Ultrapasi.SelectedValue != null)
                {
                    data.UltrapasMatArt1 = MtConvert.StrToInt(cmbMAT_ART1Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART2Ultrapasi.SelectedValue != null)
                {
                    data.UltrapasMatArt2 = MtConvert.StrToInt(cmbMAT_ART2Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART3Ultrapasi.SelectedValue != null)
                {
                    data.UltrapasMatArt3 = MtConvert.StrToInt(cmbMAT_ART3Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART4Ultrapasi.SelectedValue != null)
                {
                    data.UltrapasMatArt4 = MtConvert.StrToInt(cmbMAT_ART4Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART5Ultrapasi.SelectedValue != null)
                {
                    data.UltrapasMatArt5 = MtConvert.StrToInt(cmbMAT_ART5Ultrapasi.SelectedValue.ToString());
                }

                if (cmbMAT_ART1DelovnePlosce.SelectedValue != null)
                {
                    data.DelovnePlosceMatArt1 = MtConvert.StrToInt(cmbMAT_ART1DelovnePlosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART2DelovnePlosce.SelectedValue != null)
                {
                    data.DelovnePlosceMatArt2 = MtConvert.StrToInt(cmbMAT_ART2DelovnePlosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART3DelovnePlosce.SelectedValue != null)
                {
                    data.DelovnePlosceMatArt3 = MtConvert.StrToInt(cmbMAT_ART3DelovnePlosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART4DelovnePlosce.SelectedValue != null)
                {
                    data.DelovnePlosceMatArt4 = MtConvert.StrToInt(cmbMAT_ART4DelovnePlosce.SelectedValue.ToString());
                }

                if (cmbMAT_ART5DelovnePlosce.SelectedValue != null)
                {
                    data.DelovnePlosceMatArt5 = MtConvert.StrToInt(cmbMAT_ART5DelovnePlosce.SelectedValue.ToString());
                }

                // The whole data object is written, including the prefixes and the lists that the
                // generate handlers read, not only the combo ids.
                XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "FormEdgeStripData.xml"), data);
            }
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
        }

        /// <summary>
        /// Double-clicking a cell in the colour column opens a colour picker and stores the chosen
        /// colour in the cell as an ARGB int. Inside MegaCAD its own dialog is used; otherwise the
        /// standard ColorDialog is used.
        /// </summary>
        private void dgvEdgeThick_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index -1 means a row header or column header was double-clicked, and those clicks
            // are ignored.
            if (e.ColumnIndex == -1)
            {
                return;
            }

            if (e.RowIndex == -1)
            {
                return;
            }

            try
            {
                // The column is matched by its DataPropertyName "Col", while CellPainting finds
                // the same column by its control name "ColCol".
                if (dgvEdgeThick.Columns[e.ColumnIndex].DataPropertyName == "Col")
                {
                    // The row and the column used below come from CurrentCell, not from e.RowIndex
                    // and e.ColumnIndex.
                    DataGridViewRow row = dgvEdgeThick.Rows[dgvEdgeThick.CurrentCell.RowIndex];

                    if (Global.Params.InMegaCAD)
                    {
                        // The stored int is turned back into a colour to seed the dialog. For
                        // example, -65536, which is ToArgb of opaque red, gives red with alpha
                        // 255.
                        System.Drawing.Color DefColor = System.Drawing.Color.FromArgb(MtConvert.StrToInt(row.Cells[dgvEdgeThick.CurrentCell.ColumnIndex].Value.ToString()));
                        DefColor = Call.DoColourDlg(DefColor);

                        // When the MegaCAD dialog returns its invalid-colour value, 0 is stored,
                        // which CellFormatting then shows as "###".
                        if (DefColor == Call.InvalidColor())
                        {
                            row.Cells[dgvEdgeThick.CurrentCell.ColumnIndex].Value = 0;
                        }
                        else
                        {
                            row.Cells[dgvEdgeThick.CurrentCell.ColumnIndex].Value = DefColor.ToArgb();
                        }
                    }
                    else
                    {
                        // The standard dialog is not seeded with the cell's current colour, and
                        // cancelling leaves the cell unchanged.
                        using(ColorDialog colorDialog1 = new ColorDialog())
                        {
                            DialogResult result = colorDialog1.ShowDialog();

                            if (result == DialogResult.OK)
                            {
                                row.Cells[dgvEdgeThick.CurrentCell.ColumnIndex].Value = colorDialog1.Color.ToArgb();
                            }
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
        /// Pressing Delete in the thickness grid asks for confirmation and then removes every
        /// selected row.
        /// </summary>
        private void dgvEdgeThick_KeyDown(object sender, KeyEventArgs e)
        {
			try
			{
				if (e.KeyCode == Keys.Delete)
				{
					DialogResult dialogResult = DialogResult.None;
					dialogResult = MessageBoxes.ShowDelete("Delete", "Delete", "Delete");
					if (dialogResult == DialogResult.Yes)
					{
						// ToList takes a snapshot first, because removing rows from the collection
						// while enumerating it directly would invalidate the enumerator.
						foreach (DataGridViewRow item in dgvEdgeThick.Rows.Cast<DataGridViewRow>().ToList())
						{
							if (item.Selected == true)
							{
								dgvEdgeThick.Rows.Remove(item);
							}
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
        /// Handling DataError, even with an empty body, stops the grid from showing its default
        /// error dialog. Invalid cell values are ignored silently.
        /// </summary>
        private void dgvEdgeThick_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// For display only, a stored 0 in the colour column is shown as "###". The underlying cell
        /// value stays 0.
        /// </summary>
        private void dgvEdgeThick_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == -1)
            {
                return;
            }

            if (dgvEdgeThick.Columns[e.ColumnIndex].DataPropertyName == "Col")
            {
                // A null or empty value is left as is, so the cell shows as blank.
                if ((e.Value != null) && (!string.IsNullOrEmpty(e.Value.ToString())))
                {
                    if (e.Value.ToString() == "0")
                    {
                        e.Value = "###";
                    }
                }
            }
        }
        /// <summary>
        /// Paints each colour cell as a solid swatch of its stored ARGB colour. Back colour and
        /// fore colour are set to the same value, so the number disappears into the swatch.
        /// </summary>
        private void dgvEdgeThick_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // e.RowIndex >= 0 skips the header row, and the column is identified by its name
            // "ColCol".
            if (dgvEdgeThick.Columns["ColCol"].Index == e.ColumnIndex && e.RowIndex >= 0 && e.Value != null)
            {
                if (!string.IsNullOrEmpty(e.Value.ToString()))
                {
                    // A value of "0" falls through both branches, so it keeps the default style
                    // and shows the "###" text from CellFormatting. A value of "-" gets the
                    // neutral control colour instead.
                    if (e.Value.ToString() != "0" && e.Value.ToString() != "-")
                    {
                        // For example, "-16776961" is blue with full alpha, so the cell fills
                        // blue.
                        e.CellStyle.BackColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                        e.CellStyle.ForeColor = Color.FromArgb(MtConvert.StrToInt(e.Value.ToString()));
                    }
                    else if (e.Value.ToString() != "0")
                    {
                        // Reached only for "-", which is painted as an unset cell in the system
                        // control colour.
                        e.CellStyle.BackColor = SystemColors.Control;
                    }
                }
                else
                {
                    // An empty string value is painted the same way as "-".
                    e.CellStyle.BackColor = SystemColors.Control;
                }
            }
        }
    }
}
