/*
 * Reorders an order's element rows in a grid and reads and writes the order-element extra-material
 * table in a Firebird database. Up and Down snapshot the binding source's rows with AddToList,
 * pick the neighbour above or below the current row, and refuse the move unless that neighbour's
 * element id is at least 100000, it lacks the OE_MC3D flag and it shares the current row's
 * OE_POS_KEY. An allowed move swaps the two rows' OE_EL_ID/OE_IDX pairs through three
 * ReplaceOeElId calls on one open connection, each editing the in-memory ORELEMENTS table first
 * and the database second. OrElemExtraMat pairs a row class with a data-access class whose reads,
 * deletes and upsert all run through static GetValue and Execute helpers, each opening its own
 * connection.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace MelbeMex
{
    public static class OrElements
    {
        /// <summary>
        /// Moves the grid's current element one place up by swapping its id and index with the row
        /// above. Returns 0 when nothing moved, otherwise the element id the moved row now carries.
        /// </summary>
        public static int Up(VellavikGridView dgv, BindingSource bs, DataRowView current, DataSet1.ORELEMENTSDataTable dtORELEMENTS, FormOrders formOrdes)
        {
            if (dgv.CurrentRow == null) return 0;

            // With new-row entry on, the grid's last row is the empty placeholder at RowCount-1
            // and the last data row sits at RowCount-2. Both are refused here, as is the first
            // row.
            if (dgv.AllowUserToAddRows)
            {
                if (dgv.CurrentRow.Index == 0) return 0;
                if (dgv.RowCount == dgv.CurrentRow.Index + 2) return 0;
                if (dgv.RowCount == dgv.CurrentRow.Index + 1) return 0;
            }
            else
            {
                if (dgv.CurrentRow.Index == 0) return 0;
            }

            int currentOeElId;
            int currentOeIdx;
            List<OrElementsData> data;
            AddToList(dgv, bs, out currentOeElId, out currentOeIdx, out data);

            // Idx is the 1-based position in binding-source order, so the neighbour is found by
            // position and not by element id.
            int currentIdx = data.Where(tmp => tmp.OeElId == currentOeElId).Select(tmp => tmp.Idx).FirstOrDefault();
            string currentOePosKey = data.Where(tmp => tmp.OeElId == currentOeElId).Select(tmp => tmp.OePosKey).FirstOrDefault();

            // Example: rows at positions 1..4 with the current row at 3 give the row at position
            // 2. When the current row is first, no row matches and the result is 0.
            int previousOeElId = data.Where(tmp => tmp.Idx < currentIdx).OrderByDescending(tmp => tmp.Idx).Select(tmp => tmp.OeElId).FirstOrDefault();
            int wOeIdx = data.Where(tmp => tmp.OeElId == previousOeElId).Select(tmp => tmp.OeIdx).FirstOrDefault();
            bool wOeMc3d = data.Where(tmp => tmp.OeElId == previousOeElId).Select(tmp => tmp.OeMc3d).FirstOrDefault();
            string wOePosKey = data.Where(tmp => tmp.OeElId == previousOeElId).Select(tmp => tmp.OePosKey).FirstOrDefault();

            // A missing neighbour yields 0 from FirstOrDefault and is stopped by this check as
            // well.
            if (previousOeElId < 100000) return 0;         
            if (wOeMc3d) return 0;
            if (currentOePosKey != wOePosKey) return 0;

            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                // The swap goes through the placeholder pair -99/-99 because ReplaceOeElId finds
                // rows by id and index. Example: current 100005/3 and previous 100004/2. First
                // 100005/3 becomes -99/-99, then 100004/2 becomes 100005/3, then -99/-99 becomes
                // 100004/2. Without the first step, two rows would hold 100005/3 at once.
                ReplaceOeElId(-99, currentOeElId, -99, currentOeIdx, current, dtORELEMENTS, formOrdes, conn);
                ReplaceOeElId(currentOeElId, previousOeElId, currentOeIdx, wOeIdx, current, dtORELEMENTS, formOrdes, conn);
                ReplaceOeElId(previousOeElId, -99, wOeIdx, -99, current, dtORELEMENTS, formOrdes, conn);
                conn.Dispose();
            }
            return previousOeElId;
        }

        /// <summary>
        /// Mirror of Up: swaps the current element with the row below and returns 0 or the element
        /// id the moved row now carries.
        /// </summary>
        public static int Down(VellavikGridView dgv, BindingSource bs, DataRowView current, DataSet1.ORELEMENTSDataTable dtORELEMENTS, FormOrders formOrders)
        {
            if (dgv.CurrentRow == null) return 0;

            // Unlike Up, the first row may move, but the last data row and the placeholder may
            // not.
            if (dgv.AllowUserToAddRows)
            {
                if (dgv.RowCount == dgv.CurrentRow.Index + 2) return 0;
                if (dgv.RowCount == dgv.CurrentRow.Index + 1) return 0;
            }
            else
            {
                if (dgv.RowCount == dgv.CurrentRow.Index + 1) return 0;
            }

            int currentOeElId;
            int currentOeIdx;
            List<OrElementsData> data;
            AddToList(dgv, bs, out currentOeElId, out currentOeIdx, out data);

            int currentIdx = data.Where(tmp => tmp.OeElId == currentOeElId).Select(tmp => tmp.Idx).FirstOrDefault();
            string currentOePosKey = data.Where(tmp => tmp.OeElId == currentOeElId).Select(tmp => tmp.OePosKey).FirstOrDefault(); 
            
            // No ordering is needed because AddToList builds the list in ascending Idx, so the
            // first later entry is the immediate next row.
            int nextOeElId = data.Where(tmp => tmp.Idx > currentIdx).Select(tmp => tmp.OeElId).FirstOrDefault();
            int wOeIdx = data.Where(tmp => tmp.OeElId == nextOeElId).Select(tmp => tmp.OeIdx).FirstOrDefault();
            bool wOeMc3d = data.Where(tmp => tmp.OeElId == nextOeElId).Select(tmp => tmp.OeMc3d).FirstOrDefault();
            string wOePosKey = data.Where(tmp => tmp.OeElId == nextOeElId).Select(tmp => tmp.OePosKey).FirstOrDefault();

            if (nextOeElId < 100000) return 0;
            if (wOeMc3d) return 0;
            if (currentOePosKey != wOePosKey) return 0;

            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                ReplaceOeElId(-99, currentOeElId, -99, currentOeIdx, current, dtORELEMENTS, formOrders, conn);
                ReplaceOeElId(currentOeElId, nextOeElId, currentOeIdx, wOeIdx, current, dtORELEMENTS, formOrders, conn);
                ReplaceOeElId(nextOeElId, -99, wOeIdx, -99, current, dtORELEMENTS, formOrders, conn);
                conn.Dispose();
            }
            return nextOeElId;
        }

        /// <summary>
        /// One snapshot per binding-source row, holding only the fields the move checks and the
        /// swap need.
        /// </summary>
        private class OrElementsData
        {
            /// <summary>
            /// 1-based position of the row in the binding source's current sort and filter order.
            /// </summary>
            public int Idx { get; set; }
            public int OeElId { get; set; }
            public int OeIdx { get; set; }
            public bool OeMc3d { get; set; }
            public string OePosKey { get; set; }
        }


        /// <summary>
        /// Fills data in binding-source order and also returns the element id and index of the
        /// grid's current row. With an empty binding source the loop never runs, both outputs stay
        /// 0 and the list is empty.
        /// </summary>
        private static void AddToList(VellavikGridView dgv, BindingSource bs, out int currentOeElId, out int currentOeIdx, out List<OrElementsData> data)
        {
            int i = 1;
            currentOeElId = 0;
            currentOeIdx = 0;
            data = new List<OrElementsData>();

            foreach (DataRowView item in bs)
            {
                // This reads the row at the grid's current index from the item's DataView, so
                // every pass yields the same value. The grid row index is assumed to match the
                // view's row position.
                currentOeElId = item.DataView[dgv.CurrentRow.Index].Row["OE_EL_ID"].ToString().StrToInt();
                currentOeIdx = item.DataView[dgv.CurrentRow.Index].Row["OE_IDX"].ToString().StrToInt();

                OrElementsData md = new OrElementsData();
                // Idx is counted here and not read from the row, so it always runs 1..n without
                // gaps.
                md.Idx = i;
                md.OeElId = item["OE_EL_ID"].ToString().StrToInt();
                md.OeIdx = item["OE_IDX"].ToString().StrToInt();
                md.OeMc3d = item["OE_MC3D"].ToString().StrToBool();
                md.OePosKey = item["OE_POS_KEY"].ToString();

                data.Add(md);
                i++;
            }
        }

        /// <summary>
        /// Finds the row whose OE_EL_ID and OE_IDX equal OeElId and wOeIdx, scoped to the current
        /// row's OE_OR_KEY and OE_POS_KEY. It sets that row to oeElId/oeIdx in the data table and
        /// then in the database, using the caller's open connection.
        /// </summary>
        private static void ReplaceOeElId(int oeElId, int OeElId, int oeIdx, int wOeIdx, DataRowView current, DataSet1.ORELEMENTSDataTable dtORELEMENTS, FormOrders formOrders, FbConnection connect)
        {
            // The grid's edit, selection and validation handlers are detached so that changing the
            // bound row does not fire them midway through a swap.
            formOrders.dgvORELEMENTS.CellEndEdit -= new System.Windows.Forms.DataGridViewCellEventHandler(formOrders.dgvORELEMENTS_CellEndEdit);
            formOrders.dgvORELEMENTS.SelectionChanged -= new System.EventHandler(formOrders.dgvORELEMENTS_SelectionChanged);
            formOrders.dgvORELEMENTS.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(formOrders.dgvORELEMENTS_CellValidating);

            // Values are quoted in the filter text. When several rows match, sorting by position
            // key, index and id decides which one is taken.
            DataRow r = dtORELEMENTS.Select(" OE_EL_ID ='" + OeElId + "' AND OE_IDX = '" + wOeIdx + "' AND OE_OR_KEY = " + current["OE_OR_KEY"].ToString().Quoted() + " AND OE_POS_KEY = " + current["OE_POS_KEY"].ToString().Quoted(), " OE_POS_KEY, OE_IDX, OE_EL_ID").FirstOrDefault();
            // When no row matches, the in-memory table is left alone, but the database UPDATE
            // below still runs.
            if (r != null)
            {
                r.BeginEdit();
                r["OE_EL_ID"] = oeElId;
                r["OE_IDX"] = oeIdx;
                r.EndEdit();
            }

            // AcceptChanges marks every pending change in the whole table as accepted, not just
            // this row. The table then holds these ids as its original values, while the database
            // itself is written directly below.
            dtORELEMENTS.AcceptChanges();

            // Handlers are reattached only after the edit is accepted. If an exception occurs
            // before this point, they stay detached.
            formOrders.dgvORELEMENTS.SelectionChanged += new System.EventHandler(formOrders.dgvORELEMENTS_SelectionChanged);
            formOrders.dgvORELEMENTS.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(formOrders.dgvORELEMENTS_CellValidating);
            formOrders.dgvORELEMENTS.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(formOrders.dgvORELEMENTS_CellEndEdit);

            // The same match runs on the database. Zero matching rows is not an error, so a
            // missing row passes without notice.
            SqlFunc.ExecuteCmdSqlWithConnect(" UPDATE ORELEMENTS SET OE_EL_ID = " + oeElId + ", OE_IDX =  " + oeIdx + " WHERE OE_EL_ID = " + OeElId + " AND OE_IDX = " + wOeIdx + " AND OE_OR_KEY = " + current["OE_OR_KEY"].ToString().Quoted() + " AND OE_POS_KEY = " + current["OE_POS_KEY"].ToString().Quoted(), connect);
        }
    }

    /// <summary>
    /// Groups the extra-material row type, its data access, and shared query helpers for the
    /// ORELEMEXTRAMAT table.
    /// </summary>
    public class OrElemExtraMat
    {
        /// <summary>
        /// Plain carrier for one ORELEMEXTRAMAT row, with one property per column written by
        /// UpdateOrInsert.
        /// </summary>
        public class OrElemExtraMatBp
        {
            /// <summary>
            /// A value of 0 or null means the row has no stored index yet, and UpdateOrInsert then
            /// sends null for it.
            /// </summary>
            public int? OeemIdx { get; set; }
            public string OeemOrKey { get; set; }
            public int OeemElId { get; set; }
            public string OeemMatKey { get; set; }
            public double OeemQty { get; set; }
            public int OeemAuto { get; set; }
            public int OeemBuiltin { get; set; }
            public string OeemLay { get; set; }
        }

        /// <summary>
        /// Each method builds one SQL statement and hands it to the enclosing class's GetValue or
        /// Execute helpers.
        /// </summary>
        public class OrElemExtraMatDal
        {
            /// <summary>
            /// Returns every extra-material row of all orders, ordered by index.
            /// </summary>
            public DataTable Get()
            {
                string sql = " SELECT " +
                             " OEEM_IDX, OEEM_OR_KEY, OEEM_EL_ID, OEEM_MAT_KEY, " +
                             " OEEM_QTY, OEEM_AUTO, OEEM_BUILTIN, OEEM_LAY " +
                             " FROM ORELEMEXTRAMAT " +
                             " ORDER BY OEEM_IDX ASC";

                return GetValue(sql);
            }

            /// <summary>
            /// The left join keeps extra-material rows whose material key has no MATERIALS row,
            /// leaving OEEM_MAT_DESC and OEEM_MAT_W_UN null for them.
            /// </summary>
            public DataTable GetWithMaterial()
            {
                string sql = " SELECT " +
                             "ORELEMEXTRAMAT.OEEM_IDX, ORELEMEXTRAMAT.OEEM_OR_KEY, " +
                             "ORELEMEXTRAMAT.OEEM_EL_ID, ORELEMEXTRAMAT.OEEM_MAT_KEY, " +
                             "ORELEMEXTRAMAT.OEEM_QTY, ORELEMEXTRAMAT.OEEM_AUTO, " +
                             "ORELEMEXTRAMAT.OEEM_BUILTIN, MATERIALS.MAT_DESC AS OEEM_MAT_DESC, " +
                             "MATERIALS.MAT_W_UN AS OEEM_MAT_W_UN, ORELEMEXTRAMAT.OEEM_LAY " +
                             " FROM ORELEMEXTRAMAT LEFT OUTER JOIN " +
                             "                      MATERIALS ON ORELEMEXTRAMAT.OEEM_MAT_KEY = MATERIALS.MAT_KEY " +
                             "ORDER BY ORELEMEXTRAMAT.OEEM_IDX ASC";

                return GetValue(sql);
            }

            /// <summary>
            /// Same result as GetWithMaterial, limited to one order key.
            /// </summary>
            public DataTable GetWithMaterialByOrKey(string orKey)
            {
                string sql = " SELECT " +
                             "ORELEMEXTRAMAT.OEEM_IDX, ORELEMEXTRAMAT.OEEM_OR_KEY, " +
                             "ORELEMEXTRAMAT.OEEM_EL_ID, ORELEMEXTRAMAT.OEEM_MAT_KEY, " +
                             "ORELEMEXTRAMAT.OEEM_QTY, ORELEMEXTRAMAT.OEEM_AUTO, " +
                             "ORELEMEXTRAMAT.OEEM_BUILTIN, MATERIALS.MAT_DESC AS OEEM_MAT_DESC, " +
                             "MATERIALS.MAT_W_UN AS OEEM_MAT_W_UN, ORELEMEXTRAMAT.OEEM_LAY " +
                             " FROM ORELEMEXTRAMAT LEFT OUTER JOIN " +
                             "                      MATERIALS ON ORELEMEXTRAMAT.OEEM_MAT_KEY = MATERIALS.MAT_KEY " +
                             " WHERE ORELEMEXTRAMAT.OEEM_OR_KEY = @OEEM_OR_KEY" +
                             " ORDER BY ORELEMEXTRAMAT.OEEM_IDX ASC";

                // A null key is sent as DBNull. Compared with =, it matches no rows, so the result
                // is an empty table.
                return GetValue(sql, new FbParameter("@OEEM_OR_KEY", (object)orKey ?? DBNull.Value));
            }
            /// <summary>
            /// Narrows GetWithMaterialByOrKey to one element. The element id is written into the
            /// SQL as an integer literal.
            /// </summary>
            public DataTable GetWithMaterialByOrKeyElId(string orKey, int elId)
            {
                string sql = " SELECT " +
                             "ORELEMEXTRAMAT.OEEM_IDX, ORELEMEXTRAMAT.OEEM_OR_KEY, " +
                             "ORELEMEXTRAMAT.OEEM_EL_ID, ORELEMEXTRAMAT.OEEM_MAT_KEY, " +
                             "ORELEMEXTRAMAT.OEEM_QTY, ORELEMEXTRAMAT.OEEM_AUTO, " +
                             "ORELEMEXTRAMAT.OEEM_BUILTIN, MATERIALS.MAT_DESC AS OEEM_MAT_DESC, " +
                             "MATERIALS.MAT_W_UN AS OEEM_MAT_W_UN, ORELEMEXTRAMAT.OEEM_LAY " +
                             " FROM ORELEMEXTRAMAT LEFT OUTER JOIN " +
                             "                      MATERIALS ON ORELEMEXTRAMAT.OEEM_MAT_KEY = MATERIALS.MAT_KEY " +
                             " WHERE ORELEMEXTRAMAT.OEEM_OR_KEY = @OEEM_OR_KEY" +
                             " AND ORELEMEXTRAMAT.OEEM_EL_ID = " + elId +
                             " ORDER BY ORELEMEXTRAMAT.OEEM_IDX ASC";

                return GetValue(sql, new FbParameter("@OEEM_OR_KEY", (object)orKey ?? DBNull.Value));
            }
            /// <summary>
            /// Removes one extra-material row by index and returns the affected-row count: 0 if
            /// absent, 1 if removed.
            /// </summary>
            public int Delete(int oeemIdx)
            {
                string sql = "DELETE FROM ORELEMEXTRAMAT WHERE OEEM_IDX = " + oeemIdx;
                return Execute(sql);
            }

            /// <summary>
            /// Removes every extra-material row of one element within one order and returns how
            /// many went.
            /// </summary>
            public int Delete(string oEemOrKey, int oEemElId)
            {
                string sql = "DELETE FROM ORELEMEXTRAMAT WHERE OEEM_OR_KEY = @OEEM_OR_KEY AND OEEM_EL_ID = " + oEemElId;
                return Execute(sql, new FbParameter("@OEEM_OR_KEY", (object)oEemOrKey ?? DBNull.Value));
            }


            /// <summary>
            /// Writes one row with Firebird's UPDATE OR INSERT, matched on OEEM_IDX. An existing
            /// index is updated, and one not found is inserted.
            /// </summary>
            public int UpdateOrInsert(OrElemExtraMatBp orElemExtraMatBp)
            {
                string sql = " UPDATE OR INSERT INTO ORELEMEXTRAMAT " +
                             " (OEEM_IDX, OEEM_OR_KEY, OEEM_EL_ID, OEEM_MAT_KEY, OEEM_QTY, " +
                             " OEEM_AUTO, OEEM_BUILTIN, OEEM_LAY) " +
                             " VALUES " +
                             " (@OEEM_IDX, @OEEM_OR_KEY, @OEEM_EL_ID, @OEEM_MAT_KEY, @OEEM_QTY, " +
                             " @OEEM_AUTO, @OEEM_BUILTIN, @OEEM_LAY) " +
                             " MATCHING (OEEM_IDX) ";

                int btnResult = 0;
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand cmd = new FbCommand(sql, conn))
                    {
                        // A new row (0) is sent without an index: the table's insert trigger gives it the next one.
                        cmd.Parameters.Add("@OEEM_IDX", FbDbType.Integer).Value = orElemExtraMatBp.OeemIdx == 0 ? null : orElemExtraMatBp.OeemIdx;
                        // Parameter sizes 13, 25 and 2 set the VARCHAR lengths sent for the order
                        // key, material key and layer.
                        cmd.Parameters.Add("@OEEM_OR_KEY", FbDbType.VarChar, 13, "OEEM_OR_KEY").Value = orElemExtraMatBp.OeemOrKey;
                        cmd.Parameters.Add("@OEEM_EL_ID", FbDbType.Integer).Value = orElemExtraMatBp.OeemElId;
                        cmd.Parameters.Add("@OEEM_MAT_KEY", FbDbType.VarChar, 25, "OEEM_MAT_KEY").Value = orElemExtraMatBp.OeemMatKey;
                        cmd.Parameters.Add("@OEEM_QTY", FbDbType.Decimal).Value = orElemExtraMatBp.OeemQty;
                        cmd.Parameters.Add("@OEEM_AUTO", FbDbType.Integer).Value = orElemExtraMatBp.OeemAuto;
                        cmd.Parameters.Add("@OEEM_BUILTIN", FbDbType.Integer).Value = orElemExtraMatBp.OeemBuiltin;
                        // An empty or null layer is stored as "SO".
                        cmd.Parameters.Add("@OEEM_LAY", FbDbType.VarChar, 2, "OEEM_LAY").Value = string.IsNullOrEmpty(orElemExtraMatBp.OeemLay) ? "SO" : orElemExtraMatBp.OeemLay;


                        // For a stored row this count is the return value, normally 1.
                        btnResult = cmd.ExecuteNonQuery();

                    }

                    // After an insert with index 0, the return value becomes the highest OEEM_IDX
                    // in the table, which is taken as the new row's index. A null OeemIdx is also
                    // inserted without an index but skips this step and returns the row count.
                    if (orElemExtraMatBp.OeemIdx == 0)
                    {
                        using (FbCommand cmd = new FbCommand("SELECT MAX(OEEM_IDX) FROM ORELEMEXTRAMAT", conn))
                        using (FbDataReader dr = cmd.ExecuteReader())
                        {
                            if (dr.Read())
                            {
                                btnResult = dr[0].ToString().StrToInt();
                            }
                            dr.Close();
                        }
                    }
                    conn.Dispose();
                }
                return btnResult;
            }
        }


        /// <summary>
        /// Runs a query with no parameters on a fresh connection and returns the filled table.
        /// </summary>
        public static DataTable GetValue(string sql)
        {
            using (DataTable dt = new DataTable())
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
 
                    using (FbDataAdapter da = new FbDataAdapter(sql, conn))
                    {
                        da.Fill(dt);
                    }
                    conn.Dispose();
                }
                return dt;
            }
        }

        /// <summary>
        /// Parameterised twin of GetValue. Parameters are added to the adapter's select command
        /// before Fill runs.
        /// </summary>
        private static DataTable GetValue(string sql, params FbParameter[] parameters)
        {
            using (DataTable dt = new DataTable())
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    using (FbDataAdapter da = new FbDataAdapter(sql, conn))
                    {
                        da.SelectCommand.Parameters.AddRange(parameters);
                        da.Fill(dt);
                    }
                    conn.Dispose();
                }
                return dt;
            }
        }

        /// <summary>
        /// Runs a non-query on a fresh connection and returns the affected-row count.
        /// </summary>
        public static int Execute(string sql)
        {
            int btnResult = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand(sql, conn))
                {
                    btnResult = cmd.ExecuteNonQuery();
                }
                conn.Dispose();
            }
            return btnResult;
        }

        /// <summary>
        /// Parameterised twin of Execute, used by the order-key delete.
        /// </summary>
        private static int Execute(string sql, params FbParameter[] parameters)
        {
            int btnResult = 0;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                using (FbCommand cmd = new FbCommand(sql, conn))
                {
                    cmd.Parameters.AddRange(parameters);
                    btnResult = cmd.ExecuteNonQuery();
                }
                conn.Dispose();
            }
            return btnResult;
        }
    }
}
