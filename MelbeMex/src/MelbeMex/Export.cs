/*
 * Copies one order from a Firebird database into an SQL Server parts-list table (cad_av_stk), all
 * inside one SQL Server transaction. ExportJegen checks the order key and the SQL Server settings.
 * It then deletes the order's earlier rows and updates its cad_auf_stamm entry, and calls
 * InsertElement once for each order position. InsertElement reads that position's list elements
 * and writes a tree of rows: a level-0 position row, level-1 element rows, level-2 material, edge
 * and fittings-group rows, and level-3 fitting rows. Every insert goes through
 * AddCommonParameters, which stamps the shared columns and advances a static sequence counter, so
 * the rows get consecutive sequence numbers across the whole export.
 */
using AlsaZo;
using System;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;
using VelraLin;
using System.Windows.Forms;
using System.Data;

namespace MelbeMex
{
  public static class Export
  {
    /// <summary>
    /// Running sequence number written into STK_REIHENFOLGE of each inserted row. ExportJegen sets
    /// it to 0 before any insert, and AddCommonParameters post-increments it, so the rows of one
    /// export get 0, 1, 2, ... in insertion order.
    /// </summary>
    static int STK_REIHENFOLGE;
    /// <summary>
    /// Numeric form of the order key, set by ExportJegen. DeleteUpdateExistedOrderData reads it as
    /// AUF_ID, and InsertElement receives it as its AUF_ID argument.
    /// </summary>
    static int _STK_ID;

    /// <summary>
    /// Entry point. Validates the key and the SQL Server settings, opens both connections, and
    /// clears and re-inserts the order's rows in one transaction. It shows a localized success
    /// message on commit, or the exception after a rollback.
    /// </summary>
    public static void ExportJegen(string orKey)
    {
      string fmt;

      // When the key equals FormOrders.GetDummyOrKey(), the method stops with a message before any
      // connection is opened.
      if (FormOrders.GetDummyOrKey() == orKey)
      {
        fmt = string.Format("Najprej ustvarite naročilo. Trenutno naročilo {0}. Izvoz je prekinjen!", orKey);
        fmt = LangSupp.Data.LoadString("Msg.EnterCorrectOrder", fmt);
        // The default text is formatted with the key and then passed to LoadString as the
        // fallback. The result is formatted again, so a localized text that carries a {0}
        // placeholder also receives the key; text without a placeholder passes through unchanged.
        fmt = string.Format(fmt, orKey);
        MessageBoxes.ShowInfo(fmt);
        return;
      }

      // Both SQL Server settings must be non-empty before any connection is attempted. Each
      // missing one produces its own message and returns.
      if (string.IsNullOrEmpty(Global.DB.Datasource3))
      {
        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterSqlServer", "Vnesite ime SQL strežnika!"));
        return;
      }

      if (string.IsNullOrEmpty(Global.DB.Database3))
      {
        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterSqlDatabase", "Vnesite ime SQL baze!"));
        return;
      }

      // A key that does not parse falls back to -1 and is rejected here. A key that is literally
      // "-1" is rejected the same way.
      _STK_ID = MtConvert.StrToIntDef(orKey, -1);
      if (_STK_ID == -1)
      {
        MessageBox.Show("Invalid orKey: " + orKey);
        return;
      }

      SqlTransaction tran = null;
      // The SQL Server connection and transaction are opened outside the try block. If Open or
      // BeginTransaction throws, the exception reaches the caller and nothing has been written.
      SqlConnection connSql = new SqlConnection(Global.DB.ConnectionStringMSSQL);
      connSql.Open();
      tran = connSql.BeginTransaction();

      FbDataReader reader = null;
      // The Firebird connection is used only for reading and is not part of the transaction.
      // InsertElement opens a second reader on it while this method's reader is still open.
      FbConnection conn = new FbConnection(Global.DB.ConnectionString);
      conn.Open();

      // Resets the sequence counter so each export numbers its rows from 0.
      STK_REIHENFOLGE = 0;
      // The PrintData object wraps the whole try/finally and is disposed after the connections are
      // released.
      using(new PrintData(orKey, false))
      try
      {
        // Returns one row per position of the order. Only OR_KEY and OP_POS_KEY are read below;
        // the constant columns are not used.
        FbCommand fbcmdSq = new FbCommand(" SELECT OR_KEY, OP_POS_KEY, OR_SUBJ, OP_POS_DESC, OR_DATE_DEL_TERM, "
                                                + "       0, 1, 'BA', 'A', OR_CUST " 
                                                + " FROM ORDERS ord " 
                                                + " INNER JOIN ORPOSITIONS orpos ON "
                                                + " ord.OR_KEY = orpos.OP_OR_KEY "
                                                + " WHERE ord.OR_KEY = @OR_KEY", conn);
        fbcmdSq.Parameters.AddWithValue("@OR_KEY", orKey);

        // Existing rows are removed and the order header is updated inside the same transaction
        // before the new rows go in. Exporting an order twice therefore replaces its rows rather
        // than duplicating them, and a later failure restores the old rows.
        DeleteUpdateExistedOrderData(orKey, connSql, tran);

        reader = fbcmdSq.ExecuteReader();

        while (reader.Read())
        {
          // Each position gets its own InsertElement call. All calls share the transaction, the
          // static counter and the numeric order id.
          InsertElement(reader["OR_KEY"].ToString(), reader["OP_POS_KEY"].ToString(), _STK_ID, connSql, conn, tran);
        }

        // Commit happens only after every position is written, so a single failing insert rolls
        // back the delete, the update and all the inserts.
        tran.Commit();
        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.Export", "Podatki uspešno izvoženi."));
      }
      catch (SystemException ex)
      {
        // Only exceptions derived from SystemException reach this rollback. SqlClient and Firebird
        // provider exceptions are of that kind. Any other exception type propagates, and the
        // finally block still disposes both connections.
        tran.Rollback();
        MessageBoxes.ShowErrorException(ex);
      }
      finally
      {
        // The reader is null when the failure happened before ExecuteReader.
        if(reader != null)
          reader.Close();

        connSql.Dispose();
        conn.Dispose();
      }
    }

