/*
 * Turns the rows of an open Firebird reader into a list of stock-card lines, one MaterialStock per
 * row, kept in the order the reader returns them.
 */
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// The document lines of one material's stock card, read in the reader's order (by date,
    /// type and key), as CalculateStock selects them.
    /// </summary>
    class MaterialStockCard : List<MaterialStock>
    {
        public MaterialStockCard(FbDataReader reader)
        {
            // Reads the reader to its end but neither opens nor closes it, so the caller owns the
            // reader and its connection. Each column goes through ToString before the VelraLin
            // helpers convert it. The int cast to the enum does not check that the value is
            // defined, and Price and Value are cast to decimal from the float helper's result.
            while (reader.Read())
            {
                Add(new MaterialStock
                {
                    Id = reader["MDL_ID"].ToString().StrToInt(),
                    Type = (SettingsData.DocNumberTypes)reader["MD_TYPE"].ToString().StrToInt(),
                    MatKey = reader["MDL_MAT_KEY"].ToString(),
                    Qty = reader["MDL_QTY"].ToString().StrToFloatCC(),
                    Price = (decimal)reader["MDL_PRICE_DISC"].ToString().StrToFloatCC(),
                    Value = (decimal)reader["MDL_VALUE"].ToString().StrToFloatCC(),
                    Status = reader["MD_STATUS"].ToString().StrToInt(),
                    Dofa_Nr = reader["MD_DOFA_NR"].ToString(),
                    Costs = reader["MD_COSTS"].ToString().StrToFloatCC(),
                    Supplier = reader["MD_SUPP"].ToString(),
                    MatSuppNr = reader["MDL_MAT_SUPP_NR"].ToString()
                });
            }
        }
    }
}
