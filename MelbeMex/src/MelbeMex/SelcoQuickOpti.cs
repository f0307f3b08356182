/*
 * Exports cut lists as XML files, one or more per distinct MAT1_KEY. The WHERE clause of the
 * caller's statement is reused to find the material keys. For each key, the statement is rerun
 * with its "AND 2=2" marker turned into a MAT1_KEY filter. The resulting rows are split into
 * batches of ExpSplitFileLimit, and each batch becomes a CutList with one fixed-size board,
 * written to a file named after the material and batch number. The written paths are gathered and
 * listed in an info message, and a SystemException is shown as an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    public static class SelcoQuickOpti
    {
        public static void Export(ExportHelper.ExportSettings exportSettings, string statement, string filePath,
            long sessionId, IDictionary<string, object> parameters)
        {
            try
            {
                var dt = new DataTable();

                var destFilesList = String.Empty;

                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    // Takes the last (Length − index of the first "WHERE") characters, i.e. the
                    // text from WHERE to the end; a 100-character statement with WHERE at 40 gives
                    // its last 60 characters.
                    var whereClause = ExportHelper.RightString(statement, statement.Length - statement.ToUpper().IndexOf("WHERE"));
                    // Drops any GROUP BY tail so the clause can be appended to the DISTINCT query
                    // below.
                    if (whereClause.ToUpper().IndexOf("GROUP") > 0)
                        whereClause = whereClause.Substring(0, whereClause.ToUpper().IndexOf("GROUP"));

                    var sDir = Path.GetDirectoryName(filePath);
                    var sFName = Path.GetFileNameWithoutExtension(filePath);

                    con.Open();

                    // The same where clause and parameters run against this LISTELEMENTS/MATERIALS
                    // join, so the clause may only refer to columns that this join can reach.
                    var query = " SELECT DISTINCT MAT1_KEY AS MAT1_KEY " +
                                " FROM LISTELEMENTS " +
                                " LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = LISTELEMENTS.MAT1_KEY " + whereClause;

                    using (FbCommand command = new FbCommand(query, con))
                    using (var reader = ExportHelper.AddParameters(command, parameters).ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The table is cleared for each material so that rows from the
                            // previous key are not exported again.
                            dt.Clear();

                            // Without the "AND 2=2" marker in the statement no material filter is
                            // inserted, and each key would load the full result.
                            var querynew = statement.Replace("AND 2=2",
                                "AND MAT1_KEY = @MAT1_KEY");

                            var matno = reader["MAT1_KEY"].ToString();

                            var materialRows = new List<DataRow>();

                            // This second command runs on the same connection while the outer
                            // reader over material keys is still open.
                            using (FbCommand cmd = new FbCommand(querynew, con))
                            {
                                cmd.Parameters.AddWithValue("@MAT1_KEY", matno);
                                ExportHelper.AddParameters(cmd, parameters);
                                using (var read = cmd.ExecuteReader())
                                {
                                    dt.Load(read);
                                    read.Close();
                                }
                                foreach (DataRow row in dt.Rows)
                                    materialRows.Add(row);

                                var batchnr = 1;
                                // batchnr numbers the files of one material, starting at 1 for its
                                // first batch.
                                foreach (List<DataRow> batch in materialRows.Partition(exportSettings.ExpSplitFileLimit))
                                {
                                    // Part numbering restarts in every batch, so each file has ids
                                    // P1, P2, … and matching Code values.
                                    var i = 1;
                                    var parts = new List<CutListPart>();
                                    CutList cutList = new CutList();
                                    cutList.NBoards = 1;
                                    cutList.NParts = batch.Count;
                                    foreach (var row in batch)
                                    {
                                        var l = row["LEN_BR"].ToString();
                                        var w = row["WID_BR"].ToString();
                                        var thick = Data.ReadString("MATERIALS", "MAT_DESC2", row["MAT1_KEY"].ToString());
                                        var grain = Data.ReadInteger("MATERIALS", "MAT_ROT", row["MAT1_KEY"].ToString());

                                        var part = new CutListPart();
                                        part.id = "P" + i;
                                        // Convert.ToDecimal on the text uses the current culture
                                        // to read LEN_BR, WID_BR and QTY.
                                        part.L = Convert.ToDecimal(l);
                                        part.W = Convert.ToDecimal(w);
                                        part.qMin = Convert.ToDecimal(row["QTY"].ToString());
                                        part.Code = i;
                                        part.MatNo = 0; 
                                        // MAT_ROT 1 maps to grain 0, and any other value,
                                        // including 0, maps to grain 1.
                                        part.Grain = grain == 1 ? (byte)0 : (byte)1;
                                        // IDesc joins the distinct POS_KEY list and the sorted ID
                                        // list with "-".
                                        part.IDesc = row["POS_KEY"].ToString().DistinctList(',', true) + "-" + row["ID"].ToString().SortListOfIntegers(',');
                                        part.IIDesc = row["EL_DESC"].ToString().DistinctList(',', false);

                                        parts.Add(part);
                                        i++;
                                    }

                                    // Thickness comes from the outer reader's key, which equals
                                    // matno for every row in this batch.
                                    var thickness = Data.ReadDecimal("MATERIALS", "MAT_THICK", reader["MAT1_KEY"].ToString());
                                    cutList.Part = parts.ToArray();

                                    // Every file gets a single board B1 with fixed length, width
                                    // and trims; only its thickness depends on the material.
                                    var board = new CutListBoard();
                                    board.id = "B1";
                                    board.L = 2800;
                                    board.W = 2070;
                                    board.Thickness = thickness;
                                    board.TTrim = 15;
                                    board.LTrim = 15;
                                    board.MatNo = 0;

                                    cutList.Board = board;

                                    // E.g. directory "C:\out", file "list", hyphen "_" and key
                                    // "M12" give "C:\out\list_M12", then "C:\out\list_M12_2" for
                                    // the second batch, before the export extension is applied.
                                    var fPath = Path.Combine(sDir, sFName + exportSettings.ExportFnameHyphen + matno);
                                    if (batchnr > 1)
                                        fPath = fPath + "_" + batchnr;
                                    fPath = Path.ChangeExtension(fPath, exportSettings.ExportExtension);

                                    // Paths are collected one per line for the final message.
                                    if (String.IsNullOrEmpty(destFilesList))
                                    {
                                        destFilesList = fPath;
                                    }
                                    else
                                    {
                                        destFilesList = destFilesList + Environment.NewLine + fPath;
                                    }

                                    XmlSettings.WriteToXmlFile(fPath, cutList);
                                    batchnr++;
                                }
                            }
                        }

                        reader.Close();
                    }

                    con.Dispose();
                }

                // Reached only when no exception occurred, so the message lists every file
                // written.
                MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.SuccessfulCreateFiles", "Uspešno ustvarjene datoteke:") + Environment.NewLine + destFilesList);
            }
            catch (SystemException ex)
            {
                // Files written before the exception stay on disk, and no list of them is shown.
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
