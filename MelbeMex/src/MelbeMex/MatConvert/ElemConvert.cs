/*
 * Imports element categories and element definitions from lookup data under dataPath into the
 * Firebird tables ELEMART, ELEMENTS, ELEMEXTRAMAT and ELEMCNC. When asked, Convert first appends
 * each category name as a top-level ELEMART row. It then walks the element lookup, maps each
 * element's keyed values onto one parameterized INSERT, and resolves the element's category
 * through GetEaId, so the category must already be stored for that link to resolve. Depending on
 * the insert outcome, the element's extra-material and CNC rows follow, keyed by the same element
 * key. DeleteElements and DeleteElementArt empty the tables and reset their generators before a
 * fresh import.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex.MatConvert
{
  /// <summary>
  /// Converts element data from the lookup files into database rows. Apart from the progress bar
  /// passed in, it keeps no state between calls.
  /// </summary>
  public class ElemConvert
  {
    /// <summary>
    /// Unpacks a packed integer colour byte by byte, with alpha fixed at 255: the low byte becomes
    /// red, the next byte green and the third byte blue. For example, 0x00FF0000 gives R=0, G=0,
    /// B=255. The top byte is dropped.
    /// </summary>
    private Color DelphiColorToColor(int c)
    {
      return Color.FromArgb(byte.MaxValue, c & byte.MaxValue, c >> 8 & byte.MaxValue, c >> 16 & byte.MaxValue);
    }

    /// <summary>
    /// Returns the ELEMART id of the top-level row (EA_PAR_ID = -1) whose description equals desc.
    /// It returns 0 when no row matches or when a SystemException is caught and logged. Convert
    /// stores this value as the element's EL_ART1.
    /// </summary>
    private int GetEaId(string desc)
    {
      // The description is bound as a parameter, so quotes in it need no escaping. Only the first
      // matching row is used.
      string cmdText = "select ea_id from elemart where ea_par_id = -1 and ea_desc = @desc";
      try
      {
        // Each call opens its own connection, so one connection is opened for every element that
        // Convert processes.
        using (FbConnection fbConnection = new FbConnection(Global.DB.ConnectionString))
        {
          fbConnection.Open();
          FbCommand command = new FbCommand(cmdText, fbConnection);
          command.Parameters.AddWithValue("@desc", desc);
          FbDataReader dataReader = command.ExecuteReader();
          if (dataReader.Read())
            return MtConvert.StrToInt(dataReader["EA_ID"].ToString());
          dataReader.Close();
          dataReader.Dispose();
          command.Dispose();
          fbConnection.Dispose();
        }
      }
      catch (SystemException ex)
      {
        // Database failures are only logged. The element is still inserted, with category id 0.
        Logger.Error(ex.Message.ToString(), nameof (GetEaId));
        return 0;
      }
      return 0;
    }

    /// <summary>
    /// Runs the import. convertElemArt adds the categories, and convertElem adds the elements and
    /// their child rows. When both flags are set, categories are inserted first, so GetEaId can
    /// find categories added in the same run. progressBar must be usable from the calling thread,
    /// because its Value is changed directly.
    /// </summary>
    public void Convert(ProgressBar progressBar, string dataPath, string picPath, bool convertElem, bool convertElemArt)
    {
      // Collects keys that are too long to store. They are reported at the end, but only in the
      // convertElem branch.
      List<string> notImportedKeys = new List<string>();
      ElemArt elemArt = new ElemArt(dataPath);
      // New categories are numbered after the existing top-level rows. With 3 stored, the first
      // new EA_IDX is 4, then 5, and so on. After DeleteElementArt, numbering restarts at 1.
      int categoryIdx = Data.Count("ELEMART", null, "EA_PAR_ID = -1") + 1;
      if (convertElemArt)
      {
        List<string> columns = new List<string>();
        columns.Add("EA_PAR_ID");
        columns.Add("EA_DESC");
        columns.Add("EA_IDX");
        // The column list drives both halves of the SQL, so parameter names always match column
        // names.
        string insertSql = "INSERT INTO ELEMART ( " + string.Join(",", columns) + " )";
        // Prefixing "@" and replacing each comma with ",@" turns "A,B,C" into "@A,@B,@C", which
        // gives " VALUES ( @A,@B,@C )".
        string valuesSql = " VALUES ( @" + string.Join(",", columns).Replace(",", ",@") + " )";
        // Duplicate names are inserted again. Nothing checks for an existing description.
        foreach (string stringValue in elemArt.Items)
        {
          CollectionParametersSql parameters = new CollectionParametersSql();
          parameters.Add(new ParametriSql("EA_PAR_ID", -1));
          // Category descriptions are cut to 30 characters. GetEaId later compares the element's
          // full stored text against this truncated value, so longer names will not match and
          // resolve to 0.
          parameters.Add(new ParametriSql("EA_DESC", stringValue.Truncate(30)));
          parameters.Add(new ParametriSql("EA_IDX", categoryIdx++));
          SqlFunc.ExecuteCmdSql(insertSql + valuesSql, parameters);
        }
      }
      if (convertElem)
      {
        LookupElement lookupElement = new LookupElement(dataPath);
        LookupMaterial lookupMaterial = new LookupMaterial(dataPath);
        progressBar.Value = 0;
        // The maximum counts every element. Elements skipped for a long key never advance the bar,
        // so it can stop short of full.
        progressBar.Maximum = lookupElement.Count;
        List<string> columns = new List<string>();
        columns.Add("EL_KEY");
        columns.Add("EL_KEY2");
        columns.Add("EL_DESC");
        columns.Add("EL_DESC2");
        columns.Add("EL_EF_MAT");
        columns.Add("EL_EB_MAT");
        columns.Add("EL_EL_MAT");
        columns.Add("EL_ER_MAT");
        columns.Add("EL_EF_THK");
        columns.Add("EL_EB_THK");
        columns.Add("EL_EL_THK");
        columns.Add("EL_ER_THK");
        columns.Add("EL_EF_BA");
        columns.Add("EL_EB_BA");
        columns.Add("EL_EL_BA");
        columns.Add("EL_ER_BA");
        columns.Add("EL_EF_RIB");
        columns.Add("EL_EB_RIB");
        columns.Add("EL_EL_RIB");
        columns.Add("EL_ER_RIB");
        columns.Add("EL_EF_LENP");
        columns.Add("EL_EB_LENP");
        columns.Add("EL_EL_LENP");
        columns.Add("EL_ER_LENP");
        columns.Add("EL_EF_ET");
        columns.Add("EL_EB_ET");
        columns.Add("EL_EL_ET");
        columns.Add("EL_ER_ET");
        columns.Add("EL_CORNER1");
        columns.Add("EL_CORNER2");
        columns.Add("EL_CORNER3");
        columns.Add("EL_CORNER4");
        columns.Add("EL_SUR_F");
        columns.Add("EL_SUR_B");
        columns.Add("EL_VAR_F");
        columns.Add("EL_VAR_B");
        columns.Add("EL_SUR_F2");
        columns.Add("EL_SUR_B2");
        columns.Add("EL_GROUP");
        columns.Add("EL_LAYER");
        columns.Add("EL_COLOUR");
        columns.Add("EL_LIN_WID");
        columns.Add("EL_CNC");
        columns.Add("EL_CNC_PROG1");
        columns.Add("EL_CNC_PROG2");
        columns.Add("EL_SAW");
        columns.Add("EL_PRODUCTION_TYPE");
        columns.Add("EL_MUL_WITH_POS_QTY");
        columns.Add("EL_DIRLINE");
        columns.Add("EL_CHANGESIDES");
        columns.Add("EL_DEF_TEXTURE");
        columns.Add("EL_PLAN");
        columns.Add("EL_REMARK");
        columns.Add("EL_REMARK2");
        columns.Add("EL_REMARK3");
        columns.Add("EL_BOX");
        columns.Add("EL_BOX2");
        columns.Add("EL_MAT1_KEY");
        columns.Add("EL_MAT2_KEY");
        columns.Add("EL_MAT1_QTY");
        columns.Add("EL_MAT2_QTY");
        columns.Add("EL_MAT1_THK");
        columns.Add("EL_MAT2_THK");
        columns.Add("EL_COR_OD_LL");
        columns.Add("EL_COR_OD_LR");
        columns.Add("EL_COR_OD_WF");
        columns.Add("EL_COR_OD_WB");
        columns.Add("EL_COR_OD_T");
        columns.Add("EL_PIC_FILE");
        columns.Add("EL_TEXTURE");
        columns.Add("EL_OVER_QTY");
        columns.Add("EL_SURFACE");
        columns.Add("EL_SUR_RAD");
        columns.Add("EL_NR");
        columns.Add("EL_ART1");
        columns.Add("EL_EF_CNC");
        columns.Add("EL_EB_CNC");
        columns.Add("EL_EL_CNC");
        columns.Add("EL_ER_CNC");
        // The same column-to-parameter scheme as the category insert is used here, over the full
        // ELEMENTS column list.
        string insertSql = "INSERT INTO ELEMENTS ( " + string.Join(",", columns) + " )";
        string valuesSql = " VALUES ( @" + string.Join(",", columns).Replace(",", ",@") + " )";
        // Extra-material rows, one per '@'-separated entry in the element's PosMat value.
        List<string> extraMatColumns = new List<string>();
        extraMatColumns.Add("EEM_EL_KEY");
        extraMatColumns.Add("EEM_MAT_KEY");
        extraMatColumns.Add("EEM_QTY");
        extraMatColumns.Add("EEM_AUTO");
        extraMatColumns.Add("EEM_BUILTIN");
        string extraMatInsert = "INSERT INTO ELEMEXTRAMAT ( " + string.Join(",", extraMatColumns) + " )";
        string extraMatValues = " VALUES ( @" + string.Join(",", extraMatColumns).Replace(",", ",@") + " )";
        // CNC command rows, one per '@'-separated entry in the element's CncData value.
        List<string> cncColumns = new List<string>();
        cncColumns.Add("EC_EL_KEY");
        cncColumns.Add("EC_COMMAND");
        cncColumns.Add("EC_PARAM");
        cncColumns.Add("EC_INPUT");
        cncColumns.Add("EC_COMMENT");
        string cncInsert = "INSERT INTO ELEMCNC ( " + string.Join(",", cncColumns) + " )";
        string cncValues = " VALUES ( @" + string.Join(",", cncColumns).Replace(",", ",@") + " )";
        // This count is incremented but not otherwise read within this method.
        int processedCount = 0;
        foreach (Element element in lookupElement)
        {
          string elemKey = element.ElemKey;
          // Overlong keys are rejected, not truncated. This keeps EL_KEY equal to the key that the
          // child rows store in EEM_EL_KEY and EC_EL_KEY.
          if (element.ElemKey.Length > 25)
          {
            notImportedKeys.Add(element.ElemKey);
          }
          else
          {
            CollectionParametersSql parameters = new CollectionParametersSql();
            parameters.Add(new ParametriSql("EL_KEY", elemKey));
            // Text fields are cut to the lengths used here (25, 60 and so on), so longer source
            // text is stored shortened rather than rejected.
            parameters.Add(new ParametriSql("EL_KEY2", lookupElement.ReadString(element.ElemKey, "SifraEl2", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_DESC", element.ElemDesc.Truncate(60)));
            parameters.Add(new ParametriSql("EL_DESC2", element.ElemDesc2.Truncate(60)));
            parameters.Add(new ParametriSql("EL_EF_MAT", lookupElement.ReadString(element.ElemKey, "RS_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_EB_MAT", lookupElement.ReadString(element.ElemKey, "RZ_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_EL_MAT", lookupElement.ReadString(element.ElemKey, "RL_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_ER_MAT", lookupElement.ReadString(element.ElemKey, "RD_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_EF_THK", lookupElement.ReadFloat(element.ElemKey, "RS_mat_deb", 0.0)));
            parameters.Add(new ParametriSql("EL_EB_THK", lookupElement.ReadFloat(element.ElemKey, "RZ_mat_deb", 0.0)));
            parameters.Add(new ParametriSql("EL_EL_THK", lookupElement.ReadFloat(element.ElemKey, "RL_mat_deb", 0.0)));
            parameters.Add(new ParametriSql("EL_ER_THK", lookupElement.ReadFloat(element.ElemKey, "RD_mat_deb", 0.0)));
            // The edge value holds up to four ';'-separated integers for the front, back, left and
            // right edges. The default ";;;" yields four empty parts. A shorter value such as
            // "1;2" gives 0 for the missing edges through the length guards.
            string[] edgeSurfaces = lookupElement.ReadString(element.ElemKey, "Povrsina", ";;;").Split(';');
            parameters.Add(new ParametriSql("EL_EF_BA", MtConvert.StrToInt(edgeSurfaces[0])));
            parameters.Add(new ParametriSql("EL_EB_BA", MtConvert.StrToInt(edgeSurfaces.Length > 1 ? edgeSurfaces[1] : "0")));
            parameters.Add(new ParametriSql("EL_EL_BA", MtConvert.StrToInt(edgeSurfaces.Length > 2 ? edgeSurfaces[2] : "0")));
            parameters.Add(new ParametriSql("EL_ER_BA", MtConvert.StrToInt(edgeSurfaces.Length > 3 ? edgeSurfaces[3] : "0")));
            parameters.Add(new ParametriSql("EL_EF_RIB", lookupElement.ReadFloat(element.ElemKey, "RS_debP", 0.0)));
            parameters.Add(new ParametriSql("EL_EB_RIB", lookupElement.ReadFloat(element.ElemKey, "RZ_debP", 0.0)));
            parameters.Add(new ParametriSql("EL_EL_RIB", lookupElement.ReadFloat(element.ElemKey, "RL_debP", 0.0)));
            parameters.Add(new ParametriSql("EL_ER_RIB", lookupElement.ReadFloat(element.ElemKey, "RD_debP", 0.0)));
            parameters.Add(new ParametriSql("EL_EF_LENP", lookupElement.ReadFloat(element.ElemKey, "RS_dolP", 0.0)));
            parameters.Add(new ParametriSql("EL_EB_LENP", lookupElement.ReadFloat(element.ElemKey, "RZ_dolP", 0.0)));
            parameters.Add(new ParametriSql("EL_EL_LENP", lookupElement.ReadFloat(element.ElemKey, "RL_dolP", 0.0)));
            parameters.Add(new ParametriSql("EL_ER_LENP", lookupElement.ReadFloat(element.ElemKey, "RD_dolP", 0.0)));
            parameters.Add(new ParametriSql("EL_EF_ET", lookupElement.ReadString(element.ElemKey, "RSobd", "").Truncate(15)));
            parameters.Add(new ParametriSql("EL_EB_ET", lookupElement.ReadString(element.ElemKey, "RZobd", "").Truncate(15)));
            parameters.Add(new ParametriSql("EL_EL_ET", lookupElement.ReadString(element.ElemKey, "RLobd", "").Truncate(15)));
            parameters.Add(new ParametriSql("EL_ER_ET", lookupElement.ReadString(element.ElemKey, "RDobd", "").Truncate(15)));
            parameters.Add(new ParametriSql("EL_CORNER1", lookupElement.ReadInteger(element.ElemKey, "Vogal1", 0)));
            parameters.Add(new ParametriSql("EL_CORNER2", lookupElement.ReadInteger(element.ElemKey, "Vogal2", 0)));
            parameters.Add(new ParametriSql("EL_CORNER3", lookupElement.ReadInteger(element.ElemKey, "Vogal3", 0)));
            parameters.Add(new ParametriSql("EL_CORNER4", lookupElement.ReadInteger(element.ElemKey, "Vogal4", 0)));
            // Only the part before the first '|' is stored as the surface material. The part after
            // it is read separately just below.
            parameters.Add(new ParametriSql("EL_SUR_F", lookupElement.ReadString(element.ElemKey, "PS_mat", "").Parse('|', 0, "")));
            parameters.Add(new ParametriSql("EL_SUR_B", lookupElement.ReadString(element.ElemKey, "PZ_mat", "").Parse('|', 0, "")));
            parameters.Add(new ParametriSql("EL_USE_SF", MtConvert.StrToInt(lookupElement.ReadString(element.ElemKey, "PS_mat", "").Parse('|', 1, "1"))));
            parameters.Add(new ParametriSql("EL_USE_SB", MtConvert.StrToInt(lookupElement.ReadString(element.ElemKey, "PZ_mat", "").Parse('|', 1, "1"))));
            parameters.Add(new ParametriSql("EL_VAR_F", lookupElement.ReadString(element.ElemKey, "LS_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_VAR_B", lookupElement.ReadString(element.ElemKey, "LZ_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_SUR_F2", lookupElement.ReadString(element.ElemKey, "PS2_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_SUR_B2", lookupElement.ReadString(element.ElemKey, "PZ2_mat", "").Truncate(25)));
            // When the key is missing, the given default constant is stored unchanged.
            parameters.Add(new ParametriSql("EL_GROUP", lookupElement.ReadInteger(element.ElemKey, "Grupa", 0xF0000000)));
            parameters.Add(new ParametriSql("EL_LAYER", lookupElement.ReadInteger(element.ElemKey, "Layer", 0xF0000000)));
            // The stored colour is the ARGB integer of the unpacked colour, with full alpha. For
            // example, source 255 becomes Color(255, 255, 0, 0).ToArgb().
            parameters.Add(new ParametriSql("EL_COLOUR", this.DelphiColorToColor(lookupElement.ReadInteger(element.ElemKey, "ShBarva", 0)).ToArgb()));
            parameters.Add(new ParametriSql("EL_LIN_WID", lookupElement.ReadInteger(element.ElemKey, "LinWid", 0xF0000000)));
            parameters.Add(new ParametriSql("EL_CNC", lookupElement.ReadInteger(element.ElemKey, "CncStroj", 1)));
            parameters.Add(new ParametriSql("EL_CNC_PROG1", lookupElement.ReadString(element.ElemKey, "Cnc", "")));
            parameters.Add(new ParametriSql("EL_CNC_PROG2", lookupElement.ReadString(element.ElemKey, "Cnc2", "")));
            parameters.Add(new ParametriSql("EL_SAW", lookupElement.ReadInteger(element.ElemKey, "Razrez", 1)));
            // The production type is always 0, whatever the source holds.
            parameters.Add(new ParametriSql("EL_PRODUCTION_TYPE", 0));
            parameters.Add(new ParametriSql("EL_PLAN", lookupElement.ReadString(element.ElemKey, "Nacrt", "").Truncate(30)));
            parameters.Add(new ParametriSql("EL_REMARK", lookupElement.ReadString(element.ElemKey, "Opomba", "").Truncate(60)));
            parameters.Add(new ParametriSql("EL_REMARK2", lookupElement.ReadString(element.ElemKey, "Opomba1", "").Truncate(255)));
            parameters.Add(new ParametriSql("EL_REMARK3", lookupElement.ReadString(element.ElemKey, "Opomba2", "").Truncate(60)));
            parameters.Add(new ParametriSql("EL_BOX", lookupElement.ReadString(element.ElemKey, "Karton", "").Truncate(30)));
            parameters.Add(new ParametriSql("EL_BOX2", lookupElement.ReadString(element.ElemKey, "Karton1", "").Truncate(60)));
            // The base-material value has the form "key|qty" with an optional second "@key|qty".
            // For example, "MAT1|2@MAT2|1" gives MAT1 with qty 2 and MAT2 with qty 1. An empty
            // value gives an empty first key.
            string[] baseMaterials = lookupElement.ReadString(element.ElemKey, "Osn_mat", "").Split('@');
            string[] firstMaterial = baseMaterials[0].Split('|');
            string[] secondMaterial = baseMaterials.Length > 1 ? baseMaterials[1].Split('|') : null;
            string firstMatKey = firstMaterial[0];
            // A missing or unparsable quantity defaults to 1 for the first material, but to 0 for
            // the second.
            int firstMatQty = MtConvert.StrToIntDef(firstMaterial.Length > 1 ? firstMaterial[1] : "1", 1);
            // Thickness comes from the material lookup's "Debelina" value for that key, not from
            // the element. It is 0.0 when the material is unknown.
            double firstMatThk = lookupMaterial.ReadFloat(firstMatKey, "Debelina", 0.0);
            string secondMatKey = "";
            int secondMatQty = 0;
            double secondMatThk = 0.0;
            if (secondMaterial != null)
            {
              secondMatKey = secondMaterial[0];
              secondMatQty = MtConvert.StrToIntDef(secondMaterial.Length > 1 ? secondMaterial[1] : "0", 0);
              secondMatThk = lookupMaterial.ReadFloat(secondMatKey, "Debelina", 0.0);
            }
            parameters.Add(new ParametriSql("EL_MAT1_KEY", firstMatKey.Truncate(25)));
            parameters.Add(new ParametriSql("EL_MAT2_KEY", secondMatKey.Truncate(25)));
            parameters.Add(new ParametriSql("EL_MAT1_QTY", firstMatQty));
            parameters.Add(new ParametriSql("EL_MAT2_QTY", secondMatQty));
            parameters.Add(new ParametriSql("EL_MAT1_THK", firstMatThk));
            parameters.Add(new ParametriSql("EL_MAT2_THK", secondMatThk));
            // The source holds total oversizes. Each is split evenly between the two opposite
            // sides, so a length oversize of 10 stores 5 on both left and right. The thickness
            // oversize is stored whole.
            double lengthOversize = lookupElement.ReadFloat(element.ElemKey, "Kor_nad_dol", 0.0);
            double widthOversize = lookupElement.ReadFloat(element.ElemKey, "Kor_nad_sir", 0.0);
            parameters.Add(new ParametriSql("EL_COR_OD_LL", lengthOversize / 2.0));
            parameters.Add(new ParametriSql("EL_COR_OD_LR", lengthOversize / 2.0));
            parameters.Add(new ParametriSql("EL_COR_OD_WF", widthOversize / 2.0));
            parameters.Add(new ParametriSql("EL_COR_OD_WB", widthOversize / 2.0));
            parameters.Add(new ParametriSql("EL_COR_OD_T", lookupElement.ReadFloat(element.ElemKey, "Kor_nad_deb", 0.0)));
            parameters.Add(new ParametriSql("EL_TEXTURE", lookupElement.ReadInteger(element.ElemKey, "Tekstura", 0)));
            parameters.Add(new ParametriSql("EL_OVER_QTY", lookupElement.ReadInteger(element.ElemKey, "Presezek", 0)));
            // The value has the form "surface;radius". For example, "1;2.5" stores surface 1 and
            // radius 2.5. Without a ';', the radius is 0.
            string[] surfaceRadius = lookupElement.ReadString(element.ElemKey, "Povr_polmer1", "").Split(';');
            parameters.Add(new ParametriSql("EL_SURFACE", MtConvert.StrToInt(surfaceRadius[0])));
            parameters.Add(new ParametriSql("EL_SUR_RAD", MtConvert.StrToFloat(surfaceRadius.Length > 1 ? surfaceRadius[1] : "0")));
            parameters.Add(new ParametriSql("EL_NR", lookupElement.ReadInteger(element.ElemKey, "DefElemNr", 0)));
            // This makes one database lookup per element. An unknown category name stores 0.
            parameters.Add(new ParametriSql("EL_ART1", this.GetEaId(lookupElement.ReadString(element.ElemKey, "VrstaElementa", ""))));
            parameters.Add(new ParametriSql("EL_PIC_FILE", lookupElement.ReadString(element.ElemKey, "Risba", "")));
            parameters.Add(new ParametriSql("EL_MUL_WITH_POS_QTY", lookupElement.ReadInteger(element.ElemKey, "MulQty", 1)));
            parameters.Add(new ParametriSql("EL_DIRLINE", lookupElement.ReadInteger(element.ElemKey, "DirLine", 1)));
            parameters.Add(new ParametriSql("EL_CHANGESIDES", lookupElement.ReadInteger(element.ElemKey, "ChangeSides", 0)));
            parameters.Add(new ParametriSql("EL_DEF_TEXTURE", lookupElement.ReadInteger(element.ElemKey, "DefTexture", 1)));
            // The four characters map in order to the front, back, left and right edge CNC flags.
            // Values shorter than four characters are padded with '0' up to four characters.
            string cncEdges = lookupElement.ReadString(element.ElemKey, "CncRobNadmera", "0000").PadRight(4, '0');
            // After padding, this test always holds, so all four edge flags are always added.
            if (cncEdges.Length >= 4)
            {
              parameters.Add(new ParametriSql("EL_EF_CNC", cncEdges.Substring(0, 1)));
              parameters.Add(new ParametriSql("EL_EB_CNC", cncEdges.Substring(1, 1)));
              parameters.Add(new ParametriSql("EL_EL_CNC", cncEdges.Substring(2, 1)));
              parameters.Add(new ParametriSql("EL_ER_CNC", cncEdges.Substring(3, 1)));
            }
            bool result = false;
            // The message text is handed to SqlFunc for a failed insert. The outcome comes back
            // through result, and only that flag decides which branch runs.
            SqlFunc.ExecuteCmdSql(insertSql + valuesSql, parameters, "Element: " + elemKey + " ni bil uvožen.", ref result);
            // When result comes back true, only the progress bar and the counter advance, and no
            // child rows are written for this element.
            if (result)
            {
              ++progressBar.Value;
              ++processedCount;
            }
            else
            {
              ++processedCount;
              // Entries have the form "key|qty|auto" with an optional fourth builtin field. Empty
              // entries, including the single empty string produced by a missing value, are
              // skipped by the key check.
              foreach (string extraMat in lookupElement.ReadString(element.ElemKey, "PosMat", "").Split('@'))
              {
                string[] extraMatFields = extraMat.Split('|');
                if (extraMatFields[0] != "")
                {
                  CollectionParametersSql extraMatParameters = new CollectionParametersSql();
                  extraMatParameters.Add(new ParametriSql("EEM_EL_KEY", element.ElemKey));
                  extraMatParameters.Add(new ParametriSql("EEM_MAT_KEY", extraMatFields[0].Truncate(25)));
                  extraMatParameters.Add(new ParametriSql("EEM_QTY", MtConvert.StrToFloat(extraMatFields[1])));
                  extraMatParameters.Add(new ParametriSql("EEM_AUTO", MtConvert.StrToInt(extraMatFields[2])));
                  // The builtin flag is read only when exactly four fields are present. Otherwise
                  // it is 0.
                  extraMatParameters.Add(new ParametriSql("EEM_BUILTIN", extraMatFields.Length == 4 ? MtConvert.StrToInt(extraMatFields[3]) : 0));
                  SqlFunc.ExecuteCmdSql(extraMatInsert + extraMatValues, extraMatParameters);
                }
              }
              string[] cncEntries = lookupElement.ReadString(element.ElemKey, "CncData", "").Split('@');
              foreach (string rawEntry in cncEntries)
              {
                string cncEntry = rawEntry;
                // Entries with fewer than three '|' get "|||" appended, so indexes 1 to 3 exist.
                // For example, "CMD|p" becomes "CMD|p|||" and gives command CMD, parameter p, and
                // empty input and comment. An empty entry becomes "|||" and is skipped.
                if (cncEntry.Count(c => c == '|') < 3)
                  cncEntry += "|||";
                string[] cncFields = cncEntry.Split('|');
                if (cncFields[0] != "")
                {
                  CollectionParametersSql cncParameters = new CollectionParametersSql();
                  cncParameters.Add(new ParametriSql("EC_EL_KEY", element.ElemKey));
                  cncParameters.Add(new ParametriSql("EC_COMMAND", cncFields[0]));
                  cncParameters.Add(new ParametriSql("EC_PARAM", cncFields[1].Truncate(60)));
                  // The input flag is stored as at most one character.
                  cncParameters.Add(new ParametriSql("EC_INPUT", cncFields[2].Truncate(1)));
                  cncParameters.Add(new ParametriSql("EC_COMMENT", cncFields[3].Truncate(60)));
                  SqlFunc.ExecuteCmdSql(cncInsert + cncValues, cncParameters);
                }
              }
              ++progressBar.Value;
              // This lets the form repaint and handle input during the long loop. It runs only on
              // this branch.
              Application.DoEvents();
            }
          }
        }
        // The rejected keys are saved one per line in the system default encoding, then shown
        // together in a dialog. The file is overwritten on each run that has rejects.
        if (notImportedKeys.Count > 0)
        {
          File.WriteAllLines(Path.Combine(Global.Params.VellavikDataPath, "elemNotImported.txt"), notImportedKeys, System.Text.Encoding.Default);
          VellavikDialog.ShowMessage(string.Join("\r\n", notImportedKeys), LangSupp.Data.LoadString("Msg.Message", "Obvestilo"));
        }
      }
    }

    /// <summary>
    /// Empties ELEMENTS and resets the generators for the extra-material and CNC row indexes to 0.
    /// Rows in ELEMEXTRAMAT and ELEMCNC are not deleted here.
    /// </summary>
    public void DeleteElements()
    {
      SqlFunc.ExecuteCmdSql("DELETE FROM ELEMENTS");
      SqlFunc.ExecuteCmdSql("SET GENERATOR G$_EEM_IDX TO 0;");
      SqlFunc.ExecuteCmdSql("SET GENERATOR G$_EC_IDX TO 0;");
    }

    /// <summary>
    /// Empties ELEMART and resets its id generator. The next Convert then numbers categories from
    /// 1, and EL_ART1 values stored earlier no longer point to these rows.
    /// </summary>
    public void DeleteElementArt()
    {
      SqlFunc.ExecuteCmdSql("DELETE FROM ELEMART");
      SqlFunc.ExecuteCmdSql("SET GENERATOR G$_EA_ID TO 0;");
    }
  }
}
