/*
 * Returns the material description of the first banded edge of one element, checking EF, EB, EL
 * and ER in that order. The thk argument picks thin bands (0 < t < 2) or thick bands (t >= 2),
 * using the same tests as the edge-code classifier. The method reads the four thicknesses and the
 * four material keys for the row's IDX and passes each key to Data.ReadString with MATERIALS and
 * MAT_DESCS. Database errors are not caught here.
 */
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    using VelraLin;

    /// <summary>
    /// Обработчик элемента MT_CAD_CUTTING_PLAN файла TGF в соответствии со спецификацией формата,
    /// приведённой в brochure_MT-Cad.pdf (стр.148-153).
    /// </summary>
    public static class GetLeskaRoboviBarva
    {
        /// <summary>
        /// Формирует название обклейки кромочной кайма
        /// </summary>
        /// <param name="row">Строка запроса на экспорт</param>
        /// <param name="connect">Соединение с БД</param>
        /// <param name="thk">Минимальная толщина кромочной кайма</param>
        /// <returns>Строка с формулировкой</returns>
        public static string Export(DataRow row, FbConnection connect, double thk)
        {
            int    idx    = MtConvert.StrToInt(row["IDX"].ToString());
            if (connect.State != ConnectionState.Open)
            {
                connect.Open();
            }

            string query = " SELECT EF_THK, EB_THK, EL_THK, ER_THK, " +
                "        EF_MAT_W, EB_MAT_W, EL_MAT_W, ER_MAT_W " +
                " from LISTELEMENTS " +
                " WHERE IDX = " + idx;

            using (FbCommand command = new FbCommand(query, connect))
            using (FbDataReader reader = command.ExecuteReader())
            {
                string result = "";
                    
                if (reader.Read())
                {
                    double efThk = MtConvert.StrToFloatCC(reader["EF_THK"].ToString());
                    double ebThk = MtConvert.StrToFloatCC(reader["EB_THK"].ToString());
                    double elThk = MtConvert.StrToFloatCC(reader["EL_THK"].ToString());
                    double erThk = MtConvert.StrToFloatCC(reader["ER_THK"].ToString());

                    // All four lookups run before any thickness is tested, including those for
                    // edges whose result is never used.
                    string efMat = Data.ReadString("MATERIALS", "MAT_DESCS", reader["EF_MAT_W"].ToString());
                    string ebMat = Data.ReadString("MATERIALS", "MAT_DESCS", reader["EB_MAT_W"].ToString());
                    string elMat = Data.ReadString("MATERIALS", "MAT_DESCS", reader["EL_MAT_W"].ToString());
                    string erMat = Data.ReadString("MATERIALS", "MAT_DESCS", reader["ER_MAT_W"].ToString());

                    // Only one material is returned, even when edges carry different ones. For
                    // example, with thk 0.5, EF 0, EB 0.8 and EL 0.8, EB's description is returned
                    // and EL's is ignored.
                    if (thk < 2)
                    {
                        if (efThk > 0 && efThk < 2)
                        {
                            // Returning from inside the using blocks still disposes the reader and
                            // the command, so the Close call below is reached only when no edge
                            // qualifies.
                            return efMat;
                        }
                        else if (ebThk > 0 && ebThk < 2)
                        {
                            return ebMat;
                        }
                        else if (elThk > 0 && elThk < 2)
                        {
                            return elMat;
                        }
                        else if (erThk > 0 && erThk < 2)
                        {
                            return erMat;
                        }
                    }
                    else
                    {
                        // In thick mode, with EF 1 and EB 2, EF fails the t >= 2 test and EB's
                        // description is returned.
                        if (efThk >= 2)
                        {
                            return efMat;
                        }
                        else if (ebThk >= 2)
                        {
                            return ebMat;
                        }
                        else if (elThk >= 2)
                        {
                            return elMat;
                        }
                        else if (erThk >= 2)
                        {
                            return erMat;
                        }
                    }
                }

                reader.Close();
                // The result is empty when IDX matches no row or when no edge meets the chosen
                // mode's test.
                return result;
            }
        }
    }
}
