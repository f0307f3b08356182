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
  public class ElemConvert
  {
    /// <summary>
    /// Converts a Delphi TColor integer, stored as 0x00BBGGRR with red in the lowest byte, into an
    /// opaque .NET Color. For example 0x0000FF gives pure red with alpha 255. Any bits above the
    /// blue byte are ignored.
    /// </summary>
    private Color DelphiColorToColor(int c)
    {
      // Alpha is forced to 255, and red, green and blue are taken from bytes 0, 1 and 2 in that
      // order.
      return Color.FromArgb((int) byte.MaxValue, c & (int) byte.MaxValue, c >> 8 & (int) byte.MaxValue, c >> 16 & (int) byte.MaxValue);
    }

    /// <summary>
    /// Looks up the id of a top-level element category (EA_PAR_ID = -1) by its exact description.
    /// Returns 0 when nothing matches, when the description is empty or unknown, or when the query
    /// throws a SystemException, which is logged first.
    /// </summary>
    private int GetEaId(string desc)
    {
      string cmdText = "select ea_id from elemart where ea_par_id = -1 and ea_desc = @desc";
      try
      {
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
        Logger.Error(ex.Message.ToString(), nameof (GetEaId));
        return 0;
      }
      return 0;
    }

    public void Convert(ProgressBar progressBar, string dataPath, string picPath, bool convertElem, bool convertElemArt)
    {
      List<string> stringList1 = new List<string>();
      ElemArt elemArt = new ElemArt(dataPath);
      // Category indexes continue after the existing top-level categories. With 4 already present,
      // the first imported category gets EA_IDX 5.
      int num1 = Data.Count("ELEMART", (FbConnection) null, "EA_PAR_ID = -1") + 1;
      if (convertElemArt)
      {
        List<string> stringList2 = new List<string>();
        stringList2.Add("EA_PAR_ID");
        stringList2.Add("EA_DESC");
        stringList2.Add("EA_IDX");
        string str1 = "INSERT INTO ELEMART ( " + string.Join(",", (IEnumerable<string>) stringList2) + " )";
        // Builds the VALUES part as "@NAME,@NAME,..." so that each parameter name matches its
        // column name exactly. A column added to the list above therefore also needs a parameter
        // with the same name.
        string str2 = " VALUES ( @" + string.Join(",", (IEnumerable<string>) stringList2).Replace(",", ",@") + " )";
        foreach (string stringValue in elemArt.Items)
        {
          CollectionParametersSql parameters = new CollectionParametersSql();
          parameters.Add(new ParametriSql("EA_PAR_ID", (object) -1));
          // The description is cut to 30 characters, so two long names that share their first 30
          // characters end up stored as equal text.
          parameters.Add(new ParametriSql("EA_DESC", (object) stringValue.Truncate(30)));
          parameters.Add(new ParametriSql("EA_IDX", (object) num1++));
          SqlFunc.ExecuteCmdSql(str1 + str2, parameters);
        }
      }
      if (convertElem)
      {
        LookupElement lookupElement = new LookupElement(dataPath);
        LookupMaterial lookupMaterial = new LookupMaterial(dataPath);
        progressBar.Value = 0;
        progressBar.Maximum = lookupElement.Count;
        List<string> stringList2 = new List<string>();
        stringList2.Add("EL_KEY");
        stringList2.Add("EL_KEY2");
        stringList2.Add("EL_DESC");
        stringList2.Add("EL_DESC2");
        stringList2.Add("EL_EF_MAT");
        stringList2.Add("EL_EB_MAT");
        stringList2.Add("EL_EL_MAT");
        stringList2.Add("EL_ER_MAT");
        stringList2.Add("EL_EF_THK");
        stringList2.Add("EL_EB_THK");
        stringList2.Add("EL_EL_THK");
        stringList2.Add("EL_ER_THK");
        stringList2.Add("EL_EF_BA");
        stringList2.Add("EL_EB_BA");
        stringList2.Add("EL_EL_BA");
        stringList2.Add("EL_ER_BA");
        stringList2.Add("EL_EF_RIB");
        stringList2.Add("EL_EB_RIB");
        stringList2.Add("EL_EL_RIB");
        stringList2.Add("EL_ER_RIB");
        stringList2.Add("EL_EF_LENP");
        stringList2.Add("EL_EB_LENP");
        stringList2.Add("EL_EL_LENP");
        stringList2.Add("EL_ER_LENP");
        stringList2.Add("EL_EF_ET");
        stringList2.Add("EL_EB_ET");
        stringList2.Add("EL_EL_ET");
        stringList2.Add("EL_ER_ET");
        stringList2.Add("EL_CORNER1");
        stringList2.Add("EL_CORNER2");
        stringList2.Add("EL_CORNER3");
        stringList2.Add("EL_CORNER4");
        stringList2.Add("EL_SUR_F");
        stringList2.Add("EL_SUR_B");
        stringList2.Add("EL_VAR_F");
        stringList2.Add("EL_VAR_B");
        stringList2.Add("EL_SUR_F2");
        stringList2.Add("EL_SUR_B2");
        stringList2.Add("EL_GROUP");
        stringList2.Add("EL_LAYER");
        stringList2.Add("EL_COLOUR");
        stringList2.Add("EL_LIN_WID");
        stringList2.Add("EL_CNC");
        stringList2.Add("EL_CNC_PROG1");
        stringList2.Add("EL_CNC_PROG2");
        stringList2.Add("EL_SAW");
        stringList2.Add("EL_PRODUCTION_TYPE");
        stringList2.Add("EL_MUL_WITH_POS_QTY");
        stringList2.Add("EL_DIRLINE");
        stringList2.Add("EL_CHANGESIDES");
        stringList2.Add("EL_DEF_TEXTURE");
        stringList2.Add("EL_PLAN");
        stringList2.Add("EL_REMARK");
        stringList2.Add("EL_REMARK2");
        stringList2.Add("EL_REMARK3");
        stringList2.Add("EL_BOX");
        stringList2.Add("EL_BOX2");
        stringList2.Add("EL_MAT1_KEY");
        stringList2.Add("EL_MAT2_KEY");
        stringList2.Add("EL_MAT1_QTY");
        stringList2.Add("EL_MAT2_QTY");
        stringList2.Add("EL_MAT1_THK");
        stringList2.Add("EL_MAT2_THK");
        stringList2.Add("EL_COR_OD_LL");
        stringList2.Add("EL_COR_OD_LR");
        stringList2.Add("EL_COR_OD_WF");
        stringList2.Add("EL_COR_OD_WB");
        stringList2.Add("EL_COR_OD_T");
        stringList2.Add("EL_PIC_FILE");
        stringList2.Add("EL_TEXTURE");
        stringList2.Add("EL_OVER_QTY");
        stringList2.Add("EL_SURFACE");
        stringList2.Add("EL_SUR_RAD");
        stringList2.Add("EL_NR");
        stringList2.Add("EL_ART1");
        stringList2.Add("EL_EF_CNC");
        stringList2.Add("EL_EB_CNC");
        stringList2.Add("EL_EL_CNC");
        stringList2.Add("EL_ER_CNC");
        string str1 = "INSERT INTO ELEMENTS ( " + string.Join(",", (IEnumerable<string>) stringList2) + " )";
        string str2 = " VALUES ( @" + string.Join(",", (IEnumerable<string>) stringList2).Replace(",", ",@") + " )";
        List<string> stringList3 = new List<string>();
        stringList3.Add("EEM_EL_KEY");
        stringList3.Add("EEM_MAT_KEY");
        stringList3.Add("EEM_QTY");
        stringList3.Add("EEM_AUTO");
        stringList3.Add("EEM_BUILTIN");
        string str3 = "INSERT INTO ELEMEXTRAMAT ( " + string.Join(",", (IEnumerable<string>) stringList3) + " )";
        string str4 = " VALUES ( @" + string.Join(",", (IEnumerable<string>) stringList3).Replace(",", ",@") + " )";
        List<string> stringList4 = new List<string>();
        stringList4.Add("EC_EL_KEY");
        stringList4.Add("EC_COMMAND");
        stringList4.Add("EC_PARAM");
        stringList4.Add("EC_INPUT");
        stringList4.Add("EC_COMMENT");
        string str5 = "INSERT INTO ELEMCNC ( " + string.Join(",", (IEnumerable<string>) stringList4) + " )";
        string str6 = " VALUES ( @" + string.Join(",", (IEnumerable<string>) stringList4).Replace(",", ",@") + " )";
        int num2 = 0;
        foreach (Element element in lookupElement)
        {
          string elemKey = element.ElemKey;
          // Keys longer than 25 characters are not cut, because a cut key could collide with
          // another one. They are collected instead and reported after the loop, and these
          // elements are skipped entirely.
          if (element.ElemKey.Length > 25)
          {
            stringList1.Add(element.ElemKey);
          }
          else
          {
            CollectionParametersSql parameters = new CollectionParametersSql();
            parameters.Add(new ParametriSql("EL_KEY", (object) elemKey));
            // The string fields below are truncated to the column widths used in the insert (25,
            // 60, 15, 30 or 255 characters). If a column width changes, the matching Truncate
            // length has to change with it.
            parameters.Add(new ParametriSql("EL_KEY2", (object) lookupElement.ReadString(element.ElemKey, "SifraEl2", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_DESC", (object) element.ElemDesc.Truncate(60)));
            parameters.Add(new ParametriSql("EL_DESC2", (object) element.ElemDesc2.Truncate(60)));
            parameters.Add(new ParametriSql("EL_EF_MAT", (object) lookupElement.ReadString(element.ElemKey, "RS_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_EB_MAT", (object) lookupElement.ReadString(element.ElemKey, "RZ_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_EL_MAT", (object) lookupElement.ReadString(element.ElemKey, "RL_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_ER_MAT", (object) lookupElement.ReadString(element.ElemKey, "RD_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_EF_THK", (object) lookupElement.ReadFloat(element.ElemKey, "RS_mat_deb", 0.0)));
            parameters.Add(new ParametriSql("EL_EB_THK", (object) lookupElement.ReadFloat(element.ElemKey, "RZ_mat_deb", 0.0)));
            parameters.Add(new ParametriSql("EL_EL_THK", (object) lookupElement.ReadFloat(element.ElemKey, "RL_mat_deb", 0.0)));
            parameters.Add(new ParametriSql("EL_ER_THK", (object) lookupElement.ReadFloat(element.ElemKey, "RD_mat_deb", 0.0)));
            // "Povrsina" holds up to four ';'-separated integers for the front, back, left and
            // right edges. Missing positions become 0, so "3;1" gives 3, 1, 0, 0.
            string[] strArray1 = lookupElement.ReadString(element.ElemKey, "Povrsina", ";;;").Split(';');
            parameters.Add(new ParametriSql("EL_EF_BA", (object) MtConvert.StrToInt(strArray1[0])));
            parameters.Add(new ParametriSql("EL_EB_BA", (object) MtConvert.StrToInt(strArray1.Length > 1 ? strArray1[1] : "0")));
            parameters.Add(new ParametriSql("EL_EL_BA", (object) MtConvert.StrToInt(strArray1.Length > 2 ? strArray1[2] : "0")));
            parameters.Add(new ParametriSql("EL_ER_BA", (object) MtConvert.StrToInt(strArray1.Length > 3 ? strArray1[3] : "0")));
            parameters.Add(new ParametriSql("EL_EF_RIB", (object) lookupElement.ReadFloat(element.ElemKey, "RS_debP", 0.0)));
            parameters.Add(new ParametriSql("EL_EB_RIB", (object) lookupElement.ReadFloat(element.ElemKey, "RZ_debP", 0.0)));
            parameters.Add(new ParametriSql("EL_EL_RIB", (object) lookupElement.ReadFloat(element.ElemKey, "RL_debP", 0.0)));
            parameters.Add(new ParametriSql("EL_ER_RIB", (object) lookupElement.ReadFloat(element.ElemKey, "RD_debP", 0.0)));
            parameters.Add(new ParametriSql("EL_EF_LENP", (object) lookupElement.ReadFloat(element.ElemKey, "RS_dolP", 0.0)));
            parameters.Add(new ParametriSql("EL_EB_LENP", (object) lookupElement.ReadFloat(element.ElemKey, "RZ_dolP", 0.0)));
            parameters.Add(new ParametriSql("EL_EL_LENP", (object) lookupElement.ReadFloat(element.ElemKey, "RL_dolP", 0.0)));
            parameters.Add(new ParametriSql("EL_ER_LENP", (object) lookupElement.ReadFloat(element.ElemKey, "RD_dolP", 0.0)));
            parameters.Add(new ParametriSql("EL_EF_ET", (object) lookupElement.ReadString(element.ElemKey, "RSobd", "").Truncate(15)));
            parameters.Add(new ParametriSql("EL_EB_ET", (object) lookupElement.ReadString(element.ElemKey, "RZobd", "").Truncate(15)));
            parameters.Add(new ParametriSql("EL_EL_ET", (object) lookupElement.ReadString(element.ElemKey, "RLobd", "").Truncate(15)));
            parameters.Add(new ParametriSql("EL_ER_ET", (object) lookupElement.ReadString(element.ElemKey, "RDobd", "").Truncate(15)));
            parameters.Add(new ParametriSql("EL_CORNER1", (object) lookupElement.ReadInteger(element.ElemKey, "Vogal1", 0)));
            parameters.Add(new ParametriSql("EL_CORNER2", (object) lookupElement.ReadInteger(element.ElemKey, "Vogal2", 0)));
            parameters.Add(new ParametriSql("EL_CORNER3", (object) lookupElement.ReadInteger(element.ElemKey, "Vogal3", 0)));
            parameters.Add(new ParametriSql("EL_CORNER4", (object) lookupElement.ReadInteger(element.ElemKey, "Vogal4", 0)));
            // Surface material fields have the form "key|flag"; only the part before '|' is stored
            // as the surface key.
            parameters.Add(new ParametriSql("EL_SUR_F", (object) lookupElement.ReadString(element.ElemKey, "PS_mat", "").Parse('|', 0, "")));
            parameters.Add(new ParametriSql("EL_SUR_B", (object) lookupElement.ReadString(element.ElemKey, "PZ_mat", "").Parse('|', 0, "")));
            parameters.Add(new ParametriSql("EL_USE_SF", (object) MtConvert.StrToInt(lookupElement.ReadString(element.ElemKey, "PS_mat", "").Parse('|', 1, "1"))));
            parameters.Add(new ParametriSql("EL_USE_SB", (object) MtConvert.StrToInt(lookupElement.ReadString(element.ElemKey, "PZ_mat", "").Parse('|', 1, "1"))));
            parameters.Add(new ParametriSql("EL_VAR_F", (object) lookupElement.ReadString(element.ElemKey, "LS_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_VAR_B", (object) lookupElement.ReadString(element.ElemKey, "LZ_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_SUR_F2", (object) lookupElement.ReadString(element.ElemKey, "PS2_mat", "").Truncate(25)));
            parameters.Add(new ParametriSql("EL_SUR_B2", (object) lookupElement.ReadString(element.ElemKey, "PZ2_mat", "").Truncate(25)));
            // 0xF0000000 is the default for group, layer and line width when the entry is missing.
            parameters.Add(new ParametriSql("EL_GROUP", (object) lookupElement.ReadInteger(element.ElemKey, "Grupa", 0xF0000000)));
            parameters.Add(new ParametriSql("EL_LAYER", (object) lookupElement.ReadInteger(element.ElemKey, "Layer", 0xF0000000)));
            // The stored colour is the ARGB integer of the converted colour. Because alpha is 255,
            // the value is negative as an int, for example red gives 0xFFFF0000.
            parameters.Add(new ParametriSql("EL_COLOUR", (object) this.DelphiColorToColor(lookupElement.ReadInteger(element.ElemKey, "ShBarva", 0)).ToArgb()));
            parameters.Add(new ParametriSql("EL_LIN_WID", (object) lookupElement.ReadInteger(element.ElemKey, "LinWid", 0xF0000000)));
            parameters.Add(new ParametriSql("EL_CNC", (object) lookupElement.ReadInteger(element.ElemKey, "CncStroj", 1)));
            parameters.Add(new ParametriSql("EL_CNC_PROG1", (object) lookupElement.ReadString(element.ElemKey, "Cnc", "")));
            parameters.Add(new ParametriSql("EL_CNC_PROG2", (object) lookupElement.ReadString(element.ElemKey, "Cnc2", "")));
            parameters.Add(new ParametriSql("EL_SAW", (object) lookupElement.ReadInteger(element.ElemKey, "Razrez", 1)));
            parameters.Add(new ParametriSql("EL_PRODUCTION_TYPE", (object) 0));
            parameters.Add(new ParametriSql("EL_PLAN", (object) lookupElement.ReadString(element.ElemKey, "Nacrt", "").Truncate(30)));
            parameters.Add(new ParametriSql("EL_REMARK", (object) lookupElement.ReadString(element.ElemKey, "Opomba", "").Truncate(60)));
            parameters.Add(new ParametriSql("EL_REMARK2", (object) lookupElement.ReadString(element.ElemKey, "Opomba1", "").Truncate(255)));
            parameters.Add(new ParametriSql("EL_REMARK3", (object) lookupElement.ReadString(element.ElemKey, "Opomba2", "").Truncate(60)));
            parameters.Add(new ParametriSql("EL_BOX", (object) lookupElement.ReadString(element.ElemKey, "Karton", "").Truncate(30)));
            parameters.Add(new ParametriSql("EL_BOX2", (object) lookupElement.ReadString(element.ElemKey, "Karton1", "").Truncate(60)));
            // "Osn_mat" holds the first and second base material separated by '@', each as
            // "key|qty". For example "A|2@B|1" gives A with quantity 2 and B with quantity 1.
            string[] strArray2 = lookupElement.ReadString(element.ElemKey, "Osn_mat", "").Split('@');
            string[] strArray3 = strArray2[0].Split('|');
            string[] strArray4 = strArray2.Length > 1 ? strArray2[1].Split('|') : (string[]) null;
            string stringValue1 = strArray3[0];
            // The first material's quantity defaults to 1 when it is absent or not numeric, while
            // the second material's quantity defaults to 0.
            int intValue1 = MtConvert.StrToIntDef(strArray3.Length > 1 ? strArray3[1] : "1", 1);
            // Thicknesses come from the material lookup under "Debelina" and are 0 when the
            // material key is unknown or empty.
            double num3 = lookupMaterial.ReadFloat(stringValue1, "Debelina", 0.0);
            string key1 = "";
            int intValue2 = 0;
            double num4 = 0.0;
            if (strArray4 != null)
            {
              key1 = strArray4[0];
              intValue2 = MtConvert.StrToIntDef(strArray4.Length > 1 ? strArray4[1] : "0", 0);
              num4 = lookupMaterial.ReadFloat(key1, "Debelina", 0.0);
            }
            parameters.Add(new ParametriSql("EL_MAT1_KEY", (object) stringValue1.Truncate(25)));
            parameters.Add(new ParametriSql("EL_MAT2_KEY", (object) key1.Truncate(25)));
            parameters.Add(new ParametriSql("EL_MAT1_QTY", (object) intValue1));
            parameters.Add(new ParametriSql("EL_MAT2_QTY", (object) intValue2));
            parameters.Add(new ParametriSql("EL_MAT1_THK", (object) num3));
            parameters.Add(new ParametriSql("EL_MAT2_THK", (object) num4));
            // The total oversize in length and width is split evenly between the two opposite
            // sides. A length oversize of 10 gives 5 for the left side and 5 for the right side.
            double num5 = lookupElement.ReadFloat(element.ElemKey, "Kor_nad_dol", 0.0);
            double num6 = lookupElement.ReadFloat(element.ElemKey, "Kor_nad_sir", 0.0);
            parameters.Add(new ParametriSql("EL_COR_OD_LL", (object) (num5 / 2.0)));
            parameters.Add(new ParametriSql("EL_COR_OD_LR", (object) (num5 / 2.0)));
            parameters.Add(new ParametriSql("EL_COR_OD_WF", (object) (num6 / 2.0)));
            parameters.Add(new ParametriSql("EL_COR_OD_WB", (object) (num6 / 2.0)));
            parameters.Add(new ParametriSql("EL_COR_OD_T", (object) lookupElement.ReadFloat(element.ElemKey, "Kor_nad_deb", 0.0)));
            parameters.Add(new ParametriSql("EL_TEXTURE", (object) lookupElement.ReadInteger(element.ElemKey, "Tekstura", 0)));
            parameters.Add(new ParametriSql("EL_OVER_QTY", (object) lookupElement.ReadInteger(element.ElemKey, "Presezek", 0)));
            // "Povr_polmer1" has the form "surface;radius". A missing radius becomes 0.
            string[] strArray5 = lookupElement.ReadString(element.ElemKey, "Povr_polmer1", "").Split(';');
            parameters.Add(new ParametriSql("EL_SURFACE", (object) MtConvert.StrToInt(strArray5[0])));
            parameters.Add(new ParametriSql("EL_SUR_RAD", (object) MtConvert.StrToFloat(strArray5.Length > 1 ? strArray5[1] : "0")));
            parameters.Add(new ParametriSql("EL_NR", (object) lookupElement.ReadInteger(element.ElemKey, "DefElemNr", 0)));
            // Each element's category description is resolved to the id created by the category
            // import. That import has to run first, or this field is stored as 0. Each call opens
            // its own database connection.
            parameters.Add(new ParametriSql("EL_ART1", (object) this.GetEaId(lookupElement.ReadString(element.ElemKey, "VrstaElementa", ""))));
            string str7 = lookupElement.ReadString(element.ElemKey, "Risba", "");
            parameters.Add(new ParametriSql("EL_PIC_FILE", (object) str7));
            parameters.Add(new ParametriSql("EL_MUL_WITH_POS_QTY", (object) lookupElement.ReadInteger(element.ElemKey, "MulQty", 1)));
            parameters.Add(new ParametriSql("EL_DIRLINE", (object) lookupElement.ReadInteger(element.ElemKey, "DirLine", 1)));
            parameters.Add(new ParametriSql("EL_CHANGESIDES", (object) lookupElement.ReadInteger(element.ElemKey, "ChangeSides", 0)));
            parameters.Add(new ParametriSql("EL_DEF_TEXTURE", (object) lookupElement.ReadInteger(element.ElemKey, "DefTexture", 1)));
            // The four characters map in order to the front, back, left and right edge CNC flags.
            // Values shorter than four characters are padded with '0' up to four characters.
            string str8 = lookupElement.ReadString(element.ElemKey, "CncRobNadmera", "0000").PadRight(4, '0');
            if (str8.Length >= 4)
            {
              parameters.Add(new ParametriSql("EL_EF_CNC", (object) str8.Substring(0, 1)));
              parameters.Add(new ParametriSql("EL_EB_CNC", (object) str8.Substring(1, 1)));
              parameters.Add(new ParametriSql("EL_EL_CNC", (object) str8.Substring(2, 1)));
              parameters.Add(new ParametriSql("EL_ER_CNC", (object) str8.Substring(3, 1)));
            }
            bool result = false;
            SqlFunc.ExecuteCmdSql(str1 + str2, parameters, "Element: " + elemKey + " ni bil uvožen.", ref result);
            if (result)
            {
              ++progressBar.Value;
              ++num2;
            }
            else
            {
              ++num2;
              // "PosMat" holds extra materials separated by '@', each as "key|qty|auto[|builtin]".
              // Entries with an empty key are skipped, and the builtin value is 0 unless exactly
              // four fields are present.
              foreach (string str9 in lookupElement.ReadString(element.ElemKey, "PosMat", "").Split('@'))
              {
                string[] strArray7 = str9.Split('|');
                if (strArray7[0] != "")
                {
                  CollectionParametersSql parameters1 = new CollectionParametersSql();
                  parameters1.Add(new ParametriSql("EEM_EL_KEY", (object) element.ElemKey));
                  parameters1.Add(new ParametriSql("EEM_MAT_KEY", (object) strArray7[0].Truncate(25)));
                  parameters1.Add(new ParametriSql("EEM_QTY", (object) MtConvert.StrToFloat(strArray7[1])));
                  parameters1.Add(new ParametriSql("EEM_AUTO", (object) MtConvert.StrToInt(strArray7[2])));
                  parameters1.Add(new ParametriSql("EEM_BUILTIN", (object) (strArray7.Length == 4 ? MtConvert.StrToInt(strArray7[3]) : 0)));
                  SqlFunc.ExecuteCmdSql(str3 + str4, parameters1);
                }
              }
              string[] strArray6 = lookupElement.ReadString(element.ElemKey, "CncData", "").Split('@');
              foreach (string str9 in strArray6)
              {
                string str10 = str9;
                // A CNC entry needs three '|' separators to yield four fields; entries with fewer
                // get "|||" appended so indexes 1 to 3 always exist. For example "DRILL|5" becomes
                // "DRILL|5|||", giving "DRILL", "5", "" and "".
                if (str10.Count<char>((Func<char, bool>) (c => (int) c == 124)) < 3)
                  str10 += "|||";
                string[] strArray8 = str10.Split('|');
                if (strArray8[0] != "")
                {
                  CollectionParametersSql parameters1 = new CollectionParametersSql();
                  parameters1.Add(new ParametriSql("EC_EL_KEY", (object) element.ElemKey));
                  parameters1.Add(new ParametriSql("EC_COMMAND", (object) strArray8[0]));
                  parameters1.Add(new ParametriSql("EC_PARAM", (object) strArray8[1].Truncate(60)));
                  // The input column holds a single character, so only the first character is
                  // kept.
                  parameters1.Add(new ParametriSql("EC_INPUT", (object) strArray8[2].Truncate(1)));
                  parameters1.Add(new ParametriSql("EC_COMMENT", (object) strArray8[3].Truncate(60)));
                  SqlFunc.ExecuteCmdSql(str5 + str6, parameters1);
                }
              }
              ++progressBar.Value;
              // Lets the form repaint the progress bar during a long import on the UI thread.
              Application.DoEvents();
            }
          }
        }
        if (stringList1.Count > 0)
        {
          // The rejected keys are written to a file in the data folder and also shown in a message
          // box, so the user can fix them and import them again.
          File.WriteAllLines(Path.Combine(Global.Params.VellavikDataPath, "elemNotImported.txt"), (IEnumerable<string>) stringList1, System.Text.Encoding.Default);
          VellavikDialog.ShowMessage(string.Join("\r\n", (IEnumerable<string>) stringList1), LangSupp.Data.LoadString("Msg.Message", "Obvestilo"));
        }
      }
    }

    /// <summary>
    /// Clears the elements table and resets the generators used for the extra-material and CNC row
    /// indexes, so indexes start again after a new import.
    /// </summary>
    public void DeleteElements()
    {
      SqlFunc.ExecuteCmdSql("DELETE FROM ELEMENTS");
      // Setting a generator to 0 makes the next generated value 1.
      SqlFunc.ExecuteCmdSql("SET GENERATOR G$_EEM_IDX TO 0;");
      SqlFunc.ExecuteCmdSql("SET GENERATOR G$_EC_IDX TO 0;");
    }

    /// <summary>
    /// Clears the categories and resets their id generator. Elements imported earlier keep their
    /// old EL_ART1 ids, which after a new category import can point to different categories.
    /// </summary>
    public void DeleteElementArt()
    {
      SqlFunc.ExecuteCmdSql("DELETE FROM ELEMART");
      SqlFunc.ExecuteCmdSql("SET GENERATOR G$_EA_ID TO 0;");
    }
  }
}
