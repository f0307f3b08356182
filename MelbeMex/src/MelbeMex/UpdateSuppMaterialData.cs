/*
 * Copies supplier price-list data from in-memory DataTables into the MATSUPP and MATERIALS tables
 * of a Firebird database. A link table built by SuppLinksTable from the suppLinks string maps
 * price-list columns (SuppField) to database Table and Field pairs. UpdatePrice updates existing
 * MATSUPP rows for one supplier in one transaction, then updates linked MATERIALS rows in a second
 * transaction, reporting progress in a FormProgress window. ImportMaterial writes selected grid
 * rows as materials with UPDATE OR INSERT and calls InsertMatSup inside the same transaction to
 * write the matching MATSUPP row. The SQL uses @FIELD placeholders taken from the field names
 * SuppLinksTable.AddFiledWithValue returns, so parameter names on each command must match those
 * names.
 */
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Has no fields. Each public method opens its own connections from Global.DB.ConnectionString,
    /// except InsertMatSup, which works on the connection and transaction its caller passes in.
    /// </summary>
    public class UpdateSuppMaterialData
    {
        #region UpdatePrice

        /// <summary>
        /// Returns false early when the link table has no MATSUPP mapping for MS_SUPP_NR, or no
        /// MATERIALS mapping left after filtering; in the second case the MATSUPP changes are
        /// already committed. Only a failure in the MATERIALS phase sets the result to false; a
        /// failure in the MATSUPP phase is rolled back and shown in a message box. matSuppId is
        /// pasted as text after the WHERE conditions, and msSuppNr only acts as a switch through
        /// being non-empty.
        /// </summary>
        public bool UpdatePrice(string suppLinks, DataTable dtPriceSelected
                                , string suppKey, string matSuppId = "",string msSuppNr = "")
        {
            // Starts true and changes only in the catch of the MATERIALS phase or through the
            // early returns.
            bool result = true;
            using (FormProgress formProgress = new FormProgress())
            {
                formProgress.HideButton = true;
                formProgress.label.Text = LangSupp.Data.LoadString("Msg.ReadMatSupp", "Branje podatkov iz matsupp...");
                // Show is non-modal and all work runs on the UI thread, so Application.DoEvents
                // follows each label or progress change to let the form repaint.
                formProgress.Show();
                Application.DoEvents();

                SettingsSuppLinks settings = new SettingsSuppLinks();
                settings.DataLine = new System.Collections.Generic.List<string>();
                // Each row of the link table carries Table, Field and SuppField columns, which the
                // Select filters below rely on.
                DataTable dtGenerateSuppLinksTable = SuppLinksTable.GenerateSuppLinksTable(suppLinks);

                // Rows are collected first and removed in a second loop, because removing rows
                // from a collection while a foreach walks it throws an InvalidOperationException.
                List<DataRow> removeRows = new List<DataRow>();
                foreach (DataRow row in dtGenerateSuppLinksTable.Rows)
                {
                    // Among MATERIALS mappings only MAT_MANUF_KEY and MAT_WEIGHT survive, so the
                    // MATERIALS phase can set at most these two columns; MATSUPP mappings stay
                    // untouched.
                    if (row["Table"].ToString() == "MATERIALS" && row["Field"].ToString() != "MAT_MANUF_KEY"
                        && row["Field"].ToString() != "MAT_WEIGHT")
                    {
                        removeRows.Add(row);
                    }
                }
                foreach (DataRow row in removeRows)
                {
                    dtGenerateSuppLinksTable.Rows.Remove(row);
                }


                TableSchema tableSchemaMATSUPP = new TableSchema("MATSUPP", "");

                // Loads this supplier's MATSUPP rows once, so the price rows can be joined to them
                // in memory instead of queried one by one.
                DataTable dtMATSUPP = GetMatSupp(suppKey);

                formProgress.label.Text = LangSupp.Data.LoadString("Msg.CompareWithPriceList", "Združevanje s cenikom...");
                Application.DoEvents();
                // MS_SUPP_NR is the join key between the price list and MATSUPP; without its
                // mapping the method stops before touching the database.
                DataRow[] dataGenerateSelect = dtGenerateSuppLinksTable.Select("Field = 'MS_SUPP_NR' and Table = 'MATSUPP'");
                if (dataGenerateSelect.Length == 0)
                {
                    formProgress.Hide();
                    return false;
                }

                // Keeps a price row only when its value in the price column named by the third
                // item of the mapping row equals a MATSUPP MS_SUPP_NR. Example: price column value
                // "A12" joins to the MATSUPP row whose MS_SUPP_NR is "A12". A price row with two
                // such MATSUPP rows appears twice; one with none is dropped.
                DataTable dtPriceJoined = JoinDataTables(dtPriceSelected, dtMATSUPP,
                                        (row1, row2) => row1.Field<string>(dataGenerateSelect[0].ItemArray[2].ToString()) == row2.Field<string>("MS_SUPP_NR"));

                formProgress.label.Text = LangSupp.Data.LoadString("Msg.UpdatingPrice", "Posodabljanje cen..");
                Application.DoEvents();
                // First transaction: all MATSUPP updates commit together or none do.
                using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
                {
                    using (FbCommand command = new FbCommand("", connection))
                    {
                        command.Connection.Open();
                        FbTransaction transaction;
                        transaction = command.Connection.BeginTransaction();
                        command.Transaction = transaction;
                        // Each row becomes UPDATE MATSUPP SET assignments WHERE MS_SUPP_KEY =
                        // @FILTER_SUPP_KEY, with further AND conditions appended per row.
                        string commandTextBasic = "UPDATE MATSUPP SET ";

                        // When no price row matched, the raw price rows are used instead, so the
                        // updates then run with only the price-list columns.
                        if (dtPriceJoined.Rows.Count == 0)
                        {
                            dtPriceJoined = dtPriceSelected.Copy();
                        }

                        // Sets the progress range to the number of rows about to be updated; each
                        // row adds one step.
                        formProgress.Init(dtPriceJoined.Rows.Count);
                        try
                        {
                            foreach (DataRow row in dtPriceJoined.Rows)
                            {
                                // Parameters are cleared per row so a statement carries only this
                                // row's values; the supplier filter therefore has to be re-added
                                // every time.
                                command.Parameters.Clear();
                                command.Parameters.AddWithValue("@FILTER_SUPP_KEY", suppKey);

                                string valueUpdate = string.Empty;
                                string commandText2 = " WHERE MS_SUPP_KEY = @FILTER_SUPP_KEY";
                                // The joined table holds both price-list and MATSUPP columns; only
                                // columns for which AddFiledWithValue returns a field name become
                                // part of the SET list.
                                foreach (DataColumn col in dtPriceJoined.Columns)
                                {
                                    string grupa = string.Empty;
                                    // grupa is read only when the price table has a Grupa column,
                                    // otherwise an empty string is passed.
                                    if (dtPriceSelected.Columns.Contains("Grupa"))
                                    {
                                        grupa = row["Grupa"].ToString();
                                    }
                                    string FieldName = string.Empty;

                                    SuppLinksTable.AddFiledWithValue(command, col.ColumnName, row[col.ColumnName].ToString(), tableSchemaMATSUPP
                                                            , dtGenerateSuppLinksTable, SuppLinksTable.Table.MatSupp, ref FieldName
                                                            , suppKey, grupa);
                                    // Each returned field name becomes FIELD=@FIELD in a
                                    // comma-separated list. Example: MS_PRICE then MS_DISCOUNT
                                    // gives "MS_PRICE=@MS_PRICE,MS_DISCOUNT=@MS_DISCOUNT".
                                    if (!string.IsNullOrEmpty(FieldName))
                                    {
                                        if (string.IsNullOrEmpty(valueUpdate))
                                        {
                                            valueUpdate = FieldName + "=@" + FieldName;
                                        }
                                        else
                                        {
                                            valueUpdate = valueUpdate + "," + FieldName + "=@" + FieldName;
                                        }


                                        // When the material key is among the mapped fields it also
                                        // narrows the WHERE clause, so only that material's row
                                        // for this supplier is changed.
                                        if (FieldName == "MS_MAT_KEY")
                                        {
                                            commandText2 += " AND MS_MAT_KEY = @MS_MAT_KEY";
                                        }

                                        // Only the presence of msSuppNr matters here; its value is
                                        // never put into the statement.
                                        if (!string.IsNullOrEmpty(msSuppNr))
                                        {
                                            if (FieldName == "MS_SUPP_NR")
                                            {
                                                commandText2 += " AND MS_SUPP_NR = @MS_SUPP_NR";
                                            }
                                        }
                                    }
                                }


                                // matSuppId is appended as raw SQL after the filter conditions, so
                                // it has to start with its own connective such as " AND".
                                if (!string.IsNullOrEmpty(matSuppId))
                                {
                                    command.CommandText = commandTextBasic + valueUpdate + commandText2 + matSuppId;
                                }
                                else
                                {
                                    //edino podatek SuppNr ni obvezen
                                    if (command.Parameters.Contains("MS_SUPP_NR"))
                                    {
                                        // Without matSuppId, the supplier number filter is added
                                        // whenever a parameter of that name exists; if msSuppNr
                                        // already added it, the condition repeats, and an
                                        // identical repeated AND condition matches the same rows.
                                        commandText2 += " AND MS_SUPP_NR = @MS_SUPP_NR";
                                    }
                                    command.CommandText = commandTextBasic + valueUpdate + commandText2;
                                }
                                // An UPDATE that matches no row changes nothing and raises no
                                // error, so price rows without a MATSUPP record pass through
                                // without effect.
                                command.ExecuteNonQuery();
                                formProgress.progressBar1.Value += 1;
                                Application.DoEvents();
                            }
                            // Commits only after every row succeeded; DbException derives from
                            // SystemException, so a Firebird error in any row rolls back the whole
                            // MATSUPP phase.
                            transaction.Commit();
                        }
                        catch (SystemException ex)
                        {
                            transaction.Rollback();
                            MessageBoxes.ShowErrorException(ex);
                        }
                        finally
                        {
                            connection.Dispose();
                        }
                    }
                }

                // The MATERIALS phase needs at least one of the two kept MATERIALS mappings.
                DataRow[] dataGenerateLink = dtGenerateSuppLinksTable.Select("Table = 'MATERIALS'");
                if (dataGenerateLink.Length == 0)
                {
                    formProgress.Hide();
                    return false;
                }
                formProgress.label.Text = LangSupp.Data.LoadString("Msg.ReadMaterialsData", "Branje podatkov materialov...");
                Application.DoEvents();
                TableSchema tableSchemaMATERIALS = new TableSchema("MATERIALS", "");
                // connection serves the lookup queries without a transaction, while connection2
                // carries the MATERIALS updates in transaction2.
                using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
                {
                    connection.Open();
                    using (FbConnection connection2 = new FbConnection(Global.DB.ConnectionString))
                    {
                        using (FbCommand command2 = new FbCommand("", connection2))
                        {
                            command2.Connection.Open();
                            FbTransaction transaction2;
                            transaction2 = command2.Connection.BeginTransaction();
                            command2.Transaction = transaction2;
                            // The range is reset to the price rows, not the joined rows, because
                            // this phase walks dtPriceSelected.
                            formProgress.Init(dtPriceSelected.Rows.Count);
                            Application.DoEvents();
                            try
                            {
                                // Per price row, a first pass over MATSUPP mappings finds the
                                // supplier number, the material key and the unit flag, and a
                                // second pass over MATERIALS mappings builds the SET list.
                                foreach (DataRow rowSelectedPrice in dtPriceSelected.Rows)
                                {
                                    string valueInsert2 = string.Empty;
                                    string valueInsert4 = string.Empty;

                                    valueInsert2 = string.Empty;
                                    bool calcPrice = false;

                                    // This pass uses AddFiledWithValue only to learn which price
                                    // column maps to which MATSUPP field; the parameters it adds
                                    // are cleared right after.
                                    foreach (DataColumn col in dtPriceSelected.Columns)
                                    {
                                        string grupa = string.Empty;
                                        if (dtPriceSelected.Columns.Contains("Grupa"))
                                        {
                                            grupa = rowSelectedPrice["Grupa"].ToString();
                                        }
                                        string FieldName = string.Empty;

                                        SuppLinksTable.AddFiledWithValue(command2, col.ColumnName, rowSelectedPrice[col.ColumnName].ToString(), tableSchemaMATSUPP
                                                                , dtGenerateSuppLinksTable, SuppLinksTable.Table.MatSupp, ref FieldName
                                                                , suppKey, grupa);
                                        if (!string.IsNullOrEmpty(FieldName))
                                        {
                                            // The raw price-row values are kept, not the parameter
                                            // values, to be used as lookup filters below.
                                            if (FieldName.ToUpper() == "MS_SUPP_NR")
                                            {
                                                valueInsert2 = rowSelectedPrice[col.ColumnName].ToString();
                                            }

                                            if (FieldName.ToUpper() == "MS_MAT_KEY")
                                            {
                                                valueInsert4 = rowSelectedPrice[col.ColumnName].ToString();
                                            }

                                            // For one hard-coded supplier key, an MS_O_UN of CENT
                                            // or CNT in any letter case sets calcPrice, which
                                            // divides the weight by 100 in the second pass.
                                            if (suppKey == "STARMAN")
                                            {
                                                if (FieldName == "MS_O_UN")
                                                {
                                                    string enota = rowSelectedPrice[col.ColumnName].ToString();
                                                    if (enota.ToUpper() == "CENT" || enota.ToUpper() == "CNT")
                                                    {
                                                        calcPrice = true;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Drops the MATSUPP parameters so only MATERIALS parameters
                                    // and the filters added later reach the UPDATE.
                                    command2.Parameters.Clear();

                                    string valueUpdateMaterials = string.Empty;

                                    valueUpdateMaterials = string.Empty;
                                    foreach (DataColumn col in dtPriceSelected.Columns)
                                    {
                                        string grupa = string.Empty;
                                        if (dtPriceSelected.Columns.Contains("Grupa"))
                                        {
                                            grupa = rowSelectedPrice["Grupa"].ToString();
                                        }

                                        string FieldName = string.Empty;

                                        // The material key found in the first pass is handed over
                                        // as the last argument.
                                        SuppLinksTable.AddFiledWithValue(command2, col.ColumnName, rowSelectedPrice[col.ColumnName].ToString(), tableSchemaMATERIALS
                                                                , dtGenerateSuppLinksTable, SuppLinksTable.Table.Material, ref FieldName
                                                                , suppKey, grupa, false, false, valueInsert4);
                                        if (!string.IsNullOrEmpty(FieldName))
                                        {
                                            // A field enters the SET list only when a parameter of
                                            // that name exists on the command, so a mapping that
                                            // produced a name but no parameter is left out.
                                            if (command2.Parameters.Contains(FieldName))
                                            {

                                                if (string.IsNullOrEmpty(valueUpdateMaterials))
                                                {
                                                    valueUpdateMaterials = FieldName + "=@" + FieldName;
                                                }
                                                else
                                                {
                                                    valueUpdateMaterials = valueUpdateMaterials + "," + FieldName + "=@" + FieldName;
                                                }
                                            }



                                            if (FieldName == "MAT_WEIGHT")
                                            {
                                                if (calcPrice)
                                                {
                                                    if (command2.Parameters.Contains("MAT_WEIGHT"))
                                                    {
                                                        // Example: a weight of "1234" becomes 12.34 and "1"
                                                        // becomes 0.01; the value is parsed with
                                                        // MtConvert.StrToFloatCC and rounded to three
                                                        // decimals.
                                                        command2.Parameters["MAT_WEIGHT"].Value = Math.Round(MtConvert.StrToFloatCC(command2.Parameters["MAT_WEIGHT"].Value.ToString()) / 100, 3);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Filters by supplier, then by supplier number and material
                                    // key only when each is known; with neither known, any MATSUPP
                                    // row of the supplier matches.
                                    string valueIDMaterialInSupp = string.Empty;
                                    string commandMaterialInSupp = " SELECT MS_MAT_KEY FROM MATSUPP WHERE MS_SUPP_KEY = @FILTER_SUPP_KEY";
                                    if (!string.IsNullOrEmpty(valueInsert2))
                                        commandMaterialInSupp = commandMaterialInSupp + " AND MS_SUPP_NR = @FILTER_SUPP_NR";
                                    if (!string.IsNullOrEmpty(valueInsert4))
                                    {
                                        commandMaterialInSupp = commandMaterialInSupp + " AND MS_MAT_KEY = @FILTER_MAT_KEY";
                                    }
                                    // Runs on connection without transaction2, so it reads MATSUPP
                                    // as committed by the first phase.
                                    using (FbCommand command3 = new FbCommand(commandMaterialInSupp, connection))
                                    {
                                        command3.Parameters.AddWithValue("@FILTER_SUPP_KEY", suppKey);
                                        if (!string.IsNullOrEmpty(valueInsert2))
                                            command3.Parameters.AddWithValue("@FILTER_SUPP_NR", valueInsert2);
                                        if (!string.IsNullOrEmpty(valueInsert4))
                                            command3.Parameters.AddWithValue("@FILTER_MAT_KEY", valueInsert4);
                                        using (FbDataReader reader = command3.ExecuteReader())
                                        {
                                            // Only the first row is read; its value serves as an
                                            // existence check, because the UPDATE below reuses the
                                            // query text rather than this value.
                                            if (reader.Read())
                                            {
                                                valueIDMaterialInSupp = reader["MS_MAT_KEY"].ToString();

                                            }
                                            reader.Close();
                                        }
                                    }

                                    // Skips the update when the material has no MATSUPP record or
                                    // no MATERIALS field is mapped for this row.
                                    if (!string.IsNullOrEmpty(valueIDMaterialInSupp) && !string.IsNullOrEmpty(valueUpdateMaterials))
                                    {
                                        // The subquery text below contains the @FILTER_
                                        // placeholders, so the same filter values must also be
                                        // added to command2.
                                        command2.Parameters.AddWithValue("@FILTER_SUPP_KEY", suppKey);
                                        if (!string.IsNullOrEmpty(valueInsert2))
                                            command2.Parameters.AddWithValue("@FILTER_SUPP_NR", valueInsert2);
                                        if (!string.IsNullOrEmpty(valueInsert4))
                                            command2.Parameters.AddWithValue("@FILTER_MAT_KEY", valueInsert4);
                                        // Example: "UPDATE MATERIALS SET MAT_WEIGHT=@MAT_WEIGHT
                                        // WHERE MAT_KEY IN ( SELECT MS_MAT_KEY FROM MATSUPP WHERE
                                        // MS_SUPP_KEY = @FILTER_SUPP_KEY AND MS_SUPP_NR =
                                        // @FILTER_SUPP_NR)". Every material the subquery returns
                                        // is updated, not only the first one read above.
                                        command2.CommandText = "UPDATE MATERIALS SET " + valueUpdateMaterials + " WHERE MAT_KEY IN (" + commandMaterialInSupp + ")";
                                        command2.ExecuteNonQuery();
                                    }
                                    command2.Parameters.Clear();
                                    formProgress.progressBar1.Value += 1;
                                    Application.DoEvents();
                                }
                                // All MATERIALS updates are committed together after the last
                                // price row.
                                transaction2.Commit();
                            }
                            catch (SystemException ex)
                            {
                                // Rolls back every MATERIALS change of this call and marks the
                                // whole method as failed.
                                transaction2.Rollback();
                                result = false;
                                MessageBoxes.ShowErrorException(ex);
                            }
                            finally
                            {
                                connection2.Dispose();
                            }
                        }
                    }
                    connection.Dispose();
                }
                formProgress.Hide();


            }

            return result;
        }

        #endregion

        #region Import

        /// <summary>
        /// Returns false when the link table lacks a MATERIALS, MAT_KEY or MAT_DESC mapping, when
        /// the user cancels the prefix prompt or a confirmation, when a single selected material
        /// already exists, or when a material's transaction fails or writes no MATSUPP row. With
        /// several selected rows, existing keys are reported and skipped, and each material gets
        /// its own transaction. matKey ends up holding the key of the last row processed. With no
        /// selected rows the result is true and nothing is written.
        /// </summary>
        public bool ImportMaterial(string suppLinks, DataTable dtPriceAll, string suppKey,
                                            ref string matKey, VellavikGridView dgvPrice = null, DataGridView dgvMatOrder = null)
        {
            // Stays false unless the prefix step ends with OK.
            bool result = false;
            try
            {
                SettingsSuppLinks settings = new SettingsSuppLinks();
                settings.DataLine = new System.Collections.Generic.List<string>();
                DataTable dtGenerateSuppLinksTable = SuppLinksTable.GenerateSuppLinksTableMaterial(suppLinks);

                DataRow[] dataGenerateLink = dtGenerateSuppLinksTable.Select("Table = 'MATERIALS'");
                if (dataGenerateLink.Length == 0)
                {
                    return false;
                }

                // MAT_KEY and MAT_DESC mappings are required because their SuppField columns
                // supply the key and the description shown in the confirmation text.
                DataRow[] dataGenerateMatKeyRow = dtGenerateSuppLinksTable.Select("Table = 'MATERIALS' and Field = 'MAT_KEY'");
                DataRow[] dataGenerateMatDescRow = dtGenerateSuppLinksTable.Select("Table = 'MATERIALS' and Field = 'MAT_DESC'");

                if (dataGenerateMatKeyRow.Length == 0)
                {
                    return false;
                }

                if (dataGenerateMatDescRow.Length == 0)
                {
                    return false;
                }

                // The default prefix depends on the supplier key; for keys other than the first
                // hard-coded one the input box starts with this value and can change it through
                // the ref argument.
                string magerialPrefix = string.Empty;

                if (suppKey == "STARMAN")
                {
                    magerialPrefix = "ST_";
                }

                else if (suppKey == "SCH")
                {
                    magerialPrefix = "SCH_";
                }


                // Clone copies only the schema; rows are imported into both copies below.
                DataTable tempDataTableMatPrice = dtPriceAll.Clone();
                DataTable tempdataTablePriceAll = dtPriceAll.Clone();

                DialogResult result1;
                // One hard-coded supplier key skips the prefix prompt and keeps its default
                // prefix.
                if (suppKey == "STARMAN")
                {
                    result1 = DialogResult.OK;
                }
                else
                {
                    result1 = InputBox.Show(null, LangSupp.Data.LoadString("Msg.Prefix", "Predpona"), LangSupp.Data.LoadString("Msg.PrefixInput", "Vnesite predpono materiala"), ref magerialPrefix, false);
                }

                if (result1 == DialogResult.OK)
                {
                    result = true;
                    string dialogValue = LangSupp.Data.LoadString("Msg.ImportSelectMaterials", "Želite uvoziti izbrane materiale?");
                    // A full copy of the price list, used later to find every price line of a
                    // selected article.
                    foreach (DataRow row in dtPriceAll.Rows)
                        tempdataTablePriceAll.ImportRow(row);
                    // Selected rows of both grids are collected; each DataBoundItem is cast to
                    // DataRowView, so the grids have to be bound to a DataTable or DataView.
                    if (dgvPrice != null)
                    {
                        foreach (DataGridViewRow row in dgvPrice.Rows)
                        {
                            if (row.Selected)
                                tempDataTableMatPrice.ImportRow(((DataRowView)row.DataBoundItem).Row);
                        }
                    }
                    if (dgvMatOrder != null)
                    {
                        foreach (DataGridViewRow row in dgvMatOrder.Rows)
                        {
                            if (row.Selected)
                                tempDataTableMatPrice.ImportRow(((DataRowView)row.DataBoundItem).Row);
                        }
                    }

                    // Several selected rows get one confirmation for all; a single row is
                    // confirmed inside the loop with its key and description.
                    if (tempDataTableMatPrice.Rows.Count > 1)
                    {
                        if (MessageBoxes.ShowYesNo(dialogValue, false) == DialogResult.No)
                        {
                            return false;
                        }
                    }

                    foreach (DataRow row in tempDataTableMatPrice.Rows)
                    {
                        // The key and description come from the price columns named by the MAT_KEY
                        // and MAT_DESC mappings.
                        matKey = row[dataGenerateMatKeyRow[0]["SuppField"].ToString()].ToString();
                        string matDesc = row[dataGenerateMatDescRow[0]["SuppField"].ToString()].ToString();
                        dialogValue = LangSupp.Data.LoadString("Msg.ImportMaterial", "Želite uvoziti material") + " : " + matKey + Environment.NewLine + matDesc + " ?";

                        string matKeyOrg = matKey;
                        // Example: prefix "SCH_" and article "12/34" give "SCH_12_34"; the slash
                        // is replaced after prefixing, so a slash in the prefix is replaced too.
                        // matKeyOrg keeps the unprefixed article for finding its price lines.
                        matKey = magerialPrefix + matKey;
                        matKey = matKey.Replace("/", "_");

                        bool isBL = false;
                        string bLPrefix = string.Empty;
                        string unicaTable = string.Empty;
                        // For one hard-coded supplier key, when the price table has a Grupa
                        // column, a MATERIALS mapping for SuppField "Naziv 2" exists, its value in
                        // the row is exactly seven characters long, and grupa starts with "5." or
                        // "5,", the row is marked isBL and the key is rebuilt from the "BL_"
                        // prefix and a token Parse extracts from the "Naziv" value.
                        if (suppKey == "STARMAN")
                        {
                            if (tempDataTableMatPrice.Columns.Contains("Grupa"))
                            {
                                string grupa = row["Grupa"].ToString();
                                DataRow[] findCli60 = dtGenerateSuppLinksTable.Select("SuppField = 'Naziv 2' and Table = 'MATERIALS'");

                                if (findCli60.Length != 0)
                                {
                                    // The third item of the mapping row names the price column
                                    // holding the "Naziv 2" value.
                                    string Name2Key = findCli60[0].ItemArray[2].ToString();
                                    string Name2 = row[Name2Key].ToString();
                                    DataRow[] findNaziv = dtGenerateSuppLinksTable.Select("SuppField = 'Naziv' and Table = 'MATERIALS'");
                                    string NazivSmp = row[findNaziv[0].ItemArray[2].ToString()].ToString();
                                    if (Name2.Length == 7)
                                    {
                                        if (grupa.StartsWith("5.") || grupa.StartsWith("5,"))
                                        {
                                            unicaTable = NazivSmp.Parse(' ', 0);
                                            bLPrefix = "BL_";
                                            isBL = true;
                                        }
                                    }
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(unicaTable))
                        {
                            // Replace swaps every "ST_" in the key, not only the leading one, then
                            // appends a space and the token. Example: "ST_ABC" with token "T1"
                            // becomes "BL_ABC T1".
                            matKey = matKey.Replace("ST_", bLPrefix) + " " + unicaTable;
                        }

                        string supplierArticle = string.Empty;

                        // A single selection asks once more and aborts the whole import with false
                        // when the key already exists; with several selections an existing key is
                        // reported and only that row is skipped.
                        if (tempDataTableMatPrice.Rows.Count == 1)
                        {
                            if (MessageBoxes.ShowYesNo(dialogValue, false) == DialogResult.Yes)
                            {
                                // supplierArticle is the price column holding the supplier
                                // article, used below to select all price lines of that article.
                                supplierArticle = dataGenerateMatKeyRow[0]["SuppField"].ToString();
                                if (MATERIALS.Exist(matKey, null))
                                {
                                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.CodeMaterialAlreadyExist", "Šifra materiala že obstaja!"));
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            supplierArticle = dataGenerateMatKeyRow[0]["SuppField"].ToString();
                            if (MATERIALS.Exist(matKey, null))
                            {
                                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.CodeMaterialAlreadyExist", "Šifra materiala že obstaja!"));
                                continue;
                            }
                        }

                        TableSchema tableSchemaMATERIALS = new TableSchema("MATERIALS", "");
                        TableSchema tableSchemaMATSUPP = new TableSchema("MATSUPP", "");
                        DataTable dtPriceFields = null;

                        // dtPriceFields lists grid column headers; when both grids are given, the
                        // order grid's headers replace the price grid's. With neither grid there
                        // are no selected rows, so this point is not reached.
                        if (dgvPrice != null)
                        {
                            dtPriceFields = PriceFields(dgvPrice, null);
                        }
                        if (dgvMatOrder != null)
                        {
                            dtPriceFields = PriceFields(null, dgvMatOrder);
                        }

                        // One connection and one transaction per material, so a failure undoes
                        // only that material's MATERIALS and MATSUPP writes.
                        using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
                        {
                            using (FbCommand command = new FbCommand("", connection))
                            {
                                command.Connection.Open();
                                FbTransaction transaction;
                                transaction = command.Connection.BeginTransaction();
                                command.Transaction = transaction;
                                try
                                {


                                    // Holds the outcome of the last InsertMatSup call only; with
                                    // no matching price lines it stays false and the transaction
                                    // is rolled back with result false.
                                    bool insertMaterialSupp = false;

                                    string valueInsert1 = string.Empty;

                                    // Finds all price lines whose article equals the unprefixed
                                    // key; each writes the material again, so the last line's
                                    // values end up stored.
                                    foreach (DataRow dataRowTemp in tempdataTablePriceAll.Select("[" + supplierArticle + "] = '" + matKeyOrg + "'"))
                                    {
                                        command.Parameters.Clear();
                                        valueInsert1 = string.Empty;
                                        bool calcPrice = false;

                                        // Each MATERIALS mapping gives one column. When SuppField
                                        // names a grid column, the value comes from the price
                                        // line; otherwise the SuppField text itself is stored as a
                                        // constant, so a SuppField of "X" that is no column stores
                                        // "X".
                                        foreach (DataRow selectedRow in dtGenerateSuppLinksTable.Select("Table = 'MATERIALS'"))
                                        {
                                            string valueInsert = string.Empty;
                                            string article = string.Empty;

                                            DataRow[] foundDataRow = dtPriceFields.Select("Text = '" + selectedRow["SuppField"].ToString() + "'");
                                            if (foundDataRow.Length == 0)
                                            {
                                                article = selectedRow["SuppField"].ToString();
                                            }
                                            else
                                            {
                                                article = dataRowTemp[selectedRow["SuppField"].ToString()].ToString();
                                            }

                                            // MAT_KEY always takes the prefixed key, whatever the
                                            // price line holds.
                                            if (selectedRow["Field"].ToString() == "MAT_KEY")
                                            {
                                                article = matKey;
                                            }


                                            // Unit check on MAT_W_UN or MAT_O_UN, case-sensitive
                                            // here; calcPrice affects the weight only when the
                                            // unit mapping comes before MAT_WEIGHT in the link
                                            // table's row order.
                                            if (suppKey == "STARMAN")
                                            {
                                                if (selectedRow["Field"].ToString() == "MAT_W_UN" || selectedRow["Field"].ToString() == "MAT_O_UN")
                                                {
                                                    if (article == "CENT" || article == "CNT")
                                                    {
                                                        calcPrice = true;
                                                    }
                                                }
                                            }

                                            // valueInsert receives the column name
                                            // AddFiledWithValue chose for this mapping, or stays
                                            // empty when the mapping adds no column.
                                            SuppLinksTable.AddFiledWithValue(command, selectedRow["Field"].ToString(), article, tableSchemaMATERIALS
                                                                            , dtGenerateSuppLinksTable, SuppLinksTable.Table.Material, ref valueInsert,
                                                                            suppKey, "", true, isBL, matKey);

                                            // For a BL material the returned name
                                            // MAT_MANUF_KEY_TMP is listed as MAT_MANUF_KEY, so
                                            // both the column list and its VALUES placeholder use
                                            // MAT_MANUF_KEY.
                                            if (isBL && valueInsert == "MAT_MANUF_KEY_TMP")
                                            {
                                                valueInsert = "MAT_MANUF_KEY";
                                            }


                                            // Same scaling as in UpdatePrice: with calcPrice set,
                                            // the weight is divided by 100 and rounded to three
                                            // decimals.
                                            if (selectedRow["Field"].ToString() == "MAT_WEIGHT")
                                            {
                                                if (calcPrice)
                                                {
                                                    if (command.Parameters.Contains("MAT_WEIGHT"))
                                                    {
                                                        command.Parameters["MAT_WEIGHT"].Value = Math.Round(MtConvert.StrToFloatCC(command.Parameters["MAT_WEIGHT"].Value.ToString()) / 100, 3);
                                                    }
                                                }
                                            }
                                            if (!string.IsNullOrEmpty(valueInsert))
                                            {
                                                if (string.IsNullOrEmpty(valueInsert1))
                                                {
                                                    valueInsert1 = valueInsert;
                                                }
                                                else
                                                {
                                                    valueInsert1 = valueInsert1 + "," + valueInsert;
                                                }
                                            }
                                        }


                                        // string.Join with a single string returns it unchanged.
                                        // Example: "MAT_KEY,MAT_DESC" gives "UPDATE OR INSERT INTO
                                        // MATERIALS ( MAT_KEY,MAT_DESC ) VALUES (
                                        // @MAT_KEY,@MAT_DESC )MATCHING (MAT_KEY)", which in
                                        // Firebird updates the row with that MAT_KEY or inserts it
                                        // when absent.
                                        string commandText1 = "UPDATE OR INSERT INTO MATERIALS ( " + string.Join(",", valueInsert1) + " )";
                                        string commandText2 = " VALUES ( @" + string.Join(",", valueInsert1).Replace(",", ",@") + " )";
                                        string commandText3 = "MATCHING (MAT_KEY)";
                                        command.CommandText = commandText1 + commandText2 + commandText3;
                                        command.ExecuteNonQuery();

                                        // The MATSUPP row is written on the same connection and
                                        // transaction, so it commits or rolls back together with
                                        // the material.
                                        insertMaterialSupp = InsertMatSup(dtGenerateSuppLinksTable, tableSchemaMATSUPP, dataRowTemp
                                                                , matKey, connection, transaction, suppKey, dtPriceFields);
                                    }

                                    // Commits only when the last MATSUPP write reported success.
                                    if (insertMaterialSupp)
                                        transaction.Commit();
                                    else
                                    {
                                        result = false;
                                        transaction.Rollback();
                                    }
                                }
                                catch (SystemException ex)
                                {
                                    // Rolls back this material only; the loop then goes on with
                                    // the next selected row.
                                    transaction.Rollback();
                                    result = false;
                                    MessageBoxes.ShowErrorException(ex);
                                }
                                finally
                                {
                                    connection.Dispose();
                                }
                            }
                        }
                    }



                }
            }
            catch (SystemException ex)
            {
                // Catches errors outside the per-material transactions, such as a missing price
                // column in the key lookup.
                result = false;
                MessageBoxes.ShowErrorException(ex);
            }
            return result;

        }

        #endregion

        #region InsertMatSup

        /// <summary>
        /// Builds one UPDATE OR INSERT into MATSUPP for a price row from the MATSUPP mappings,
        /// adding MS_MAT_KEY and MS_SUPP_KEY when no mapping supplied them. It runs in the caller's
        /// transaction and never commits or rolls back; on error it shows the message and returns
        /// false, leaving that choice to the caller.
        /// </summary>
        public bool InsertMatSup(DataTable dataTable, TableSchema tableSchemaMATSUPP,
                                    DataRow row,string matKey, FbConnection connect, FbTransaction trans, string msSuppKey,
                                    DataTable priceFieldDataTable)
        {
            bool result = true;   
            using (FbCommand command = new FbCommand("", connect))
            {
                // The connection is opened only when closed; ImportMaterial passes one that is
                // already open with a transaction started on it.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }
                command.Transaction = trans;

                try
                {
                    command.Parameters.Clear();
                    string valueInsert = string.Empty;

                    foreach (DataRow selectedRow in dataTable.Select("Table = 'MATSUPP'"))
                    {
                        string valueInsert2 = string.Empty;
                        string article = string.Empty;

                        // Same rule as for MATERIALS: a SuppField that matches a grid header is
                        // read from the row, any other SuppField is used as a literal value.
                        DataRow[] foundDataRow = priceFieldDataTable.Select("Text = '" + selectedRow["SuppField"].ToString() + "'");
                        if (foundDataRow.Length == 0)
                        {
                            article = selectedRow["SuppField"].ToString();
                        }
                        else
                        {
                            article = row[selectedRow["SuppField"].ToString()].ToString();
                        }

                        // MS_MAT_KEY always takes the material key passed in, linking the row to
                        // the material just written.
                        if (selectedRow["Field"].ToString() == "MS_MAT_KEY")
                        {
                            article = matKey;
                        }

                        SuppLinksTable.AddFiledWithValue(command, selectedRow["Field"].ToString(), article, tableSchemaMATSUPP
                                                        , dataTable, SuppLinksTable.Table.MatSupp, ref valueInsert2,
                                                        msSuppKey, "", true);

                        // Collects the returned column names into a comma-separated list, e.g.
                        // "MS_SUPP_NR,MS_PRICE".
                        if (!string.IsNullOrEmpty(valueInsert2))
                        {
                            if (string.IsNullOrEmpty(valueInsert))
                            {
                                valueInsert = valueInsert2;
                            }
                            else
                            {
                                valueInsert = valueInsert + "," + valueInsert2;
                            }
                        }
                    }
                    // The key columns are added with a leading comma and as VarChar of length 25
                    // when no mapping produced a parameter for them.
                    if (!command.Parameters.Contains("MS_MAT_KEY"))
                    {
                        command.Parameters.Add("MS_MAT_KEY", FbDbType.VarChar, 25).Value = matKey;
                        valueInsert = valueInsert + ",MS_MAT_KEY";
                    }
                    if (!command.Parameters.Contains("MS_SUPP_KEY"))
                    {
                        command.Parameters.Add("MS_SUPP_KEY", FbDbType.VarChar, 25).Value = msSuppKey;
                        valueInsert = valueInsert + ",MS_SUPP_KEY";
                    }

                    string commandText1 = " UPDATE OR INSERT INTO MATSUPP ( " + string.Join(",", valueInsert) + " )";
                    string commandText2 = " VALUES ( @" + string.Join(",", valueInsert).Replace(",", ",@") + " )";
                    // A row with the same material, supplier and supplier number is updated; any
                    // other combination inserts a new row.
                    string commandText3 = " MATCHING (MS_MAT_KEY, MS_SUPP_KEY, MS_SUPP_NR)";

                    command.CommandText = commandText1 + commandText2 + commandText3;
                    command.ExecuteNonQuery();
                    // Clears the parameters after the write, as the other writers in this class
                    // do.
                    command.Parameters.Clear();

                    Application.DoEvents();
                }
                catch (SystemException ex)
                {
                    result = false;
                    MessageBoxes.ShowError(ex.Message);
                }
                
            }
            return result;
        }

        #endregion



        #region Other

        /// <summary>
        /// Returns every MATSUPP row of one supplier as a typed table. Numeric columns go through
        /// MtConvert; text columns use ToString, which turns a database NULL into an empty string;
        /// MS_DATE keeps NULL as DBNull.
        /// </summary>
        DataTable GetMatSupp(string suppKey)
        {

            DataTable returnDataTable = new DataTable();
            // Fixed column types give the joined table in UpdatePrice a string MS_SUPP_NR, which
            // its Field<string> join condition reads.
            returnDataTable.Columns.Add("MS_ID", System.Type.GetType("System.Int32"));
            returnDataTable.Columns.Add("MS_MAT_KEY", System.Type.GetType("System.String"));
            returnDataTable.Columns.Add("MS_SUPP_KEY", System.Type.GetType("System.String"));
            returnDataTable.Columns.Add("MS_SUPP_NR", System.Type.GetType("System.String"));
            returnDataTable.Columns.Add("MS_MAT_DESC", System.Type.GetType("System.String"));
            returnDataTable.Columns.Add("MS_PRICE", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_PRICE_CALC", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_DATE", System.Type.GetType("System.DateTime"));
            returnDataTable.Columns.Add("MS_DISCOUNT", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_DISCOUNT_2", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_DISCOUNT_3", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_DISCOUNT_4", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_FACT", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_O_UN", System.Type.GetType("System.String"));
            returnDataTable.Columns.Add("MS_ADDCHGP", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_SUPP_COST", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_F_LEN", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_F_WID", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_F_THK", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_SUPPCO_ID", System.Type.GetType("System.Int32"));
            returnDataTable.Columns.Add("MS_CONT_ID", System.Type.GetType("System.Int32"));
            returnDataTable.Columns.Add("MS_SUPP_NR2", System.Type.GetType("System.String"));
            returnDataTable.Columns.Add("MS_PRICE_DISC", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_PRICE_WU", System.Type.GetType("System.Decimal"));
            returnDataTable.Columns.Add("MS_PRICE_DISC_WU", System.Type.GetType("System.Decimal"));
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                // Selects all columns, but only those named below are copied into the result.
                using (FbCommand cmd = new FbCommand("SELECT * FROM MATSUPP WHERE MS_SUPP_KEY = @MS_SUPP_KEY", conn))
                {
                    cmd.Parameters.AddWithValue("@MS_SUPP_KEY", suppKey);
                    using (FbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            DataRow row = returnDataTable.NewRow();
                            row["MS_ID"] = MtConvert.StrToInt(reader["MS_ID"].ToString());
                            row["MS_MAT_KEY"] = reader["MS_MAT_KEY"].ToString();
                            row["MS_SUPP_KEY"] = reader["MS_SUPP_KEY"].ToString();
                            row["MS_SUPP_NR"] = reader["MS_SUPP_NR"].ToString();
                            row["MS_MAT_DESC"] = reader["MS_MAT_DESC"].ToString();
                            row["MS_PRICE"] = MtConvert.StrToFloatCC(reader["MS_PRICE"].ToString());
                            row["MS_PRICE_CALC"] = MtConvert.StrToFloatCC(reader["MS_PRICE_CALC"].ToString());
                            // Only the date column keeps NULL; the others always receive a
                            // converted value.
                            row["MS_DATE"] = reader["MS_DATE"] == DBNull.Value ? DBNull.Value : Convert.ToDateTime(reader["MS_DATE"].ToString());
                            row["MS_DISCOUNT"] = MtConvert.StrToFloatCC(reader["MS_DISCOUNT"].ToString());
                            row["MS_DISCOUNT_2"] = MtConvert.StrToFloatCC(reader["MS_DISCOUNT_2"].ToString());
                            row["MS_DISCOUNT_3"] = MtConvert.StrToFloatCC(reader["MS_DISCOUNT_3"].ToString());
                            row["MS_DISCOUNT_4"] = MtConvert.StrToFloatCC(reader["MS_DISCOUNT_4"].ToString());
                            row["MS_FACT"] = MtConvert.StrToFloatCC(reader["MS_FACT"].ToString());
                            row["MS_O_UN"] = reader["MS_O_UN"].ToString();
                            row["MS_ADDCHGP"] = MtConvert.StrToFloatCC(reader["MS_ADDCHGP"].ToString());
                            row["MS_SUPP_COST"] = MtConvert.StrToFloatCC(reader["MS_SUPP_COST"].ToString());
                            row["MS_F_LEN"] = MtConvert.StrToFloatCC(reader["MS_F_LEN"].ToString());
                            row["MS_F_WID"] = MtConvert.StrToFloatCC(reader["MS_F_WID"].ToString());
                            row["MS_F_THK"] = MtConvert.StrToFloatCC(reader["MS_F_THK"].ToString());
                            row["MS_SUPPCO_ID"] = MtConvert.StrToInt(reader["MS_SUPPCO_ID"].ToString());
                            row["MS_CONT_ID"] = MtConvert.StrToInt(reader["MS_CONT_ID"].ToString());
                            row["MS_SUPP_NR2"] = reader["MS_SUPP_NR2"].ToString();
                            row["MS_PRICE_DISC"] = MtConvert.StrToFloatCC(reader["MS_PRICE_DISC"].ToString());
                            row["MS_PRICE_WU"] = MtConvert.StrToFloatCC(reader["MS_PRICE_WU"].ToString());
                            row["MS_PRICE_DISC_WU"] = MtConvert.StrToFloatCC(reader["MS_PRICE_DISC_WU"].ToString());
                            returnDataTable.Rows.Add(row);
                        }
                        reader.Close();
                    }
                }
                conn.Dispose();
            }

            return returnDataTable;
        }

        /// <summary>
        /// Nested-loop inner join: each t1 row is paired with every t2 row for which all joinOn
        /// conditions hold, so the cost grows with the product of both row counts. With no
        /// conditions given, All returns true and every pair is kept.
        /// </summary>
        DataTable JoinDataTables(DataTable t1, DataTable t2, params Func<DataRow, DataRow, bool>[] joinOn)
        {
            DataTable result = new DataTable();
            foreach (DataColumn col in t1.Columns)
            {
                // The string indexer of DataColumnCollection returns null for an absent name, so a
                // column present in both tables is added once, with t1's type.
                if (result.Columns[col.ColumnName] == null)
                    result.Columns.Add(col.ColumnName, col.DataType);
            }
            foreach (DataColumn col in t2.Columns)
            {
                if (result.Columns[col.ColumnName] == null)
                    result.Columns.Add(col.ColumnName, col.DataType);
            }

            foreach (DataRow row1 in t1.Rows)
            {
                foreach (DataRow row2 in t2.AsEnumerable().Where(row2 => joinOn.All(joinFunction => joinFunction(row1, row2))))
                {
                    DataRow newRow = result.NewRow();
                    foreach (DataColumn col1 in t1.Columns)
                    {
                        newRow[col1.ColumnName] = row1[col1.ColumnName];
                    }
                    // t2 values are copied after t1 values, so in a shared column the t2 value
                    // wins. Example: if both tables have MS_PRICE, the joined row holds the
                    // MATSUPP price.
                    foreach (DataColumn col2 in t2.Columns)
                    {
                        newRow[col2.ColumnName] = row2[col2.ColumnName];
                    }

                    result.Rows.Add(newRow);
                }
            }
            return result;
        }



        /// <summary>
        /// Returns a Value/Text table holding each grid column header in both fields;
        /// ImportMaterial and InsertMatSup match a SuppField against Text to decide whether it
        /// names a column. Headers of both grids are appended in order, and duplicates are kept.
        /// </summary>
        public DataTable PriceFields(VellavikGridView dgvPrice = null, DataGridView dgvMatOrder = null)
        {
            DataTable returnTable = new DataTable();
            returnTable.Columns.Add(new DataColumn("Value", typeof(string)));
            returnTable.Columns.Add(new DataColumn("Text", typeof(string)));

            DataRow row;

            if (dgvPrice != null)
            {
                foreach (DataGridViewColumn col in dgvPrice.Columns)
                {
                    row = returnTable.NewRow();
                    row["Value"] = col.HeaderText;
                    row["Text"] = col.HeaderText;
                    returnTable.Rows.Add(row);
                }
            }

            if (dgvMatOrder != null)
            {
                foreach (DataGridViewColumn col in dgvMatOrder.Columns)
                {
                    row = returnTable.NewRow();
                    row["Value"] = col.HeaderText;
                    row["Text"] = col.HeaderText;
                    returnTable.Rows.Add(row);
                }
            }

            return returnTable;
        }

        #endregion
    }
}
