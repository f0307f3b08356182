using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Text;

namespace MelbeMex
{
    /// <summary>
    /// Puts the elements of one order into LISTELEMENTS under a new session id, one row per part
    /// of an element (LAY = a Polozaj name): the board GR, the second board G2, the surfaces OV,
    /// OH, OV2, OH2, LV, LH, the edges KV, KH, KL, KR and one SO row per extra material. All rows
    /// of an element share ID (= OE_EL_ID); IDX (trigger, LISTELEMENTS_IDX_GEN) is one per row.
    /// Dimens.CalcDimensions then sizes the session. Dispose deletes the session's rows.
    /// </summary>
    public class PrintData : IDisposable
    {
        public int SessionID { get; private set; }

        public PrintData(string orKey)
            : this(orKey, true)
        {
        }

        /// <summary>
        /// showProgress false keeps the progress window of the sizing hidden (Export runs without
        /// it); the rows are sized either way, as the export reads their net and gross sizes.
        /// </summary>
        public PrintData(string orKey, bool showProgress)
        {
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();

                using (FbCommand cmd = new FbCommand("SELECT GEN_ID(LISTELEMENTS_SESSION_GEN, 1) FROM RDB$DATABASE", connect))
                {
                    this.SessionID = Convert.ToInt32(cmd.ExecuteScalar());
                }

                using (FbTransaction tr = connect.BeginTransaction())
                {
                    // The GR rows go first, so within each ID the board has the lowest IDX (Export
                    // numbers the parts from the GR row on) and its by-ID update in CalcDimensions
                    // comes before the updates of the other layers.
                    foreach (string[] layer in Layers)
                    {
                        InsertRows(connect, tr, orKey, layer[0], 0, 1, "0", layer[1], layer[2], "FROM ORELEMENTS e", layer[3]);
                    }

                    // Extra materials: OEEM_QTY per piece of the element; for the kinds KL, KB
                    // and KA ("by length", "by width", "by perimeter") per metre of it.
                    InsertRows(connect, tr, orKey, Polozaj.SO.ToString(), 1, -1, "x.OEEM_BUILTIN", "x.OEEM_MAT_KEY",
                        "x.OEEM_QTY * " + QtyEl + " * CASE CAST(x.OEEM_LAY AS VARCHAR(11)) WHEN 'KL' THEN e.OE_LEN / 1000"
                        + " WHEN 'KB' THEN e.OE_WID / 1000 WHEN 'KA' THEN 2 * (e.OE_LEN + e.OE_WID) / 1000 ELSE 1 END",
                        "FROM ORELEMEXTRAMAT x JOIN ORELEMENTS e ON e.OE_OR_KEY = x.OEEM_OR_KEY AND e.OE_EL_ID = x.OEEM_EL_ID",
                        "x.OEEM_MAT_KEY <> ''");

                    tr.Commit();
                }
            }

            // A caller gets no instance to dispose when this throws, so the rows go here; Export
            // reads an order's rows by OR_KEY and would take a stray session along.
            try
            {
                using (FormProgress formProgress = new FormProgress())
                {
                    if (showProgress)
                    {
                        formProgress.Show(false, true);
                    }

                    Dimens.FormProgress = formProgress;
                    Dimens.CalcDimensions(this.SessionID);
                }
            }
            catch
            {
                this.Dispose();
                throw;
            }
            finally
            {
                Dimens.FormProgress = null;
            }
        }

