/*
 * Copies a legacy material catalogue, read through MaterialArt and LookupMaterial from a data
 * folder, into Firebird tables. Convert is the single public entry point. When asked, it first
 * inserts the group names into MATART. It then walks the materials, builds one named-parameter
 * collection per row, and inserts MATERIALS, MATSUPP, MATCONTI, MATKTMKM3 and MATKEY rows before
 * handing hole data to ConvertHoles or ConvertSifrant. GetMaId resolves a material's type text to
 * a group id by querying MATART, so it sees groups inserted earlier in the same call. Images are
 * resized, stored as JPEG in IMAGES and shared between materials with identical bytes, over one
 * connection kept open for the whole material loop.
 */
using FirebirdSql.Data.FirebirdClient;
using ElvoRix.MTpro;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex.MatConvert
{
    /// <summary>
    /// Copies the legacy material catalogue into the database: material groups into MATART, and
    /// materials into MATERIALS together with their supplier prices, follow-on materials, length
    /// and key tables, and hole patterns.
    /// </summary>
    public class MatConvert
    {
        /// <summary>
        /// When this list is null or empty, every material is imported. Otherwise only materials
        /// whose key is in the list are imported.
        /// </summary>
        public List<string> MaterialsList
        {
            // Convert reads the list before the material loop and compares each entry to MatKey
            // with ordinary string equality, so the match is exact and case-sensitive. Entries
            // that match no material are ignored without any message.
            get; set;
        }

        /// <summary>
        /// convert
        /// </summary>
        public MatConvert()
        {

        }

        /// <summary>
        /// Looks up a top-level group (MA_PAR_ID = -1) by its description and returns its id.
        /// Returns 0 when no group matches or when the query throws.
        /// </summary>
        private int GetMaId(string desc)
        {
            // The description is bound as a parameter rather than pasted into the SQL text, so
            // quotes in a group name need no escaping. Only rows with MA_PAR_ID -1 are searched,
            // which is the value Convert gives the groups it inserts; a group with any other
            // parent is never found here.
            string sql = "select ma_id from matart where ma_par_id = -1 and ma_desc = @ma_desc";
            try
            {
                // A fresh connection is opened on every call. Convert calls this once for each
                // material with a non-empty type, separately from the connection it keeps open for
                // images.
                using (FbConnection fbConnect = new FbConnection(Global.DB.ConnectionString))
                {
                    fbConnect.Open();
                    FbCommand fbCmd = new FbCommand(sql, fbConnect);
                    // The parameter name carries the @ prefix, matching the name used in the SQL
                    // text above.
                    fbCmd.Parameters.AddWithValue("@ma_desc", desc);
                    FbDataReader fbRead = fbCmd.ExecuteReader();
                    // Only the first matching row is read, so if several groups share a
                    // description, whichever comes back first wins.
                    if (fbRead.Read())
                    {
                        // The id is read through its string form and StrToInt. Returning inside
                        // the using block still disposes the connection on the way out.
                        return MtConvert.StrToInt(fbRead["MA_ID"].ToString());
                    }
                    else
                    {
                        // With no matching row, the reader, command and connection are disposed by
                        // hand. The using block then disposes the connection again as it ends, and
                        // control reaches the final return 0.
                        fbRead.Close();
                        fbRead.Dispose();
                        fbCmd.Dispose();
                        fbConnect.Dispose();
                    }
                }
            }
            catch (SystemException ex)
            {
                // Errors are logged and swallowed, so the caller gets 0 both for a missing group
                // and for a failed query.
                Logger.Error(ex.Message.ToString(), "GetMaId");
                return 0;
            }
            // Reached after a query that returned no row, so this 0 means no top-level group has
            // that description.
            return 0;
        }


        /// <summary>
        /// Groups are written before materials so that GetMaId can find groups created earlier in
        /// the same run. Material groups depend on convertMatArt and materials on convertMat, and
        /// each can run without the other.
        /// </summary>
        public void Convert(ProgressBar progressBar, string dataPath, string picPath, bool convertMat, bool convertMatArt)
        {
            // The material log is deleted before anything is written, and MaterialLogger.ShowFile
            // is the last call of Convert, whichever of the two flags are set.
            MaterialLogger.DeleteFile();
            // Holds the keys of materials left out because they are longer than 25 characters.
            // After the loop the keys are written to matNotImported.txt and shown. Materials left
            // out for other reasons, such as KPN units or a failing insert, are not added.
            List<string> notImportedMat = new List<string>();
            // The group source is constructed from dataPath even when convertMatArt is false. Its
            // Items are iterated only inside the group branch below.
            MaterialArt materialVrna = new MaterialArt(dataPath);

            // New groups are numbered after the existing top-level ones. For example, with 4
            // existing groups the first new group gets MA_IDX 5.
            int idxLower = Data.Count("MATART", null, "MA_PAR_ID = -1") + 1;

            // When false, MATART is left as it is, and materials must find their groups among rows
            // already in the table, or get MAT_ART1 0 from GetMaId.
            if (convertMatArt)
            {
                // The same three names build both the column list and the parameter list, so each
                // ParametriSql in the loop must use exactly one of these names.
                List<string> polja = new List<string> { "MA_PAR_ID","MA_DESC","MA_IDX"};
                string insert = "INSERT INTO MATART ( " + string.Join(",", polja) + " )";
                // Builds the parameter list from the column names, so "A,B,C" becomes "@A,@B,@C".
                // Parameter names added later must match these column names exactly.
                string valueString = " VALUES ( @" + string.Join(",", polja).Replace(",", ",@") + " )";

                // Each name in Items gives one inserted row, in source order. No lookup checks
                // whether a group with that description already exists in MATART before it is
                // inserted.
                foreach (string s in materialVrna.Items)
                {
                    CollectionParametersSql paramsMa = new CollectionParametersSql();
                    // MA_PAR_ID -1 is the exact filter GetMaId searches on, so each group written
                    // here can later be found by its truncated description.
                    paramsMa.Add(new ParametriSql("MA_PAR_ID", -1));
                    // Descriptions are cut to 30 characters to fit the column. Two names that
                    // share their first 30 characters end up as two groups with the same
                    // description.
                    paramsMa.Add(new ParametriSql("MA_DESC", s.Truncate(30)));
                    // The post-increment hands out consecutive indexes. With idxLower 5 and three
                    // names, the rows get MA_IDX 5, 6 and 7.
                    paramsMa.Add(new ParametriSql("MA_IDX", idxLower++));
                    // Each group is sent as its own command. The statement text is shared, but the
                    // parameter collection is rebuilt for every row.
                    SqlFunc.ExecuteCmdSql(insert + valueString, paramsMa);
                }
            }
            if (convertMat)
            {
                // The material source is loaded from the same dataPath as the groups. It is both
                // the list of Material objects iterated below and the store that ReadString,
                // ReadInteger, ReadFloat and FindMaterial read by material key.
                LookupMaterial luMat = new LookupMaterial(dataPath);

                if (MaterialsList != null && MaterialsList.Count > 0)
                {
                    // Iterates over a copy so that items can be removed from luMat without
                    // changing the collection being enumerated.
                    foreach (var item in luMat.ToList())
                    {
                        // Exists with == compares keys exactly, so a material whose key differs
                        // from a listed key only in case is removed.
                        if (!MaterialsList.Exists(mat => mat == item.MatKey))
                        {
                            // Removing from luMat shrinks both the main loop below and the
                            // progress bar maximum. It also means FindMaterial is asked for
                            // materials in a collection that has been filtered.
                            luMat.Remove(item);
                        }
                    }
                }

                // The bar starts from 0 for the material pass, whatever the group pass or an
                // earlier call left on it.
                progressBar.Value = 0;
                // The maximum is the filtered count. Skipped materials never advance the bar, so
                // it can stop short of the maximum.
                progressBar.Maximum = luMat.Count;

                // The parameters below are added in a different order from this list (MAT_DRILL
                // right after MAT_IMAGE_ID, MAT_MAC last), so the statement relies on parameters
                // being matched by name rather than by position. Every name here needs exactly one
                // parameter per material.
                List<string> poljaMat = new List<string> { "MAT_KEY", "MAT_KEY2", "MAT_DESC", "MAT_DESC2", "MAT_DESCS",
                "MAT_THICK", "MAT_COL", "MAT_COL2", "MAT_ART1", "MAT_W_UN", "MAT_O_UN", "MAT_ROT", "MAT_WEIGHT", "MAT_W_PRICE",
                "MAT_BM_L", "MAT_BM_W", "MAT_BM_T", "MAT_ED_L", "MAT_ED_W", "MAT_ED_T", "MAT_ED_M", "MAT_MEMO", "MAT_IMAGE_ID", "MAT_MAC",
                "MAT_DRILL", "MAT_MC_MAT", "MAT_MR_MAT", "MAT_MP_MAT", "MAT_DECORE",
                "MAT_LEVEL1", "MAT_LEVEL2", "MAT_LEVEL3", "MAT_LEVEL_TMP", "MAT_NO_ORDER",
                "MAT_CUSTOM01", "MAT_CUSTOM02", "MAT_CUSTOM03", "MAT_CUSTOM04", "MAT_CUSTOM05",
                "MAT_CUSTOM06", "MAT_CUSTOM07", "MAT_CUSTOM08", "MAT_CUSTOM09", "MAT_CUSTOM10",
                "MAT_F_LEN", "MAT_F_WID", "MAT_F_THK", "MAT_FACT", "MAT_REST"
            };

                // Each column list becomes two strings: the INSERT head and the VALUES part with
                // one @-parameter per column. The two are joined at each ExecuteCmdSql call.
                string insertMaterials = "INSERT INTO MATERIALS ( " + string.Join(",", poljaMat) + " )";
                string valueMaterials = " VALUES ( @" + string.Join(",", poljaMat).Replace(",", ",@") + " )";

                // Supplier rows repeat the material key, description, order unit and format
                // dimensions next to price and discount, so these values are written twice for
                // each material.
                List<string> poljaMs = new List<string> { "MS_MAT_KEY", "MS_MAT_DESC", "MS_SUPP_KEY",
                "MS_PRICE", "MS_DISCOUNT", "MS_FACT", "MS_O_UN", "MS_F_LEN", "MS_F_WID", "MS_F_THK" };

                string insertMatsup = "INSERT INTO MATSUPP ( " + string.Join(",", poljaMs) + " )";
                string valueMatsup = " VALUES ( @" + string.Join(",", poljaMs).Replace(",", ",@") + " )";

                // Follow-on materials: each MATCONTI row pairs this material's key with a
                // follow-on key and its quantity.
                List<string> poljaMmaMat = new List<string> { "MC_MAT_KEY", "MC_MAT_KC", "MC_QTY" };

                string insertMatConti = "INSERT INTO MATCONTI ( " + string.Join(",", poljaMmaMat) + " )";
                string valueMatConti = " VALUES ( @" + string.Join(",", poljaMmaMat).Replace(",", ",@") + " )";

                // Length-table rows, written only for KTM and KM3 units. Each row pairs a TO value
                // with a material key.
                List<string> poljaKtm = new List<string> { "MK3_MAT_KEY", "MK3_TO", "MK3_MATERIAL" };

                string insertKtm = "INSERT INTO MATKTMKM3 ( " + string.Join(",", poljaKtm) + " )";
                string valueKtm = " VALUES ( @" + string.Join(",", poljaKtm).Replace(",", ",@") + " )";

                // The key-table column list is built in a loop because of its 20 repeated slots.
                // The same count also sizes the parsing array and the slot loops further down, so
                // all three change together.
                List<string> poljaKt = new List<string>();
                poljaKt.Add("MK_MAT_KEY");
                poljaKt.Add("MK_LEN");
                poljaKt.Add("MK_THK");
                // Each key-table row has 20 slots of quantity, material and order, so MATKEY gets
                // 3 + 60 = 63 columns.
                int field_count = 20;
                // D2 pads the slot number to two digits. Slot 7 gives MK_QTY07, MK_MAT07 and
                // MK_ORD07, and slot 20 gives MK_QTY20, MK_MAT20 and MK_ORD20.
                for (int i = 1; i <= field_count; i++)
                {
                    poljaKt.Add("MK_QTY" + i.ToString("D2"));
                    poljaKt.Add("MK_MAT" + i.ToString("D2"));
                    poljaKt.Add("MK_ORD" + i.ToString("D2"));
                }

                // The statement names all 63 columns, so every MATKEY row below must add all 20
                // slots, including the first row, which has no quantities.
                string insertKeytable = "INSERT INTO MATKEY ( " + string.Join(",", poljaKt) + " )";
                string valueKtm_Keytable = " VALUES ( @" + string.Join(",", poljaKt).Replace(",", ",@") + " )";

                // This connection is shared across all materials for the image lookups and
                // inserts, and is reopened if it has closed.
                FbConnection fbConn = new FbConnection(Global.DB.ConnectionString);
                // Opened once before the loop and disposed after it. Only the image lookup, the
                // image insert and the MAX(IMG_ID) read use this connection; the other inserts go
                // through SqlFunc.ExecuteCmdSql without being passed it.
                fbConn.Open();

                int materialCounter = 0;

                // For each material the steps run in a fixed order: the MATERIALS row, the
                // supplier row, follow-ons, the length table, the key table, hole rows, and then
                // the unit UPDATE. All child rows use matTruncated as their key.
                foreach (Material material in luMat)
                {
                    // The try covers one material, so an exception ends only that material's
                    // remaining steps. progressBar.Value is not advanced for it.
                    try
                    {
                        // Materials with work unit KPN get no row of their own. Hinge data for
                        // them is reached only through another material's KpnGrid.
                        if (material.MatWorkUnite == "KPN")
                        {
                            continue;
                        }
                        // Both flags are set only in the KST override below. They decide whether
                        // ConvertSifrant runs and which column pair it fills.
                        bool izberi_lukne = false;
                        bool izberi_vezniki = false;

                        string matTruncated = material.MatKey;
                        // Keys longer than 25 characters are not truncated. They are collected for
                        // the report instead, so matTruncated always equals the full key from here
                        // on.
                        if (material.MatKey.Length > 25)
                        {
                            notImportedMat.Add(material.MatKey);
                            continue;
                        }

                        // A new collection is built for each material. MAT_W_UN is later edited in
                        // place through the indexer by name, so it must already have been added by
                        // then.
                        CollectionParametersSql paramsMaterials = new CollectionParametersSql();
                        // matTruncated is the unchanged key, at most 25 characters after the check
                        // above. The same value keys every child row written for this material.
                        paramsMaterials.Add(new ParametriSql("MAT_KEY", matTruncated));
                        // The secondary key is cut to 25 characters, both descriptions to 100, and
                        // the short description to 30.
                        paramsMaterials.Add(new ParametriSql("MAT_KEY2", material.MatKey2.Truncate(25)));
                        paramsMaterials.Add(new ParametriSql("MAT_DESC", material.MatDesc.Truncate(100)));
                        paramsMaterials.Add(new ParametriSql("MAT_DESC2", material.MatDesc2.Truncate(100)));
                        paramsMaterials.Add(new ParametriSql("MAT_DESCS", material.MatDescShort.Truncate(30)));
                        // Thickness and both colours are passed exactly as the Material properties
                        // hold them.
                        paramsMaterials.Add(new ParametriSql("MAT_THICK", material.Thick));
                        paramsMaterials.Add(new ParametriSql("MAT_COL", material.Col));
                        paramsMaterials.Add(new ParametriSql("MAT_COL2", material.Col2));
                        // VrstaMateriala is read by key from the lookup and defaults to empty. The
                        // group name is taken from it below and resolved with a database query for
                        // each material.
                        string vrstaMat = luMat.ReadString(material.MatKey, "VrstaMateriala", "");
                        // When the type contains a dash, only the part Parse returns for index 1,
                        // trimmed, is used as the group description.
                        vrstaMat = vrstaMat.IndexOf('-') >= 0 ? vrstaMat.Parse('-', 1).Trim() : vrstaMat;
                        if (vrstaMat != "")
                        {
                            // If no group has that description, GetMaId returns 0 and MAT_ART1 is
                            // stored as 0. An empty type falls back to group 1.
                            paramsMaterials.Add(new ParametriSql("MAT_ART1", GetMaId(vrstaMat)));
                        }
                        else
                        {
                            paramsMaterials.Add(new ParametriSql("MAT_ART1", 1));
                        }
                        // Units are cut to 3 characters. The unit comparisons later in this loop
                        // use material.MatWorkUnite, not this cut value, so a longer unit text
                        // such as KSTX does not match KST there.
                        paramsMaterials.Add(new ParametriSql("MAT_W_UN", material.MatWorkUnite.Truncate(3)));
                        paramsMaterials.Add(new ParametriSql("MAT_O_UN", material.MatOrdUnite.Truncate(3)));
                        // MAT_ROT is taken straight from Rotate, with no conversion.
                        paramsMaterials.Add(new ParametriSql("MAT_ROT", material.Rotate));

                        // Weight, work price, the BM and ED dimensions and Rob_fur are copied as
                        // the Material holds them.
                        paramsMaterials.Add(new ParametriSql("MAT_WEIGHT", material.Weight));
                        paramsMaterials.Add(new ParametriSql("MAT_W_PRICE", material.PriceWork));
                        paramsMaterials.Add(new ParametriSql("MAT_BM_L", material.OMP_dol));
                        paramsMaterials.Add(new ParametriSql("MAT_BM_W", material.OMP_sir));
                        paramsMaterials.Add(new ParametriSql("MAT_BM_T", material.OMP_deb));
                        paramsMaterials.Add(new ParametriSql("MAT_ED_L", material.NAL_dol));
                        paramsMaterials.Add(new ParametriSql("MAT_ED_W", material.NAL_sir));
                        paramsMaterials.Add(new ParametriSql("MAT_ED_T", material.NAL_deb));
                        paramsMaterials.Add(new ParametriSql("MAT_ED_M", material.Rob_fur));
                        // MatText is the free text for the memo column. A missing text reads as
                        // empty and takes the NULL branch below.
                        string matText = luMat.ReadString(material.MatKey, "MatText", "");
                        if (String.IsNullOrEmpty(matText))
                        {
                            // With no text, the memo is passed as a zero-length binary parameter
                            // with a null value.
                            paramsMaterials.Add(new ParametriSql("MAT_MEMO", FirebirdSql.Data.FirebirdClient.FbDbType.Binary, 0, null));
                        } else
                        {
                            // The source uses '|' as a line break. The text is converted to CRLF
                            // lines and stored as UTF-8 bytes.
                            matText = matText.Replace("|", "\r\n");
                            byte[] descBytes = UTF8Encoding.UTF8.GetBytes(matText);
                            // The byte count is passed as the parameter size, so a multi-byte
                            // UTF-8 character counts more than once. For example, "Š|A" becomes
                            // "Š\r\nA", which is 5 bytes.
                            paramsMaterials.Add(new ParametriSql("MAT_MEMO", FirebirdSql.Data.FirebirdClient.FbDbType.Binary, descBytes.Length, descBytes));
                        }
                        
                        
                        // MatRisba is a file name taken relative to picPath. If it is an absolute
                        // path, Path.Combine returns it unchanged and picPath is ignored.
                        string matRisba = luMat.ReadString(material.MatKey, "MatRisba", "");
                        // An empty MatRisba combines to picPath itself, which is a directory, so
                        // File.Exists is false and the image id becomes NULL.
                        if (File.Exists(Path.Combine(picPath, matRisba)))
                        {
                            // From here on, matRisba holds the full path, and that full path is
                            // what IMG_FILE stores.
                            matRisba = Path.Combine(picPath, matRisba);
                            byte[] imageArr;
                            // Image.FromFile keeps the file locked until the image is disposed.
                            // The nested using blocks release the file, the resized copy and the
                            // stream once the bytes are captured.
                            using (Image image = Image.FromFile(matRisba))
                            using (Image newImage = image.ResizeMinSize(400, 500))
                            using (MemoryStream ms = new MemoryStream())
                            {
                                // The stored blob is the resized image re-encoded as JPEG, not the
                                // original file's bytes. The duplicate check below compares these
                                // re-encoded bytes.
                                newImage.Save(ms, ImageFormat.Jpeg);
                                imageArr = ms.ToArray();
                            }
                            if (fbConn.State != ConnectionState.Open)
                            {
                                fbConn.Open();
                            }

                            // -1 means that no stored image matched. Any id read from the database
                            // replaces it.
                            int imageId = -1;
                            // Identical images are stored once. A matching blob returns an
                            // existing id, which is reused.
                            using (FbCommand getImgId = new FbCommand("SELECT IMG_ID FROM IMAGES WHERE IMG_BLOB = @IMG_BLOB", fbConn))
                            {
                                getImgId.Parameters.AddWithValue("IMG_BLOB", imageArr);
                                using (FbDataReader reader = getImgId.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        imageId = MtConvert.StrToInt(reader["IMG_ID"].ToString());
                                    }
                                    reader.Close();
                                }
                            }

                            // Reached only when no row in IMAGES has the same bytes.
                            if (imageId == -1)
                            {
                                CollectionParametersSql images = new CollectionParametersSql();
                                // IMG_FILE stores the full combined path, not just the name read
                                // from MatRisba.
                                images.Add(new ParametriSql("IMG_BLOB", imageArr));
                                images.Add(new ParametriSql("IMG_FILE", matRisba));
                                // This insert goes through the shared fbConn, so the MAX(IMG_ID)
                                // read that follows runs on the same connection.
                                SqlFunc.ExecuteCmdSqlWithConnect("INSERT INTO IMAGES(IMG_BLOB, IMG_FILE) VALUES (@IMG_BLOB, @IMG_FILE)", images, fbConn);
                             
                                // The new id is taken as MAX(IMG_ID). This relies on ids
                                // increasing and on no other inserts happening between the insert
                                // and this select.
                                using (FbCommand getMaxImgId = new FbCommand("SELECT MAX(IMG_ID) as IMG_ID FROM IMAGES", fbConn))
                                using (FbDataReader reader = getMaxImgId.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        imageId = MtConvert.StrToInt(reader["IMG_ID"].ToString());
                                    }
                                    reader.Close();
                                }
                                // Both branches give MAT_IMAGE_ID the value in imageId: the newly
                                // read id after an insert, or the id of the matching image.
                                paramsMaterials.Add(new ParametriSql("MAT_IMAGE_ID", imageId));
                            } else
                            {
                                paramsMaterials.Add(new ParametriSql("MAT_IMAGE_ID", imageId));
                            }
                        }
                        else
                        {
                            // A missing file or an empty name leaves the material with a NULL
                            // image id rather than 0.
                            paramsMaterials.Add(new ParametriSql("MAT_IMAGE_ID", DBNull.Value));
                        }

                        // ----

                        if (material.MatDrillType == DrillTypes.Drawer && material.MatWorkUnite != "KST")
                            material.MatDrillType = DrillTypes.None;
                        else if (material.MatWorkUnite == "KST" && material.Keytable != null && material.Keytable.Count > 0)
                        {
                            // The drill type of a KST material comes from the TypeIzvrtine of its
                            // first key-table material: 3 sets Hinge, 1 marks dowels and 2 marks
                            // connectors. Types 1 and 2 switch the unit to CON and the drill type
                            // to None, so ConvertSifrant runs later instead of ConvertHoles.
                            int vrst_izvrt = luMat.ReadInteger(material.Keytable[0].Material, "TypeIzvrtine", 0);
                            // A missing TypeIzvrtine reads as 0 and matches none of the three
                            // branches, so the material keeps its drill type and unit.
                            if (vrst_izvrt == 3)
                            {
                                material.MatDrillType = DrillTypes.Hinge;
                            }
                            else if (vrst_izvrt == 1)
                            {
                                // izberi_lukne later makes ConvertSifrant fill STR1 and STR2 with
                                // each key-table row's material and layout.
                                izberi_lukne = true;
                                material.MatDrillType = DrillTypes.None;
                                material.MatWorkUnite = "CON";
                                // MAT_W_UN was already added to the parameters, so it is changed
                                // in place rather than added again.
                                paramsMaterials["MAT_W_UN"].Value = "CON";
                            }
                            else if (vrst_izvrt == 2)
                            {
                                // izberi_vezniki fills STR3 and STR4 instead. Only one of the two
                                // flags can be set, because the type value selects a single
                                // branch.
                                izberi_vezniki = true;
                                material.MatDrillType = DrillTypes.None;
                                material.MatWorkUnite = "CON";
                                paramsMaterials["MAT_W_UN"].Value = "CON";
                            }
                        }

                        // This is written only after the overrides above, so the stored drill type
                        // includes them.
                        paramsMaterials.Add(new ParametriSql("MAT_DRILL", material.MatDrillType));

                        // MCmat, MRmat and RenderMat are cut to 60 characters and StandardRobMat
                        // to 15; each missing value reads as empty.
                        paramsMaterials.Add(new ParametriSql("MAT_MC_MAT", luMat.ReadString(material.MatKey, "MCmat", "").Truncate(60)));
                        
                        paramsMaterials.Add(new ParametriSql("MAT_MR_MAT", luMat.ReadString(material.MatKey, "MRmat", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_MP_MAT", luMat.ReadString(material.MatKey, "RenderMat", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_DECORE", luMat.ReadString(material.MatKey, "StandardRobMat", "").Truncate(15)));
                        // When missing, Nivo1 defaults to 1, and Nivo2, Nivo3, Tmp and NoMatOrder
                        // default to 0.
                        paramsMaterials.Add(new ParametriSql("MAT_LEVEL1", luMat.ReadInteger(material.MatKey, "Nivo1", 1)));
                        paramsMaterials.Add(new ParametriSql("MAT_LEVEL2", luMat.ReadInteger(material.MatKey, "Nivo2", 0)));
                        paramsMaterials.Add(new ParametriSql("MAT_LEVEL3", luMat.ReadInteger(material.MatKey, "Nivo3", 0)));
                        paramsMaterials.Add(new ParametriSql("MAT_LEVEL_TMP", luMat.ReadInteger(material.MatKey, "Tmp", 0)));
                        paramsMaterials.Add(new ParametriSql("MAT_NO_ORDER", luMat.ReadInteger(material.MatKey, "NoMatOrder", 0)));
                        // ECustom01 to ECustom10 map in order to MAT_CUSTOM01 to MAT_CUSTOM10,
                        // each cut to 60 characters.
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM01", luMat.ReadString(material.MatKey, "ECustom01", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM02", luMat.ReadString(material.MatKey, "ECustom02", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM03", luMat.ReadString(material.MatKey, "ECustom03", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM04", luMat.ReadString(material.MatKey, "ECustom04", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM05", luMat.ReadString(material.MatKey, "ECustom05", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM06", luMat.ReadString(material.MatKey, "ECustom06", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM07", luMat.ReadString(material.MatKey, "ECustom07", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM08", luMat.ReadString(material.MatKey, "ECustom08", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM09", luMat.ReadString(material.MatKey, "ECustom09", "").Truncate(60)));
                        paramsMaterials.Add(new ParametriSql("MAT_CUSTOM10", luMat.ReadString(material.MatKey, "ECustom10", "").Truncate(60)));
                        // The format dimensions default to 0. The same three values are read again
                        // for the supplier row.
                        paramsMaterials.Add(new ParametriSql("MAT_F_LEN", luMat.ReadFloat(material.MatKey, "FD_dol", 0.0)));
                        paramsMaterials.Add(new ParametriSql("MAT_F_WID", luMat.ReadFloat(material.MatKey, "FD_sir", 0.0)));
                        paramsMaterials.Add(new ParametriSql("MAT_F_THK", luMat.ReadFloat(material.MatKey, "FD_deb", 0.0)));
                        // FactorPretvorbe defaults to 1 and is stored here as it is. The supplier
                        // price below is multiplied by it as well.
                        paramsMaterials.Add(new ParametriSql("MAT_FACT", luMat.ReadFloat(material.MatKey, "FactorPretvorbe", 1.0)));
                        paramsMaterials.Add(new ParametriSql("MAT_REST", luMat.ReadFloat(material.MatKey, "Ostanek", 0.0)));

                        // Only these drill types keep their macro, cut to 300 characters. Every
                        // other type stores NULL.
                        switch (material.MatDrillType)
                        {
                            case DrillTypes.Dowel:
                            case DrillTypes.Connector:
                            case DrillTypes.Handle:
                            case DrillTypes.Silencer:
                            case DrillTypes.Leg:
                                // MCmakro is read only for these five types and cut to 300
                                // characters. A missing macro reads as empty.
                                paramsMaterials.Add(new ParametriSql("MAT_MAC", luMat.ReadString(material.MatKey, "MCmakro", "").Truncate(300)));
                                break;
                            default:
                                paramsMaterials.Add(new ParametriSql("MAT_MAC", DBNull.Value));
                                break;
                        }
                        // success starts false and is set by ExecuteCmdSql through ref.
                        bool success = false;
                        // The failure message and the flag are passed to ExecuteCmdSql. When the
                        // flag comes back true, the rest of this material's steps are skipped and
                        // the material counts as done.
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, paramsMaterials, "Material: " + material.MatKey + " ni bil uvožen.", ref success);
                        if (success)
                        {
                            // The continue skips the supplier row, follow-ons, length and key
                            // tables, holes and the unit UPDATE for this material.
                            progressBar.Value++;
                            materialCounter++;
                            continue;
                        }
                        materialCounter++;

                        // When the supplier is blank, SKL is used. The key is stored upper-case.
                        String dobavitelj = "SKL";
                        // The supplier is cut to 25 characters before the blank test, so a value
                        // made only of spaces falls back to SKL.
                        string suppKey = luMat.ReadString(material.MatKey, "Dobavitelj", "").Truncate(25);
                        if (string.IsNullOrWhiteSpace(suppKey))
                        {
                            suppKey = dobavitelj;
                        }
                        CollectionParametersSql paramsMatsup = new CollectionParametersSql();
                        paramsMatsup.Add(new ParametriSql("MS_MAT_KEY", matTruncated));
                        paramsMatsup.Add(new ParametriSql("MS_MAT_DESC", material.MatDesc.Truncate(100)));
                        // Upper-casing happens after the fallback, so both SKL and any key that
                        // was read are stored in capitals; "abc" is stored as ABC.
                        paramsMatsup.Add(new ParametriSql("MS_SUPP_KEY", suppKey.ToUpper()));
                        // The factor is read again rather than reused from the MATERIALS
                        // parameters. The default 1 leaves prices unchanged.
                        double fact = luMat.ReadFloat(material.MatKey, "FactorPretvorbe", 1.0);
                        // Both prices default to 0 when missing, which selects the fallbacks
                        // below.
                        double cenaDelEnota = luMat.ReadFloat(material.MatKey, "Cena/del.enoto", 0.0);
                        double cenaProdukta = luMat.ReadFloat(material.MatKey, "ProdCena", 0.0);
                        // ProdCena takes priority over the per-unit price, and either one is
                        // multiplied by the conversion factor. For example, ProdCena 10,
                        // Cena/del.enoto 8 and factor 2 give a price of 20 and a discount of (1 -
                        // 8/10) * 100 = 20. The discount is 0 unless both prices are non-zero,
                        // which also avoids dividing by zero.
                        if (cenaProdukta != 0.0)
                        {
                            paramsMatsup.Add(new ParametriSql("MS_PRICE", cenaProdukta * fact));
                        }
                        else
                        {
                            paramsMatsup.Add(new ParametriSql("MS_PRICE", cenaDelEnota * fact));
                        }
                        if (cenaDelEnota != 0.0 && cenaProdukta != 0.0)
                        {
                            // A per-unit price above ProdCena gives a negative discount: ProdCena
                            // 10 and Cena/del.enoto 12 give (1 - 1.2) * 100 = -20. The factor does
                            // not enter the discount.
                            paramsMatsup.Add(new ParametriSql("MS_DISCOUNT", (1 - ((cenaDelEnota) / (cenaProdukta)) ) * 100));
                        } else
                        {
                            paramsMatsup.Add(new ParametriSql("MS_DISCOUNT", 0));
                        }
                        // The factor is stored as 1 because it has already been applied to
                        // MS_PRICE.
                        paramsMatsup.Add(new ParametriSql("MS_FACT", 1));
                        // The order unit is cut to 3 characters, the same as MAT_O_UN.
                        paramsMatsup.Add(new ParametriSql("MS_O_UN", material.MatOrdUnite.Truncate(3)));
                        paramsMatsup.Add(new ParametriSql("MS_F_LEN", luMat.ReadFloat(material.MatKey, "FD_dol", 0.0)));
                        paramsMatsup.Add(new ParametriSql("MS_F_WID", luMat.ReadFloat(material.MatKey, "FD_sir", 0.0)));
                        paramsMatsup.Add(new ParametriSql("MS_F_THK", luMat.ReadFloat(material.MatKey, "FD_deb", 0.0)));

                        // One supplier row is inserted for each material that reaches this point,
                        // whether or not the source names a supplier.
                        SqlFunc.ExecuteCmdSql(insertMatsup + valueMatsup, paramsMatsup);

                        // ----

                        string pov_conti_json = luMat.ReadString(material.MatKey, "Nadaljevanje", "");
                        // The follow-on list comes from the Nadaljevanje field, and each parsed
                        // entry with a short enough key becomes one row.
                        foreach (NadaljMaterial nadalj in NadaljMaterialList.Parse(pov_conti_json))
                        {
                            // Follow-on keys longer than 25 characters are dropped silently and do
                            // not appear in the not-imported list.
                            if (nadalj.MatKey.Length > 25)
                            {
                                continue;
                            }
                            CollectionParametersSql paramsMaterialConti = new CollectionParametersSql();
                            paramsMaterialConti.Add(new ParametriSql("MC_MAT_KEY", matTruncated));
                            paramsMaterialConti.Add(new ParametriSql("MC_MAT_KC", nadalj.MatKey.Truncate(25)));
                            // Qty is passed as parsed, with no default or range check here.
                            paramsMaterialConti.Add(new ParametriSql("MC_QTY", nadalj.Qty));

                            SqlFunc.ExecuteCmdSql(insertMatConti + valueMatConti, paramsMaterialConti);
                        }

                        // A null KtmData skips the length table, whatever the unit.
                        if (material.KtmData != null)
                        {
                            // Length tables are written only for KTM and KM3 units, even if
                            // KtmData is present for other units.
                            if (material.MatWorkUnite == "KTM" || material.MatWorkUnite == "KM3")
                            {
                                foreach (var ktmItem in material.KtmData)
                                {
                                    CollectionParametersSql paramsKtm = new CollectionParametersSql();
                                    paramsKtm.Add(new ParametriSql("MK3_MAT_KEY", matTruncated));
                                    // Each item becomes one row holding its To value and its
                                    // material key cut to 25 characters.
                                    paramsKtm.Add(new ParametriSql("MK3_TO", ktmItem.To));
                                    paramsKtm.Add(new ParametriSql("MK3_MATERIAL", ktmItem.Material.Truncate(25)));

                                    SqlFunc.ExecuteCmdSql(insertKtm + valueKtm, paramsKtm);
                                }
                            }
                        }
                        
                        // KST drawers are left out here and get their runner data through
                        // ConvertHoles instead. Materials switched to CON above no longer equal
                        // KST, so they write no key-table rows either.
                        if (material.MatWorkUnite == "KST" && material.MatDrillType != DrillTypes.Drawer)
                        {
                            // The source string holds rows separated by '@'. Each row's fields are
                            // separated by '|': field 0 is the length, followed by 20 triplets of
                            // quantity, material and order.
                            string matKey = luMat.ReadString(material.MatKey, "MatKey", "");
                            // This reads the MatKey field of the material's record, which holds
                            // the encoded table. An empty field writes no MATKEY rows.
                            if (!string.IsNullOrEmpty(matKey))
                            {
                                // One array entry per row. A trailing '@' produces an extra empty
                                // row, and that row still becomes a MATKEY row.
                                string[] kts = matKey.Split('@');
                                // The array is 61 by the row count. Missing fields stay null, and
                                // fields past index 60 are ignored.
                                string[,] aTmp = new string[((field_count * 3) + 1), kts.Length];

                                // Example: row "600|2|A|1" sets aTmp[0,i] to "600", aTmp[1,i] to
                                // "2", aTmp[2,i] to "A" and aTmp[3,i] to "1", and leaves the cells
                                // of slots 2 to 20 null.
                                for (int i = 0; i <= kts.Length - 1; i++)
                                {
                                    string[] _arr = kts[i].Split('|');
                                    for (int j = 0; j <= (field_count * 3); j++)
                                    {
                                        if (j < _arr.Length)
                                        {
                                            aTmp[j, i] = _arr[j];
                                        }
                                    }
                                }
                                
                                // One MATKEY row is written per source row, each keyed by
                                // matTruncated.
                                for (int i = 0; i <= kts.Length - 1; i++)
                                {
                                    CollectionParametersSql paramsKt = new CollectionParametersSql();
                                    paramsKt.Add(new ParametriSql("MK_MAT_KEY", matTruncated));
                                    // The length comes from field 0 through StrToFloat.
                                    paramsKt.Add(new ParametriSql("MK_LEN", MtConvert.StrToFloat(aTmp[0, i])));
                                    // Every key-table row gets thickness 9999.
                                    paramsKt.Add(new ParametriSql("MK_THK", 9999));

                                    // The first row is stored with quantities of 0 and empty order
                                    // values, and only its material fields are taken. Slot j reads
                                    // index 3(j-1)+1 for quantity, +2 for material and +3 for
                                    // order: slot 1 uses 1, 2 and 3, and slot 20 uses 58, 59 and
                                    // 60.
                                    if (i == 0)
                                    {
                                        for (int j = 1; j <= field_count; j++)
                                        {
                                            paramsKt.Add(new ParametriSql("MK_QTY" + j.ToString("D2"), 0));
                                            // Only the material cells of the first row are kept,
                                            // and they are not replaced even for hinges.
                                            paramsKt.Add(new ParametriSql("MK_MAT" + j.ToString("D2"), aTmp[((j - 1) * 3) + 2, i]));
                                            paramsKt.Add(new ParametriSql("MK_ORD" + j.ToString("D2"), ""));
                                        }
                                    }
                                    else
                                    {
                                        for (int j = 1; j <= field_count; j++)
                                        {
                                            // Quantities come from StrToFloat on the raw cell,
                                            // which is null for slots past the end of a short row.
                                            paramsKt.Add(new ParametriSql("MK_QTY" + j.ToString("D2"), MtConvert.StrToFloat(aTmp[((j - 1) * 3) + 1, i])));
                                            if (material.MatDrillType == DrillTypes.Hinge)
                                            {
                                                // For hinges, a non-empty material cell is replaced
                                                // by this material's own key. An empty cell stays
                                                // empty.
                                                paramsKt.Add(new ParametriSql("MK_MAT" + j.ToString("D2"), string.IsNullOrEmpty(aTmp[((j - 1) * 3) + 2, i]) ? "" : material.MatKey));
                                            }
                                            else
                                            {
                                                // Rows that are not hinges keep the source material
                                                // cell as it is, which is null when the row was
                                                // short.
                                                paramsKt.Add(new ParametriSql("MK_MAT" + j.ToString("D2"), aTmp[((j - 1) * 3) + 2, i]));
                                            }
                                            // The order cell is passed raw, so in the second and
                                            // later rows it can be null for a short row.
                                            paramsKt.Add(new ParametriSql("MK_ORD" + j.ToString("D2"), aTmp[((j - 1) * 3) + 3, i]));
                                        }
                                    }
                                    // One insert per row, using the 63-column statement built
                                    // before the loop.
                                    SqlFunc.ExecuteCmdSql(insertKeytable + valueKtm_Keytable, paramsKt);
                                }
                            }
                        }
                        // The hinge type is set again from the first key-table material before the
                        // hole rows are written.
                        if (material.MatWorkUnite == "KST" && material.Keytable != null && material.Keytable.Count > 0)
                        {
                            // vrtalna skrinja
                            if (luMat.ReadInteger(material.Keytable[0].Material, "TypeIzvrtine", 0) == 3)
                            {
                                material.MatDrillType = DrillTypes.Hinge;
                            }
                        }
                        // Any non-zero drill type goes to ConvertHoles. Rows from ConvertSifrant
                        // are written only for the dowel or connector cases found above.
                        if (material.MatDrillType != 0)
                        {
                            // ConvertHoles picks its rows from MatDrillType, which by now includes
                            // the Drawer reset, the KST overrides and the hinge re-check above.
                            ConvertHoles(luMat, material, matTruncated);
                        }
                        else
                        {
                            if (izberi_lukne || izberi_vezniki)
                            {
                                // The flags are set only together with the None drill type and the
                                // CON unit in the KST override above.
                                ConvertSifrant(material, matTruncated, izberi_lukne, izberi_vezniki);
                            }
                        }

                        // The piece unit text depends on the UI language: STK for German, KOM for
                        // Croatian, and KOS otherwise.
                        if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
                        {
                            // The unit chosen here changes only the in-memory material and the
                            // text of the UPDATE below. This material's own row keeps the MAT_W_UN
                            // written earlier unless its MAT_DRILL is 6.
                            material.MatWorkUnite = "STK";
                        } else if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
                        {
                            material.MatWorkUnite = "KOM";
                        }
                        else
                        {
                            material.MatWorkUnite = "KOS";
                        }
                        // Each pass rewrites every row with MAT_DRILL = 6, not only the current
                        // material.
                        SqlFunc.ExecuteCmdSql("UPDATE MATERIALS SET MAT_W_UN = '" + material.MatWorkUnite + "' WHERE MAT_DRILL = " + 6);

                        // Advanced once for each material that finishes all steps. Skipped KPN
                        // materials, over-long keys and failed materials do not move it.
                        progressBar.Value++;

                        // DoEvents lets the progress bar repaint, and also lets other UI input run
                        // while the import is going.
                        Application.DoEvents();
                    }
                    catch (Exception ex)
                    {
                        // An exception is shown to the user, and the loop moves on to the next
                        // material.
                        MessageBox.Show("Napaka pri materialu: " + material.MatKey);
                        // The first message names the material and the second gives the exception
                        // text. Each is modal, so the loop waits for the user before going on.
                        MessageBox.Show(ex.Message);
                    }
                }
                // Disposed once the loop has gone through every material.
                fbConn.Dispose();
                // The bar goes back to 0 after the pass.
                progressBar.Value = 0;
            }
            // Only over-long keys are listed, so an empty list means no key was too long, not that
            // every insert succeeded.
            if (notImportedMat.Count > 0)
            {
                // The keys that were skipped are written to matNotImported.txt with
                // Encoding.Default, which is the system ANSI code page, and are then shown in a
                // dialog.
                System.IO.File.WriteAllLines(System.IO.Path.Combine(Global.Params.VellavikDataPath, "matNotImported.txt"), notImportedMat, Encoding.Default);
                // The dialog lists one key per line, the same content as the file.
                VellavikDialog.ShowMessage(String.Join("\r\n", notImportedMat), LanguageSupport.LangSupp.Data.LoadString("Msg.Message", "Obvestilo"));
            }
            // The log file is shown last, after any not-imported report.
            MaterialLogger.ShowFile();
        }

        /// <summary>
        /// Writes one hole row of type 1 per key-table row, with ids starting at 1. For dowels the
        /// material and layout go to STR1 and STR2; for connectors they go to STR3 and STR4.
        /// </summary>
        private void ConvertSifrant(Material mat, string matTruncated, bool convertMozniki, bool convertVezniki)
        {
            // Unlike the list in ConvertHoles, this column list has no MH_DOUBLE3 or MH_DOUBLE4,
            // so those columns are left out of the insert entirely.
            List<string> polja = new List<string> { "MH_MAT_KEY", "MH_HOLE_ID", "MH_HOLE_TYPE",
            "MH_DOUBLE1", "MH_DOUBLE2", "MH_DEP", "MH_DIA", "MH_INT1", "MH_INT2",
                "MH_STR1", "MH_STR2", "MH_STR3", "MH_STR4", "MH_STR5" };

            string insertMaterials = "INSERT INTO MATHOLES ( " + string.Join(",", polja) + " )";
            string valueMaterials = " VALUES ( @" + string.Join(",", polja).Replace(",", ",@") + " )";

            CollectionParametersSql pMatholes;
            // Ids restart at 1 on each call, so they are numbered per material: one row per
            // key-table entry, with ids 1, 2, 3 and so on.
            int matId = 1;
            // Keytable is not checked for null here. Convert sets the flags only inside a branch
            // that has already checked that Keytable is non-null and non-empty.
            foreach (var row in mat.Keytable)
            {
                pMatholes = new CollectionParametersSql();
                pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                pMatholes.Add(new ParametriSql("MH_HOLE_ID", matId++));
                pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                // The width is used when it is under 5000. Otherwise the length is used.
                if (row.Wid < 5000)
                {
                    // Wid 600 stores 600, while a Wid of 5000 or more stores Len instead.
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", row.Wid));
                }
                else
                {
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", row.Len));
                }
                // Convert never sets both flags, so one STR pair is filled and the other is NULL.
                if (convertMozniki)
                {
                    pMatholes.Add(new ParametriSql("MH_STR1", row.Material));
                    pMatholes.Add(new ParametriSql("MH_STR2", row.Razporeditev));
                }
                else
                {
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                }
                if (convertVezniki)
                {
                    pMatholes.Add(new ParametriSql("MH_STR3", row.Material));
                    pMatholes.Add(new ParametriSql("MH_STR4", row.Razporeditev));
                }
                else
                {
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                }
                // The remaining columns are NULL, because these rows carry only a width and a
                // material with its layout.
                pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                // Each row is its own command. Nothing here catches exceptions, so one thrown by
                // ExecuteCmdSql reaches the per-material catch in Convert.
                SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
            }
        }

        /// <summary>
        /// Writes the MATHOLES rows for one material according to its drill type. MH_HOLE_TYPE
        /// groups the rows, and MH_HOLE_ID numbers them within each type. Columns a type does not
        /// use are sent as NULL so that every insert binds all parameters.
        /// </summary>
        private void ConvertHoles(LookupMaterial luMat, Material mat, string matTruncated)
        {
            // This list is shared by every branch below, so adding a column here means adding that
            // parameter in every branch as well.
            List<string> polja = new List<string> { "MH_MAT_KEY", "MH_HOLE_ID", "MH_HOLE_TYPE",
            "MH_DOUBLE1", "MH_DOUBLE2", "MH_DOUBLE3", "MH_DOUBLE4", "MH_DEP", "MH_DIA", "MH_INT1", "MH_INT2", "MH_STR1", "MH_STR2", "MH_STR3", "MH_STR4", "MH_STR5" };

            string insertMaterials = "INSERT INTO MATHOLES ( " + string.Join(",", polja) + " )";
            string valueMaterials = " VALUES ( @" + string.Join(",", polja).Replace(",", ",@") + " )";

            CollectionParametersSql pMatholes;
            // premer holds the diameter of the optional hole being checked. It is overwritten
            // before each test, so a zero in one hole does not affect the next.
            double premer = 0.0;

            // Drill types without a case of their own reach default and write nothing.
            switch (mat.MatDrillType)
            {
                case DrillTypes.Dowel:
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    // A dowel gets exactly one row with id 1 and type 1, even when EPremer1 is
                    // missing and reads as 0.
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(mat.MatKey, "EPremer1", 0.0)));
                    // EGlVer and EGlHor fill DOUBLE1 and DOUBLE2, and depth is NULL for dowels.
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(mat.MatKey, "EGlVer", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.MatKey, "EGlHor", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    break;
                case DrillTypes.Connector:
                    // connector 1 vertical drilling
                    premer = luMat.ReadFloat(mat.MatKey, "EXPremer1", 0.0);
                    // A missing or zero EXPremer1 skips this hole.
                    if (premer != 0.0)
                    {
                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        // Vertical holes use type 1 and horizontal holes type 2, each with ids 1
                        // and 2, so the same id appears in both types.
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
            
                        // Odmd and Odms fill DOUBLE1 and DOUBLE2, Globina the depth and Premer the
                        // diameter. The horizontal holes follow the same pattern with the EX2
                        // prefix.
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(mat.MatKey, "EXOdmd1", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.MatKey, "EXOdms1", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(mat.MatKey, "EXGlobina1", 0.0)));
                        // The diameter is read again with the same key instead of reusing premer,
                        // so it equals the value just tested.
                        pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(mat.MatKey, "EXPremer1", 0.0)));
                        // Only the first vertical hole reads the RBHor1 flag. The other connector
                        // holes are always stored as "V".
                        if (luMat.ReadInteger(mat.MatKey, "RBHor1", 0) == 1)
                        {
                            pMatholes.Add(new ParametriSql("MH_STR1", "H"));
                        }
                        else
                        {
                            pMatholes.Add(new ParametriSql("MH_STR1", "V"));
                        }
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    }
                    
                    // connector 2 vertical drilling
                    premer = luMat.ReadFloat(mat.MatKey, "EXPremer2", 0.0);
                    // Hole 2 does not depend on hole 1; it is written whenever its own diameter is
                    // non-zero, even if hole 1 was skipped.
                    if (premer != 0.0)
                    {
                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        // The id is fixed at 2 rather than counted, so it stays 2 even when hole 1
                        // was not written.
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", 2));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(mat.MatKey, "EXOdmd2", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.MatKey, "EXOdms2", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(mat.MatKey, "EXGlobina2", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(mat.MatKey, "EXPremer2", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_STR1", "V"));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    }

                    // connector 1 horizontal drilling

                    premer = luMat.ReadFloat(mat.MatKey, "EX2Premer1", 0.0);
                    // Horizontal holes are tested on EX2Premer1 and EX2Premer2 in the same way as
                    // the vertical ones.
                    if (premer != 0.0)
                    {
                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                        // Type 2 marks the horizontal drillings, and their ids again start at 1.
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
  
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(mat.MatKey, "EX2Odmd1", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.MatKey, "EX2Odms1", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(mat.MatKey, "EX2Globina1", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(mat.MatKey, "EX2Premer1", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_STR1", "V"));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    }
                    // connector 2 horizontal drilling
                    premer = luMat.ReadFloat(mat.MatKey, "EX2Premer2", 0.0);
                    // The second horizontal hole is written whenever its own diameter is non-zero,
                    // regardless of the first.
                    if (premer != 0.0)
                    {
                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", 2));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(mat.MatKey, "EX2Odmd2", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.MatKey, "EX2Odms2", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(mat.MatKey, "EX2Globina2", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(mat.MatKey, "EX2Premer2", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_STR1", "V"));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    }

                    // A type 3 row with id 1 is always added for connectors, even when no drilling
                    // was written.
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 3));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    break;
                case DrillTypes.Hinge:
                    // For KST hinges the values are read from the first hinge in the KpnGrid of
                    // the first key-table material, and that hinge's own MAT_DRILL is reset to 0.
                    string matKey = mat.MatKey;
                    // Stays null for materials that are not KST, which later stops the grid rows
                    // from being written.
                    Material matHinge = null;
                    if (mat.MatWorkUnite == "KST")
                    {
                        if (mat.Keytable != null && mat.Keytable.Count > 0)
                        {
                            // For KST, the first key-table material replaces the material's own
                            // key, unless the key table is empty.
                            matKey = mat.Keytable[0].Material;
                        }
                        // If no material comes back, or it has no grid, matKey stays the key-table
                        // material, or the material's own key when the key table is empty.
                        matHinge = luMat.FindMaterial(matKey);

                        if (matHinge != null && matHinge.KpnGrid != null && matHinge.KpnGrid.Count > 0)
                        {
                            // Example: for KST material A whose first key-table material is B, and
                            // whose grid starts with hinge C, the hole values below are read from
                            // C's record.
                            matKey = matHinge.KpnGrid[0].MatHinge;
                            CollectionParametersSql paramsHinge = new CollectionParametersSql();
                            paramsHinge.Add(new ParametriSql("MAT_KEY", matKey));
                            // If that hinge has no MATERIALS row at this point in the run, the
                            // UPDATE matches no row and changes nothing.
                            SqlFunc.ExecuteCmdSql("UPDATE MATERIALS SET MAT_DRILL = 0 WHERE MAT_KEY = @MAT_KEY", paramsHinge);
                        }
                    }
                    // Hole rows are stored under matTruncated, the converted material's own key,
                    // even when their values come from another material's record.
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    // Hole 1 is always written. Holes 2 to 4 are written only when their diameter
                    // is non-zero.
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(matKey, "EFLuknja1S", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(matKey, "EFLuknja1V", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(matKey, "EFLuknja1G", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(matKey, "EFLuknja1P", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    // Holes 2 to 4 follow the same S, V, G and P pattern as hole 1 and keep fixed
                    // ids, so a skipped hole 2 leaves ids 1, 3 and 4.
                    premer = luMat.ReadFloat(matKey, "EFLuknja2P", 0.0);
                    if (premer != 0.0)
                    {
                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", 2));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(matKey, "EFLuknja2S", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(matKey, "EFLuknja2V", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(matKey, "EFLuknja2G", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(matKey, "EFLuknja2P", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    }
                    premer = luMat.ReadFloat(matKey, "EFLuknja3P", 0.0);
                    if (premer != 0.0)
                    {
                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", 3));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(matKey, "EFLuknja3S", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(matKey, "EFLuknja3V", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(matKey, "EFLuknja3G", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(matKey, "EFLuknja3P", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    }
                    premer = luMat.ReadFloat(matKey, "EFLuknja4P", 0.0);
                    if (premer != 0.0)
                    {
                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", 4));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(matKey, "EFLuknja4S", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(matKey, "EFLuknja4V", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(matKey, "EFLuknja4G", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(matKey, "EFLuknja4P", 0.0)));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    }

                    // Grid rows exist only when matHinge was found, which happens only for KST
                    // materials.
                    if (matHinge == null || matHinge.KpnGrid == null) break;
                    // One type 2 row is written per grid entry. This covers every entry, not only
                    // the first one used for the hole values.
                    int matIdIndex = 0;
                    foreach (KpnData row in matHinge.KpnGrid)
                    {
                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        // These ids start at 0, unlike the other hole lists here, which start at
                        // 1.
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", matIdIndex++));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                        // Overlap limits go to DOUBLE1 and DOUBLE2, and angle limits to DOUBLE3
                        // and DOUBLE4.
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", row.MinOverlap));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", row.MaxOverlap));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", row.MinAngle));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", row.MaxAngle));
                        // The depth is fixed at 37 for every grid row.
                        pMatholes.Add(new ParametriSql("MH_DEP", 37));
                        pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                        // IzrRobElem is read from each grid entry's own hinge record and defaults
                        // to 1.
                        pMatholes.Add(new ParametriSql("MH_INT1", luMat.ReadInteger(row.MatHinge, "IzrRobElem", 1)));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        // STR1 stores the key of the grid entry's hinge.
                        pMatholes.Add(new ParametriSql("MH_STR1", row.MatHinge));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        // The hinge's MCmakro is stored in STR5 without the 300-character cut
                        // applied to MAT_MAC.
                        pMatholes.Add(new ParametriSql("MH_STR5", luMat.ReadString(row.MatHinge, "MCmakro", "")));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    }
                    break;
                // A handle gets one row. UDStLuk and CBoxRocVrti go to INT1 and INT2, ERasterRoc
                // and EPrevisRoc to DOUBLE1 and DOUBLE2, and EPremerRoc and GlobUtop to diameter
                // and depth.
                case DrillTypes.Handle:
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    pMatholes.Add(new ParametriSql("MH_INT1", luMat.ReadInteger(mat.MatKey, "UDStLuk", 0)));
                    pMatholes.Add(new ParametriSql("MH_INT2", luMat.ReadInteger(mat.MatKey, "CBoxRocVrti", 0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(mat.MatKey, "ERasterRoc", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.MatKey, "EPrevisRoc", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(mat.MatKey, "EPremerRoc", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(mat.MatKey, "GlobUtop", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    break;
                case DrillTypes.Drawer:
                    // Convert already turns Drawer materials that are not KST into None before
                    // calling here, so this guard repeats that rule.
                    if (mat.MatWorkUnite != "KST")
                    {
                        break;
                    }
                    // Runner spacings are paired with key-table rows in order. The loop stops at
                    // whichever list is shorter.
                    if (mat.Keytable != null && mat.Keytable.Count > 0 && mat.RazpDolVodil != null)
                    {
                        // DVOJNI VODIL
                        for (int iKeytable = 0; iKeytable < mat.RazpDolVodil.Count; iKeytable++)
                        {
                            // With three spacings and two key-table rows, two rows are written and
                            // the third spacing is ignored. Key-table rows beyond the number of
                            // spacings are ignored as well.
                            if (iKeytable > mat.Keytable.Count - 1)
                                break;
                            // Each row reads its values from the key-table material at the same
                            // index.
                            string matVodilo = mat.Keytable[iKeytable].Material;
                            pMatholes = new CollectionParametersSql();
                            pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                            // The hole id is the spacing value itself, not a running counter.
                            pMatholes.Add(new ParametriSql("MH_HOLE_ID", mat.RazpDolVodil[iKeytable]));
                            pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                            pMatholes.Add(new ParametriSql("MH_DIA", 0)); // DIA je vedno 0 (v TheNavigatorju je nastavljeno, da upošteva premer le tipa : hole)
                            // EOdmikVerP and EOdmikVerP1 go to DOUBLE1 and DOUBLE2, and MacVodilo
                            // to STR5.
                            pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(mat.Keytable[iKeytable].Material, "EOdmikVerP", 0.0)));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.Keytable[iKeytable].Material, "EOdmikVerP1", 0.0)));
                            pMatholes.Add(new ParametriSql("MH_STR5", luMat.ReadString(mat.Keytable[iKeytable].Material, "MacVodilo", "")));
                            pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                            // ELuknjeP and ELuknjeP1 are stored as text in STR1 and STR2, and STR3
                            // records which runner material the row came from.
                            pMatholes.Add(new ParametriSql("MH_STR1", luMat.ReadString(mat.Keytable[iKeytable].Material, "ELuknjeP", "")));
                            pMatholes.Add(new ParametriSql("MH_STR2", luMat.ReadString(mat.Keytable[iKeytable].Material, "ELuknjeP1", "")));
                            pMatholes.Add(new ParametriSql("MH_STR3", matVodilo));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                            SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                            if (iKeytable == 0)
                            {
                                // Only the first runner adds the side holes 1 to 5. A hole is
                                // skipped when its EOdmS value is empty, "0" or "0.0". mat.MatKey
                                // is the same as matTruncated here, because longer keys never
                                // reach this point.
                                for (int j = 1; j <= 5; j++)
                                {
                                    // The same field is read three times for the test. A value
                                    // such as "0.00" or " 0" still passes, because only exactly
                                    // "", "0" and "0.0" are excluded.
                                    if (luMat.ReadString(mat.Keytable[iKeytable].Material, "EOdmS" + j, "") != "" &&
                                    luMat.ReadString(mat.Keytable[iKeytable].Material, "EOdmS" + j, "") != "0.0" &&
                                    luMat.ReadString(mat.Keytable[iKeytable].Material, "EOdmS" + j, "") != "0")
                                    {
                                        pMatholes = new CollectionParametersSql();
                                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", mat.MatKey));
                                        // Ids follow j, so skipping side hole 2 leaves ids 1, 3, 4
                                        // and 5.
                                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", j));
                                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                                        // EPremerL gives the diameter, EGlob2 gives DOUBLE2 and
                                        // EGlob1 the depth, while DOUBLE1 is fixed at 0.
                                        pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(mat.Keytable[iKeytable].Material, "EPremerL" + j, 0.0)));
                                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", 0));
                                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.Keytable[iKeytable].Material, "EGlob2" + j, 0.0)));
                                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                                        pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(mat.Keytable[iKeytable].Material, "EGlob1" + j, 0.0)));
                                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                                        // The offsets are stored as their raw text, EOdmS in STR1
                                        // and EOdmV in STR2.
                                        pMatholes.Add(new ParametriSql("MH_STR1", luMat.ReadString(mat.Keytable[iKeytable].Material, "EOdmS" + j, "")));
                                        pMatholes.Add(new ParametriSql("MH_STR2", luMat.ReadString(mat.Keytable[iKeytable].Material, "EOdmV" + j, "")));
                                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                                    }
                                }
                            }
                        }
                    }
                    // Each MTS parameter becomes a type 3 row, numbered from 1 in the dictionary's
                    // enumeration order.
                    int matId1 = 1;
                    // A null MtsParametri writes no type 3 rows, but the type 4 row below is still
                    // written.
                    if (mat.MtsParametri != null)
                    {
                        foreach (var pair in mat.MtsParametri)
                        {
                            pMatholes = new CollectionParametersSql();
                            pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                            pMatholes.Add(new ParametriSql("MH_HOLE_ID", matId1++));
                            pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 3));
                            pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                            // Each entry stores its value in DOUBLE1 and its key in STR1.
                            pMatholes.Add(new ParametriSql("MH_DOUBLE1", pair.Value));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR1", pair.Key));
                            pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                            SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                        }
                    }
                    // Predal
                    pMatholes = new CollectionParametersSql();
                    // One type 4 row per drawer: the two minimum offsets go in DOUBLE1 and
                    // DOUBLE2, the height in the depth column, MatInnDrive in INT1 and the MTS
                    // path in STR5.
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 4));
                    pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", mat.PredalMinOdmZg));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", mat.PredalMinOdmSp));
                    // Both names default to empty, and with both empty STR5 is an empty string.
                    string predalMtsSkupina = luMat.ReadString(mat.MatKey, "MtsSkupina", "");
                    string predalMtsPredala = luMat.ReadString(mat.MatKey, "MtsPredala", "");
                    if (!string.IsNullOrEmpty(predalMtsPredala))
                    {
                        // The result is "group\drawer.mtsx". When the drawer name is empty, only
                        // the group is stored.
                        predalMtsSkupina = predalMtsSkupina + "\\" + predalMtsPredala + ".mtsx";
                    }                    
                    pMatholes.Add(new ParametriSql("MH_STR5", predalMtsSkupina));
                    pMatholes.Add(new ParametriSql("MH_DEP", mat.PredalVis));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT1", mat.MatInnDrive));
                    pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    
                    break;
                case DrillTypes.Silencer:
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));

                    // EDusPremer and EDusGlobina give diameter and depth, EStLukenj and EDusType
                    // the two integers, and ERazmik and EOdmikGlob DOUBLE1 and DOUBLE2.
                    pMatholes.Add(new ParametriSql("MH_DIA", luMat.ReadFloat(mat.MatKey, "EDusPremer", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DEP", luMat.ReadFloat(mat.MatKey, "EDusGlobina", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_INT1", luMat.ReadInteger(mat.MatKey, "EStLukenj", 0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", luMat.ReadFloat(mat.MatKey, "ERazmik", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", luMat.ReadFloat(mat.MatKey, "EOdmikGlob", 0.0)));
                    pMatholes.Add(new ParametriSql("MH_INT2", luMat.ReadInteger(mat.MatKey, "EDusType", 0)));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    break;
                case DrillTypes.Lock:
                    // Rows are separated by '@' and fields by '|'. A blank row becomes "|||||",
                    // which gives 6 empty fields. A row with fewer than 5 fields throws, and the
                    // outer catch reports it.
                    string[] parts = luMat.ReadString(mat.MatKey, "ParKljucavnice", "").Split('@');
                    // Ids count every row from 1, blank rows included, since each row is written.
                    int matHolesId = 1;
                    foreach (string part in parts)
                    {
                        string partText = part;
                        if (string.IsNullOrWhiteSpace(partText))
                        {
                            // Blank rows become a row of empty fields, so the indexes below stay
                            // in range for them.
                            partText = "|||||";
                        }

                        // Example: "a|b|10|5|c" gives STR1 a, STR2 b, depth and diameter from 10
                        // and 5, STR3 c and a NULL STR5. "a|b|10|5|c|d" also stores d in STR5.
                        string[] pp = partText.Split('|');

                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", matHolesId));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                        pMatholes.Add(new ParametriSql("MH_STR1", pp[0]));
                        pMatholes.Add(new ParametriSql("MH_STR2", pp[1]));
                        pMatholes.Add(new ParametriSql("MH_DEP", MtConvert.StrToFloat(pp[2])));
                        pMatholes.Add(new ParametriSql("MH_DIA", MtConvert.StrToFloat(pp[3])));
                        pMatholes.Add(new ParametriSql("MH_STR3", pp[4]));
                        // A sixth field, when present, goes to STR5.
                        if (pp.Length == 6)
                        {
                            pMatholes.Add(new ParametriSql("MH_STR5", pp[5]));
                        }
                        else
                        {
                            pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        }
                        
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                        matHolesId++;
                    }

                    // After the hole rows, one type 2 row with id 1 stores KljSifElemSt,
                    // KljSifElemPr and CBoxIzrRV.
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                    pMatholes.Add(new ParametriSql("MH_STR1", luMat.ReadString(mat.MatKey, "KljSifElemSt", "")));
                    pMatholes.Add(new ParametriSql("MH_STR2", luMat.ReadString(mat.MatKey, "KljSifElemPr", "")));
                    pMatholes.Add(new ParametriSql("MH_INT1", luMat.ReadInteger(mat.MatKey, "CBoxIzrRV", 0)));

                    pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    break;

                case DrillTypes.Leg:
                    // Leg rows have no blank-row substitution, so each row must have at least 4
                    // fields.
                    string[] part1 = luMat.ReadString(mat.MatKey, "ParNogice", "").Split('@');
                    // Ids run from 1 in row order.
                    int matHolesLeg = 1;
                    foreach (string part in part1)
                    {
                        // Example: "100|50|12|8" gives DOUBLE1 and DOUBLE2 from 100 and 50, depth
                        // from 12 and diameter from 8. Fields after the fourth are ignored.
                        string[] pp = part.Split('|');

                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", matHolesLeg));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", MtConvert.StrToFloat(pp[0])));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", MtConvert.StrToFloat(pp[1])));
                        pMatholes.Add(new ParametriSql("MH_DEP", MtConvert.StrToFloat(pp[2])));
                        pMatholes.Add(new ParametriSql("MH_DIA", MtConvert.StrToFloat(pp[3])));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                        matHolesLeg++;
                    }
                    // A closing type 2 row stores CBoxNogicaVrti in INT1 and 0 in DOUBLE1.
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                        pMatholes.Add(new ParametriSql("MH_INT1", luMat.ReadInteger(mat.MatKey, "CBoxNogicaVrti", 0)));
                        pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", 0));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    break;
                case DrillTypes.Lift:
                    // Rows are separated by '@' and fields by '|', as for locks. A row that is
                    // written needs at least 5 fields.
                    string[] partsLifts = luMat.ReadString(mat.MatKey, "ParDvigSpust", "").Split('@');
                    int matLift = 1;
                    foreach (string part in partsLifts)
                    {
                        string partText = part;
                        // A blank row turns into "|||||", which starts with '|' and is therefore
                        // skipped just below.
                        if (string.IsNullOrWhiteSpace(partText))
                        {
                            partText = "|||||";
                        }
                        // Rows whose first field is empty are skipped, including blank rows, and
                        // the id is not advanced for them.
                        if (partText.StartsWith("|"))
                        {
                            continue;
                        }
                        string[] pp = partText.Split('|');

                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        // Skipped rows do not advance matLift, so rows "a|..", "|.." and "b|.."
                        // get ids 1 and 2.
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", matLift));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                        pMatholes.Add(new ParametriSql("MH_STR1", pp[0]));
                        string DValue = pp[1];
                        // Inside IF( and IFELSE( formulas, commas are replaced by semicolons.
                        if (DValue.ToUpper().IndexOf("IF(") >= 0 || DValue.ToUpper().IndexOf("IFELSE(") >= 0)
                        {
                            // The whole value is changed, not only the part inside the formula:
                            // "IF(a,b,c),1" becomes "IF(a;b;c);1". The test is case-insensitive,
                            // so "if(" also matches, and a value with no IF keeps its commas.
                            DValue = DValue.Replace(",", ";");
                        }

                        pMatholes.Add(new ParametriSql("MH_STR2", DValue));
                        pMatholes.Add(new ParametriSql("MH_DEP", MtConvert.StrToFloat(pp[2])));
                        pMatholes.Add(new ParametriSql("MH_DIA", MtConvert.StrToFloat(pp[3])));
                        pMatholes.Add(new ParametriSql("MH_STR3", pp[4]));

                        if (pp.Length == 6)
                        {
                            pMatholes.Add(new ParametriSql("MH_STR5", pp[5]));
                        }
                        else
                        {
                            pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        }
                        
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                        matLift++;
                    }
                    // After the rows, one type 2 row stores FromFront in INT1 and DvigSpustPol in
                    // STR1.
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                    // FromFront defaults to 1.
                    pMatholes.Add(new ParametriSql("MH_INT1", luMat.ReadInteger(mat.MatKey, "FromFront", 1)));
                    string veranda = luMat.ReadString(mat.MatKey, "DvigSpustPol", "");
                    // Only one leading '#' is removed: "#12" becomes "12", and "##12" becomes
                    // "#12".
                    if (veranda.StartsWith("#"))
                    {
                        veranda = veranda.Remove(0, 1);
                    }
                    pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", veranda));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    break;
                case DrillTypes.InteriorHoles:
                    // ParNotranjost rows need at least 6 fields, and a blank row is padded to
                    // exactly 6.
                    var holes = luMat.ReadString(mat.MatKey, "ParNotranjost", "");
                    string[] parts2 = holes.Split('@');
                    int matHolesInterior = 1;
                    foreach (string part in parts2)
                    {
                        string partText = part;
                        if (string.IsNullOrWhiteSpace(partText))
                        {
                            partText = "|||||";
                        }

                        string[] pp = partText.Split('|');

                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", matHolesInterior));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));

                        // The face letter is mapped to a number. An unknown letter gives 0, the
                        // same as U.
                        string locationY = pp[0];
                        int iLocationY = 0;
                        // The comparisons are case-sensitive, so "l" falls through to 0 like an
                        // unknown letter.
                        if (locationY == "L")
                        {
                            iLocationY = 4;
                        }
                        else if (locationY == "R")
                        {
                            iLocationY = 5;
                        }
                        else if (locationY == "U")
                        {
                            iLocationY = 0;
                        }
                        else if (locationY == "D")
                        {
                            iLocationY = 1;
                        }
                        else if (locationY == "F")
                        {
                            iLocationY = 2;
                        }
                        else if (locationY == "B")
                        {
                            iLocationY = 3;
                        }
                        // INT1 holds the face number, and INT2 holds the converted position
                        // computed below.
                        pMatholes.Add(new ParametriSql("MH_INT1", iLocationY));

                        string locationX = pp[1];
                        // Position n from 1 to 9 becomes ((n-1)%3)*3 + (n-1)/3, which turns row
                        // order into column order: 2 becomes 3, 4 becomes 1, and 9 becomes 8. An
                        // unknown value gives 0.
                        int iLocationX = 0;
                        if (locationX == "1")
                        {
                            iLocationX = 0;
                        }
                        else if (locationX == "2")
                        {
                            iLocationX = 3;
                        }
                        else if (locationX == "3")
                        {
                            iLocationX = 6;
                        }
                        else if (locationX == "4")
                        {
                            iLocationX = 1;
                        }
                        else if (locationX == "5")
                        {
                            iLocationX = 4;
                        }
                        else if (locationX == "6")
                        {
                            iLocationX = 7;
                        }
                        else if (locationX == "7")
                        {
                            iLocationX = 2;
                        }
                        else if (locationX == "8")
                        {
                            iLocationX = 5;
                        }
                        else if (locationX == "9")
                        {
                            iLocationX = 8;
                        }
                        pMatholes.Add(new ParametriSql("MH_INT2", iLocationX));
                        // The offsets are parsed with MathParser, while depth and diameter use
                        // StrToFloat.
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", MathParser.ParseDecimal(pp[2])));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", MathParser.ParseDecimal(pp[3])));
                        pMatholes.Add(new ParametriSql("MH_DEP", MtConvert.StrToFloat(pp[4])));
                        // Depth and diameter come from fields 4 and 5. For a blank row, all four
                        // numeric fields are empty strings.
                        pMatholes.Add(new ParametriSql("MH_DIA", MtConvert.StrToFloat(pp[5])));
                        // A seventh field, when present, goes to STR5.
                        if (pp.Length == 7)
                        {
                            pMatholes.Add(new ParametriSql("MH_STR5", pp[6]));
                        }
                        else
                        {
                            pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        }
                        
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));

                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                        matHolesInterior++;
                    }
                    // A closing type 2 row stores NotStLuken in INT1.
                    pMatholes = new CollectionParametersSql();
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                    pMatholes.Add(new ParametriSql("MH_INT1", luMat.ReadInteger(mat.MatKey, "NotStLuken", 0)));
                    pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                    
                    break;
                case DrillTypes.SlidingDoor:
                    // Sliding-door rows need at least 6 fields, the sixth being an integer, and a
                    // seventh field goes to STR5.
                    string[] part2 = luMat.ReadString(mat.MatKey, "ParDrsno", "").Split('@');
                    int matIdDr = 1;
                    foreach (string part in part2)
                    {
                        string partText = part;
                        if (string.IsNullOrWhiteSpace(partText))
                        {
                            // Six bars give the seven empty fields this row format needs.
                            partText = "||||||";
                        }
                        
                        string[] pp = partText.Split('|');

                        pMatholes = new CollectionParametersSql();
                        pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                        pMatholes.Add(new ParametriSql("MH_HOLE_ID", matIdDr));
                        pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 1));

                        pMatholes.Add(new ParametriSql("MH_STR1", pp[0]));
                        pMatholes.Add(new ParametriSql("MH_STR2", pp[1]));
                        pMatholes.Add(new ParametriSql("MH_DEP", MtConvert.StrToFloat(pp[2])));
                        pMatholes.Add(new ParametriSql("MH_DIA", MtConvert.StrToFloat(pp[3])));
                        pMatholes.Add(new ParametriSql("MH_STR3", pp[4]));
                        // Field 5 is parsed with StrToInt into INT1.
                        pMatholes.Add(new ParametriSql("MH_INT1", MtConvert.StrToInt(pp[5])));
                        if (pp.Length == 7)
                        {
                            pMatholes.Add(new ParametriSql("MH_STR5", pp[6]));
                        }
                        else
                        {
                            pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                        }
                        
                        pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE1", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                        pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));

                        SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                        matIdDr++;
                    }

                    pMatholes = new CollectionParametersSql();
                    // This row uses mat.MatKey where the others use matTruncated. The two are
                    // equal, because longer keys are skipped in Convert.
                    pMatholes.Add(new ParametriSql("MH_MAT_KEY", mat.MatKey));
                    pMatholes.Add(new ParametriSql("MH_HOLE_ID", 1));
                    pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                    // Example: MtsSkupinaDrs "G" and MtsDrsno "D" give G\D.mtsx.
                    string ssmtsp = luMat.ReadString(mat.MatKey, "MtsSkupinaDrs", "");

                    // The ".mtsx" suffix is always appended, so empty names give "\.mtsx".
                    ssmtsp = ssmtsp + "\\" + luMat.ReadString(mat.MatKey, "MtsDrsno", "") + ".mtsx";

                    pMatholes.Add(new ParametriSql("MH_STR5", ssmtsp));
                    pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    
                    SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);

                    // The type 3 parameter rows come after the type 2 row and are numbered from 1,
                    // as in the drawer case.
                    int matId2 = 1;
                    if (mat.MtsParametri != null)
                    {
                        foreach (var pair in mat.MtsParametri)
                        {
                            pMatholes = new CollectionParametersSql();
                            pMatholes.Add(new ParametriSql("MH_MAT_KEY", matTruncated));
                            pMatholes.Add(new ParametriSql("MH_HOLE_ID", matId2++));
                            pMatholes.Add(new ParametriSql("MH_HOLE_TYPE", 3));
                            pMatholes.Add(new ParametriSql("MH_DIA", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_DEP", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE1", pair.Value));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE2", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE3", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_DOUBLE4", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_INT1", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_INT2", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR1", pair.Key));
                            pMatholes.Add(new ParametriSql("MH_STR2", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR3", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR4", DBNull.Value));
                            pMatholes.Add(new ParametriSql("MH_STR5", DBNull.Value));
                            SqlFunc.ExecuteCmdSql(insertMaterials + valueMaterials, pMatholes);
                        }
                    }
                    break;
                // These drill types write no hole rows.
                case DrillTypes.FrontFixing:
                case DrillTypes.MountingPlate:
                    break;
                // Any other drill type also writes no rows.
                default:
                    break;
            }
        }
    }
}
