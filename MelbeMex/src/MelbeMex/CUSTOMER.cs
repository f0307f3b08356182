/*
 * Reads single values from the CUSTOMERS table by customer key. GetCustomer works on a connection
 * the caller owns. It opens that connection if needed, leaves it open, and returns the first
 * column of the first matching row as text. GetCenaSif opens and disposes its own connection and
 * matches keys without regard to case.
 */
#region Using
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Windows.Forms;
using VelraLin;
#endregion
namespace MelbeMex
{
    /// <summary>
    /// Vrne iz tabele partnerji.customers
    /// </summary>
    public static class CUSTOMER
    {
        /// <summary>
        /// Vrne podan podatek 
        /// </summary>
        /// <param name="selectValue">ime kolone</param>
        /// <param name="custKey"></param>
        /// <param name="connect"></param>
        /// <returns></returns>
        public static string GetCustomer(string custKey, string selectValue, FbConnection connect)
        {
            try
            {
                // The connection belongs to the caller. It is opened here only when it is not
                // already open and is never closed afterwards, so several calls can share one open
                // connection.
                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }
                string result = string.Empty;
                // selectValue is joined into the SQL as text, so it must name a column or
                // expression of CUSTOMERS; only the key travels as a parameter.
                string sql = " SELECT " + selectValue +
                             " FROM CUSTOMERS " +
                             " WHERE CUST_KEY = @CUST_KEY";

                using (FbCommand cmd = new FbCommand(sql, connect))
                {
                    cmd.Parameters.AddWithValue("@CUST_KEY", custKey);
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; with no match the result stays
                        // empty.
                        if (dr.Read())
                        {
                            result = dr[0].ToString();
                        }
                        dr.Close();
                    }
                }
                return result;
            }
            catch (SystemException ex)
            {
                // Any SystemException, including a failed Open, is shown to the user and returned
                // as an empty string, the same value as a missing customer.
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
        }

        public static int GetCenaSif(string custKey)
        {
            // Starts at 1, so a customer with no row also yields 1.
            int result = 1;
            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();
                string sql = " SELECT CUST_CENA_SIF FROM CUSTOMERS " +
                             " WHERE UPPER(CUST_KEY) = @CUST_KEY";

                using (FbCommand cmd = new FbCommand(sql, conn))
                {
                    // Upper-casing the argument to match UPPER(CUST_KEY) makes the lookup ignore
                    // case; for example 'ab12' finds a row stored as 'Ab12'.
                    cmd.Parameters.AddWithValue("@CUST_KEY", custKey.ToUpper());
                    using (FbDataReader dr = cmd.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            // 1 is also passed as the conversion's second argument, the same value
                            // as the starting result.
                            result = MtConvert.StrToIntDef(dr["CUST_CENA_SIF"].ToString(), 1);
                        }
                        dr.Close();
                    }
                }
                conn.Dispose();
            }
            return result;
        }
    }
}