    /// <summary>
    /// Deletes all cad_av_stk rows of the order and marks the cad_auf_stamm row with STATUS 2. It
    /// also stores the path returned by AlsaZo.Megacad.Call.GetCurrentFile() in ZEICHNUNG. The
    /// delete binds the key string, while the update binds the numeric _STK_ID.
    /// </summary>
    private static void DeleteUpdateExistedOrderData(string orKey, SqlConnection connSql, SqlTransaction transaction)
    {
      // In the ExportJegen flow the connection is already open; this guard only matters for other
      // callers.
      if (connSql.State != ConnectionState.Open)
        connSql.Open();
      
      using (SqlCommand command = new SqlCommand("DELETE FROM cad_av_stk WHERE STK_ID = @STK_ID", connSql, transaction))
      {
        command.Parameters.AddWithValue("@STK_ID", orKey);
        command.ExecuteNonQuery();
      }

      using (SqlCommand command = new SqlCommand("UPDATE cad_auf_stamm SET STATUS = 2, ZEICHNUNG = @ZEICHNUNG WHERE AUF_ID = @AUF_ID", connSql, transaction))
      {
        // A null path is turned into DBNull because SqlClient rejects a parameter whose value is
        // null as not supplied.
        command.Parameters.AddWithValue("@ZEICHNUNG", (object)AlsaZo.Megacad.Call.GetCurrentFile() ?? DBNull.Value);
        command.Parameters.AddWithValue("@AUF_ID", _STK_ID);
        command.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Writes every cad_av_stk row for one position. The element query sorts by ID, so rows of the
    /// same element arrive together, and the loop uses an ID change to start a new element. The
    /// first reader row also produces the single level-0 row for the position. For each element
    /// row, LAY decides which level-1 and level-2/3 rows are written.
    /// </summary>
    static void InsertElement(string OR_KEY, string OP_POS_KEY, int AUF_ID, SqlConnection connSql, FbConnection conn, SqlTransaction transaction)
    {
      if (connSql.State != ConnectionState.Open)
        connSql.Open();

      if (conn.State != ConnectionState.Open)
        conn.Open();

      // One INSERT command with 43 columns is reused for every row. AddCommonParameters supplies
      // 25 parameters and each row builder adds the other 18. If one is missing, ExecuteNonQuery
      // fails and the whole export rolls back.
      SqlCommand cmdSql = new SqlCommand(" INSERT INTO[dbo].[cad_av_stk] "
                                       + " ([STK_ID],[STK_ART],[STK_REIHENFOLGE],[STK_EBENE],[STK_BERECHNUNGSART], "
                                       + " [STK_STUECK],[STK_PD_ID],[STK_PD_NUM],[STK_PD_BEZ],[STK_TEILNR], "
                                       + " [STK_FLAENGE],[STK_FBREITE],[STK_FDICKE],[STK_KANTENBILD],[STK_KBILDKZ], "
                                       + " [STK_BESTANDTEIL],[CNC_CODE_1],[CNC_CODE_2],[STK_BEMERKUNG], "
                                       + " [KP_ID_KLO],[KP_ID_KLU],[KP_ID_KOO],[KP_ID_KOU],[KP_ID_KRO],[KP_ID_KRU], "
                                       + " [KP_ID_KUO],[KP_ID_KUU],[KP_ID_ELO],[KP_ID_ERO],[KP_ID_ERU],[KP_ID_ELU], "
                                       + " [STK_90_GRAD_DREHEN],[CAD_UNIQUE_ID],[ZUSCHLAGS_ID],[STK_ZUS_L],[STK_ZUS_B], "
                                       + " [STK_ZUS_D],[FPROZESS_NR],[BEDARFS_TERMIN],[STK_ADR_ID], [STK_ZLAENGE], [STK_ZBREITE], [STK_ZDICKE]) "
                                       + " VALUES("
                                       + "@STK_ID, "
                                       + "@STK_ART, "
                                       + "@STK_REIHENFOLGE,"
                                       + "@STK_EBENE, "
                                       + "@STK_BERECHNUNGSART, "
                                       + "@STK_STUECK,"
                                       + "@STK_PD_ID,"
                                       + "@STK_PD_NUM,"
                                       + "@STK_PD_BEZ,"
                                       + "@STK_TEILNR,"
                                       + "@STK_FLAENGE,"
                                       + "@STK_FBREITE,"
                                       + "@STK_FDICKE,"
                                       + "@STK_KANTENBILD,"
                                       + "@STK_KBILDKZ,"
                                       + "@STK_BESTANDTEIL,"
                                       + "@CNC_CODE_1, "
                                       + "@CNC_CODE_2, "
                                       + "@STK_BEMERKUNG,"
                                       + "@KP_ID_KLO,"
                                       + "@KP_ID_KLU,"
                                       + "@KP_ID_KOO,"
                                       + "@KP_ID_KOU,"
                                       + "@KP_ID_KRO,"
                                       + "@KP_ID_KRU,"
                                       + "@KP_ID_KUO,"
                                       + "@KP_ID_KUU,"
                                       + "@KP_ID_ELO,"
                                       + "@KP_ID_ERO,"
                                       + "@KP_ID_ERU,"
                                       + "@KP_ID_ELU,"
                                       + "@STK_90_GRAD_DREHEN,"
                                       + "@CAD_UNIQUE_ID,"
                                       + "@ZUSCHLAGS_ID,"
                                       + "@STK_ZUS_L,"
                                       + "@STK_ZUS_B,"
                                       + "@STK_ZUS_D,"
                                       + "@FPROZESS_NR,"
                                       + "@BEDARFS_TERMIN,"
                                       + "@STK_ADR_ID, "
                                       + "@STK_ZLAENGE, "
                                       + "@STK_ZBREITE, "
                                       + "@STK_ZDICKE "
                                       + ")", connSql, transaction);

      // Only elements that pass every filter are read: the two BLOK fields both empty or both
      // non-empty, AUTO above 0, and a material with MAT_NO_ORDER 0. The ORDER BY on ID keeps an
      // element's rows adjacent, which the ID-change check and the idx/isBeschl counters rely on.
      FbCommand cmdSq = new FbCommand(" SELECT ID, OP_POS_KEY, OP_POS_DESC, EL_KEY, EL_DESC, MAT1_KEY, LAY, CNC_PROG, CNC_PROG2, REMARK1, " 
                                      + " OP_QTY, QTY_EL, QTY, "
                                      + " OR_ORDER_NR, "
                                      + " LEN_ORIG, WID_ORIG, THK_ORIG, "
                                      + " LEN_ELEM, WID_ELEM, THK_ELEM, "
                                      + " LEN_NETO, WID_NETO, THK_NETO, "
                                      + " LEN_BR, WID_BR, THK_BR, "
                                      + " OP_POS_W, OP_POS_D, OP_POS_H, "
                                      + " SF_MAT,"
                                      + " EF_MAT, EB_MAT, EL_MAT, ER_MAT, "
                                      + " EF_BA, EB_BA, EL_BA, ER_BA, "
                                      + " CORNER1, CORNER2, CORNER3, CORNER4, MAT_NO_ORDER "
                                      + " from LISTELEMENTS l "
                                      + " INNER JOIN ORPOSITIONS orpos "
                                      + " ON "
                                      + " orpos.OP_OR_KEY = l.OR_KEY and "
                                      + " orpos.OP_POS_KEY = l.POS_KEY "
                                      + " INNER JOIN ORDERS o ON o.OR_KEY = l.OR_KEY "
                                      + " INNER JOIN MATERIALS mat ON l.MAT1_KEY = " 
                                      + " mat.MAT_KEY "
                                      + " where l.OR_KEY = @OR_KEY AND POS_KEY = @POS_KEY AND ((BLOK_ELEM_ID = '' AND BLOK_ID = '') OR (BLOK_ELEM_ID <> '' AND BLOK_ID <> '')) "
                                      + " AND AUTO > 0 " 
                                      + " AND MAT_NO_ORDER = 0 " 
                                      + " order by POS_KEY, ID, IDX", conn);
      cmdSq.Parameters.AddWithValue("@OR_KEY", OR_KEY);
      cmdSq.Parameters.AddWithValue("@POS_KEY", OP_POS_KEY);

      // idx is the two-digit sub-position within an element. A GR row sets it to 1, and each layer
      // row or fittings group takes the next value. mat2 numbers the fittings inside the current
      // fittings group.
      int idx = 0,
          mat2 = 0;

      // isBeschl records whether the current element ID already has its fittings group row.
      // isFirstIt stays false only during the first reader row, so the level-0 position row is
      // written once, from the first element's data.
      bool isBeschl = false,
           isFirstIt = false;

      // Starts at 0, so the first row with a non-zero ID counts as a change. isBeschl is already
      // false at that point anyway.
      int ID = 0;

      FbDataReader reader = cmdSq.ExecuteReader();

      try
      {
        while (reader.Read())
        {
          // Because rows are sorted by ID, a new ID means a new element, and clearing isBeschl
          // lets it open its own fittings group. idx is not reset here; only a GR row resets it.
          if (MtConvert.StrToInt(reader["ID"].ToString()) != ID)
          {
            isBeschl = false;
            ID = MtConvert.StrToInt(reader["ID"].ToString());
          }

            // grid - 0
            if (!isFirstIt)
            {
              // Level-0 row for the position itself. OP_POS_H, OP_POS_W and OP_POS_D become
              // length, width and thickness for both the finished and raw sizes, with quantity
              // OP_QTY, part number equal to the position key, and zero allowances. If the query
              // returns no rows, no level-0 row is written.
              cmdSql.Parameters.Clear();

              AddCommonParameters(AUF_ID, cmdSql, reader);

              cmdSql.Parameters.Add(new SqlParameter("@STK_EBENE", "0"));
              cmdSql.Parameters.Add(new SqlParameter("@STK_BERECHNUNGSART", "A"));
              cmdSql.Parameters.Add(new SqlParameter("@STK_PD_NUM", DBNull.Value));
              cmdSql.Parameters.Add(new SqlParameter("@STK_PD_BEZ", reader["OP_POS_DESC"].ToString()));
              cmdSql.Parameters.Add(new SqlParameter("@STK_TEILNR", reader["OP_POS_KEY"].ToString()));
              cmdSql.Parameters.Add(new SqlParameter("@STK_FLAENGE", MtConvert.StrToFloatCC(reader["OP_POS_H"].ToString())));
              cmdSql.Parameters.Add(new SqlParameter("@STK_FBREITE", MtConvert.StrToFloatCC(reader["OP_POS_W"].ToString())));
              cmdSql.Parameters.Add(new SqlParameter("@STK_FDICKE", MtConvert.StrToFloatCC(reader["OP_POS_D"].ToString())));
              cmdSql.Parameters.Add(new SqlParameter("@STK_KANTENBILD", DBNull.Value));
              cmdSql.Parameters.Add(new SqlParameter("@STK_KBILDKZ", DBNull.Value));
              cmdSql.Parameters.Add(new SqlParameter("@STK_BESTANDTEIL", reader["OP_POS_DESC"].ToString().Truncate(50)));
              cmdSql.Parameters.Add(new SqlParameter("@STK_STUECK", MtConvert.StrToFloatCC(reader["OP_QTY"].ToString())));
              cmdSql.Parameters.Add(new SqlParameter("@STK_ZLAENGE", MtConvert.StrToFloatCC(reader["OP_POS_H"].ToString())));
              cmdSql.Parameters.Add(new SqlParameter("@STK_ZBREITE", MtConvert.StrToFloatCC(reader["OP_POS_W"].ToString())));
              cmdSql.Parameters.Add(new SqlParameter("@STK_ZDICKE", MtConvert.StrToFloatCC(reader["OP_POS_D"].ToString())));


              cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_L", "0"));
              cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_B", "0"));
              cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_D", "0"));

              cmdSql.ExecuteNonQuery();
            }

            // element - 1
            if (reader["LAY"].ToString() == "GR")
            {
            // Level-1 row only for the base layer GR. Its part number is "position.ID", for
            // example position "3" with ID 12 gives "3.12". It carries the element sizes, quantity
            // QTY_EL, and the four-part edge pattern from SetCorner with code HT.
            cmdSql.Parameters.Clear();

            AddCommonParameters(AUF_ID, cmdSql, reader);

            cmdSql.Parameters.Add(new SqlParameter("@STK_EBENE", "1"));
            cmdSql.Parameters.Add(new SqlParameter("@STK_BERECHNUNGSART", "A"));
            cmdSql.Parameters.Add(new SqlParameter("@STK_PD_NUM", DBNull.Value));
            cmdSql.Parameters.Add(new SqlParameter("@STK_PD_BEZ", reader["EL_DESC"].ToString()));
            cmdSql.Parameters.Add(new SqlParameter("@STK_TEILNR", reader["OP_POS_KEY"].ToString() + "." + reader["ID"].ToString()));
            cmdSql.Parameters.Add(new SqlParameter("@STK_FLAENGE", MtConvert.StrToFloatCC(reader["LEN_ELEM"].ToString())));
            cmdSql.Parameters.Add(new SqlParameter("@STK_FBREITE", MtConvert.StrToFloatCC(reader["WID_ELEM"].ToString())));
            cmdSql.Parameters.Add(new SqlParameter("@STK_FDICKE", MtConvert.StrToFloatCC(reader["THK_ELEM"].ToString())));
            cmdSql.Parameters.Add(new SqlParameter("@STK_KANTENBILD", SetCorner(reader)));
            cmdSql.Parameters.Add(new SqlParameter("@STK_KBILDKZ", "HT"));
            cmdSql.Parameters.Add(new SqlParameter("@STK_BESTANDTEIL", reader["EL_DESC"].ToString().Truncate(50)));
            cmdSql.Parameters.Add(new SqlParameter("@STK_STUECK", MtConvert.StrToFloatCC(reader["QTY_EL"].ToString())));
            cmdSql.Parameters.Add(new SqlParameter("@STK_ZLAENGE", MtConvert.StrToFloatCC(reader["LEN_ELEM"].ToString())));
            cmdSql.Parameters.Add(new SqlParameter("@STK_ZBREITE", MtConvert.StrToFloatCC(reader["WID_ELEM"].ToString())));
            cmdSql.Parameters.Add(new SqlParameter("@STK_ZDICKE", MtConvert.StrToFloatCC(reader["THK_ELEM"].ToString())));

            cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_L", "0"));
            cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_B", "0"));
            cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_D", "0"));

            cmdSql.ExecuteNonQuery();
          }

          // GR writes the base material as sub-position 01. The edge layers OV, OH, KV, KH, KL and
          // KR each write one material row with their own code. SO and ND write fittings under one
          // group row per element. Any other LAY value adds nothing beyond the level-0 row written
          // on the first iteration.
          switch (reader["LAY"].ToString())
          {
            case "GR":
              // Setting idx to 1 makes the base material ".01", so later layers and groups of the
              // same element follow as 02, 03, and so on.
              idx = 1;

              cmdSql.Parameters.Clear();

              AddCommonParameters(AUF_ID, cmdSql, reader);

              // NETO values go to the finished-size columns and BR values to the raw-size columns.
              // The difference between them gives the allowances.
              double len_neto = MtConvert.StrToFloatCC(reader["LEN_NETO"].ToString());
              double wid_neto = MtConvert.StrToFloatCC(reader["WID_NETO"].ToString());
              double thk_neto = MtConvert.StrToFloatCC(reader["THK_NETO"].ToString());
              double len_br = MtConvert.StrToFloatCC(reader["LEN_BR"].ToString());
              double wid_br = MtConvert.StrToFloatCC(reader["WID_BR"].ToString());
              double thk_br = MtConvert.StrToFloatCC(reader["THK_BR"].ToString());

              cmdSql.Parameters.Add(new SqlParameter("@STK_EBENE", "2"));
              cmdSql.Parameters.Add(new SqlParameter("@STK_BERECHNUNGSART", "P"));
              cmdSql.Parameters.Add(new SqlParameter("@STK_PD_NUM", reader["MAT1_KEY"].ToString()));
              cmdSql.Parameters.Add(new SqlParameter("@STK_PD_BEZ", Material.ReadString(reader["MAT1_KEY"].ToString(), "MAT_DESC", "", false)));
              cmdSql.Parameters.Add(new SqlParameter("@STK_TEILNR", reader["OP_POS_KEY"].ToString() + "." + reader["ID"].ToString() + "." + idx.ToString().PadLeft(2, '0')));
              cmdSql.Parameters.Add(new SqlParameter("@STK_FLAENGE", len_neto));
              cmdSql.Parameters.Add(new SqlParameter("@STK_FBREITE", wid_neto));
              cmdSql.Parameters.Add(new SqlParameter("@STK_FDICKE", thk_neto));
              cmdSql.Parameters.Add(new SqlParameter("@STK_KANTENBILD", DBNull.Value));
              cmdSql.Parameters.Add(new SqlParameter("@STK_KBILDKZ", "TM"));
              cmdSql.Parameters.Add(new SqlParameter("@STK_BESTANDTEIL", reader["MAT1_KEY"].ToString()));
              cmdSql.Parameters.Add(new SqlParameter("@STK_STUECK", MtConvert.StrToFloatCC(reader["QTY"].ToString())));
              cmdSql.Parameters.Add(new SqlParameter("@STK_ZLAENGE", len_br));
              cmdSql.Parameters.Add(new SqlParameter("@STK_ZBREITE", wid_br));
              cmdSql.Parameters.Add(new SqlParameter("@STK_ZDICKE", thk_br));

              // With an SF_MAT material, the allowance per side is half the raw-minus-finished
              // difference. For example, LEN_BR 605 and LEN_NETO 600 give STK_ZUS_L 2.5. Without
              // SF_MAT all three allowances are 0.
              if (!string.IsNullOrEmpty(reader["SF_MAT"].ToString()))
              {
                cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_L", (len_br - len_neto) / 2));
                cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_B", (wid_br - wid_neto) / 2));
                cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_D", (thk_br - thk_neto) / 2));
              }
              else
              {
                cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_L", "0"));
                cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_B", "0"));
                cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_D", "0"));
              }

              cmdSql.ExecuteNonQuery();
              break;
            // OV and OH use the default divisor 2, so the difference is split over two sides. KV,
            // KH, KL and KR pass 1 and keep the full difference: WID_BR 300 and WID_NETO 296 give
            // 2 for OV but 4 for KV.
            case "OV":
              idx++;
              InsertMaterial(AUF_ID, cmdSql, reader, idx, reader["MAT1_KEY"].ToString(), "BA");
              break;
            case "OH":
              idx++;
              InsertMaterial(AUF_ID, cmdSql, reader, idx, reader["MAT1_KEY"].ToString(), "BI");
              break;
            case "KV":
              idx++;
              InsertMaterial(AUF_ID, cmdSql, reader, idx, reader["MAT1_KEY"].ToString(), "KR", 1);
              break;
            case "KH":
              idx++;
              InsertMaterial(AUF_ID, cmdSql, reader, idx, reader["MAT1_KEY"].ToString(), "KL", 1);
              break;
            case "KL":
              idx++;
              InsertMaterial(AUF_ID, cmdSql, reader, idx, reader["MAT1_KEY"].ToString(), "KU", 1);
              break;
            case "KR":
              idx++;
              InsertMaterial(AUF_ID, cmdSql, reader, idx, reader["MAT1_KEY"].ToString(), "KO", 1);
              break;
            case "SO":
            case "ND":
              // The first SO/ND row of an element ID writes the group row with the next idx and
              // restarts mat2. Later SO/ND rows of the same ID reuse that idx. With idx 3 the
              // group is "pos.ID.03" and its fittings are "pos.ID.03.01", "pos.ID.03.02", and so
              // on.
              if (!isBeschl)
              {
                idx++;
                AddBeschlaegeGroup(AUF_ID, cmdSql, reader, idx);
                mat2 = 0;
                isBeschl = true;
              }
              mat2++;
              InsertSO(AUF_ID, cmdSql, reader, idx, mat2, reader["MAT1_KEY"].ToString());
              break;
          //end switch
          }

          // Set after the first row has been handled, so the level-0 block never runs again in
          // this call.
          isFirstIt = true;
        //end while
        }

        // The reader is closed explicitly on success; the finally block disposes it on every path
        // out of the loop.
        reader.Close();
      }
      finally
      {
        if (reader != null)
          reader.Dispose();
      }

      if (cmdSql != null) cmdSql.Dispose();
      if (cmdSq != null) cmdSq.Dispose();
    }

    /// <summary>
    /// Writes the level-2 heading row that groups an element's fittings. It has the fixed text
    /// "Beschläge", no material number, NULL sizes and quantity, and zero allowances. Despite its
    /// name, the STK_TEILNR argument is only the two-digit sub-position counter; the full part
    /// number is built from the reader's position and ID.
    /// </summary>
    private static void AddBeschlaegeGroup(int AUF_ID, SqlCommand cmdSql, FbDataReader reader, int STK_TEILNR)
    {
      cmdSql.Parameters.Clear();

      AddCommonParameters(AUF_ID, cmdSql, reader);

      cmdSql.Parameters.Add(new SqlParameter("@STK_EBENE", "2"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_BERECHNUNGSART", "A"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_PD_NUM", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_PD_BEZ", "Beschläge"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_TEILNR", reader["OP_POS_KEY"].ToString() + "." + reader["ID"].ToString() + "." + STK_TEILNR.ToString().PadLeft(2, '0')));
      cmdSql.Parameters.Add(new SqlParameter("@STK_FLAENGE", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_FBREITE", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_FDICKE", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_KANTENBILD", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_KBILDKZ", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_BESTANDTEIL", "Beschläge"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_STUECK", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZLAENGE", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZBREITE", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZDICKE", DBNull.Value));

      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_L", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_B", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_D", "0"));

      cmdSql.ExecuteNonQuery();
    }

    private static void InsertSO(int AUF_ID, SqlCommand cmdSql, FbDataReader reader, int STK_TEILNR, int STK_TEILNR2, string matKey)
    {
      cmdSql.Parameters.Clear();

      AddCommonParameters(AUF_ID, cmdSql, reader);

      cmdSql.Parameters.Add(new SqlParameter("@STK_EBENE", "3"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_BERECHNUNGSART", "P"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_PD_NUM", matKey));
      cmdSql.Parameters.Add(new SqlParameter("@STK_PD_BEZ", Material.ReadString(matKey, "MAT_DESC", "", false)));
      cmdSql.Parameters.Add(new SqlParameter("@STK_TEILNR", reader["OP_POS_KEY"].ToString() + "." + reader["ID"].ToString() + "." + STK_TEILNR.ToString().PadLeft(2, '0') + "." + STK_TEILNR2.ToString().PadLeft(2, '0')));
      cmdSql.Parameters.Add(new SqlParameter("@STK_FLAENGE", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_FBREITE", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_FDICKE", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_KANTENBILD", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_KBILDKZ", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@STK_BESTANDTEIL", Material.ReadString(matKey, "MAT_DESC", "", false).Truncate(50)));
      cmdSql.Parameters.Add(new SqlParameter("@STK_STUECK", MtConvert.StrToFloatCC(reader["QTY"].ToString())));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZLAENGE", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZBREITE", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZDICKE", "0"));

      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_L", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_B", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_D", "0"));

      cmdSql.ExecuteNonQuery();
    }

    /// <summary>
    /// Writes a level-2 material row for one layer, with the material key and its description plus
    /// the given edge code. STK_BESTANDTEIL takes the element description EL_DESC, not the material
    /// text. Unlike the GR branch, the allowances here are always computed, as (raw - finished) /
    /// fac, whatever SF_MAT holds.
    /// </summary>
    private static void InsertMaterial(int AUF_ID, SqlCommand cmdSql, FbDataReader reader, int STK_TEILNR, string mat, string STK_KBILDKZ, double fac = 2)
    {
      cmdSql.Parameters.Clear();

      AddCommonParameters(AUF_ID, cmdSql, reader);

      double len_neto = MtConvert.StrToFloatCC(reader["LEN_NETO"].ToString());
      double wid_neto = MtConvert.StrToFloatCC(reader["WID_NETO"].ToString());
      double thk_neto = MtConvert.StrToFloatCC(reader["THK_NETO"].ToString());
      double len_br = MtConvert.StrToFloatCC(reader["LEN_BR"].ToString());
      double wid_br = MtConvert.StrToFloatCC(reader["WID_BR"].ToString());
      double thk_br = MtConvert.StrToFloatCC(reader["THK_BR"].ToString());

            cmdSql.Parameters.Add(new SqlParameter("@STK_EBENE", "2"));
            cmdSql.Parameters.Add(new SqlParameter("@STK_BERECHNUNGSART", "P"));
            cmdSql.Parameters.Add(new SqlParameter("@STK_PD_NUM", mat));
            cmdSql.Parameters.Add(new SqlParameter("@STK_PD_BEZ", Material.ReadString(mat, "MAT_DESC", "", false)));
            cmdSql.Parameters.Add(new SqlParameter("@STK_TEILNR", reader["OP_POS_KEY"].ToString() + "." + reader["ID"].ToString() + "." + STK_TEILNR.ToString().PadLeft(2, '0')));
            cmdSql.Parameters.Add(new SqlParameter("@STK_FLAENGE", len_neto));
            cmdSql.Parameters.Add(new SqlParameter("@STK_FBREITE", wid_neto));
            cmdSql.Parameters.Add(new SqlParameter("@STK_FDICKE", thk_neto));
            cmdSql.Parameters.Add(new SqlParameter("@STK_KANTENBILD", DBNull.Value));
            cmdSql.Parameters.Add(new SqlParameter("@STK_KBILDKZ", STK_KBILDKZ));
            cmdSql.Parameters.Add(new SqlParameter("@STK_BESTANDTEIL", reader["EL_DESC"].ToString().Truncate(50)));
            cmdSql.Parameters.Add(new SqlParameter("@STK_STUECK", MtConvert.StrToFloatCC(reader["QTY"].ToString())));
            cmdSql.Parameters.Add(new SqlParameter("@STK_ZLAENGE", len_br));
            cmdSql.Parameters.Add(new SqlParameter("@STK_ZBREITE", wid_br));
            cmdSql.Parameters.Add(new SqlParameter("@STK_ZDICKE", thk_br));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_L", (len_br - len_neto) / fac));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_B", (wid_br - wid_neto) / fac));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ZUS_D", (thk_br - thk_neto) / fac));

            cmdSql.ExecuteNonQuery();
    }

    /// <summary>
    /// Adds the 25 parameters shared by every row kind, so every builder calls it right after
    /// Parameters.Clear(). Each call consumes one sequence number through the post-increment, even
    /// if the following insert fails.
    /// </summary>
    private static void AddCommonParameters(int AUF_ID, SqlCommand cmdSql, FbDataReader reader)
    {
      cmdSql.Parameters.Add(new SqlParameter("@STK_ID", AUF_ID));
      cmdSql.Parameters.Add(new SqlParameter("@STK_ART", "A"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_REIHENFOLGE", STK_REIHENFOLGE++));
      cmdSql.Parameters.Add(new SqlParameter("@STK_PD_ID", "0"));
      // A non-empty program name becomes "<order number>/<name>.mpr", for example order "A17" and
      // program "P5" give "A17/P5.mpr". An empty or NULL column stays an empty string, not NULL,
      // because DBNull formats as "".
      string cnc1 = reader["CNC_PROG"].ToString();
      if (!string.IsNullOrEmpty(cnc1))
        cnc1 = reader["OR_ORDER_NR"].ToString() + "/" + cnc1 + ".mpr";
      cmdSql.Parameters.Add(new SqlParameter("@CNC_CODE_1", cnc1));
      string cnc2 = reader["CNC_PROG2"].ToString();
      if (!string.IsNullOrEmpty(cnc2))
        cnc2 = reader["OR_ORDER_NR"].ToString() + "/" + cnc2 + ".mpr";
      cmdSql.Parameters.Add(new SqlParameter("@CNC_CODE_2", cnc2));
      cmdSql.Parameters.Add(new SqlParameter("@STK_BEMERKUNG", reader["REMARK1"].ToString()));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_KLO", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_KLU", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_KOO", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_KOU", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_KRO", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_KRU", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_KUO", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_KUU", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_ELO", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_ERO", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_ERU", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@KP_ID_ELU", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@STK_90_GRAD_DREHEN", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@CAD_UNIQUE_ID", DBNull.Value));
      cmdSql.Parameters.Add(new SqlParameter("@ZUSCHLAGS_ID", "0"));
      cmdSql.Parameters.Add(new SqlParameter("@FPROZESS_NR", "0"));
      // The demand date is always today plus one month, passed as a date-only value.
      cmdSql.Parameters.Add("@BEDARFS_TERMIN", SqlDbType.DateTime).Value = DateTime.Now.AddMonths(1).Date;
      cmdSql.Parameters.Add(new SqlParameter("@STK_ADR_ID", "0"));
    }

    /// <summary>
    /// Returns the value as dd.MM.yyyy, or today's date when the value is null or empty.
    /// Convert.ToDateTime parses with the current culture and throws FormatException on text it
    /// cannot read.
    /// </summary>
    static string GetDateFormat(string val)
    {
      DateTime dt = DateTime.Today;
      if (!string.IsNullOrEmpty(val))
      {
        dt = Convert.ToDateTime(val);
      }
      return dt.ToString("dd.MM.yyyy");
    }

    public static SqlDataReader GetDataCadAufStamm(string AUF_ID, SqlConnection conn)
    {
      SqlCommand commandRead = new SqlCommand("SELECT * FROM cad_auf_stamm WHERE AUF_ID = @AUF_ID", conn);
      commandRead.Parameters.AddWithValue("@AUF_ID", (object)AUF_ID ?? DBNull.Value);
      SqlDataReader reader = commandRead.ExecuteReader();
      if (reader.Read())
        return reader;

      string fmt = "AUF_ID = {0} does not exist!";
      fmt = string.Format(fmt, AUF_ID);
      reader.Close();
      MessageBox.Show(fmt);
      return null;
    }

    private static string SetCorner(FbDataReader reader)
    {
      return SetCorner3(reader) + "." + SetCorner2(reader) + "." + SetCorner1(reader) + "." + SetCorner4(reader);
    }

    /// <summary>
    /// Classifies corner 4 from the two adjacent edges EL and EB. The inputs are whether each edge
    /// has material (*_MAT non-empty) and its BA flag (0 or 1), combined with the corner value 0, 1
    /// or 2. Rules are tested in order from 01 to 12 and the first match wins. Corner value 2
    /// appears only in rules 05 and 11, which need material on both edges.
    /// </summary>
    private static string SetCorner4(FbDataReader reader)
    {
      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == -1)
        return "00";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 1
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString())
        && string.IsNullOrEmpty(reader["EB_MAT"].ToString()))
        return "01";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 0
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString())
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString()))
        return "02";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 1
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString())
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString()))
        return "03";

      // Example: CORNER4 0, EB_MAT set with EB_BA 0, and EL_MAT empty. Rules 01 and 03 fail on the
      // corner value and rule 02 needs EL_MAT, so the result is "04".
      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 0
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "04";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 2
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "05";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 0
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "06";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 1
        && string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "07";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 0
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "08";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 1
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "09";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 0
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "10";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 2
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "11";

      if (MtConvert.StrToInt(reader["CORNER4"].ToString()) == 1
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "12";

      return "00";
    }

    /// <summary>
    /// Classifies corner 3 from edges EB and ER, in the same first-match style. The same code
    /// number does not stand for the same condition set as in the other helpers: here "01" needs
    /// CORNER3 0 with only EB set, while SetCorner4's "01" needs corner value 1 with only EL set.
    /// </summary>
    private static string SetCorner3(FbDataReader reader)
    {
      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == -1)
        return "00";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 0
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && string.IsNullOrEmpty(reader["ER_MAT"].ToString())
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString()))
        return "01";


      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 0
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString())
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString()))
        return "02";


      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 1
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString())
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString()))
        return "03";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 1
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "04";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 2
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "05";

      // Example: CORNER3 1, EB_MAT set with EB_BA 1, and ER_MAT set with ER_BA 0. Rule 03 fails on
      // EB_BA, rule 04 also fails on EB_BA, and rule 05 needs corner value 2, so this rule returns
      // "06".
      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 1
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "06";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "07";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 0
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "08";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 1
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "09";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 1
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "10";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 2
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "11";

      if (MtConvert.StrToInt(reader["CORNER3"].ToString()) == 0
        && MtConvert.StrToInt(reader["EB_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EB_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "12";

      return "00";
    }

    /// <summary>
    /// Classifies corner 2 from edges ER and EF, following the same first-match order from 01 to 12
    /// with "00" as the fallback.
    /// </summary>
    private static string SetCorner2(FbDataReader reader)
    {
      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == -1)
        return "00";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 1
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString())
        && string.IsNullOrEmpty(reader["EF_MAT"].ToString()))
        return "01";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 0
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString())
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString()))
        return "02";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 1
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString())
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString()))
        return "03";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 0
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "04";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 2
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "05";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 0
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "06";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 1
        && string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "07";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 0
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "08";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 1
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "09";

      // Example: CORNER2 0, EF_MAT set with EF_BA 1, and ER_MAT empty. Rules 02, 06 and 08 need
      // ER_MAT and rule 04 needs EF_BA 0, so the first match is this one, "10".
      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 0
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "10";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 2
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "11";

      if (MtConvert.StrToInt(reader["CORNER2"].ToString()) == 1
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["ER_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["ER_MAT"].ToString()))
        return "12";

      return "00";
    }

    /// <summary>
    /// Classifies corner 1 from edges EL and EF, with the same rule order and "00" fallback as the
    /// other corners.
    /// </summary>
    private static string SetCorner1(FbDataReader reader)
    {
      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == -1)
        return "00";

      // This rule does not test EF_BA. A row with CORNER1 0, EL_MAT empty, EF_MAT set and EL_BA 0
      // therefore returns "01" even when EF_BA is 1, and rule 07 below is reached only when EL_BA
      // is not 0.
      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 0
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && string.IsNullOrEmpty(reader["EL_MAT"].ToString())
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString()))
        return "01";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 0
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString())
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString()))
        return "02";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 1
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString())
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString()))
        return "03";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 1
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "04";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 2
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "05";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 1
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "06";
      
      

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
      && string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "07";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 0
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "08";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 1
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "09";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 1
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "10";

      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 2
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "11";

      // Example: CORNER1 0, EF_MAT set with EF_BA 0, and EL_MAT set with EL_BA 1. Rule 02 fails on
      // EL_BA and rules 07 and 08 fail on EF_BA, so only this rule matches and the result is "12".
      if (MtConvert.StrToInt(reader["CORNER1"].ToString()) == 0
        && MtConvert.StrToInt(reader["EF_BA"].ToString()) == 0
        && !string.IsNullOrEmpty(reader["EF_MAT"].ToString())
        && MtConvert.StrToInt(reader["EL_BA"].ToString()) == 1
        && !string.IsNullOrEmpty(reader["EL_MAT"].ToString()))
        return "12";

      return "00";
    }
  //end Export
  }
//end namespace
}
