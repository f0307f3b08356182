/*
 * Keeps a bindable list of material hatch definitions in step between a Material.ini file beside
 * the executable and the MATERIALHATCH table of a Firebird database. Constructing the list parses
 * the ini file into MaterialHatch objects, then seeds the table from them if the table has no rows
 * yet. SaveDBtoMaterialIni goes the other way: it rebuilds the list from the table rows and
 * rewrites the ini file from each entry's Serialize output, after copying the old file to
 * Material.bak. GetHatchColorFromDB reads one hatch colour for a material name directly from the
 * table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelbeMex;
using VelraLin;

namespace AlsaZo
{
  /// <summary>
  /// Deriving from BindingList lets the entries be bound to Windows Forms controls, and Add and
  /// Clear raise list-change events.
  /// </summary>
  public class MaterialHatchList : BindingList<MaterialHatch>
  {
    public MaterialHatchList() : base()
    {
      // The order matters: the ini must be read first, because SaveToDB inserts whatever entries
      // this list holds. Material.ini must exist, or File.ReadAllLines throws out of the
      // constructor.
      ReadMaterialIni();
      SaveToDB();
    }
    public static void SaveDBtoMaterialIni()
    {
      try
      {
        // Creating the list already reads the ini and may seed an empty table. Clear then drops
        // those parsed entries, so the file is rebuilt only from database rows.
        MaterialHatchList materialHatchList = new MaterialHatchList();
        materialHatchList.Clear();
        MaterialHatchDal dal = new MaterialHatchDal();
        DataTable dt = dal.Get();
        // Each row becomes one entry, in table row order, with text columns converted through the
        // StrToBool, StrToFloatCC and StrToInt helpers.
        foreach (DataRow row in dt.Rows)
        {
          materialHatchList.Add(
          new MaterialHatch()
          {
            Name = Convert.ToString(row["MHA_NAME"]),
            Category = Convert.ToString(row["MHA_CATEGORY"]),
            CategoryOnOff = Convert.ToString(row["MHA_CATEGORY_ON_OFF"]).StrToBool(),
            Description = Convert.ToString(row["MHA_DESC"]),
            HatchType = Convert.ToString(row["MHA_HATCH_TYPE"]),
            HatchFac = Convert.ToString(row["MHA_HATCH_FAC"]).StrToFloatCC(),
            HatchAng = Convert.ToString(row["MHA_HATCH_ANG"]).StrToFloatCC(),
            Density = Convert.ToString(row["MHA_DENSITY"]).StrToFloatCC(),
            GlMat = Convert.ToString(row["MHA_GLMAT"]),
            Color = Convert.ToString(row["MHA_COL"]).StrToInt(),
            HatchColor = Convert.ToString(row["MHA_HATCH_COL"]).StrToInt(),
          });
        }
        materialHatchList.WriteMaterialIni();
      }
      catch (SystemException ex)
      {
        // Only SystemException is caught here; such errors from the DAL, the conversions or the
        // file write are shown in a message box instead of propagating.
        MessageBoxes.ShowErrorException(ex);
      }
    }

    #region Read and write Material.ini file
    private void ReadMaterialIni()
    {
      string iniPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Material.ini");
      // The file is read as UTF-16 (Encoding.Unicode), the same encoding WriteMaterialIni writes.
      List<string> lines = File.ReadAllLines(iniPath, Encoding.Unicode).ToList();
      MaterialHatch material = null;
      // Each MAT= line starts a new entry and the following property lines fill it in. An entry is
      // added to the list only when the next MAT= line or the end of the file is reached.
      foreach (string line in lines)
      {
        if (line.StartsWith("MAT="))
        {
          if (material != null) this.Add(material);
          material = new MaterialHatch();
          // Only the text between the first and second '=' is kept in split[1], so a name or
          // description containing '=' is cut off there.
          string[] split = line.Split('=');
          if (split.Length > 1)
          {
            string[] nameDesc = split[1].Split(',');
            if (nameDesc.Length > 0)
            {
              // All comma-separated parts except the last are joined back with commas into Name,
              // and the last part is Description. For example, MAT=Steel,S235,Structural steel
              // gives Name "Steel,S235" and Description "Structural steel". With no comma the loop
              // does not run, Name stays null and the whole text becomes Description.
              for (int i = 0; i < nameDesc.Length - 1; i++)
              {
                if (!string.IsNullOrEmpty(material.Name))
                  material.Name += ",";
                material.Name += nameDesc[i];
              }
            }
            material.Description = nameDesc.Last();
          }
        }
        else if (line.StartsWith("-XHATCH="))
        {
          string[] split = line.Split('=');
          if (split.Length > 1)
          {
            // The line holds up to three comma-separated values: hatch type, factor and angle.
            // Numbers are parsed with the invariant culture, so a dot is the decimal separator,
            // and missing trailing values leave the default of 0.
            string[] type_fac_ang = split[1].Split(',');
            if (type_fac_ang.Length > 0)
            {
              material.HatchType = type_fac_ang[0].Trim();
            }
            if (type_fac_ang.Length > 1)
            {
              material.HatchFac = Convert.ToDouble(type_fac_ang[1].Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            if (type_fac_ang.Length > 2)
            {
              material.HatchAng = Convert.ToDouble(type_fac_ang[2].Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
          }
        }
        else if (line.StartsWith("-KG_P_L="))
        {
          string[] split = line.Split('=');
          if (split.Length > 1)
          {
            // A malformed number throws FormatException, which this method does not catch.
            material.Density = Convert.ToDouble(split[1].Trim(), System.Globalization.CultureInfo.InvariantCulture);
          }
        }
        else if (line.StartsWith("-GL_MAT="))
        {
          string[] split = line.Split('=');
          if (split.Length > 1)
          {
            material.GlMat = split[1].Trim();
          }
        }
        else if (line.StartsWith("-CATEG ="))
        {
          string[] split = line.Split('=');
          if (split.Length > 1)
          {
            // The first character after the trimmed '=' is the on/off flag passed to StrToBool,
            // and the rest is the category name. This matches Serialize, which writes BoolToStr()
            // directly in front of Category.
            material.Category = split[1].Trim().Substring(1);
            material.CategoryOnOff = split[1].Trim().Substring(0, 1).StrToBool();
          }
        }
        else if (line.StartsWith("-COLOR ="))
        {
          string[] split = line.Split('=');
          if (split.Length > 1)
          {
            // Convert.ToInt32 with base 16 accepts an optional 0x prefix. The literal 0xF0FFFFFF
            // is read as 0, and any parse failure also gives 0, which mirrors Serialize writing
            // that literal for a colour of 0.
            try
            {
              if (split[1].Trim() == "0xF0FFFFFF")
                material.Color = 0;
              else
                material.Color = Convert.ToInt32(split[1].Trim(), 16);
            }
            catch
            {
              material.Color = 0;
            }
          }
        }
      }
      // Adds the last entry, since no further MAT= line follows to trigger it.
      if (material != null) this.Add(material);
    }
    public void WriteMaterialIni()
    {
      string iniPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Material.ini");
      List<string> lines = new List<string>();

      // Entries are written in list order, each as the six lines from Serialize.
      foreach (MaterialHatch material in this)
      {
        List<string> serialize = material.Serialize();
        lines.AddRange(serialize);
      }
      string iniBak = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Material.bak");
      // File.Copy overwrites any earlier Material.bak and throws if Material.ini does not exist,
      // in which case nothing is written.
      System.IO.File.Copy(iniPath, iniBak, true);
      File.WriteAllLines(iniPath, lines.ToArray(), Encoding.Unicode);
    }
    #endregion
    private void SaveToDB()
    {
      // Seeding runs only while the table is empty, so constructing further lists does not insert
      // the ini entries again.
      if (Data.Count("MATERIALHATCH") > 0) return;
      try
      {
        List<string> fields = new List<string>();
        fields.Add("MHA_NAME");
        fields.Add("MHA_CATEGORY");
        fields.Add("MHA_CATEGORY_ON_OFF");
        fields.Add("MHA_DESC");
        fields.Add("MHA_HATCH_TYPE");
        fields.Add("MHA_HATCH_FAC");
        fields.Add("MHA_HATCH_ANG");
        fields.Add("MHA_DENSITY");
        fields.Add("MHA_GLMAT");
        fields.Add("MHA_COL");
        fields.Add("MHA_HATCH_COL");
        string sql = "INSERT INTO MATERIALHATCH ( " + string.Join(",", fields) + " )";
        // Builds the placeholders by putting '@' before every column name. The join gives
        // MHA_NAME,MHA_CATEGORY,..., Replace turns each comma into ',@', and the leading '@'
        // covers the first name, giving VALUES ( @MHA_NAME,@MHA_CATEGORY,... ).
        string values = " VALUES ( @" + string.Join(",", fields).Replace(",", ",@") + " )";
        // Runs one INSERT per entry with the same SQL text. An exception stops the loop at that
        // entry and is shown in a message box.
        foreach (MaterialHatch mat in this)
        {
          CollectionParametersSql parameters = new CollectionParametersSql();
          parameters.Add(new ParametriSql("MHA_NAME", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 30, mat.Name));
          parameters.Add(new ParametriSql("MHA_CATEGORY", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 30, mat.Category));
          parameters.Add(new ParametriSql("MHA_CATEGORY_ON_OFF", FirebirdSql.Data.FirebirdClient.FbDbType.Boolean, 30, mat.CategoryOnOff));
          parameters.Add(new ParametriSql("MHA_DESC", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 60, mat.Description));
          parameters.Add(new ParametriSql("MHA_HATCH_TYPE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 15, mat.HatchType));
          parameters.Add(new ParametriSql("MHA_HATCH_FAC", FirebirdSql.Data.FirebirdClient.FbDbType.Decimal, 10, mat.HatchFac));
          parameters.Add(new ParametriSql("MHA_HATCH_ANG", FirebirdSql.Data.FirebirdClient.FbDbType.Decimal, 10, mat.HatchAng));
          parameters.Add(new ParametriSql("MHA_DENSITY", FirebirdSql.Data.FirebirdClient.FbDbType.Decimal, 10, mat.Density));
          parameters.Add(new ParametriSql("MHA_GLMAT", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 30, mat.GlMat));
                    parameters.Add(new ParametriSql("MHA_COL", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 10, mat.Color));
          // MHA_HATCH_COL is inserted as 0 for every entry rather than taken from HatchColor.
          parameters.Add(new ParametriSql("MHA_HATCH_COL", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 10, 0));
          SqlFunc.ExecuteCmdSql(sql + values, parameters, false);
        }
      }
      catch (SystemException ex)
      {
        MessageBoxes.ShowErrorException(ex);
      }
    }
    public static Color GetHatchColorFromDB(string matName)
    {
      // This is returned when no row matches; Color.FromArgb(0) has all four channels set to 0.
      Color hatchColor = Color.FromArgb(0);
      using (FirebirdSql.Data.FirebirdClient.FbConnection dbConn = new FirebirdSql.Data.FirebirdClient.FbConnection(Global.DB.ConnectionString))
      {
        dbConn.Open();
        using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(
                      "SELECT MHA_HATCH_COL " +
                      "FROM MATERIALHATCH " +
                      "WHERE MHA_NAME = @MHA_NAME "
                  , dbConn))
        {
          cmd.Parameters.AddWithValue("@MHA_NAME", (object)matName ?? DBNull.Value);
          using (FirebirdSql.Data.FirebirdClient.FbDataReader rdr = cmd.ExecuteReader())
          {
            // Only the first matching row is read.
            if (rdr.Read())
            {
              // The integer is taken as packed ARGB, so alpha comes from its top 8 bits. For
              // example, 16711680 (0x00FF0000) gives A=0, R=255, G=0, B=0.
              hatchColor = Color.FromArgb(rdr["MHA_HATCH_COL"].ToString().StrToInt());
            }
            rdr.Close();
          }
        }
        dbConn.Dispose();
      }
      return hatchColor;
    }
  }

  /// <summary>
  /// One material entry. Numbers default to 0 and strings to null until the ini parser or the
  /// database loader sets them.
  /// </summary>
  public class MaterialHatch
  {
    public string Name { get; set; }
    public string Category { get; set; }
    public bool CategoryOnOff { get; set; }
    public string Description { get; set; }
    public string HatchType { get; set; }
    public double HatchFac { get; set; }
    public double HatchAng { get; set; }
    public double Density { get; set; }
    public string GlMat { get; set; }
    public int Color { get; set; }
    public int HatchColor { get; set; }

    public MaterialHatch()
    {

    }
    /// <summary>
    /// Produces the six ini lines that ReadMaterialIni reads back: name and description joined by a
    /// comma, hatch values and density with dot decimals, the category flag directly before the
    /// category, and the colour in hex. HatchColor is not part of the output.
    /// </summary>
    internal List<string> Serialize()
    {
      List<string> lines = new List<string>();
      lines.Add("MAT=" + Name + "," + Description);
      lines.Add("-XHATCH=" + HatchType + ", " + HatchFac.FormatUni(3) + ", " + HatchAng.FormatUni(3));
      // {0:f4} formats with four decimals in the current culture, and replacing ',' with '.' keeps
      // the value readable by the invariant-culture parse; for example, 7.85 becomes 7.8500.
      lines.Add("-KG_P_L=" + string.Format("{0:f4}", Density).Replace(',', '.'));
      lines.Add("-GL_MAT=" + GlMat);
      lines.Add("-CATEG =" + CategoryOnOff.BoolToStr() + Category);
      // A colour of 0 is written as the literal 0xF0FFFFFF, which ReadMaterialIni maps back to 0.
      // Other values use eight lowercase hex digits, so 255 becomes 0x000000ff.
      if (Color == 0)
      {
        lines.Add("-COLOR =0xF0FFFFFF");
      }
      else
      {
        lines.Add("-COLOR =" + string.Format("0x{0:x8}", Color));
      }
      return lines;
    }
  }
}
