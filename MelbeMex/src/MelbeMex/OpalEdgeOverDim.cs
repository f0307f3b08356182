/*
 * Computes one edge overdimension figure (front, back, left or right edge, picked by the field
 * text) for the list element whose IDX is in the given row, returning it as a string. It reads
 * that element, joined to its order position and order, then looks up the material's overmeasures
 * in MATERIALS. UseDefNadmera decides whether a zero material overmeasure is replaced by the
 * global default. A field that matches no side yields "0", and a SystemException is shown to the
 * user and yields an empty string.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public static class OpalEdgeOverDim
    {
        public static string GetOpalEdgeOverDim(DataRow row, string field, FbConnection connect)
        {
            try
            {
                var ret = "0";

                // The connection is opened on demand and left open here, so the caller keeps
                // ownership of closing it.
                if (connect.State != ConnectionState.Open) connect.Open();

                // IDX is parsed to an integer and placed straight into the WHERE text, so only
                // that element's row is selected.
                var idx = row["IDX"].ToString().StrToInt();
                using (var cmd = new FbCommand(" SELECT MAT1_KEY, EF_BA, EF_MAT, COR_OD_WF, " +
                                               " EB_BA, EB_MAT, COR_OD_WB, " +
                                               " EL_BA, COR_OD_LL, " +
                                               " ER_BA, ER_MAT, EL_MAT, COR_OD_LR, " +
                                               " SF_MAT, SB_MAT, MAT1_QTY, MAT2_KEY, MAT2_QTY, LAY " +
                                               " FROM LISTELEMENTS " +
                                               " INNER JOIN ORPOSITIONS ON " +
                                               " LISTELEMENTS.POS_KEY = ORPOSITIONS.OP_POS_KEY" +
                                               " INNER JOIN ORDERS ON LISTELEMENTS.OR_KEY = ORDERS.OR_KEY " +
                                               " WHERE IDX = " + idx, connect))
                using (var reader = cmd.ExecuteReader())
                {
                    // Only the first returned row is used for every value below.
                    reader.Read();

                    // Reduces a formula-style argument to a bare side code, e.g. "OpalEdgeOverDim(
                    // ef )" becomes "OPALEDGEOVERDIM( EF )", loses the prefix and ")" and trims to
                    // "EF".
                    field = field.ToUpper().Trim().Replace("OPALEDGEOVERDIM(", "").Replace(")", "").Replace(",", "").Trim();

                    string matKey = reader["MAT1_KEY"].ToString();

                    double edgeovd, edgeovd1, edgeovd2, edgeovd3, daovermeasure, daoverheight, daoverwidth;

                    daovermeasure = Global.SettingsData.DefOvermeasure;

                    // MAT_BM_L is the length overmeasure that feeds the EL and ER edges; a zero
                    // value is replaced by the default only when UseDefNadmera says so.
                    daoverheight = Data.ReadString("MATERIALS", "MAT_BM_L", matKey).StrToFloatCC();
                    if (daoverheight == 0 && UseDefNadmera(reader)) daoverheight = daovermeasure;

                    // MAT_BM_W is the width overmeasure used by the EF and EB edges, with the same
                    // zero fallback rule.
                    daoverwidth = Data.ReadString("MATERIALS", "MAT_BM_W", matKey).StrToFloatCC();
                    if (daoverwidth == 0 && UseDefNadmera(reader)) daoverwidth = daovermeasure;

                    Polozaj position;
                    // If LAY does not parse, position keeps the enum's default value, and the
                    // OV/OH addition is skipped unless that default is OV or OH.
                    Enum.TryParse<Polozaj>(reader["LAY"].ToString(), out position);

                    if (field == "EF")
                    {
                        // An edge without banding or without edge material gets half the width
                        // overmeasure plus its correction, e.g. 4 / 2 + 0.5 = 2.5; a banded edge
                        // instead gets the edge material's MAT_ED_T.
                        if (!reader["EF_BA"].ToString().StrToBool() || String.IsNullOrEmpty(reader["EF_MAT"].ToString()))
                            edgeovd = daoverwidth / 2 + reader["COR_OD_WF"].ToString().StrToFloatCC();
                        else
                            edgeovd = Data.ReadString("MATERIALS", "MAT_ED_T", reader["EF_MAT"].ToString()).StrToFloatCC();

                        // OV and OH layouts add half the default overmeasure on top of either
                        // branch, e.g. 2.5 + 2 / 2 = 3.5.
                        if (position == Polozaj.OV || position == Polozaj.OH)
                            edgeovd += daovermeasure / 2;

                        // ToString uses the current culture, so the decimal separator in the
                        // result follows the machine settings.
                        ret = edgeovd.ToString();
                    }
                    else if (field == "EB")
                    {
                        if (!reader["EB_BA"].ToString().StrToBool() || String.IsNullOrEmpty(reader["EB_MAT"].ToString()))
                            edgeovd1 = daoverwidth / 2 + reader["COR_OD_WB"].ToString().StrToFloatCC();
                        else
                            edgeovd1 = Data.ReadString("MATERIALS", "MAT_ED_T", reader["EB_MAT"].ToString()).StrToFloatCC();

                        if (position == Polozaj.OV || position == Polozaj.OH)
                            edgeovd1 += daovermeasure / 2;

                        ret = edgeovd1.ToString();
                    }
                    else if (field == "EL")
                    {
                        // Left and right edges use the height overmeasure instead of the width
                        // one, with their own correction columns.
                        if (!reader["EL_BA"].ToString().StrToBool() || String.IsNullOrEmpty(reader["EL_MAT"].ToString()))
                            edgeovd2 = daoverheight / 2 + reader["COR_OD_LL"].ToString().StrToFloatCC();
                        else
                            edgeovd2 = Data.ReadString("MATERIALS", "MAT_ED_T", reader["EL_MAT"].ToString()).StrToFloatCC();

                        if (position == Polozaj.OV || position == Polozaj.OH)
                            edgeovd2 += daovermeasure / 2;

                        ret = edgeovd2.ToString();
                    }
                    else if (field == "ER")
                    {
                        if (!reader["ER_BA"].ToString().StrToBool() || String.IsNullOrEmpty(reader["ER_MAT"].ToString()))
                            edgeovd3 = daoverheight / 2 + reader["COR_OD_LR"].ToString().StrToFloatCC();
                        else
                            edgeovd3 = Data.ReadString("MATERIALS", "MAT_ED_T", reader["ER_MAT"].ToString()).StrToFloatCC();

                        if (position == Polozaj.OV || position == Polozaj.OH)
                            edgeovd3 += daovermeasure / 2;

                        ret = edgeovd3.ToString();
                    }

                    reader.Close();
                }

                return ret;
            }
            catch (SystemException ex)
            {
                // The empty string returned here lets callers tell a failure apart from the "0"
                // returned for an unknown side.
                MessageBoxes.ShowErrorException(ex);
                return "";
            }
        }

        /// <summary>
        /// Returns true when either surface material SF_MAT or SB_MAT is set, when MAT1_QTY is
        /// above 1 (e.g. "2"), or when a second material exists with a quantity of at least 1;
        /// otherwise the material's own zero overmeasure stays.
        /// </summary>
        private static bool UseDefNadmera(FbDataReader reader)
        {
            if (!String.IsNullOrWhiteSpace(reader["SF_MAT"].ToString())) return true;
            if (!String.IsNullOrWhiteSpace(reader["SB_MAT"].ToString())) return true;

            if (reader["MAT1_QTY"].ToString().StrToInt() > 1) return true;

            if (!String.IsNullOrWhiteSpace(reader["MAT2_KEY"].ToString()) && reader["MAT2_QTY"].ToString().StrToInt() >= 1)
                return true;

            return false;
        }
    }
}
