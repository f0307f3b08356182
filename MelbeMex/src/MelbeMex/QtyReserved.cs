/*
 * Works out how much of one material is reserved by orders other than a given one, reading from a
 * Firebird database. GetQtyReserved loads per-order totals from type 3 documents into memory. It
 * then streams per-order totals from type 5 documents, and for each order whose type 5 total
 * exceeds its type 3 total, it adds the excess to the result and records a row with customer
 * details from GetOrderData in the static Table. GetQtyReservedLineByLine instead takes a single
 * value from the GET_QTY_RESERVED procedure. Each method opens the connection if needed and leaves
 * it open.
 */
using System;
using System.Linq;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    public static class QtyReserved
    {
        /// <summary>
        /// Holds the per-order breakdown of the most recent GetQtyReserved call; every caller
        /// shares this one instance, and each call wipes it.
        /// </summary>
        public static DataTable Table = new DataTable();

        /// <summary>
        /// Sums only positive gaps per order: if order A has type 5 total 10 and type 3 total 4,
        /// and order B has 3 and 5, only A adds a row and the result is 6.
        /// </summary>
        public static double GetQtyReserved(string MDL_MAT_KEY, 
                                            string ModOrderNr, 
                                            FbConnection connect)
        {
            if (connect.State != ConnectionState.Open)
                connect.Open();

            DataTable TableInv = new DataTable();
            double Result = 0.0;
            
            Table.Clear();
            // Columns are dropped and rebuilt too, so any columns a caller added to Table are lost
            // on the next call.
            Table.Columns.Clear();
            Table.Columns.Add("MDL_ORDER_NR", Type.GetType("System.String"));
            Table.Columns.Add("MDL_QTY", Type.GetType("System.Decimal"));
            Table.Columns.Add("MST_QTY1", Type.GetType("System.Decimal"));
            Table.Columns.Add("MST_QTY_RSV", Type.GetType("System.Decimal"));
            Table.Columns.Add("OR_CUST", Type.GetType("System.String"));
            Table.Columns.Add("CUST_NAME1", Type.GetType("System.String"));
            Table.Columns.Add("OR_SUBJ", Type.GetType("System.String"));

            // GROUP BY 1 groups on the first selected column, the order number; blank order
            // numbers and the excluded order never reach the totals.
            using (FbCommand CmdTableInv = new FbCommand(" SELECT line.MDL_ORDER_NR as MDL_ORDER_NR, " +
                                                         " sum(line.MDL_QTY) as MST_QTY1 " +
                                                         " FROM MATERIALDOCLINE line" +
                                                         " INNER JOIN MATERIALDOC doc ON doc.MD_ID = line.MDL_MD_ID " +
                                                         " WHERE doc.MD_TYPE = 3 and line.MDL_MAT_KEY = @MAT_KEY" +
                                                         " and line.MDL_ORDER_NR <> ''  and line.MDL_ORDER_NR <> @ORDER_NR" +
                                                         " group by 1", connect)) {
                CmdTableInv.Parameters.Add("@MAT_KEY", MDL_MAT_KEY);
                CmdTableInv.Parameters.Add("@ORDER_NR", ModOrderNr);

                using (FbDataReader Reader = CmdTableInv.ExecuteReader()) {
                    TableInv.Load(Reader);
                    Reader.Close();
                }
            }

            // Uses the same filters as the type 3 query, so both sides cover the same set of
            // orders.
            using (FbCommand CmdTableOut = new FbCommand(" SELECT line.MDL_ORDER_NR as MDL_ORDER_NR, " +
                                                         " sum(line.MDL_QTY) as MDL_QTY " +
                                                         " FROM MATERIALDOCLINE line" +
                                                         " INNER JOIN MATERIALDOC doc ON doc.MD_ID = line.MDL_MD_ID " +
                                                         " WHERE doc.MD_TYPE = 5 and line.MDL_MAT_KEY = @MAT_KEY" +
                                                         " and line.MDL_ORDER_NR <> ''  and line.MDL_ORDER_NR <> @ORDER_NR" +
                                                         " group by 1", connect)) {
                CmdTableOut.Parameters.Add("@MAT_KEY", MDL_MAT_KEY);
                CmdTableOut.Parameters.Add("@ORDER_NR", ModOrderNr);

                using (FbDataReader Reader = CmdTableOut.ExecuteReader()) {
                    while (Reader.Read()) {
                        // With no matching type 3 row, MST_QTY1 stays 0 and the whole type 5 total
                        // counts as reserved.
                        DataRow[] FindRow = TableInv.Select("MDL_ORDER_NR= " + Reader["MDL_ORDER_NR"].ToString().Quoted());
                        double MDL_QTY = Reader["MDL_QTY"].ToString().StrToFloatCC();
                        double MST_QTY1 = 0;
                        if (FindRow.Length > 0) 
                            MST_QTY1 = FindRow[0]["MST_QTY1"].ToString().StrToFloatCC();
                        // An equal or smaller total adds nothing to Result and no row to Table.
                        if (MDL_QTY > MST_QTY1) {
                            // Runs one extra query per qualifying order while this reader is still
                            // open on the same connection.
                            OrderData vOrderData = GetOrderData(Reader["MDL_ORDER_NR"].ToString(), connect);
                            // Values follow the column order set above, so the difference lands in
                            // MST_QTY_RSV.
                            Table.Rows.Add( Reader["MDL_ORDER_NR"].ToString(),
                                            MDL_QTY,
                                            MST_QTY1,
                                            MDL_QTY - MST_QTY1,
                                            vOrderData.OrCust,
                                            vOrderData.CustName1,
                                            vOrderData.OrSubj
                                            );
                            Result += MDL_QTY - MST_QTY1;
                        }
                    }
                    Reader.Close();
                }
            }
            return Result;
        }

        public static double GetQtyReservedLineByLine(  string MDL_MAT_KEY,
                                                        string MOD_ORDER_NR,
                                                        FbConnection connect) 
        {
            if (connect.State != ConnectionState.Open)
                connect.Open();

            double Result = 0.0;

            using (FbCommand Cmd = new FbCommand("select * from GET_QTY_RESERVED(@MOD_MO_KEY, @MOD_ORDER_NR)", connect)) {
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.Parameters.Add("@MOD_MO_KEY", MDL_MAT_KEY);
                Cmd.Parameters.Add("@MOD_ORDER_NR", MOD_ORDER_NR);
                using (FbDataReader Reader = Cmd.ExecuteReader()) {
                    if (Reader.Read()) {
                        Result = Reader[0].ToString().StrToFloatCC();
                    }
                    Reader.Close();
                }
            }

            return Result;
        }

        /// <summary>
        /// Its properties stay null when no order row matches.
        /// </summary>
        private class OrderData {
            public string OrCust { get; set; }
            public string OrSubj { get; set; }
            public string CustName1 { get; set; }
        }

        /// <summary>
        /// The LEFT JOIN keeps the order row even without a matching customer; a NULL CUST_NAME1
        /// then becomes an empty string through DBNull.ToString. Only the first matching order row
        /// is used.
        /// </summary>
        private static OrderData GetOrderData(string OrOrderNr,
                                              FbConnection connect)
        {
            if (connect.State != ConnectionState.Open)
                connect.Open();

            OrderData Result = new OrderData();

            using (FbCommand CmdDelete = new FbCommand(" SELECT ord.OR_CUST, ord.OR_SUBJ, cust.CUST_NAME1 " +
                                                       " FROM ORDERs ord" +
                                                       " LEFT JOIN CUSTOMERS cust" +
                                                       " ON ord.or_cust = cust.cust_key" +
                                                       " where ord.or_order_nr = @ORDER_NR", connect)) {
                CmdDelete.Parameters.Add("@ORDER_NR", OrOrderNr);
                using (FbDataReader Reader = CmdDelete.ExecuteReader()) {
                    if (Reader.Read()) {
                        Result.OrCust = Reader["OR_CUST"].ToString();
                        Result.OrSubj = Reader["OR_SUBJ"].ToString();
                        Result.CustName1 = Reader["CUST_NAME1"].ToString();
                    }
                    Reader.Close();
                }
            }
            return Result;
        }

    }
}
