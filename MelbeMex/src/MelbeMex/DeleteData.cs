/*
 * Clears user data from the Firebird database one table at a time, asking the user about each
 * table first. A catalog query lists every user table that is not in the exclusion list. While
 * that query's reader is still open, each table the user confirms is emptied through
 * SqlFunc.ExecuteCmdSql, and the generators tied to certain tables are set back to zero. A final
 * prompt can also reset six numbering keys in SETTINGS to 1. Firebird errors are shown in a
 * message box, and the reader and connection are released in every case.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public static class DeleteData
    {
        //Delete data in all tables except:
        //Company, Login, ListElements,ListTimes,Numbers, Settings
        public static void Delete()
        {
            FbConnection connect = new FbConnection(MelbeMex.Global.DB.ConnectionString);
            // Declared outside the try so that finally can close it; it stays null if Open or
            // ExecuteReader throws, which is why finally checks it.
            FbDataReader reader = null;
            //tables that will not be deleted
            string Table = "'COMPANY','LOGIN', 'LISTELEMENTS', 'LISTTIMES', 'NUMBERS', 'SETTINGS'";
            // This string starts with ", " so that, appended to Table, it continues the same
            // quoted list: "...'SETTINGS'" + ", 'CUSTCONTACTS', ..." gives "...'SETTINGS',
            // 'CUSTCONTACTS', ...". Tables named in either string are left out of the listing and
            // are never offered for deletion.
            string tableDB = ", 'CUSTCONTACTS', 'ELEMCNC', 'ELEMEXTRAMAT', 'MATCONTI', 'MATERIALDOCLINE',  'MATHOLES', 'MATKEY', 'MATKTMKM3', 'MATORDERDET', 'MATSTOCK', 'MATSUPP', 'MELUDN', 'MELUODPREMA',  'ORELEMCNC', 'ORELEMENTS', 'ORELEMEXTRAMAT', 'ORMATERIALS', 'ORPOSITIONS',  'ORPOSMAT', 'SCHDETAIL', 'TICOACT', 'WORKERSSCHEDULES'";
            string tableDefault = Table + tableDB;

            try
            {
                connect.Open();
                // rdb$view_blr is null leaves out views, and a system flag of null or 0 leaves out
                // Firebird's own system tables, so only user tables remain; ORDER BY fixes the
                // order in which the prompts appear.
                FbCommand cmd = new FbCommand(" select rdb$relation_name as tables "
                       + " from rdb$relations "
                       + "where rdb$view_blr is null "
                       + " and(rdb$system_flag is null or rdb$system_flag = 0)"
                       + " and  rdb$relation_name "
                       + "NOT IN (" + tableDefault + ") " +
                       " ORDER BY rdb$relation_name", connect);

                reader = cmd.ExecuteReader();

                // Each row read is one table and one prompt; answering No leaves that table
                // unchanged and moves on to the next.
                while (reader.Read())
                {
                    DialogResult result = MessageBoxes.ShowYesNo("Izbrišem zapise v tabeli: " + reader["tables"].ToString().Trim(), false);
                    if (result == DialogResult.Yes)
                    {
                        // rdb$relation_name is a fixed-length CHAR padded with spaces, so Trim is
                        // needed for the equality checks below and for the DELETE statement text.
                        string table = reader["tables"].ToString().Trim();
                        // Every branch deletes all rows; the branches differ only in which
                        // generators they reset, so a table that reaches the final else keeps its
                        // generators at their current values.
                        if (table == "CUSTOMERS")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("G$_CUCO_ID");
                        }
                        else if (table == "ELEMENTS")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("ELEMENTS_EL_ID_GEN");
                            SetGenerator("G$_EC_IDX");
                            SetGenerator("G$_EEM_IDX");
                        }
                        else if (table == "MATART")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("G$_MA_ID");
                        }
                        else if (table == "ELEMART")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("G$_EA_ID");
                        }
                        else if (table == "MATERIALS")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("MATERIALS_MAT_ID_GEN");
                            SetGenerator("G$_MK3_ID");
                            SetGenerator("G$_MST_ID");
                            SetGenerator("G$_MS_ID");
                        }
                        else if (table == "MATERIALDOC")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("MATERIALDOC_MD_ID_GEN");
                            SetGenerator("MATERIALDOCLINE_MDL_ID_GEN");
                        }
                        else if (table == "MATORDER")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("MATORDER_ID_GEN");
                            SetGenerator("MATORDERDET_ID_GEN");
                        }
                        else if (table == "ORDERS")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("G$_MOD_IDX");
                            SetGenerator("G$_OEC_IDX");
                            SetGenerator("G$_OEEM_IDX");
                        }
                        else if (table == "MELUSIFRANT")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("G$_MSF_IDX");
                        }
                        else if (table == "MELUZN")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("G$_MZN_IDX");
                        }
                        else if (table == "TIMES")
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                            SetGenerator("G$_T_IDX");
                        }
                        else
                        {
                            SqlFunc.ExecuteCmdSql("DELETE FROM " + table);
                        }
                    }
                }
                // Asked once, after all tables, whatever the earlier answers were; Yes sets
                // SET_VAL to 1 for exactly these six keys and leaves every other SETTINGS row as
                // it is.
                DialogResult usr = MessageBoxes.ShowYesNo("Resetiram št. dokumentov v tabeli SETTINGS?", false);
                if (usr == DialogResult.Yes)
                {
                    SqlFunc.ExecuteCmdSql("UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'OrdNextOfferNr'");
                    SqlFunc.ExecuteCmdSql("UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'OrdNextOrderNr'");
                    SqlFunc.ExecuteCmdSql("UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'MatOrderNextNr'");
                    SqlFunc.ExecuteCmdSql("UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'MatCommZacetnoStanjeNextNr'");
                    SqlFunc.ExecuteCmdSql("UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'MatCommPrevzemnicaNextNr'");
                    SqlFunc.ExecuteCmdSql("UPDATE SETTINGS SET SET_VAL = 1 WHERE SET_KEY = 'MatCommRazknjizbaNextNr'");
                }
            }
            catch (FbException Ex)
            {
                // Only FbException is caught; any other exception propagates, after finally has
                // run.
                MessageBoxes.ShowErrorException(Ex);
            }
            finally
            {
                // The reader is closed before the connection that produced it is disposed.
                if (reader != null)
                    reader.Close();
                connect.Dispose();
            }
        }

        private static void SetGenerator(string GeneratorName)
        {
            // SET GENERATOR ... TO 0 makes the next GEN_ID(name, 1) return 1; the name goes into
            // the statement text unchanged, so it must match an existing generator.
            SqlFunc.ExecuteCmdSql("SET GENERATOR " + GeneratorName + " TO 0;");
        }
    }
}
