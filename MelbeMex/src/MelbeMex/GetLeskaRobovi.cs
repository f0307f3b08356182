/*
 * Classifies an element's edge banding into one of the codes RA, RB, RC, RD1, RD2, RE, RF, RG or
 * RH. The method reads the four edge thicknesses and the element size for the row's IDX. When the
 * element is narrower in length than in width, it shifts the four thicknesses one place round. The
 * thk argument then picks thin mode, where an edge counts when 0 < t < 2, or thick mode, where it
 * counts when t >= 2. The set of counted edges selects the code.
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
    public static class GetLeskaRobovi
    {
        /// <summary>
        /// Формирует формулировку по обклейке кромок
        /// </summary>
        /// <param name="row">Строка запроса на экспорт</param>
        /// <param name="connect">Соединение с БД</param>
        /// <param name="thk">Минимальная толщина кромочной кайма</param>
        /// <returns>Строка с формулировкой</returns>
        public static string Export(DataRow row, FbConnection connect, double thk)
        {
            int idx = MtConvert.StrToInt(row["IDX"].ToString());
            if (connect.State != ConnectionState.Open)
            {
                connect.Open();
            }

            // Only LISTELEMENTS is read, with no joins. There is no catch here, so a failed open
            // or query reaches the caller.
            string query = " SELECT EF_THK, EB_THK, EL_THK, ER_THK, " +
                "        LEN_ELEM, WID_ELEM " +
                " from LISTELEMENTS " +
                " WHERE IDX = " + idx;

            using (FbCommand command = new FbCommand(query, connect))
            using (FbDataReader reader = command.ExecuteReader())
            {
                string result = string.Empty;
                    
                if (reader.Read())
                {
                    double efThk = MtConvert.StrToFloatCC(reader["EF_THK"].ToString());
                    double ebThk = MtConvert.StrToFloatCC(reader["EB_THK"].ToString());
                    double elThk = MtConvert.StrToFloatCC(reader["EL_THK"].ToString());
                    double erThk = MtConvert.StrToFloatCC(reader["ER_THK"].ToString());

                    var lenElem = MtConvert.StrToFloatCC(reader["LEN_ELEM"].ToString());
                    var widElem = MtConvert.StrToFloatCC(reader["WID_ELEM"].ToString());
                    // The shift moves ER into EF, EB into ER, EL into EB and the old EF into EL.
                    // For example, length 300 and width 600 with EF 1, EB 0, EL 2 and ER 0.8
                    // become EF 0.8, ER 0, EB 2 and EL 1 before classification.
                    if (lenElem < widElem)
                    {
                        double tempThk = efThk;
                        efThk = erThk;
                        erThk = ebThk;
                        ebThk = elThk;
                        elThk = tempThk;
                    }

                    // thk is only compared with 2 to pick the mode. Its own value is not used in
                    // any edge test.
                    if (thk < 2)
                    {
                        // In thin mode, an edge thicker than or equal to 2 is treated like an
                        // unbanded one, so only bands strictly between 0 and 2 count. All four
                        // counted gives RA.
                        if (efThk > 0 && efThk < 2 && ebThk > 0 && ebThk < 2 && elThk > 0 && elThk < 2 && erThk > 0 && erThk < 2)
                        {
                            result = "RA";
                        }
                        else if (efThk > 0 & efThk < 2 && ebThk > 0 && ebThk < 2 && (elThk == 0 || elThk >= 2) && erThk > 0 && erThk < 2)
                        {
                            // With three edges counted, a missing EL or a missing ER gives RB, and
                            // a missing EB or a missing EF gives RC.
                            result = "RB";
                        }
                        else if (efThk > 0 & efThk < 2 && ebThk > 0 && ebThk < 2 && elThk > 0 && elThk < 2 && (erThk == 0 || erThk >= 2))
                        {
                            result = "RB";
                        }
                        else if (efThk > 0 & efThk < 2 && (ebThk == 0 || ebThk >= 2) && elThk > 0 && elThk < 2 && erThk > 0 && erThk < 2)
                        {
                            result = "RC";
                        }
                        else if ((efThk == 0 || efThk >= 2) && ebThk > 0 && ebThk < 2 && elThk > 0 && elThk < 2 && erThk > 0 && erThk < 2)
                        {
                            result = "RC";
                        } 
                        else if (efThk > 0 & efThk < 2 && (ebThk == 0 || ebThk >= 2) && (elThk == 0 || elThk >= 2) && erThk > 0 && erThk < 2)
                        {
                            // With two edges counted, EF with ER or EB with EL gives RD1, EF with
                            // EL or EB with ER gives RD2, EL with ER gives RE, and EF with EB
                            // gives RF.
                            result = "RD1";
                        } 
                        else if ((efThk == 0 || efThk >= 2) && ebThk > 0 && ebThk < 2 && elThk > 0 && elThk < 2 && (erThk == 0 || erThk >= 2))
                        {
                            result = "RD1";
                        }
                        else if (efThk > 0 & efThk < 2 && (ebThk == 0 || ebThk >= 2) && elThk > 0 && elThk < 2 && (erThk == 0 || erThk >= 2))
                        {
                            result = "RD2";
                        } 
                        else if ((efThk == 0 || efThk >= 2) && ebThk > 0 && ebThk < 2 && (elThk == 0 || elThk >= 2) && erThk > 0 && erThk < 2)
                        {
                            result = "RD2";
                        }
                        else if ((efThk == 0 || efThk >= 2) && (ebThk == 0 || ebThk >= 2) && elThk > 0 && elThk < 2 && erThk > 0 && erThk < 2)
                        {
                            result = "RE";
                        } 
                        else if (efThk > 0 & efThk < 2 && ebThk > 0 && ebThk < 2 && (elThk == 0 || elThk >= 2) && (erThk == 0 || erThk >= 2))
                        {
                            result = "RF";
                        }
                        else if ((efThk == 0 || efThk >= 2) && (ebThk == 0 || ebThk >= 2) && (elThk == 0 || elThk >= 2) && erThk > 0 && erThk < 2)
                        {
                            // With one edge counted, ER alone or EL alone gives RG, and EB alone
                            // or EF alone gives RH.
                            result = "RG";
                        }
                        else if ((efThk == 0 || efThk >= 2) && (ebThk == 0 || ebThk >= 2) && elThk > 0 && elThk < 2 && (erThk == 0 || erThk >= 2))
                        {
                            result = "RG";
                        }
                        else if ((efThk == 0 || efThk >= 2) && ebThk > 0 && ebThk < 2 && (elThk == 0 || elThk >= 2) && (erThk == 0 || erThk >= 2))
                        {
                            result = "RH";
                        }
                        else if (efThk > 0 & efThk < 2 && (ebThk == 0 || ebThk >= 2) && (elThk == 0 || elThk >= 2) && (erThk == 0 || erThk >= 2))
                        {
                            result = "RH";
                        }
                    }
                    else
                    {
                        // In thick mode, an edge counts when t >= 2, and anything below 2,
                        // including zero, counts as unbanded. Each combination of counted edges
                        // maps to the same code as in thin mode. For example, EF 2, EB 2, EL 0.4
                        // and ER 0 gives RF.
                        if (efThk >= 2 && ebThk >= 2 && elThk >= 2 && erThk >= 2)
                        {
                            result = "RA";
                        }
                        else if (efThk >= 2 && ebThk >= 2 && elThk < 2 && erThk >= 2)
                        {
                            result = "RB";
                        }
                        else if (efThk >= 2 && ebThk >= 2 && elThk >= 2 && erThk < 2)
                        {
                            result = "RB";
                        }
                        else if (efThk >= 2 && ebThk < 2 && elThk >= 2 && erThk >= 2)
                        {
                            result = "RC";
                        }
                        else if (efThk < 2 && ebThk >= 2 && elThk >= 2 && erThk >= 2)
                        {
                            result = "RC";
                        }
                        else if (efThk >= 2 && ebThk < 2 && elThk < 2 && erThk >= 2)
                        {
                            result = "RD1";
                        }
                        else if (efThk < 2 && ebThk >= 2 && elThk >= 2 && erThk < 2)
                        {
                            result = "RD1";
                        }
                        else if (efThk >= 2 && ebThk < 2 && elThk >= 2 && erThk < 2)
                        {
                            result = "RD2";
                        }
                        else if (efThk < 2 && ebThk >= 2 && elThk < 2 && erThk >= 2)
                        {
                            result = "RD2";
                        }
                        else if (efThk < 2 && ebThk < 2 && elThk >= 2 && erThk >= 2)
                        {
                            result = "RE";
                        }
                        else if (efThk >= 2 && ebThk >= 2 && elThk < 2 && erThk < 2)
                        {
                            result = "RF";
                        }
                        else if (efThk < 2 && ebThk < 2 && elThk < 2 && erThk >= 2)
                        {
                            result = "RG";
                        }
                        else if (efThk < 2 && ebThk < 2 && elThk >= 2 && erThk < 2)
                        {
                            result = "RG";
                        }
                        else if (efThk < 2 && ebThk >= 2 && elThk < 2 && erThk < 2)
                        {
                            result = "RH";
                        }
                        else if (efThk >= 2 && ebThk < 2 && elThk < 2 && erThk < 2)
                        {
                            result = "RH";
                        }
                    }
                }

                reader.Close();
                // The result stays empty when IDX matches no row or when no branch applies. That
                // happens when no edge is counted, or in thin mode when a thickness is negative,
                // because a negative value passes neither the banded test nor the unbanded test.
                return result;
            }
        }
    }
}
