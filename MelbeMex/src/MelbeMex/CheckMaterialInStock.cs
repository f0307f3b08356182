/*
 * Finds materials that appear on this year's document lines but have no MATSTOCK row, inserts a
 * bare row for each, and writes lists of what it found to text files in the system temp folder.
 * CheckMaterials gathers distinct material keys from three document queries and all MATSTOCK keys
 * over one connection. Prepare then clears the old files, writes both lists and passes each
 * missing key to PrepareInsertStatement, which appends to the log files and inserts the row on a
 * connection of its own.
 */
using System;
using System.Collections.Generic;
using MelbeMex;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace MelbeMex
{
    public static class CheckMaterialInStock
    {
        /// <summary>
        /// Iz baze naloži vse materiale iz dokumentov tekočega leta in materiale, ki še ne obstajajo
        /// v skladiščnici, vnese v skladiščnico ter izpiše v datoteke
        /// 
        /// Uporaba
        /// --------
        ///  MTdata.CheckMaterialInStock.CheckMaterials();
        /// 
        ///     Vsi materiali se izpišejo v MaterialList.txt
        ///     Vsi materiali skladiščnice se izpišejo v StockList.txt
        ///     Materiali, ki ne obstajajo v skladiščnici, se izpišejo v StockCandidateList.txt, insert stavki pa v InsertStock.txt
        /// </summary>
        public static void CheckMaterials()
        {
            // The year is concatenated into all three document queries, so only documents dated in
            // that year are looked at.
            int year = Global.SettingsData.MatCommCalcYear;
            FbConnection connect = new FbConnection(Global.DB.ConnectionString);

            List<string> materialList = new List<string>();
            List<string> stockList = new List<string>();

            try
            {
                connect.Open();

                // Receipts count only in the Potrjen_dokument status, while transfers below also
                // count with Razknjizen_dokument.
                FbCommand command = new FbCommand(
                                                  " SELECT DISTINCT MDL_MAT_KEY " +
                                                  " FROM MATERIALDOC " +
                                                  " INNER JOIN MATERIALDOCLINE ON" +
                                                  "(MATERIALDOC.MD_ID = MATERIALDOCLINE.MDL_MD_ID) AND " +
                                                  " MD_TYPE = " + (int)SettingsData.DocNumberTypes.Prevzemnica + " AND " +
                                                  " MDL_MAT_KEY IS NOT NULL AND " +
                                                  " MD_STATUS IN (" + (int)SettingsData.MatDocStat.Potrjen_dokument + ") AND " +
                                                  " EXTRACT(YEAR from MD_DATE) = " + year,
                                                  connect);

                using (FbDataReader data = command.ExecuteReader())
                {
                    while (data.Read())
                    {
                        materialList.Add(data["MDL_MAT_KEY"].ToString());
                    }
                    data.Close();
                }

                command.Dispose();

                // The same command variable is reused, and each previous command is disposed
                // before the next one is created.
                command = new FbCommand(
                                                  " SELECT DISTINCT MDL_MAT_KEY " +
                                                  " FROM MATERIALDOC " +
                                                  " INNER JOIN MATERIALDOCLINE ON" +
                                                  "(MATERIALDOC.MD_ID = MATERIALDOCLINE.MDL_MD_ID) AND " +
                                                  " MD_TYPE = " + (int)SettingsData.DocNumberTypes.Premestitev + " AND " +
                                                  " MDL_MAT_KEY IS NOT NULL AND " +
                                                  " MD_STATUS IN (" +
                                                  (int)SettingsData.MatDocStat.Potrjen_dokument + ", " +
                                                  (int)SettingsData.MatDocStat.Razknjizen_dokument + ") AND " +
                                                  " EXTRACT(YEAR from MD_DATE) = " + year,
                                                  connect);

                using (FbDataReader data = command.ExecuteReader())
                {
                    while (data.Read())
                    {
                        // Contains keeps a key found by an earlier query from being listed twice;
                        // it is a linear search over the list built so far.
                        if (!materialList.Contains(data["MDL_MAT_KEY"].ToString()))
                            materialList.Add(data["MDL_MAT_KEY"].ToString());
                    }
                    data.Close();
                }

                command.Dispose();

                // Issues, like receipts, count only in the Potrjen_dokument status.
                command = new FbCommand(
                                                  " SELECT DISTINCT MDL_MAT_KEY " +
                                                  " FROM MATERIALDOC " +
                                                  " INNER JOIN MATERIALDOCLINE ON" +
                                                  "(MATERIALDOC.MD_ID = MATERIALDOCLINE.MDL_MD_ID) AND " +
                                                  " MD_TYPE = " + (int)SettingsData.DocNumberTypes.Razknjizba + " AND " +
                                                  " MDL_MAT_KEY IS NOT NULL AND " +
                                                  " MD_STATUS IN (" + (int)SettingsData.MatDocStat.Potrjen_dokument + ") AND " +
                                                  " EXTRACT(YEAR from MD_DATE) = " + year,
                                                  connect);

                using (FbDataReader data = command.ExecuteReader())
                {
                    while (data.Read())
                    {
                        if (!materialList.Contains(data["MDL_MAT_KEY"].ToString()))
                            materialList.Add(data["MDL_MAT_KEY"].ToString());
                    }
                    data.Close();
                }

                command.Dispose();

                // Every existing stock key is loaded regardless of year, and the materials found
                // above are compared against this list.
                command = new FbCommand(
                                                  "SELECT DISTINCT MST_MAT_KEY " +
                                                  "FROM MATSTOCK",
                                                  connect);

                using (FbDataReader data = command.ExecuteReader())
                {
                    while (data.Read())
                    {
                        stockList.Add(data["MST_MAT_KEY"].ToString());
                    }
                    data.Close();
                }

                command.Dispose();
            }
            catch (SystemException se)
            {
                // The error is shown and swallowed; keys already collected stay in the lists and
                // are still passed on below if both lists are non-empty.
                MessageBoxes.ShowErrorException(se);
            }

            finally
            {
                connect.Dispose();
            }

            // Both lists must hold something, so with an empty MATSTOCK table no materials are
            // inserted at all.
            if (materialList.Count > 0 && stockList.Count > 0)
                Prepare(materialList, stockList);
        }

        /// <summary>
        /// Primerja naložene materuiale iz baze in skladiščnico.
        /// Ustvari datoteke v protemp področju.
        /// </summary>
        private static void Prepare(List<string> materialList, List<string> stockList)
        {
            try
            {
                string tmpPath = Path.GetTempPath();

                // The old files are deleted first because PrepareInsertStatement appends, and
                // otherwise results from earlier runs would pile up.
                if (File.Exists(Path.Combine(tmpPath, "MaterialList.txt")))
                    File.Delete(Path.Combine(tmpPath, "MaterialList.txt"));

                if (File.Exists(Path.Combine(tmpPath, "StockList.txt")))
                    File.Delete(Path.Combine(tmpPath, "StockList.txt"));

                if (File.Exists(Path.Combine(tmpPath, "StockCandidateList.txt")))
                    File.Delete(Path.Combine(tmpPath, "StockCandidateList.txt"));

                if (File.Exists(Path.Combine(tmpPath, "InsertStock.txt")))
                    File.Delete(Path.Combine(tmpPath, "InsertStock.txt"));

                using (TextWriter tw = new StreamWriter(Path.Combine(tmpPath, "MaterialList.txt")))
                {
                    foreach (String s in materialList)
                    { tw.WriteLine(s); }
                }

                using (TextWriter tw = new StreamWriter(Path.Combine(tmpPath, "StockList.txt")))
                {
                    foreach (String s in stockList)
                    { tw.WriteLine(s); }
                }

                // Each material is looked up in the stock list by linear search, and only keys
                // missing from it get a new row.
                foreach (string material in materialList)
                {
                    if (!stockList.Contains(material))
                        PrepareInsertStatement(material);
                }
            }
            catch (SystemException se)
            {
                // A failure stops the remaining inserts, while rows already inserted for earlier
                // materials stay in the table.
                MessageBoxes.ShowErrorException(se);
            }
        }

        /// <summary>
        /// Izvede statemetn vnosa materila ki ne obstaja v skladiščnici
        /// Izpise v datoteko
        /// </summary>
        /// <param name="material"></param>
        private static void PrepareInsertStatement(string material)
        {
            // This statement text is only written to the log file; the row itself is inserted
            // below through a parameter.
            string insert = "INSERT INTO MATSTOCK(MST_MAT_KEY) VALUES('" + material + "')";
            string templPath = System.IO.Path.GetTempPath();

            // Appending plus the extra newline leaves a blank line after every entry in both
            // files.
            using (TextWriter tw = new StreamWriter(Path.Combine(templPath, "InsertStock.txt"), true))
            { tw.WriteLine(insert + Environment.NewLine); }

            using (TextWriter tw = new StreamWriter(Path.Combine(templPath, "StockCandidateList.txt"), true))
            { tw.WriteLine(material + Environment.NewLine); }

            CollectionParametersSql pars = new CollectionParametersSql();
            pars.Add(new ParametriSql("MST_MAT_KEY", material));

            // Each missing material opens and closes its own connection for its single insert.
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                SqlFunc.ExecuteCmdSqlWithConnect("INSERT INTO MATSTOCK(MST_MAT_KEY) VALUES(@MST_MAT_KEY)", pars, connect);
            }
        }
    }
}
