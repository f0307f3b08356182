/*
 * Holds the CNC command settings attached to an element as a list that has two forms. In the text
 * form, each setting's five fields are joined by '|' and settings are joined by '@'. In the
 * database form, rows live in ORELEMCNC, keyed by order key and element index, or in ELEMCNC,
 * keyed by element key. EinfoCncSetting.ToString and Parse handle one setting, and the list's
 * ToString and Parse handle the whole string. The Insert methods replace the stored rows for a key
 * with the list's contents in one transaction, and the WriteData methods rebuild the list from
 * rows reached through a BindingSource.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MelbeMex
{
  /// <summary>
  /// One CNC setting; field values must not contain '|' or '@', or the text form will not parse
  /// back into the same values.
  /// </summary>
  public class EinfoCncSetting
  {
    [DisplayNameEx("Ukaz")]
    public string Command { get; set; }
    [DisplayNameEx("Parametri")]
    public string Parameters { get; set; }
    [DisplayNameEx("Vnos")]
    public string Place { get; set; }
    [DisplayNameEx("Postprocesor")]
    public string Postprocessor { get; set; }
    [DisplayNameEx("Komentar")]
    public string Comment { get; set; }

    public EinfoCncSetting() { }
    public EinfoCncSetting(string comm, string param, string pp) { Command = comm; Parameters = param; Postprocessor = pp; }

    public override string ToString()
    {
      // Field order here must match the part indexes in Parse; null fields come out empty, so a
      // setting with only Command "X" gives "X||||".
      return Command + "|" + Parameters + "|" + Place + "|" + Postprocessor + "|" + Comment;
    }

    public static EinfoCncSetting Parse(string str)
    {
      // An empty segment, such as the one between two adjacent '@' separators, yields no setting.
      if (str == "") { return null; }
      string[] parts = str.Split('|');
      if (parts == null) { return null; }

      EinfoCncSetting es = new EinfoCncSetting();

      // Parts are taken by position and missing ones stay null, so "X|P" sets only Command and
      // Parameters.
      if (parts.Length > 0) { es.Command = parts[0]; }
      if (parts.Length > 1) { es.Parameters = parts[1]; }
      if (parts.Length > 2) { es.Place = parts[2]; }
      if (parts.Length > 3) { es.Postprocessor = parts[3]; }
      if (parts.Length > 4) { es.Comment = parts[4]; }

      return es;
    }
  }

  public class EinfoCncSettingList : List<EinfoCncSetting>
  {
    public EinfoCncSettingList() { }

    public override string ToString()
    {
      string res = "";
      foreach (EinfoCncSetting es in this)
      {
        // The separator goes only between settings, so two settings give "a|b|c|d|e@f|g|h|i|j".
        if (res != "") { res += "@"; }
        res += es.ToString();
      }

      return res;
    }

    public static EinfoCncSettingList Parse(string str)
    {
      EinfoCncSettingList res = new EinfoCncSettingList();

      // The exact string "|||" is read as an empty list.
      if (str == "|||") { return res; }

      foreach (string s in str.Split('@'))
      {
        EinfoCncSetting es = EinfoCncSetting.Parse(s);
        // Settings with an empty Command are dropped, so a segment "|P|||" contributes nothing.
        if ((es != null) && (es.Command != "")) { res.Add(es); }
      }
      return res;
    }

    /// <summary>
    /// Replaces every ORELEMCNC row for this order key and element index with one row per setting;
    /// an empty list just deletes them.
    /// </summary>
    public void InsertToOrElemCnc(string OeOrKey, int EoElId)
    {
      using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
      {
        conn.Open();
        FbCommand command = conn.CreateCommand();
        FbTransaction ft = conn.BeginTransaction();
        command.Connection = conn;
        command.Transaction = ft;

        try
        {
          command.Parameters.Clear();
          command.Parameters.Add("OEC_OR_KEY", OeOrKey);
          command.Parameters.Add("OEC_EL_IDX", EoElId);
          command.CommandText = "DELETE FROM ORELEMCNC WHERE OEC_OR_KEY = @OEC_OR_KEY AND OEC_EL_IDX = @OEC_EL_IDX";
          command.ExecuteNonQuery();
          foreach (EinfoCncSetting es in this)
          {
            // The same command object is reused for every row, so its parameters are cleared
            // before each insert.
            command.Parameters.Clear();
            command.Parameters.Add("OEC_OR_KEY", OeOrKey);
            command.Parameters.Add("OEC_EL_IDX", EoElId);
            command.Parameters.Add("OEC_COMMAND", es.Command);
            command.Parameters.Add("OEC_PARAM", es.Parameters);
            command.Parameters.Add("OEC_INPUT", es.Place);
            command.Parameters.Add("OEC_PP", es.Postprocessor);
            command.Parameters.Add("OEC_COMMENT", es.Comment);
            command.CommandText = " INSERT INTO ORELEMCNC (OEC_OR_KEY, OEC_EL_IDX, OEC_COMMAND, OEC_PARAM, OEC_INPUT,OEC_PP,OEC_COMMENT) " +
                                  " VALUES (@OEC_OR_KEY, @OEC_EL_IDX, @OEC_COMMAND, @OEC_PARAM, @OEC_INPUT, @OEC_PP, @OEC_COMMENT)";
            command.ExecuteNonQuery();
          }
          // The delete and the inserts commit together; a SystemException in any step rolls them
          // all back and is shown to the user instead of being rethrown.
          ft.Commit();
        }
        catch (SystemException ex)
        {
          ft.Rollback();
          MessageBoxes.ShowErrorException(ex);
        }
      }
    }

    /// <summary>
    /// Discards the current contents and rebuilds the list from the DataRowView rows in the binding
    /// source, reading the same ORELEMCNC columns that InsertToOrElemCnc writes; a DBNull column
    /// becomes an empty string through ToString.
    /// </summary>
    internal void WriteData(BindingSource bs)
    {
      this.Clear();
      foreach (System.Data.DataRowView s in bs)
      {
        EinfoCncSetting es = new EinfoCncSetting();
        es.Command = s["OEC_COMMAND"].ToString();
        es.Parameters = s["OEC_PARAM"].ToString();
        es.Place = s["OEC_INPUT"].ToString();
        es.Postprocessor = s["OEC_PP"].ToString();
        es.Comment = s["OEC_COMMENT"].ToString();
        Add(es);
      }
    }

    /// <summary>
    /// Same delete-then-insert replacement as InsertToOrElemCnc, but for ELEMCNC rows keyed only by
    /// element key.
    /// </summary>
    public void InsertToElemCnc(string eCElKey)
    {
      using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
      {
        conn.Open();
        FbCommand command = conn.CreateCommand();
        FbTransaction ft = conn.BeginTransaction();
        command.Connection = conn;
        command.Transaction = ft;

        try
        {
          command.Parameters.Clear();
          command.Parameters.Add("EC_EL_KEY", eCElKey);
          command.CommandText = "DELETE FROM ELEMCNC WHERE EC_EL_KEY = @EC_EL_KEY";
          command.ExecuteNonQuery();

          foreach (EinfoCncSetting es in this)
          {
            command.Parameters.Clear();
            command.Parameters.Add("EC_EL_KEY", eCElKey);
            command.Parameters.Add("EC_COMMAND", es.Command);
            command.Parameters.Add("EC_PARAM", es.Parameters);
            command.Parameters.Add("EC_INPUT", es.Place);
            command.Parameters.Add("EC_PP", es.Postprocessor);
            command.Parameters.Add("EC_COMMENT", es.Comment);
            command.CommandText = " INSERT INTO ELEMCNC (EC_EL_KEY, EC_COMMAND, EC_PARAM, EC_INPUT, EC_PP, EC_COMMENT) " +
                                  " VALUES (@EC_EL_KEY, @EC_COMMAND, @EC_PARAM, @EC_INPUT, @EC_PP, @EC_COMMENT)";
            command.ExecuteNonQuery();
          }
          ft.Commit();
        }
        catch (SystemException ex)
        {
          ft.Rollback();
          MessageBoxes.ShowErrorException(ex);
        }
      }
    }

    /// <summary>
    /// Counterpart of WriteData for the ELEMCNC columns that InsertToElemCnc writes.
    /// </summary>
    internal void WriteDataElemCnc(BindingSource bs)
    {
      this.Clear();
      foreach (System.Data.DataRowView s in bs)
      {
        EinfoCncSetting es = new EinfoCncSetting();
        es.Command = s["EC_COMMAND"].ToString();
        es.Parameters = s["EC_PARAM"].ToString();
        es.Place = s["EC_INPUT"].ToString();
        es.Postprocessor = s["EC_PP"].ToString();
        es.Comment = s["EC_COMMENT"].ToString();
        Add(es);
      }
    }
  }
}
