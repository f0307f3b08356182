/*
 * Looks up material, supplier, stock, order and document-line data in a Firebird database, and
 * formats dates that users type. Each lookup runs a short SELECT, reads at most one row (the
 * supplier-number lookup loops over all rows) and converts fields with ToString or
 * MtConvert.StrToFloatCC. Some methods use an FbConnection from the caller, opening it if closed
 * and leaving it open. Others create their own connection from Global.DB.ConnectionString and
 * dispose it. Most catch SystemException, show it through MessageBoxes and return a neutral value
 * such as 1, 0, false or an empty string, so callers cannot tell a failed query from a missing
 * row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// Holds no fields, so every method depends only on its arguments, the database and Global.DB.
    /// </summary>
    public static class MaterialHelper
    {
        /// <summary>
        /// Returns the factor stored in MATSUPP for a material and supplier, but only when the
        /// supplier's unit MS_O_UN differs from the material's unit MAT_O_UN. Example: MAT_O_UN
        /// "KG", MS_O_UN "T" and MS_FACT "1000" give 1000. With the same unit on both sides the
        /// result is 1, whatever MS_FACT holds.
        /// </summary>
        public static double CompareUnit(string matKey, string msSuppKey, string msSuppNr, FbConnection connect)
        {
            // The connection is opened before the try, so a failure here reaches the caller
            // instead of the message box.
            if (connect.State == ConnectionState.Closed)
                connect.Open();
            try
            {
                FbCommand comm = null;
                string matOUn = string.Empty;
                string msOUn = string.Empty;
                double compEntryUnitToMatUnit = 1;
                comm = new FbCommand(" SELECT MAT_O_UN  FROM MATERIALS " +
                                       " WHERE MAT_KEY = @MAT_KEY", connect);
                comm.Parameters.AddWithValue("@MAT_KEY", matKey);
                FbDataReader reader = comm.ExecuteReader();
                // If the material key is not found, matOUn stays empty.
                if (reader.Read())
                {
                    matOUn = reader["MAT_O_UN"].ToString();
                }
                reader.Close();
                // Without a supplier number, any row for the material and supplier pair can match,
                // and only the first row read is used.
                if (string.IsNullOrEmpty(msSuppNr))
                {
                    comm = new FbCommand(" SELECT MS_O_UN, MS_FACT " +
                                           " FROM MATSUPP " +
                                           " WHERE MS_MAT_KEY = @MS_MAT_KEY" +
                                           " AND " +
                                           " MS_SUPP_KEY = @MS_SUPP_KEY", connect);
                }
                else
                {
                    comm = new FbCommand(" SELECT MS_O_UN, MS_FACT " +
                                           " FROM MATSUPP " +
                                           " WHERE MS_MAT_KEY = @MS_MAT_KEY" +
                                           " AND " +
                                           " MS_SUPP_KEY = @MS_SUPP_KEY" +
                                           " AND " +
                                           " MS_SUPP_NR = @MS_SUPP_NR", connect);
                    comm.Parameters.AddWithValue("@MS_SUPP_NR", msSuppNr);
                }
                comm.Parameters.AddWithValue("@MS_MAT_KEY", matKey);
                comm.Parameters.AddWithValue("@MS_SUPP_KEY", msSuppKey);
                reader = comm.ExecuteReader();
                // When no supplier row exists, msOUn stays empty and the factor keeps its start
                // value of 1. A material that has a unit then returns 1 through the unequal-units
                // branch.
                if (reader.Read())
                {
                    msOUn = reader["MS_O_UN"].ToString();
                    compEntryUnitToMatUnit = MtConvert.StrToFloatCC(reader["MS_FACT"].ToString());
                }
                reader.Close();
                if (matOUn != msOUn)
                {
                    // A stored factor of 0 is replaced by 1, so this method never returns 0.
                    return compEntryUnitToMatUnit == 0 ? 1 : compEntryUnitToMatUnit;
                }
                else
                {
                    return 1;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                // The caller's connection is disposed here and cannot be reused after the error;
                // the result is still 1.
                connect.Dispose();
                return 1;
            }
        }


        /// <summary>
        /// Sums MDL_VALUE over every line whose MDL_MD_ID equals mdId. The id is concatenated into
        /// the SQL text; as an int it can only add digits and a sign.
        /// </summary>
        public static double GetTotalMdlValue(int mdId, FbConnection connect)
        {
            double matTotalValue = 0;
            try
            {
                if (connect.State == ConnectionState.Closed)
                    connect.Open();
                using (FbCommand comm = new FbCommand("SELECT SUM(MDL_VALUE) AS MDL_VALUE FROM MATERIALDOCLINE" +
                                       " WHERE MDL_MD_ID = " + mdId, connect))
                {
                    using (FbDataReader reader = comm.ExecuteReader())
                    {
                        // An aggregate without GROUP BY always yields one row. When the document
                        // has no lines, SUM is NULL, its ToString is an empty string, and that
                        // string is passed to StrToFloatCC with 0 as the second argument.
                        if (reader.Read())
                            matTotalValue = MtConvert.StrToFloatCC(reader["MDL_VALUE"].ToString(), 0);
                        reader.Close();
                    }
                }
                return matTotalValue;
            }
            catch (SystemException ex)
            {
                // The returned value is 0 if the failure happened before the read, otherwise the
                // sum already read.
                MessageBoxes.ShowErrorException(ex);
                return matTotalValue;
            }
        }

        /// <summary>
        /// Counts MATERIALS rows through Data.Count with the given filter text, passing null for
        /// the connection and the join argument.
        /// </summary>
        public static int GetCountMaterials(string filter)
        {
            return Data.Count("MATERIALS", null, filter, null);
        }

        public static bool ExistMaterialInMatStock(string mstMatKey, FbConnection connect)
        {
            // The filter text is built from the key through Quoted() and run on the caller's
            // connection; any count above zero yields true.
            if (Data.Count("MATSTOCK", connect, "MST_MAT_KEY = " + mstMatKey.Quoted(), null) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Opens and disposes its own connection. The result joins key and description, e.g. "M100"
        /// with "Bolt" gives "M100 - Bolt". A missing material gives "M100 - ", and an error gives
        /// "".
        /// </summary>
        public static string GetMatDescWithKey(string matKey)
        {
            string matDesc = string.Empty;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();

                    using (FbCommand comm = new FbCommand(@"SELECT MAT_DESC FROM MATERIALS " +
                                                          @"WHERE MAT_KEY = @MAT_KEY", conn))
                    {
                        comm.Parameters.AddWithValue("@MAT_KEY", matKey);
                        using (FbDataReader reader = comm.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                matDesc = reader["MAT_DESC"].ToString();
                            }
                            reader.Close();
                        }
                    }
                    conn.Dispose();
                }

                return matKey + " - " + matDesc;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
        }

        /// <summary>
        /// Gives the same result as the overload above, but runs on the caller's connection,
        /// opening it if closed and leaving it open afterwards.
        /// </summary>
        public static string GetMatDescWithKey(string matKey, FbConnection connect)
        {
            string matDesc = string.Empty;
            try
            {
                if (connect.State == ConnectionState.Closed)
                    connect.Open();

                using (FbCommand comm = new FbCommand(@"SELECT MAT_DESC FROM MATERIALS " +
                                                      @"WHERE MAT_KEY = @MAT_KEY", connect))
                {
                    comm.Parameters.AddWithValue("@MAT_KEY", matKey);
                    using (FbDataReader reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            matDesc = reader["MAT_DESC"].ToString();
                        }
                        reader.Close();
                    }
                }

                return matKey + " - " + matDesc;

            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
        }

        /// <summary>
        /// Copies the stock quantity and price of a material into the ref arguments and returns
        /// whether a MATSTOCK row exists. Without a connection it creates one and disposes it at
        /// the end; a passed connection stays open. There is no catch, so database errors reach the
        /// caller.
        /// </summary>
        public static bool GetQtyPriceFromStock(string mstMatKey, ref double mstQty, ref double mstPrice, FbConnection connect = null)
        {
            bool closeConnection = false;
            bool returnRes = true;

            if (connect == null)
            {
                connect = new FbConnection(Global.DB.ConnectionString);
                closeConnection = true;
            }

            if (connect.State == ConnectionState.Closed)
            {
                connect.Open();
            }
            using (FbCommand comm = new FbCommand("SELECT MST_QTY, MST_PRICE " +
                                                   "FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", connect))
            {
                comm.Parameters.AddWithValue("@MST_MAT_KEY", mstMatKey);
                using (FbDataReader reader = comm.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        mstQty = MtConvert.StrToFloatCC(reader["MST_QTY"].ToString());
                        mstPrice = MtConvert.StrToFloatCC(reader["MST_PRICE"].ToString());
                    }
                    else
                    {
                        // A missing stock row sets both outputs to 0, so the caller never keeps
                        // its old values.
                        mstQty = 0;
                        mstPrice = 0;
                        returnRes = false;
                    }
                    reader.Close();
                }
            }
            // Only a connection created by this method is disposed.
            if (closeConnection)
            {
                connect.Dispose();
            }
            return returnRes;
        }

        /// <summary>
        /// Returns true as soon as one MATSUPP row links the material and supplier. It returns
        /// false when there is none, or after showing an error.
        /// </summary>
        public static bool CheckMatSupp(string msMatKey, string msSuppKey)
        {
            bool matsuppExist = false;

            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand comm = new FbCommand(" SELECT *  FROM MATSUPP" +
                                                           " WHERE MS_MAT_KEY = @MS_MAT_KEY" +
                                                           " AND " +
                                                           " MS_SUPP_KEY = @MS_SUPP_KEY", conn))
                    {
                        comm.Parameters.AddWithValue("@MS_MAT_KEY", msMatKey);
                        comm.Parameters.AddWithValue("@MS_SUPP_KEY", msSuppKey);
                        using (FbDataReader reader = comm.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                matsuppExist = true;
                            }
                            reader.Close();
                        }
                    }
                    conn.Dispose();
                }
                return matsuppExist;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return matsuppExist;
            }
        }

        /// <summary>
        /// Each matching MATSUPP row appends MS_SUPP_NR to msSuppNr and adds 1 to noRecord. The ref
        /// values are not reset first, so results build on what the caller passes. Example:
        /// msSuppNr "" and noRecord 0 with rows "A1" and "B2" give "A1", a newline, "B2" and 2.
        /// </summary>
        public static void GetkMatSuppData(string msMatKey, string suppKey, ref string msSuppNr, ref int noRecord, ref string SuppName)
        {
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand comm = new FbCommand(" SELECT MS_SUPP_NR  FROM MATSUPP" +
                                                          " WHERE MS_MAT_KEY = @MS_MAT_KEY" +
                                                          " AND " +
                                                          " MS_SUPP_KEY = @MS_SUPP_KEY", conn))
                    {
                        comm.Parameters.AddWithValue("@MS_MAT_KEY", msMatKey);
                        comm.Parameters.AddWithValue("@MS_SUPP_KEY", suppKey);
                        using (FbDataReader reader = comm.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The first number goes in without a leading separator; later ones
                                // are joined with Environment.NewLine.
                                if (string.IsNullOrEmpty(msSuppNr))
                                {
                                    msSuppNr = reader["MS_SUPP_NR"].ToString();
                                }
                                else
                                {
                                    msSuppNr = msSuppNr + Environment.NewLine + reader["MS_SUPP_NR"].ToString();
                                }
                                noRecord = noRecord + 1;
                            }
                            reader.Close();
                        }
                    }

                    // Runs on the same connection after the first reader has closed. SuppName
                    // keeps its incoming value if the supplier key is not found.
                    using (FbCommand comm = new FbCommand("SELECT SUPP_NAME1 FROM SUPPLIERS" +
                                                          " WHERE SUPP_KEY = @SUPP_KEY", conn))
                    {
                        comm.Parameters.AddWithValue("@SUPP_KEY", suppKey);
                        using (FbDataReader reader = comm.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                SuppName = reader["SUPP_NAME1"].ToString();
                            }
                            reader.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                // After an error, the ref outputs keep whatever the loop had already written.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Returns SUPP_NAME1 for the key, or an empty string when the supplier is missing or the
        /// query fails.
        /// </summary>
        public static string GetSuppName(string suppKey)
        {
            string suppName = string.Empty;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand comm = new FbCommand(" SELECT SUPP_NAME1 FROM SUPPLIERS" +
                                                          " WHERE SUPP_KEY = @SUPP_KEY", conn))
                    {
                        comm.Parameters.AddWithValue("@SUPP_KEY", suppKey);
                        using (FbDataReader reader = comm.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                suppName = reader["SUPP_NAME1"].ToString();
                            }
                            reader.Close();
                        }
                    }
                    conn.Dispose();
                }
                return suppName;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
        }

        /// <summary>
        /// Turns a typed date into dd.MM.yyyy form. A blank value returns "". Length 8, e.g.
        /// "12032024", gives "12.03.2024". Lengths 4 to 6 take day and month and append
        /// DateTime.Now.Year. Any other length is returned trimmed but otherwise unchanged.
        /// </summary>
        public static string FormatDate(string value)
        {
            try
            {
                // A null value throws on Trim; the catch below turns that into the info message.
                if (value.Trim() == "")
                    return "";

                value = value.Trim();
                if (value.Length == 8)
                {
                    value = value.Substring(0, 2) + "." + value.Substring(2, 2) + "." + value.Substring(4, 4);
                }
                else if (value.Length >= 4 && value.Length <= 6)
                {
                    // For length 4 or 6, a trailing dot means the "dd.MM." form, so the dot at
                    // index 2 is skipped: "12.03." gives "12.03.<year>". Otherwise the digits are
                    // read directly: "1203" gives "12.03.<year>", and "120324" drops its last two
                    // characters.
                    if (value.Length == 4 || value.Length == 6)
                    {
                        if (value.Substring(value.Length - 1, 1) == ".")
                        {
                            value = value.Substring(0, 2) + "." + value.Substring(3, 2) + "." + DateTime.Now.Year;
                        }
                        else
                        {
                            value = value.Substring(0, 2) + "." + value.Substring(2, 2) + "." + DateTime.Now.Year;
                        }
                    }
                    else if (value.Length == 5)
                    {
                        // For length 5, a trailing dot means "ddMM.", e.g. "1203." gives
                        // "12.03.<year>". Otherwise the form "dd.MM" is assumed and its dot is
                        // skipped: "12.03" gives "12.03.<year>".
                        if (value.Substring(value.Length - 1, 1) == ".")
                        {
                            value = value.Substring(0, 2) + "." + value.Substring(2, 2) + "." + DateTime.Now.Year;
                        }
                        else
                        {
                            value = value.Substring(0, 2) + "." + value.Substring(3, 2) + "." + DateTime.Now.Year;
                        }
                    }
                }
                value = String.Format("{0:dd.MM.yyyy}", value);
                return value;
            }
            catch
            {
                // Reached on any exception. For example, "123." has length 4 and ends in a dot, so
                // Substring(3, 2) runs past the end of the string.
                MessageBoxes.ShowInfo("Please enter a valid date.\nAllowed formats: dd.MM.yyyy");
                return "";
            }
        }

        /// <summary>
        /// Returns OR_ORDER_NR for the order key. The return sits after the catch, so a missing
        /// order and a failed query both yield an empty string.
        /// </summary>
        public static string GetOrderNr(string orKey)
        {
            string orderNr = string.Empty;
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand comm = new FbCommand(" SELECT OR_ORDER_NR FROM ORDERS" +
                                                          " WHERE OR_KEY = @OR_KEY", conn))
                    {
                        comm.Parameters.AddWithValue("@OR_KEY", orKey);
                        using (FbDataReader reader = comm.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                orderNr = reader["OR_ORDER_NR"].ToString();
                            }
                            reader.Close();
                        }
                    }
                    conn.Dispose();
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            return orderNr;
        }

        public static int GetMaxRecord()
        {
            // Counts the rows of the join rather than MATERIALDOCLINE alone. The INNER JOIN drops
            // lines with no matching MATERIALDOC. The LEFT joins keep lines without a material or
            // stock row, but repeat a line when several rows match its key. Null is passed for the
            // connection and the filter.
            return Data.Count("MATERIALDOCLINE", null, null, "LEFT OUTER JOIN  " +
                                                    "MATERIALS " +
                                                    "ON MATERIALDOCLINE.MDL_MAT_KEY = MATERIALS.MAT_KEY INNER JOIN  " +
                                                    "MATERIALDOC " +
                                                    "ON MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID LEFT OUTER JOIN  " +
                                                    "MATSTOCK " +
                                                    "ON MATERIALDOCLINE.MDL_MAT_KEY = MATSTOCK.MST_MAT_KEY ");
        }
    }
}
