using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex.Optimizer
{
    /// <summary>
    /// The layouts of one material as the optimizer stored them.
    /// </summary>
    public class MaterialOpti
    {
        public string Key { get; set; }
        public List<Layout> Layouts { get; set; } = new List<Layout>();
    }

    /// <summary>
    /// The optimized layouts of one order: per material its sheets (OPTIMIZER_LAYOUTS) and the
    /// parts placed on each (OPTIMIZER_PARTS), in key order.
    /// </summary>
    public class Optimizer
    {
        public List<MaterialOpti> Materials { get; set; } = new List<MaterialOpti>();

        /// <summary>
        /// Without a connection the method opens one of its own.
        /// </summary>
        public static Optimizer ReadOptimizerDataFromDB(string orderKey, FbConnection connection)
        {
            Optimizer optimizer = new Optimizer();
            // A caller's connection is used as it is and left open; only a connection made here is
            // disposed in finally, which is why that test checks the parameter and not conn.
            FbConnection conn = connection ?? new FbConnection(Global.DB.ConnectionString);
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                // Both queries sort by material key first, so Materials comes out in key order and
                // each layout's parts keep OPP_ID order.
                DataTable layouts = Read(conn, "SELECT * FROM OPTIMIZER_LAYOUTS WHERE OPTI_OR_KEY = @KEY ORDER BY OPTI_MAT_KEY, OPTI_LAY_ID", orderKey);
                DataTable parts = Read(conn, "SELECT * FROM OPTIMIZER_PARTS WHERE OPP_OR_KEY = @KEY ORDER BY OPP_MAT_KEY, OPP_LAY_ID, OPP_ID", orderKey);
                foreach (DataRow row in layouts.Rows)
                {
                    string mat = row["OPTI_MAT_KEY"].ToString();
                    // Find searches the whole list, so a material key seen earlier is merged into
                    // its existing entry, not added twice.
                    MaterialOpti mo = optimizer.Materials.Find(m => m.Key == mat);
                    if (mo == null)
                    {
                        mo = new MaterialOpti { Key = mat };
                        optimizer.Materials.Add(mo);
                    }
                    Layout layout = new Layout { Len = ToDouble(row["OPTI_LEN"]), Wid = ToDouble(row["OPTI_WID"]) };
                    // Every part row is scanned for every layout, so the work grows with layouts
                    // times parts; a part row whose key and id match no layout is never attached.
                    foreach (DataRow p in parts.Rows)
                    {
                        // Equals compares the boxed column values, so both id columns must read as
                        // the same .NET type; an Int32 and an Int64 holding 5 do not match.
                        if (p["OPP_MAT_KEY"].ToString() != mat || !p["OPP_LAY_ID"].Equals(row["OPTI_LAY_ID"]))
                            continue;
                        layout.Parts.Add(new Part
                        {
                            Reference = p["OPP_REF"].ToString(),
                            X = ToDouble(p["OPP_X"]),
                            Y = ToDouble(p["OPP_Y"]),
                            Len = ToDouble(p["OPP_LEN"]),
                            Wid = ToDouble(p["OPP_WID"]),
                            Rotated = ToDouble(p["OPP_ROTATED"]) != 0
                        });
                    }
                    // A layout is kept even when no part matched it.
                    mo.Layouts.Add(layout);
                }
            }
            finally
            {
                if (connection == null)
                    conn.Dispose();
            }
            return optimizer;
        }

        static DataTable Read(FbConnection conn, string sql, string key)
        {
            DataTable table = new DataTable();
            using (FbCommand cmd = new FbCommand(sql, conn))
            {
                cmd.Parameters.AddWithValue("@KEY", key);
                using (FbDataReader reader = cmd.ExecuteReader())
                    table.Load(reader);
            }
            return table;
        }

        static double ToDouble(object value)
        {
            return value == System.DBNull.Value ? 0 : System.Convert.ToDouble(value);
        }
    }
}
