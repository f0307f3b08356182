/*
 * Exports every material row, joined with its material type, from the Firebird database into a
 * Material.dat text file laid out as INI-style sections. Export decides whether the file may be
 * written. CreateFile opens the connection, drives a progress form and writes one section per
 * material, and DataLine turns the current reader row into key=value lines. For each row, DataLine
 * also calls GetMatConti and GetMATKTMKM3, which run their own parameterized queries on the same
 * open connection while the outer reader is still positioned on that row, so each material costs
 * two extra queries.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MelbeMex
{
    public static class ExportMaterials
    {
        /// <summary>
        /// path is the target folder, and the file name is fixed. Declining the overwrite prompt
        /// returns without writing anything. Any SystemException from the prompt, the delete or the
        /// export is shown to the user instead of being rethrown.
        /// </summary>
        public static void Export(string path)
        {
            try
            {
                string filePath = Path.Combine(path, "Material.dat");
                if (File.Exists(filePath))
                {
                    DialogResult dr = MessageBoxes.ShowYesNo(LangSupp.Data.LoadString("Msg.FileMaterialDatExist", "Datoteka Material.dat že obstaja. Ali jo želite prepisati?"), false);
                    if (dr == DialogResult.Yes)
                    {
                        // The file is deleted first because CreateFile opens its writer in append
                        // mode; without the delete, the new export would be added after the old
                        // contents.
                        File.Delete(filePath);
                        CreateFile(filePath);
                    }
                }
                else CreateFile(filePath);                
            }
            catch (SystemException ee)
            {
                MessageBoxes.ShowErrorException(ee);
            }            
        }

        private static void CreateFile(string fileName)
        {
            // The progress form lives for the whole export and is disposed even when an error is
            // caught below.
            using (FormProgress f = new FormProgress())
            {
                try
                {
                    using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
                    {
                        connect.Open();

                        // Encoding.Default writes in the system's default code page. Append mode
                        // is why Export removes an existing file before calling here.
                        using (StreamWriter writer = new StreamWriter(fileName, true, Encoding.Default))
                        {
                            // The progress maximum comes from Data.Count over the same table and
                            // join as the query below, so each Increment matches one written row.
                            f.Init(Data.Count("MATERIALS",
                                                    connect, 
                                                    null,
                                                    "LEFT OUTER JOIN MATART ON(MATERIALS.MAT_ART1 = MATART.MA_ID)"));
                            f.Show(false, true);

                            using (FbCommand command = new FbCommand(" SELECT * FROM MATERIALS " +
                                                                     " LEFT OUTER JOIN MATART ON(MATERIALS.MAT_ART1 = MATART.MA_ID) ",
                                                                     connect))
                            {
                                using (FbDataReader reader = command.ExecuteReader())
                                {
                                    // Each row produces a bracketed section header from MAT_KEY
                                    // followed by its DataLine block. DataLine already ends every
                                    // entry with a newline and WriteLine adds one more, so a blank
                                    // line separates sections, e.g. [M1], Sifra2=..., ...,
                                    // GridKTM=..., blank line, [M2].
                                    while (reader.Read())
                                    {
                                        string keyStr = string.Empty;
                                        keyStr = "[" + reader["MAT_KEY"].ToString() + "]";
                                        writer.WriteLine(keyStr);

                                        string strData = string.Empty;
                                        strData = DataLine(reader, connect);

                                        writer.WriteLine(strData);
                                        
                                        f.Increment();
                                    }
                                }
                                writer.Flush();
                                writer.Close();
                            }
                        }

                        connect.Dispose();
                        // The completion message is reached only after every row was written; an
                        // exception skips it and goes to the error box instead.
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EndExport", "Izvoz je končan!"));
                    }                   
                }
                catch (SystemException ee)
                {
                    MessageBoxes.ShowErrorException(ee);
                }
            }            
        }

        /// <summary>
        /// Builds the body of one material section as fixed-order key=value lines, each ending in
        /// Environment.NewLine, the last one included. Text columns are copied with ToString, so a
        /// database NULL becomes an empty value. Numeric columns are parsed with StrToFloatCC and
        /// reformatted with FormatUni: 4 decimals for weight and price, 3 for conversion factor and
        /// remainder, and FormatUni's default elsewhere. reader must be on a row of the
        /// MATERIALS/MATART join, and connect must stay open for the two lookups at the end.
        /// </summary>
        public static string DataLine(FbDataReader reader, FbConnection connect)
        {
            string dataLine = string.Empty;
            dataLine = "Sifra2=" + reader["MAT_KEY2"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Naziv=" + reader["MAT_DESC"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Naziv2=" + reader["MAT_DESC2"].ToString() + Environment.NewLine;
            dataLine = dataLine + "KratekOpis=" + reader["MAT_DESCS"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Debelina=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_THICK"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "ShBarva=" + reader["MAT_COL"].ToString() + Environment.NewLine;
            dataLine = dataLine + "ShBarva2=" + reader["MAT_COL2"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Vrtljivo=" + reader["MAT_ROT"].ToString() + Environment.NewLine;
            // MA_DESC comes from the outer join, so a material with no matching MATART row yields
            // just its MAT_ART1 value followed by the dash, e.g. 5–.
            dataLine = dataLine + "VrstaMateriala=" + reader["MAT_ART1"].ToString() + "–" + reader["MA_DESC"].ToString() + Environment.NewLine;
            dataLine = dataLine + "DelovnaEnota=" + reader["MAT_W_UN"].ToString() + Environment.NewLine;
            dataLine = dataLine + "NarocilnaEnota=" + reader["MAT_O_UN"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Teza/del.enoto=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_WEIGHT"].ToString()), 4) + Environment.NewLine;
            dataLine = dataLine + "CenaDelo=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_W_PRICE"].ToString()), 4) + Environment.NewLine;
            dataLine = dataLine + "FD_dol=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_F_LEN"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "FD_sir=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_F_WID"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "FD_deb=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_F_THK"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "OMP_dol=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_BM_L"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "OMP_sir=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_BM_W"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "OMP_deb=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_BM_T"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "NAL_dol=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_ED_L"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "NAL_sir=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_ED_W"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "NAL_deb=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_ED_T"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "Rob_fur=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_ED_M"].ToString())) + Environment.NewLine;
            dataLine = dataLine + "MCmat=" + reader["MAT_MC_MAT"].ToString() + Environment.NewLine;
            dataLine = dataLine + "MRmat=" + reader["MAT_MR_MAT"].ToString() + Environment.NewLine;
            dataLine = dataLine + "RenderMat=" + reader["MAT_MP_MAT"].ToString() + Environment.NewLine;
            dataLine = dataLine + "StandardRobMat=" + reader["MAT_DECORE"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Nivo1=" + reader["MAT_LEVEL1"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Nivo2=" + reader["MAT_LEVEL2"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Nivo3=" + reader["MAT_LEVEL3"].ToString() + Environment.NewLine;
            dataLine = dataLine + "Tmp=" + reader["MAT_LEVEL_TMP"].ToString() + Environment.NewLine;
            dataLine = dataLine + "NoMatOrder=" + reader["MAT_NO_ORDER"].ToString() + Environment.NewLine;
            dataLine = dataLine + "FactorPretvorbe=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_FACT"].ToString()), 3) + Environment.NewLine;
            dataLine = dataLine + "Ostanek=" + MtConvert.FormatUni(MtConvert.StrToFloatCC(reader["MAT_REST"].ToString()), 3) + Environment.NewLine;
            // Both lookups key on MAT_KEY, the same value used for the section header.
            dataLine = dataLine + "Nadaljevanje=" + GetMatConti(reader["MAT_KEY"].ToString(), connect) + Environment.NewLine;
            dataLine = dataLine + "GridKTM=" + GetMATKTMKM3(reader["MAT_KEY"].ToString(), connect) + Environment.NewLine;

            return dataLine;
        }

        private static string GetMatConti(string MatKey, FbConnection connect)
        {
            string Result = string.Empty;

            using (FbCommand command = new FbCommand(" SELECT MATCONTI.MC_MAT_KC as MC_MAT_KC, " +
                                                     " MATERIALS.MAT_DESC as MAT_DESC, " +
                                                     " MATCONTI.MC_QTY as MC_QTY, " +
                                                     " MATERIALS.MAT_W_UN as MAT_W_UN " +
                                                     " FROM MATCONTI " +
                                                     " LEFT JOIN MATERIALS ON(MATCONTI.MC_MAT_KC = MATERIALS.MAT_KEY) " +
                                                     " WHERE MC_MAT_KEY = @MatKey", 
                                                     connect))
            {
                command.Parameters.AddWithValue("@MatKey", MatKey);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (string.IsNullOrEmpty(Result))
                            Result = reader["MC_MAT_KC"].ToString() + "|" + reader["MAT_DESC"].ToString() + "|" + MtConvert.FormatUni(Convert.ToDouble(reader["MC_QTY"].ToString()), 4) + "|" + reader["MAT_W_UN"].ToString();
                        else
                            Result = Result + "@" + reader["MC_MAT_KC"].ToString() + "|" + reader["MAT_DESC"].ToString() + "|" + MtConvert.FormatUni(Convert.ToDouble(reader["MC_QTY"].ToString()), 4) + "|" + reader["MAT_W_UN"].ToString();
                    }
                    reader.Close();
                }
            }

            // With no rows the value is |||, four empty fields, so the entry keeps the same field
            // count as a real record.
            return (!string.IsNullOrEmpty(Result) ? Result : "|||");
        }

        /// <summary>
        /// Turns a material's MATKTMKM3 thresholds into consecutive ranges. Rows sorted by MK3_TO
        /// give from|to|key records joined with @, where the first range starts at 0 and each later
        /// one starts at the previous threshold. For thresholds 10 and 25 the result is
        /// 0|10|K@10|25|K, with the numbers as FormatUni renders them to 1 decimal. The key field
        /// is MK3_MAT_KEY, which the WHERE clause ties to MatKey.
        /// </summary>
        private static string GetMATKTMKM3(string MatKey, FbConnection connect)
        {
            string Result = string.Empty;

            using (FbCommand command = new FbCommand(" SELECT MK3_TO, MK3_MAT_KEY " +
                                                     " FROM MATKTMKM3 " +
                                                     " WHERE MK3_MAT_KEY = @MatKey" +
                                                     " ORDER BY MK3_TO", 
                                                     connect))
            {
                command.Parameters.AddWithValue("@MatKey", MatKey);
                using (FbDataReader reader = command.ExecuteReader())
                {
                    // t1 carries the formatted upper bound of the previous row so it can become
                    // the lower bound of the next record. It is updated only after that record is
                    // appended.
                    string t1 = string.Empty;
                    while (reader.Read())
                    {
                        if (string.IsNullOrEmpty(Result))
                        {
                            t1 = MtConvert.FormatUni(Convert.ToDouble(reader["MK3_TO"].ToString()), 1);
                            Result = "0|" + t1 + "|" + reader["MK3_MAT_KEY"].ToString();
                        }
                        else
                        {
                            Result = Result + "@" + "" + t1 + "|" + MtConvert.FormatUni(Convert.ToDouble(reader["MK3_TO"].ToString()), 1) + "|" + reader["MK3_MAT_KEY"].ToString();
                            t1 = MtConvert.FormatUni(Convert.ToDouble(reader["MK3_TO"].ToString()), 1);
                        }
                    }
                    reader.Close();
                }
            }

            // Unlike GetMatConti, no rows give an empty value rather than placeholder separators.
            return (!string.IsNullOrEmpty(Result) ? Result : (""));
        }
    }
}
