/*
 * Reads single values from the MELUSIFRANT table over a connection the caller owns, and adds one
 * plain calculation of six positions. Each query method opens the connection only if it is Closed
 * and never closes it, so disposing it is left to the caller. All three query methods filter
 * MSF_TYPE on type plus 100 times the integer in MDN_PODBOJ. They splice field straight into the
 * SELECT, so field must be a column name. Only the first row the reader returns is used.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
namespace Obdevan
{
    public static class ObdevanDataHelper
    {
        /// <summary>
        /// Matches MSF_DESC exactly and reads the value through its string form and StrToFloatCC;
        /// returns -99.9 when no row matches. Example: type 5 with MDN_PODBOJ "2" queries MSF_TYPE
        /// 205.
        /// </summary>
        public static double GetPrice(int type, string val, string field, string MDN_PODBOJ, FbConnection connect)
        {
            int podboj = MtConvert.StrToInt(MDN_PODBOJ) * 100;
            if (connect.State == System.Data.ConnectionState.Closed)
                connect.Open();
            double price = -99.9;
            using (FbCommand comm = new FbCommand(" SELECT " + field + " from MELUSIFRANT "
                + " WHERE MSF_TYPE = " + (type + podboj).ToString() + " and MSF_DESC = @val", connect))
            {
                comm.Parameters.AddWithValue("@val", (object)val ?? DBNull.Value);
                using (FbDataReader dr = comm.ExecuteReader())
                {
                    if (dr.Read())
                        price = MtConvert.StrToFloatCC(dr[field].ToString());
                    dr.Close();
                }
            }

            return price;
        }

        /// <summary>
        /// Reads the first row whose MSF_DESC sorts strictly after val in the query's ORDER BY, and
        /// returns 0 rather than -99.9 when no such row exists.
        /// </summary>
        public static double GetNextPrice(int type, string val, string field, string MDN_PODBOJ, FbConnection connect)
        {
            int podboj = MtConvert.StrToInt(MDN_PODBOJ) * 100;
            if (connect.State == System.Data.ConnectionState.Closed)
                connect.Open();
            double price = 0;
            using (FbCommand comm = new FbCommand(" SELECT " + field + " from MELUSIFRANT "
                + " WHERE MSF_TYPE = " + (type + podboj).ToString() + " and MSF_DESC > @val ORDER BY MSF_DESC", connect))
            {
                comm.Parameters.AddWithValue("@val", (object)val ?? DBNull.Value);
                using (FbDataReader dr = comm.ExecuteReader())
                {
                    if (dr.Read())
                        price = MtConvert.StrToFloatCC(dr[field].ToString());
                    dr.Close();
                }
            }

            return price;
        }

        /// <summary>
        /// Looks up by the integer MSF_KEY instead of MSF_DESC and returns the column as text.
        /// Returns an empty string when no row matches, and a database NULL also becomes empty
        /// through DBNull's ToString.
        /// </summary>
        public static string GetData(int type, int key, string field, string MDN_PODBOJ, FbConnection connect)
        {
            int podboj = MtConvert.StrToInt(MDN_PODBOJ) * 100;
            if (connect.State == System.Data.ConnectionState.Closed)
                connect.Open();
            string data = string.Empty;
            using (FbCommand comm = new FbCommand(" SELECT " + field + " FROM MELUSIFRANT "
                + " WHERE MSF_TYPE = " + (type + podboj).ToString() + " AND MSF_KEY = " + key, connect))
            {
                using (FbDataReader dr = comm.ExecuteReader())
                {
                    if (dr.Read())
                        data = dr[field].ToString();
                    dr.Close();
                }
            }

            return data;
        }

        /// <summary>
        /// Returns six integers joined by semicolons, and a klj of 0 defaults to half the height.
        /// Example: sir "800", vis "2000", klj 0 gives klj 1000 and "105;700;1300;1895;105;695".
        /// Because both 150 constants are equal, the first and fifth values always match.
        /// </summary>
        public static string GetPrijemala(string sir, string vis, int klj)
        {
            int dlZarge = 150;
            int drZarge = 150;
            int offset = 30; //da je prijemalo rezkamo izven sirine/visine
            int vis1 = MtConvert.StrToInt(vis);
            int sir1 = MtConvert.StrToInt(sir);
            if (klj == 0)
                klj = vis1 / 2;
            int pv = offset + (dlZarge / 2);
            int lvs = klj - 300;
            int lvdo = klj + 300;
            int pvs = vis1 - offset - (dlZarge / 2);
            int dv = offset + (drZarge / 2);
            int dd = sir1 - offset - (drZarge / 2);

            return pv.ToString() + ";" + lvs.ToString() + ";" + lvdo.ToString() + ";" + pvs.ToString() + ";" + dv.ToString() + ";" + dd.ToString();
        }

    }
}