        public void Dispose()
        {
            using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
            {
                connect.Open();
                using (FbCommand cmd = new FbCommand("DELETE FROM LISTELEMENTS WHERE SESSION_ID = @SESSION_ID", connect))
                {
                    cmd.Parameters.AddWithValue("@SESSION_ID", this.SessionID);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Element quantity: OE_QTY, times the position quantity when the element says so.
        /// </summary>
        private const string QtyEl = "(e.OE_QTY * IIF(e.OE_MUL_WITH_POSQTY = 1, COALESCE(p.OP_QTY, 1), 1))";

        /// <summary>
        /// Layer, material, quantity and the condition for the row, per element part. The layer
        /// columns are those GetDimOsnovni, GetDimPovr and GetDimRobni read for each Polozaj. A
        /// board made of MAT1_QTY (MAT2_QTY) plates counts that many of them; G2 is the second
        /// board material, present by the same rule as IsSandwich.
        /// </summary>
        private static readonly string[][] Layers =
        {
            new[] { "GR", "e.OE_MAT1_KEY", QtyEl + " * IIF(e.OE_MAT1_QTY > 1, e.OE_MAT1_QTY, 1)", "1 = 1" },
            new[] { "G2", "e.OE_MAT2_KEY", QtyEl + " * e.OE_MAT2_QTY", "e.OE_MAT2_KEY <> '' AND e.OE_MAT2_QTY >= 1" },
            new[] { "OV", "e.OE_SUR_F", QtyEl, "e.OE_SUR_F <> ''" },
            new[] { "OH", "e.OE_SUR_B", QtyEl, "e.OE_SUR_B <> ''" },
            new[] { "OV2", "e.OE_SUR_F2", QtyEl, "e.OE_SUR_F2 <> ''" },
            new[] { "OH2", "e.OE_SUR_B2", QtyEl, "e.OE_SUR_B2 <> ''" },
            new[] { "LV", "e.OE_VAR_F", QtyEl, "e.OE_VAR_F <> ''" },
            new[] { "LH", "e.OE_VAR_B", QtyEl, "e.OE_VAR_B <> ''" },
            new[] { "KV", "e.OE_EF_MAT", QtyEl, "e.OE_EF_MAT <> ''" },
            new[] { "KH", "e.OE_EB_MAT", QtyEl, "e.OE_EB_MAT <> ''" },
            new[] { "KL", "e.OE_EL_MAT", QtyEl, "e.OE_EL_MAT <> ''" },
            new[] { "KR", "e.OE_ER_MAT", QtyEl, "e.OE_ER_MAT <> ''" },
        };

        /// <summary>
        /// LISTELEMENTS columns filled from the ORELEMENTS column of the same name with OE_ in
        /// front. EL_NR is left out: OE_EL_NR is an INTEGER, EL_NR a SMALLINT, and no reader uses
        /// it.
        /// </summary>
        private static readonly string[] SameColumns =
        {
            "POS_KEY", "EL_KEY", "EL_DESC", "MAT2_KEY", "MAT1_QTY", "MAT2_QTY", "MAT1_THK", "MAT2_THK",
            "EF_MAT", "EB_MAT", "EL_MAT", "ER_MAT", "EF_THK", "EB_THK", "EL_THK", "ER_THK",
            "EF_BA", "EB_BA", "EL_BA", "ER_BA", "EF_RIB", "EB_RIB", "EL_RIB", "ER_RIB",
            "EF_LENP", "EB_LENP", "EL_LENP", "ER_LENP", "EF_ET", "EB_ET", "EL_ET", "ER_ET",
            "EF_CNC", "EB_CNC", "EL_CNC", "ER_CNC", "EF_CNC_PROG", "EB_CNC_PROG", "EL_CNC_PROG", "ER_CNC_PROG",
            "USE_SF", "USE_SB", "CORNER1", "CORNER2", "CORNER3", "CORNER4", "KS", "TEXTURE", "CNC", "SAW",
            "PRODUCTION_TYPE", "MUL_WITH_POSQTY", "REMARK3", "CNC_FIELD", "CNC_FIELD2", "CNCLIST",
            "MON_OD_LL", "MON_OD_LR", "MON_OD_WF", "MON_OD_WB", "COR_OD_LL", "COR_OD_LR", "COR_OD_WF", "COR_OD_WB", "COR_OD_T",
            "AUTO_OD_LL", "AUTO_OD_LR", "AUTO_OD_WF", "AUTO_OD_WB", "BOX", "BOX2", "DIFF_FAC", "MC3D",
            "CNC_PROG", "CNC_PROG2", "CNC_PROG3", "CNC_PROG4", "SURFACE", "SUR_RAD", "TREE_NAME", "TREE_INFO", "EL_TYPE",
        };

        /// <summary>
        /// LISTELEMENTS columns filled from other ORELEMENTS columns. The edge keys go to the
        /// *_MAT_W columns as well; the block ids are never NULL, as the readers test them for ''.
        /// </summary>
        private static readonly string[,] OtherColumns =
        {
            { "ID", "e.OE_EL_ID" }, { "OR_KEY", "e.OE_OR_KEY" }, { "QTY_EL", QtyEl },
            { "LEN_ORIG", "e.OE_LEN" }, { "WID_ORIG", "e.OE_WID" }, { "THK_ORIG", "e.OE_THK" },
            { "LEN_ELEM", "e.OE_LEN" }, { "WID_ELEM", "e.OE_WID" }, { "THK_ELEM", "e.OE_THK" },
            { "EF_MAT_W", "e.OE_EF_MAT" }, { "EB_MAT_W", "e.OE_EB_MAT" }, { "EL_MAT_W", "e.OE_EL_MAT" }, { "ER_MAT_W", "e.OE_ER_MAT" },
            { "SF_MAT", "e.OE_SUR_F" }, { "SB_MAT", "e.OE_SUR_B" }, { "SF2_MAT", "e.OE_SUR_F2" }, { "SB2_MAT", "e.OE_SUR_B2" },
            { "VF_MAT", "e.OE_VAR_F" }, { "VB_MAT", "e.OE_VAR_B" },
            { "PLAN_NR", "e.OE_PLAN" }, { "REMARK1", "e.OE_REMARK" }, { "REMARK2", "SUBSTRING(e.OE_REMARK2 FROM 1 FOR 60)" },
            { "BLOK_ID", "COALESCE(e.OE_BLOK_ID, '')" }, { "BLOK_ELEM_ID", "COALESCE(e.OE_BLOK_ELEM_ID, '')" },
            { "ELEM_KEY2", "e.OE_EL_KEY2" }, { "PICTURE", "e.OE_PIC" }, { "PICTURE_FILE", "e.OE_PIC_FILE" }, { "PICTURE_FILE2", "e.OE_PIC_FILE2" },
        };

        /// <summary>
        /// Inserts one row per element of the order that meets condition. auto -1 takes AUTO from
        /// the extra material; the element's own parts get 1, so the AUTO > 0 filters keep them.
        /// </summary>
        private void InsertRows(FbConnection connect, FbTransaction tr, string orKey, string lay, int nd, int auto,
            string builtin, string mat, string qty, string from, string condition)
        {
            List<string> target = new List<string> { "SESSION_ID", "LAY", "ND", "AUTO", "BUILTIN", "MAT1_KEY", "QTY" };
            // Parameters in a select list need a type, hence the casts.
            List<string> source = new List<string> { "CAST(@SESSION_ID AS INTEGER)", "CAST(@LAY AS VARCHAR(3))", "CAST(@ND AS SMALLINT)",
                auto < 0 ? "x.OEEM_AUTO" : "CAST(@AUTO AS SMALLINT)", builtin, mat, qty };
            foreach (string column in SameColumns)
            {
                target.Add(column);
                source.Add("e.OE_" + column);
            }
            for (int i = 0; i < OtherColumns.GetLength(0); i++)
            {
                target.Add(OtherColumns[i, 0]);
                source.Add(OtherColumns[i, 1]);
            }

            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO LISTELEMENTS (" + string.Join(", ", target) + ") SELECT " + string.Join(", ", source) + " ");
            sql.Append(from + " LEFT JOIN ORPOSITIONS p ON p.OP_OR_KEY = e.OE_OR_KEY AND p.OP_POS_KEY = e.OE_POS_KEY ");
            sql.Append("WHERE e.OE_OR_KEY = @OR_KEY AND " + condition + " ORDER BY e.OE_POS_KEY, e.OE_EL_ID");

            using (FbCommand cmd = new FbCommand(sql.ToString(), connect, tr))
            {
                cmd.Parameters.AddWithValue("@SESSION_ID", this.SessionID);
                cmd.Parameters.AddWithValue("@LAY", lay);
                cmd.Parameters.AddWithValue("@ND", nd);
                if (auto >= 0)
                {
                    cmd.Parameters.AddWithValue("@AUTO", auto);
                }
                cmd.Parameters.AddWithValue("@OR_KEY", orKey);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
