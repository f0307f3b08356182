/*
 * Loads every row of the material hatch table, ordered by name, into a new DataTable for the
 * caller.
 */
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;

namespace AlsaZo
{
  /// <summary>
  /// Reads the MATERIALHATCH table, the fields MaterialHatchList.SaveDBtoMaterialIni copies into
  /// Material.ini.
  /// </summary>
  public class MaterialHatchDal
  {
    public DataTable Get()
    {
      string sql = " SELECT " +
                   " MHA_NAME, MHA_CATEGORY, MHA_CATEGORY_ON_OFF, MHA_DESC, MHA_HATCH_TYPE, " +
                   " MHA_HATCH_FAC, MHA_HATCH_ANG, MHA_DENSITY, MHA_GLMAT, MHA_COL, MHA_HATCH_COL " +
                   " FROM MATERIALHATCH " +
                   " ORDER BY MHA_NAME";

      DataTable dt = new DataTable();
      // The using blocks dispose the adapter and the connection even when Fill throws; the
      // exception still reaches the caller. When the table has no rows, an empty DataTable is
      // returned.
      using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
      {
        conn.Open();
        using (FbDataAdapter da = new FbDataAdapter(sql, conn))
        {
          da.Fill(dt);
        }
      }
      return dt;
    }
  }
}
