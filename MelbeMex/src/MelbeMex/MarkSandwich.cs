/*
 * Returns the value of a chosen LISTELEMENTS column for the element with the row's IDX, adding
 * "_ND" when the element is a sandwich. It uses the same sandwich test as IsSandwich: MAT1_QTY
 * above 1, or a second material with MAT2_QTY of at least 1.
 */
namespace MelbeMex
{
    using System;
    using System.Data;
    using FirebirdSql.Data.FirebirdClient;
    using System.Windows.Forms;
    using VelraLin;

    // класс формирует код пласти для сэндвич и спец кромку для сэндвич
    public static class MarkSandwich
    {
        public static string GetMarkSandwich(string field, DataRow row, FbConnection connect)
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
                string value = string.Empty;

                // What remains after stripping is a column name. It is uppercased and added to the
                // SELECT list.
                field = field.ToUpper().Trim().Replace("MARKSANDWICH(", "").Replace(")", "").Replace(",", "").Trim();

                int idx = MtConvert.StrToInt(row["IDX"].ToString());

                using (FbCommand com = new FbCommand(
                    " SELECT MAT1_QTY, MAT2_KEY, EL_THK, MAT2_QTY, " + 
                    field + 
                    "  FROM LISTELEMENTS  INNER JOIN ORPOSITIONS ON " + 
                    " LISTELEMENTS.POS_KEY = ORPOSITIONS.OP_POS_KEY INNER JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY " + 
                    " WHERE IDX = " + idx,
                    connect))
                {
                    using (FbDataReader reader = com.ExecuteReader())
                    {
                        // Read is not checked. If no row matches, the column reads throw, and the
                        // catch returns an empty string.
                        reader.Read();

                        Mat1Qty = MtConvert.StrToFloatCC(reader["MAT1_QTY"].ToString());
                        Mat2Key = reader["MAT2_KEY"].ToString();
                        Mat2Qty = MtConvert.StrToFloatCC(reader["MAT2_QTY"].ToString());
                        value = reader[field].ToString();

                        if (Mat1Qty > 1 || (Mat2Key != string.Empty && Mat2Qty >= 1))
                        {
                            // With a column value "A12" and MAT1_QTY = 2 the result is "A12_ND";
                            // with MAT1_QTY = 1 and no second material it is "A12".
                            fdb = value + "_ND";
                        }
                        else
                        {
                            fdb = value;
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
