/*
 * Returns the argument of an ISSANDWICH(...) expression as a marker when the element is a
 * sandwich, and an empty string otherwise. The element is found by the row's IDX. It counts as a
 * sandwich when MAT1_QTY is above 1, or when it has a second material with MAT2_QTY of at least 1.
 */
namespace MelbeMex
{
    using System;
    using System.Data;
    using FirebirdSql.Data.FirebirdClient;
    using System.Windows.Forms;
    using VelraLin;

    // класс определяет сэндвич или нет
    public static class IsSandwich
    {
        public static string GetIsSandwich(string field, DataRow row, FbConnection connect)
        {
            try
            {
                string fdb = string.Empty;

                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                double Mat1Qty = 0;
                string Mat2Key = string.Empty;
                double Mat2Qty = 0;

                // The expression is uppercased, and its function name, brackets and commas are
                // removed. "IsSandwich(sw)" gives the marker "SW".
                field = field.ToUpper().Trim().Replace("ISSANDWICH(", "").Replace(")", "").Replace(",", "").Trim();

                int idx = MtConvert.StrToInt(row["IDX"].ToString());

                using (FbCommand com = new FbCommand(
                    " SELECT MAT1_QTY, MAT2_KEY, MAT2_QTY " +
                    " FROM LISTELEMENTS " +
                    " INNER JOIN ORPOSITIONS ON " +
                    " LISTELEMENTS.POS_KEY = ORPOSITIONS.OP_POS_KEY" +
                    " INNER JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY" +
                    " WHERE IDX = " + idx,
                    connect))
                {
                    using (FbDataReader reader = com.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            Mat1Qty = MtConvert.StrToFloatCC(reader["MAT1_QTY"].ToString());
                            Mat2Key = reader["MAT2_KEY"].ToString();
                            Mat2Qty = MtConvert.StrToFloatCC(reader["MAT2_QTY"].ToString());
                        }

                        // With no matching row, the quantities stay 0 and the key stays empty, so
                        // the result is empty. MAT1_QTY = 2 alone is enough to return the marker.
                        if ((Mat1Qty > 1) || ((!string.IsNullOrEmpty(Mat2Key)) && Mat2Qty >= 1) )
                        {
                            fdb = field;
                        }

                        reader.Close();
                    }
                }

                return fdb;
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
                return string.Empty;
            }
        }

    }
}
