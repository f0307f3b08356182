/*
 * Runs a caller-supplied Firebird query that must return one row per order item with the columns
 * read below, and builds one ElementsTomPit per row. Each element is filled from the row itself,
 * from Data lookups in ORPOSITIONS and MATERIALS, and from three ROOMMATRIX queries made through
 * GetDataFromRoomMatrix on the same open connection. The finished list and the order key of the
 * first row go to SendToTomPit.Send on a thread-pool task, so Export returns before the upload and
 * its message boxes finish.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelraLin;

namespace MelbeMex
{
    public static class TomPitExport
    {
        public static void Export(string statementOriginal)
        {

            try
            {
                List<ElementsTomPit> listElement = new List<ElementsTomPit>();
                // Filled from the first row with a non-empty OR_KEY. If the query returns no rows,
                // it stays empty and Send still runs with an empty list, saving a file named
                // ".json".
                string orKey = string.Empty;

                using (var DBConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
                {
                    DBConnection.Open();

                    using (var DBCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(statementOriginal, DBConnection))
                    {
                        using (FirebirdSql.Data.FirebirdClient.FbDataReader dr = DBCommand.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                ElementsTomPit element = new ElementsTomPit();

                                element.OR_KEY = dr["OR_KEY"].ToString();
                                if (string.IsNullOrEmpty(orKey))
                                {
                                    orKey = dr["OR_KEY"].ToString();
                                }
                                // Numeric columns are read through their string form and converted
                                // by MtConvert rather than cast from the reader.
                                element.ID = VelraLin.MtConvert.StrToInt(dr["ID"].ToString());
                                element.POS_KEY = dr["POS_KEY"].ToString();
                                // ORPOSITIONS lookups use the order and position keys joined by a
                                // semicolon; for example, OR_KEY A1 and POS_KEY 3 give the key
                                // "A1;3".
                                element.POS_DESC = Data.ReadString("ORPOSITIONS", "OP_POS_DESC", dr["OR_KEY"] + ";" + dr["POS_KEY"]);
                                element.EL_KEY = dr["EL_KEY"].ToString();
                                element.EL_DESC = dr["EL_DESC"].ToString();
                                element.MAT1_KEY = dr["MAT1_KEY"].ToString();
                                element.MAT1_QTY = VelraLin.MtConvert.StrToFloatCC(dr["MAT1_QTY"].ToString());
                                element.MAT2_KEY = dr["MAT2_KEY"].ToString();
                                element.MAT2_QTY = VelraLin.MtConvert.StrToFloatCC(dr["MAT2_QTY"].ToString());
                                element.QTY_EL = VelraLin.MtConvert.StrToFloatCC(dr["QTY_EL"].ToString());
                                element.LEN_ELEM = VelraLin.MtConvert.StrToFloatCC(dr["LEN_ELEM"].ToString());
                                element.WID_ELEM = VelraLin.MtConvert.StrToFloatCC(dr["WID_ELEM"].ToString());
                                element.THK_ELEM = VelraLin.MtConvert.StrToFloatCC(dr["THK_ELEM"].ToString());
                                element.EF_MAT = dr["EF_MAT"].ToString();
                                element.EB_MAT = dr["EB_MAT"].ToString();
                                element.EL_MAT = dr["EL_MAT"].ToString();
                                element.ER_MAT = dr["ER_MAT"].ToString();
                                element.SF_MAT = dr["SF_MAT"].ToString();
                                element.SB_MAT = dr["SB_MAT"].ToString();
                                element.VF_MAT = dr["VF_MAT"].ToString();
                                element.VB_MAT = dr["VB_MAT"].ToString();
                                element.REMARK1 = dr["REMARK1"].ToString();
                                element.CNC_PROG = dr["CNC_PROG"].ToString();
                                element.CNC_PROG2 = dr["CNC_PROG2"].ToString();
                                element.BLOK_ID = dr["BLOK_ID"].ToString();
                                element.BLOK_ELEM_ID = dr["BLOK_ELEM_ID"].ToString();
                                element.QTY_BRUTO = VelraLin.MtConvert.StrToFloatCC(dr["QTY_BRUTO"].ToString());
                                // MATERIALS lookups are keyed by a material key. MAT_W_UN,
                                // MAT_CUSTOM02 and MAT_ART1 come from the first material, while
                                // SF_REF and VF_REF take MAT_CUSTOM02 of the SF and VF materials.
                                element.MAT_W_UN = Data.ReadString("MATERIALS", "MAT_W_UN", dr["MAT1_KEY"].ToString());

                                Polozaj lay;
                                // TryParse accepts a member name or a number. When it fails, lay
                                // keeps the enum's default, so LAY becomes 0 and the export
                                // carries on.
                                Enum.TryParse(dr["LAY"].ToString(), out lay);
                                element.LAY = (int)lay;

                                element.BUILTIN = VelraLin.MtConvert.StrToInt(dr["BUILTIN"].ToString());
                                element.CNCLIST = dr["CNCLIST"].ToString();
                                element.BM_REF = Data.ReadString("MATERIALS", "MAT_CUSTOM02", dr["MAT1_KEY"].ToString());
                                element.SF_REF = Data.ReadString("MATERIALS", "MAT_CUSTOM02", dr["SF_MAT"].ToString());
                                element.VF_REF = Data.ReadString("MATERIALS", "MAT_CUSTOM02", dr["VF_MAT"].ToString());
                                element.POS_QTY = Data.ReadInteger("ORPOSITIONS", "OP_QTY", dr["OR_KEY"] + ";" + dr["POS_KEY"]);
                                element.POS_ROOM = Data.ReadString("ORPOSITIONS", "OP_ROOM", dr["OR_KEY"] + ";" + dr["POS_KEY"]);
                                element.POS_ART = Data.ReadString("ORPOSITIONS", "OP_ART", dr["OR_KEY"] + ";" + dr["POS_KEY"]);
                                element.MAT_ART1 = Data.ReadInteger("MATERIALS", "MAT_ART1", dr["MAT1_KEY"].ToString());

                                element.BOX = dr["BOX"].ToString();
                                element.BOX2 = dr["BOX2"].ToString();
                                element.OR_PROJECT = dr["OR_PROJECT"].ToString();

                                // Each row makes three more queries, one per RM_VAR1 value, on the
                                // connection that the outer reader is still using.
                                element.ART_LEFT = GetDataFromRoomMatrix(DBConnection, dr["OR_PROJECT"].ToString(), dr["POS_KEY"].ToString(), "LEFT");
                                element.ART_RIGHT = GetDataFromRoomMatrix(DBConnection, dr["OR_PROJECT"].ToString(), dr["POS_KEY"].ToString(), "RIGHT");
                                element.ART_NEUTRAL = GetDataFromRoomMatrix(DBConnection, dr["OR_PROJECT"].ToString(), dr["POS_KEY"].ToString(), "NEUTRAL");


                                listElement.Add(element);
                            }
                            dr.Close();
                        }
                    }

                    DBConnection.Dispose();
                }

                // The task is not awaited, so the caller regains control at once while Send
                // reports its own result in message boxes.
                var task = Task.Run(() =>
                {
                    return SendToTomPit.Send(listElement, orKey);
                });

            }
            catch (SystemException SE)
            {
                // Catches failures from opening the connection, running the query and reading
                // rows. When one is caught, the Task.Run above has not started, so nothing is
                // sent.
                MessageBoxes.ShowErrorException(SE);
            }

        }

        /// <summary>
        /// Returns a comma-separated list of rooms for one project, product and side variant,
        /// sorted by RM_ROOM, with "x" and the quantity appended when the quantity exceeds 1. For
        /// example, rows K1 with qty 1 and K2 with qty 3 give "K1,K2x3", and no rows give an empty
        /// string. The connection must already be open.
        /// </summary>
        public static string GetDataFromRoomMatrix(FirebirdSql.Data.FirebirdClient.FbConnection connect, string orProject, string pos, string var1)
        {
            string result = "";

            using (var DBCommand = new FirebirdSql.Data.FirebirdClient.FbCommand(
                "SELECT RM_PRODUCT, RM_ROOM, RM_VAR1, RM_QTY FROM ROOMMATRIX " +
                " WHERE RM_PR_KEY = @orProject" +
                "   AND RM_PRODUCT = @pos" +
                "   AND RM_VAR1 = @var1" +
                " ORDER BY RM_ROOM ",
                connect))
            {
                // The values are passed as parameters, so keys that contain quotes cannot change
                // the SQL text.
                DBCommand.Parameters.AddWithValue("@orProject", orProject);
                DBCommand.Parameters.AddWithValue("@pos", pos);
                DBCommand.Parameters.AddWithValue("@var1", var1);

                using (FirebirdSql.Data.FirebirdClient.FbDataReader dr = DBCommand.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // The comma goes only before the second and later rooms, so the list has
                        // no leading or trailing separator.
                        if (result != "")
                        {
                            result += ",";
                        }
                        result += dr["RM_ROOM"];

                        int qty = VelraLin.MtConvert.StrToInt(dr["RM_QTY"].ToString());
                        // A quantity of 1, or anything MtConvert turns into 1 or less, adds no
                        // suffix.
                        if (qty > 1)
                        {
                            result += "x" + qty.ToString();
                        }
                    }
                    dr.Close();
                }
            }

            return result;
        }
    }
}
