/*
 * Formats an element's LEN_ELEM and WID_ELEM as "length x width" with one decimal and invariant
 * culture. The element is found by the row's IDX. Errors are shown, and the method returns an
 * empty string.
 */
namespace MelbeMex
{
    using System;
    using System.Data;
    using FirebirdSql.Data.FirebirdClient;
    using System.Windows.Forms;
    using System.Globalization;
    using VelraLin;

    public static class LenWidElem
    {
        public static string GetLenWidElem(DataRow row, FbConnection connect)
        {
            try
            {
                string fdb = string.Empty;

                if (connect.State != ConnectionState.Open)
                {
                    connect.Open();
                }

                int idx = MtConvert.StrToInt(row["IDX"].ToString());

                using (FbCommand comGroup = new FbCommand(
                    " SELECT LEN_ELEM, WID_ELEM " + 
                    " FROM LISTELEMENTS " + 
                    " INNER JOIN ORPOSITIONS ON " + 
                    " LISTELEMENTS.POS_KEY = ORPOSITIONS.OP_POS_KEY" + 
                    " INNER JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY" + 
                    " WHERE IDX = " + idx, 
                    connect))
                {
                    using (FbDataReader readerGroup = comGroup.ExecuteReader())
                    {
                        // The Read result is not checked. If no row matches, the column reads
                        // throw, the catch shows the error, and the method returns an empty
                        // string.
                        readerGroup.Read();

                        string valLenElem = string.Empty;
                        string valWidElem = string.Empty;
                        valLenElem = readerGroup["LEN_ELEM"].ToString();
                        valWidElem = readerGroup["WID_ELEM"].ToString();

                        var valLen = MtConvert.StrToFloatCC(valLenElem);
                        var valWid = MtConvert.StrToFloatCC(valWidElem);
                        // The invariant culture always gives a point: 600 and 400.24 become "600.0
                        // x 400.2".
                        fdb = valLen.ToString("0.0", CultureInfo.InvariantCulture) + " x " + valWid.ToString("0.0", CultureInfo.InvariantCulture);

                        readerGroup.Close();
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
