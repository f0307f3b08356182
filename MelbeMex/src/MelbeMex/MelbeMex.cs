/*
 * Reads and checks single values in a Firebird database through static helper classes, one per
 * table, plus a Company class that loads the company record and a SWIFT lookup that needs no
 * database. Most methods open their own connection from Global.DB.ConnectionString, run one query
 * and read only the first row. When nothing matches they return a default: false, an empty string,
 * 0, or 1 for drawing quantity. The exceptions are GetExistPos, which uses the caller's
 * connection, and GetDbVer, which takes any connection string so two databases can be compared. No
 * state is shared between calls, so they can be made in any order.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;


namespace MelbeMex
{
  #region Shranjuje v bazo

  /// <summary>
  /// Glava narocila
  /// </summary>
  public static class ORDERS
  {

    /// <summary>
    /// Returns true as soon as one ORDERS row has the given OR_KEY. The reader is used only to test
    /// for a row, and no column value is read.
    /// </summary>
    public static bool Exist(string orKey)
    {
      bool result = false;

      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();

        using (FbCommand selectReader = new FbCommand("SELECT OR_KEY FROM ORDERS WHERE OR_KEY = " + orKey.Quoted(), connect))
        {
          using (FbDataReader rd = selectReader.ExecuteReader())
          {
            if (rd.Read())
              result = true;
            rd.Close();
          }
        }

        connect.Dispose();
      }

      return result;
    }
    

    /// <summary>
    /// Maps an order number to its OR_KEY, or returns an empty string when no order has that
    /// number. There is no ORDER BY, so if several orders share a number, which key comes back is
    /// up to the database.
    /// </summary>
    public static string GetOrKey(string orOrderNr)
    {
      string result = string.Empty;

      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();

        using (FbCommand command = new FbCommand(" SELECT OR_KEY  FROM ORDERS "
          + " WHERE OR_ORDER_NR = " + orOrderNr.Quoted(), connect))
        {
          using (FbDataReader reader = command.ExecuteReader())
          {
            if (reader.Read())
              result = reader["OR_KEY"].ToString();
            reader.Close();
          }
        }

        connect.Dispose();
      }

      return result;
    }
  }


  /// <summary>
  /// Pozicije naroèila
  /// </summary>
  static public class ORPOSITIONS
  {

    /// <summary>
    /// A position exists only if both the order key and the position key match the same ORPOSITIONS
    /// row. The same position key under a different order gives false.
    /// </summary>
    public static bool Exist(string OP_OR_KEY, string OP_POS_KEY)
    {
      bool result = false;

      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();

        using (FbCommand selectReader = new FbCommand(
          " SELECT OP_POS_KEY "
          + " FROM ORPOSITIONS  "
          + " WHERE OP_OR_KEY = " + OP_OR_KEY.Quoted()
          + " AND "
          + "  OP_POS_KEY = " + OP_POS_KEY.Quoted()
          , connect))
        {
          using (FbDataReader rd = selectReader.ExecuteReader())
          {
            if (rd.Read())
              result = true;
            rd.Close();
          }
        }

        connect.Dispose();
      }

      return result;
    }



    /// <summary>
    /// Finds the greatest existing position key that starts with opPosKey within one order, or an
    /// empty string if there is none. It works on the caller's connection, not one of its own.
    /// </summary>
    public static string GetExistPos(string opPosKey, string opOrKey, FbConnection connect)
    {
      string result = string.Empty;

      // The connection is opened only if it is not already open, and it is never closed or
      // disposed here. The caller keeps ownership and must close it.
      if (connect.State != System.Data.ConnectionState.Open)
        connect.Open();

      using (FbCommand rezSelect = new FbCommand(
        " SELECT OP_POS_KEY " +
        " FROM ORPOSITIONS  " +
        " WHERE OP_OR_KEY = " + opOrKey.Quoted() +
        " AND OP_POS_KEY like @posKey" +
        " ORDER BY  OP_POS_KEY DESC ",
        connect))
      {
        // The trailing % makes this a prefix match, so any % or _ inside opPosKey also act as LIKE
        // wildcards. Prefix "10" matches "10", "10A" and also "100".
        rezSelect.Parameters.AddWithValue("@posKey", opPosKey + "%");

        using (FbDataReader rezRead = rezSelect.ExecuteReader())
        {
          // With descending string order, only the first row is read, so the largest key wins. For
          // keys "10", "10A" and "10B", this returns "10B".
          if (rezRead.Read())
            result = rezRead["OP_POS_KEY"].ToString();

          rezRead.Close();
        }
      }


      return result;
    }



    public static double GetQtyInDrawing(string orKey, string posKey )
    {
      // Starts at 1 so a missing position counts as one piece per drawing instead of zero.
      double qtyInDrawing = 1;

      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();

        using (FbCommand rezSelect = new FbCommand("SELECT OP_QTY_IN_DRAWING FROM ORPOSITIONS WHERE OP_OR_KEY = " + orKey.Quoted() + " AND OP_POS_KEY = " + posKey.Quoted(), connect))
        {
          using (FbDataReader rd = rezSelect.ExecuteReader())
          {
            if (rd.Read())
              qtyInDrawing = VelraLin.MtConvert.StrToFloatCC(rd["OP_QTY_IN_DRAWING"].ToString());
            rd.Close();
          }
        }

        connect.Dispose();
      }

      return qtyInDrawing;
    }
  }


      /// <summary>
      /// Seznam dodatnega materiala na naroèilu
      /// </summary>
      static public class ORELEMEXTRAMAT
      {
        /// <summary>
        /// GEN_ID with an increment of 0 reads the generator's current value without advancing it.
        /// This returns the last value handed out, not a newly reserved one.
        /// </summary>
        public static int GetLastOEEM_IDX()
        {
          int result = 0;
          string sqlCom = "SELECT GEN_ID(G$_OEEM_IDX, 0) as OEEM_IDX FROM RDB$DATABASE";

          using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
          {
          connect.Open();

            using (FbCommand reader = new FbCommand(sqlCom, connect))
            {
              using (FbDataReader rd = reader.ExecuteReader())
              {
                if (rd.Read())
                  result = rd["OEEM_IDX"].ToString().StrToInt();

                rd.Close();
              }
            }

            connect.Dispose();
          }

          return result;
        }
      }


      /// <summary>
      /// CNC parametri
      /// </summary>
      static public class ORELEMCNC
      {
        /// <summary>
        /// Uses the largest OEC_IDX stored in the table, not a generator. If the top row is
        /// deleted, the result drops.
        /// </summary>
        public static int GetLastOEC_IDX()
        {
          int result = 0;

          using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
          {
            connect.Open();

            using (FbCommand com = new FbCommand("SELECT MAX(OEC_IDX) AS OEC_IDX FROM ORELEMCNC", connect))
            {
              using (FbDataReader rd = com.ExecuteReader())
              {
                if (rd.Read())
                  result = rd["OEC_IDX"].ToString().StrToInt();
                rd.Close();
              }
            }

            connect.Dispose();
          }

          return result;
        }
      }


  /// <summary>
  /// Firma
  /// </summary>
  static public class COMPANY
  {
    // Table and column names, for SQL built from them
    public const string TableName = "COMPANY";
    public const string COMP_CURRENCY = "COMP_CURRENCY";

    /// <summary>
    /// Veljavna valuta
    /// </summary>
    public static string GetCurrency()
    {
      // Like the other COMPANY getters, this reads one column from the first COMPANY row and
      // returns an empty string when the table has no rows.
      string currency = string.Empty;
      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();
        using (FbCommand command = new FbCommand("SELECT COMP_CURRENCY FROM COMPANY ", connect))
        {
          using (FbDataReader reader = command.ExecuteReader())
          {
            if (reader.Read())
              currency = reader["COMP_CURRENCY"].ToString();
            reader.Close();
          }
        }

        connect.Dispose();
      }

      return currency;
    }

    public static string GetCountryCode()
    {
      string counryCode = string.Empty;
      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();
        using (FbCommand command = new FbCommand("SELECT COMP_COUNTRY_K FROM COMPANY ", connect))
        {
          using (FbDataReader reader = command.ExecuteReader())
          {
            if (reader.Read())
              counryCode = reader["COMP_COUNTRY_K"].ToString();
            reader.Close();
          }
        }

        connect.Dispose();
      }

      return counryCode;
    }

    /// <summary>
    /// Ime firme 
    /// </summary>
    public static string GetName()
    {
      string result = string.Empty;

      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();

        using (FbCommand command = new FbCommand("SELECT COMP_NAME1 FROM COMPANY ", connect))
        {
          using (FbDataReader reader = command.ExecuteReader())
          {
            if (reader.Read())
              result = reader["COMP_NAME1"].ToString();
            reader.Close();
          }
        }
        connect.Dispose();
      }

      return result;
    }

    /// <summary>
    /// Ime firme 
    /// </summary>
    public static string GetName3()
    {
      string result = string.Empty;
      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();
        using (FbCommand command = new FbCommand("SELECT COMP_NAME3 FROM COMPANY ", connect))
        {
          using (FbDataReader reader = command.ExecuteReader())
          {
            if (reader.Read())
              result = reader["COMP_NAME3"].ToString();
            reader.Close();
          }
        }

        connect.Dispose();
      }

      return result;
    }

    #region Verzije baze - verzije programa

    /// <summary>
    /// Outcomes are named from the side of the first connection string passed to CompareDBver.
    /// </summary>
    public enum DbVerComparison
    {
      Identical,
      LocalOlder,
      RemoteOlder
    }

    /// <summary>
    /// Takes an explicit connection string rather than the global one so CompareDBver can query two
    /// databases. Returns 0 when COMPANY has no row.
    /// </summary>
    public static int GetDbVer(string connectionString)
    {
      int result = 0;

      using (FbConnection connect = new FbConnection(connectionString))
      {
        connect.Open();
        using (FbCommand command = new FbCommand("SELECT COMP_DB_VER FROM COMPANY", connect))
        {
          using (FbDataReader reader = command.ExecuteReader())
          {
            if (reader.Read())
              result = reader["COMP_DB_VER"].ToString().StrToInt();
            reader.Close();
          }
        }

        connect.Dispose();
      }

      return result;
    }

    // Vrne ali je lokalna veèja ali manjša ali pa sta enaki
    public static DbVerComparison CompareDBver(string connectionString1, string connectionString2)
    {
      // The first connection string is treated as local and the second as remote. A local version
      // of 12 and a remote version of 15 give LocalOlder, and 15 against 15 gives Identical.
      int localVer = GetDbVer(connectionString1);
      int remoteVer = GetDbVer(connectionString2);

      if (localVer < remoteVer)
        return DbVerComparison.LocalOlder;       
      else if (localVer > remoteVer)
        return DbVerComparison.RemoteOlder;      
      else
        return DbVerComparison.Identical;
    }

    #endregion
  }

  #endregion


  #region Lastnosti polj

  /// <summary>
  /// Holds one snapshot of the company record, read in the constructor. Calling GetCompanyData
  /// again refreshes every property from the database.
  /// </summary>
  public class Company
  {
    public string Name1 { get; set; }

    public string Address { get; set; }

    public string Post { get; set; }

    public string Town { get; set; }

    public string CountryCode { get; set; }

    public string Country { get; set; }

    public string Phone1 { get; set; }

    public string Email { get; set; }

    public string IdVat { get; set; }

    public string Currency { get; set; }

    public string AccountNumber { get; set; }

    public Company()
    {
      GetCompanyData();
    }

    public void GetCompanyData()
    {
      // Errors are shown to the user and not rethrown. FbException derives from SystemException,
      // so database failures end here, and the properties keep whatever values they had before,
      // null on first load.
      try
      {
        using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
        {
          connect.Open();
          using (FbCommand readSelect = new FbCommand("SELECT * FROM COMPANY", connect))
          {
            using (FbDataReader rd = readSelect.ExecuteReader())
            {
              // If COMPANY has no rows, every property stays unchanged, which means null after
              // construction.
              if (rd.Read())
              {
                Name1 = rd["COMP_NAME1"].ToString();
                Address = rd["COMP_ADDRESS"].ToString();
                Post = rd["COMP_POST"].ToString();
                Town = rd["COMP_TOWN"].ToString();
                CountryCode = rd["COMP_COUNTRY_K"].ToString();
                Country = rd["COMP_COUNTRY"].ToString();
                Phone1 = rd["COMP_PHONE1"].ToString();
                Email = rd["COMP_EMAIL"].ToString();
                IdVat = rd["COMP_ID_VAT"].ToString();
                Currency = rd["COMP_CURRENCY"].ToString();
                AccountNumber = rd["COMP_ACCOUNT"].ToString();
              }
              rd.Close();
            }
          }

          connect.Dispose();
        }
      }
      catch (SystemException se)
      {
        MessageBoxes.ShowErrorException(se);
      }
    }
  }


  /// <summary>
  /// banke in swift izve¿e
  /// </summary>
  static public class SwiftCodes
  {
    /// <summary>
    /// When def is true, one fixed code is returned and the IBAN is ignored. Otherwise the bank is
    /// chosen from two characters of the IBAN.
    /// </summary>
    public static string GetSwiftCode(string iban, bool def)
    {
      if (def)
        return "BSLJSI2XXXX";

      if (string.IsNullOrEmpty(iban))
        return "";
        

      // Spaces and hyphens are removed before slicing so grouped IBANs work. For "SI56 0510 0801
      // 2345 678", the compact form is "SI56051008012345678", and characters 4–5 are "05".
      iban = iban.Replace(" ", "").Replace("-", "");
      // At least six characters are needed, or Substring(4, 2) would throw.
      if (iban.Length < 6)
        return "";
      string bank = iban.Substring(4, 2);

      if (bank == "05")
        return "ABANSI2XXXX";
      if (bank == "33")
        return "HAABSI22XXX";
      if (bank == "10")
        return "BAKOSI2XXXX";
      if (bank == "01")
        return "BSLJSI2XXXX";
      if (bank == "34")
        return "KSPKSI22XXX";
      if (bank == "35")
        return "BFKKSI22XXX";
      if (bank == "61")
        return "HDELSI22XXX";
      if (bank == "19")
        return "SZKBSI2XXXX";
      if (bank == "07")
        return "GORESI2XXXX";
      if (bank == "60")
        return "HLONSI22XXX";
      if (bank == "04")
        return "KBMASI2XXXX";
      if (bank == "02")
        return "LJBASI2XXXX";
      if (bank == "64")
        return "HKVISI22XXX";
      if (bank == "30")
        return "SABRSI2XXXX";
      if (bank == "03")
        return "SKBASI2XXXX";
      if (bank == "29")
        return "BACXSI22XXX";
            
      // Unknown bank digits return the same empty string as empty or too-short input, so callers
      // cannot tell these cases apart.
      return "";
    }
  }
  
  /// /// <summary>
  /// Materiali na voljo za tovarno
  /// </summary>
  static public class MATERIALDOCLINE
  {
    public const string MDL_ID = "MDL_ID";

    /// <summary>
    /// Looks up the document that lists a material and reports its type and key through the ref
    /// arguments. Those arguments are written only when the document row is found.
    /// </summary>
    public static bool MaterialExists
      (string matKey, ref string mdType, ref string mdKey)
    {
      bool result = false;
      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();

        FbCommand com = new FbCommand("SELECT MDL_MD_ID FROM MATERIALDOCLINE WHERE MDL_MAT_KEY = " + matKey.Quoted(), connect);
        FbDataReader reader = com.ExecuteReader();
        FbDataReader readerMD = null;
        // Only the first MATERIALDOCLINE row is checked, and a document ID that converts to 0
        // counts as not found. The result is true once a non-zero ID is seen, even if no
        // MATERIALDOC row matches it.
        if (reader.Read() && reader["MDL_MD_ID"].ToString().StrToInt() != 0)
        {
          result = true;
          com = new FbCommand(" SELECT MD_KEY, MD_TYPE FROM MATERIALDOC "
           + " WHERE MD_ID = " + reader["MDL_MD_ID"].ToString().StrToInt(), connect);
          readerMD = com.ExecuteReader();
          if (readerMD.Read())
          {
            // Only types "0", "1" and "3" are mapped. Any other type, 2 included, leaves the
            // caller's mdType as it was.
            if (readerMD["MD_TYPE"].ToString() == Convert.ToString(0))
              mdType = CalcuateStockOnDay.InitState;
            else if (readerMD["MD_TYPE"].ToString() == Convert.ToString(1))
              mdType = CalcuateStockOnDay.Acceptance;
            else if (readerMD["MD_TYPE"].ToString() == Convert.ToString(3))
              mdType = CalcuateStockOnDay.Debiting;
            // mdKey is set whenever the document row exists, whatever its type.
            mdKey = readerMD["MD_KEY"].ToString();
          }
          if (readerMD != null)
            readerMD.Close();
        }
        if (reader != null)
          reader.Close();

        if (com != null)
          com.Dispose();

        connect.Dispose();
      }

      return result;
    }
  }

  /// /// <summary>
  /// Materiali - konèni izdelki
  /// </summary>
  static public class MATCONTI
  {
    /// <summary>
    /// Collects descriptions of the materials linked to matKey through MC_MAT_KC and returns true
    /// if at least one was found. Entries are appended, and the list is never cleared.
    /// </summary>
    public static bool MaterialExists(string matKey, ref System.Collections.Generic.List<string> materialList)
    {
      bool result = false;
      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString)){

        // These two blank lines are added before the connection opens, so they are in the list
        // even when the query fails or finds nothing.
        materialList.Add(Environment.NewLine);
        materialList.Add(Environment.NewLine);

        connect.Open();

        using (FbCommand reader = new FbCommand(
          "SELECT MC_MAT_KEY FROM MATCONTI WHERE MC_MAT_KC = " + matKey.Quoted(), connect))
        {
          using (FbDataReader rd = reader.ExecuteReader())
          {
            while (rd.Read())
            {
              // The open connection is passed on so each description is read on it while this
              // reader is still active. Each entry ends with a newline.
              materialList.Add(MaterialHelper.GetMatDescWithKey(
                rd["MC_MAT_KEY"].ToString(), connect) + Environment.NewLine);
              result = true;
            }

            // A closing blank line is added even with no matches, so an empty result still adds
            // three newline entries.
            materialList.Add(Environment.NewLine);

            rd.Close();
          }
        }

        connect.Dispose();
      }

      return result;
    }

    public static int Count()
    {
      return Data.Count("MATCONTI", null, null, null);
    }

    /// <summary>
    /// Returns the generator's current value plus one, without advancing the generator. A generator
    /// standing at 41 gives 42.
    /// </summary>
    public static int GetLastMC_IDX()
    {
      int result = 0;

      using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
      {
        connect.Open();

        using (FbCommand com = new FbCommand("SELECT GEN_ID(G$_MATCONTI_MC_IDX, 0) as MC_IDX FROM RDB$DATABASE", connect))
        {
          using (FbDataReader rd = com.ExecuteReader())
          {
            if (rd.Read())
              result = rd["MC_IDX"].ToString().StrToInt();
            rd.Close();
          }
        }

        connect.Dispose();
      }
      return result + 1;
    }
  }

  #endregion
}
