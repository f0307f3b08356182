/*
 * Reads lookup rows from the MELUSIFRANT table into two-column DataTables (Value, Text) for pick
 * lists. Rows are chosen by an MSF_TYPE code built from the article type and the lookup type. The
 * returned rows are limited to those whose price column for the given customer price index is not
 * negative. Load returns one lookup type directly. LoadFilter first reads a stored key list from
 * the selected row of another type, then returns only the rows of the requested type named in that
 * list. Both methods open a new connection for each query and, on a SystemException, show the
 * error and return whatever table they had built so far.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public static class Sifrant
    {
        /// <summary>
        /// Vrne DataTable sifranta za izbrani msf_type in customerCena
        /// </summary>
        /// <param name="norma">1 = samo standardne mere (za filter), sicer mere brez standardnih</param>
        public static DataTable Load(ArtikelTypes artikelType, MsfTypes msfType, int customerCenaSif, int? norma = null)
        {
            // Load builds the table for one lookup type. Value holds MSF_KEY for most types, but
            // for Sirina, Visina and DebelinaGlobina it holds MSF_DESC, so for these types the
            // selected value is the description itself.
            DataTable dataTable = new DataTable();
            DataRow dataRow;
            int msfTypeSif;
            string whereAdd;
            string M_31_1;
            string m_31_2;

            try
            {
                // Only DebelinaGlobina gets a string Value column. The read loop still stores
                // MSF_DESC text for Sirina and Visina, and the DataTable converts it into the int
                // column.
                if (msfType == MsfTypes.DebelinaGlobina)
                {
                    dataTable.Columns.Add(new DataColumn("Value", typeof(string)));
                }
                else
                {
                    dataTable.Columns.Add(new DataColumn("Value", typeof(int)));
                }
                dataTable.Columns.Add(new DataColumn("Text", typeof(string)));

                // The type code packs both enums into one number: an article type value of 1 and a
                // lookup type value of 3 give 1 * 100 + 3 = 103.
                msfTypeSif = (int)artikelType * 100 + (int)msfType;

                // The price column is picked by name from customerCenaSif, so 2 selects MSF_CENA2.
                // Rows whose value in that column is negative are left out.
                whereAdd = " WHERE MSF_TYPE = " + msfTypeSif + " AND MSF_CENA" + customerCenaSif + " >= 0 ";


                // For Sirina and Visina the default filter is replaced. With norma equal to 1 only
                // the listed MSF_DESC values are returned; with norma null or any other value
                // exactly those values are excluded, so the two calls split the rows into disjoint
                // sets.
                if (msfType == MsfTypes.Sirina)
                {
                    M_31_1 = "610, 735, 860, 985";
                    if (norma == 1 && norma != null) //za filter
                        whereAdd = " WHERE MSF_TYPE = " + msfTypeSif + " AND MSF_DESC IN (" + M_31_1 + ") AND MSF_CENA" + customerCenaSif + " >= 0 ";
                    else
                        whereAdd = " WHERE MSF_TYPE = " + msfTypeSif + " AND MSF_DESC NOT IN (" + M_31_1 + ") AND MSF_CENA" + customerCenaSif + " >= 0 ";
                }
                if (msfType == MsfTypes.Visina)
                {
                    m_31_2 = "1985, 2110";
                    if (norma == 1 && norma != null) //za filter
                        whereAdd = " WHERE MSF_TYPE = " + msfTypeSif + " AND MSF_DESC IN (" + m_31_2 + ") AND MSF_CENA" + customerCenaSif + " >= 0 ";
                    else
                        whereAdd = " WHERE MSF_TYPE = " + msfTypeSif + " AND MSF_DESC NOT IN (" + m_31_2 + ") AND MSF_CENA" + customerCenaSif + " >= 0 ";
                }

                using (var connect = new FbConnection(MelbeMex.Global.DB.ConnectionString))
                {
                    connect.Open();
                    // Rows come back ordered by MSF_KEY, which fixes the order of the pick list.
                    using (var command = new FbCommand(" SELECT MSF_KEY, MSF_DESC " +
                                                       " FROM MELUSIFRANT " + whereAdd +
                                                       " ORDER BY MSF_KEY ", connect))
                    {

                        using (FbDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                dataRow = dataTable.NewRow();
                                if (msfType == MsfTypes.Visina || msfType == MsfTypes.Sirina || msfType == MsfTypes.DebelinaGlobina)
                                {
                                    dataRow["Value"] = reader["MSF_DESC"].ToString();
                                }
                                else
                                {
                                    dataRow["Value"] = VelraLin.MtConvert.StrToInt(reader["MSF_KEY"].ToString());
                                }
                                dataRow["Text"] = reader["MSF_DESC"].ToString();
                                dataTable.Rows.Add(dataRow);
                            }
                            reader.Close();
                        }
                    }
                    connect.Dispose();
                } //using connection

            }
            catch (SystemException ex)
            {
                // The error is shown to the user and not rethrown, so the caller gets the rows
                // read before the failure, possibly none.
                MessageBoxes.ShowErrorException(ex);
            }
            return dataTable;
        }

        public static DataTable LoadFilter(ArtikelTypes artikelType, MsfTypes msfType, MsfTypes msfSubType, string msfTypeValue, int customerCenaSif)
        {
            // LoadFilter returns the rows of msfType that the currently selected value of
            // msfSubType allows. The selected msfSubType row holds a key list in a per-type
            // column, and that list limits which msfType rows are returned.
            DataTable dataTable = new DataTable();
            string whatField;
            DataRow dataRow;
            int msfTypeSubSif;
            string msfList;
            int msfTypeSif;
            try
            {
                whatField = "";
                // Each filterable lookup type has its own column holding its allowed keys. A type
                // without a column shows a message and returns a table with no columns at all,
                // because the columns are added only after this switch.
                switch (msfType)
                {
                    case MsfTypes.Les:
                        whatField = "MSF_FLES";
                        break;
                    case MsfTypes.Tip:
                        whatField = "MSF_FTIP";
                        break;
                    case MsfTypes.Odpiranje:
                        whatField = "MSF_FODPIRANJE";
                        break;
                    case MsfTypes.Model:
                        whatField = "MSF_FMODEL";
                        break;
                    case MsfTypes.Krtaceno:
                        whatField = "MSF_FKRTACENO";
                        break;
                    case MsfTypes.Luzenje:
                        whatField = "MSF_FLUZENJE";
                        break;
                    case MsfTypes.Povrsinska:
                        whatField = "MSF_FPOVRSINSKA";
                        break;
                    case MsfTypes.Letve:
                        whatField = "MSF_FLETVE";
                        break;
                    case MsfTypes.Rezkanje:
                        whatField = "MSF_FREZKANJE";
                        break;
                    case MsfTypes.ZunProfil:
                        whatField = "MSF_FZUNPROF";
                        break;
                    case MsfTypes.KljucavPrijemnik:
                        whatField = "MSF_FKLJUCAV";
                        break;
                    case MsfTypes.Nasadila:
                        whatField = "MSF_FNASADILA";
                        break;
                    case MsfTypes.Steklo:
                        whatField = "MSF_FSTEKLO";
                        break;
                    case MsfTypes.TalnoZapiraloTesnilo:
                        whatField = "MSF_FTESNILO";
                        break;
                    case MsfTypes.KriziObNadsvetlobe:
                        whatField = "MSF_FKRIZI";
                        break;
                    case MsfTypes.Profil:
                        whatField = "MSF_FPROFIL";
                        break;
                    default:
                        MessageBox.Show("Filter Type ni definiran!");
                        return dataTable;
                }
                dataTable.Columns.Add(new DataColumn("Value", typeof(int)));
                dataTable.Columns.Add(new DataColumn("Text", typeof(string)));

                // The sub-type code is built the same way as in Load, but from msfSubType instead
                // of msfType.
                msfTypeSubSif = (int)artikelType * 100 + (int)msfSubType;

                msfList = string.Empty;

                // With no selected value there is nothing to filter by, so the empty two-column
                // table is returned without touching the database.
                if (string.IsNullOrEmpty(msfTypeValue))
                {
                    return dataTable;
                }

                using (FbConnection conn = new FbConnection(MelbeMex.Global.DB.ConnectionString))
                {
                    conn.Open();
                    using (FbCommand command = new FbCommand(" SELECT " + whatField +
                                                             " FROM MELUSIFRANT " +
                                                             " WHERE MSF_TYPE = " + msfTypeSubSif + " AND MSF_KEY IN (@msfTypeValue) " +
                                                             " ORDER BY MSF_KEY ", conn))
                    {
                        // msfTypeValue is passed as a command parameter rather than pasted into
                        // the SQL text.
                        command.Parameters.AddWithValue("@msfTypeValue", msfTypeValue);

                        using (FbDataReader reader = command.ExecuteReader())
                        {
                            // Only the first matching row is read, and its filter column supplies
                            // the key list.
                            if (reader.Read())
                            {
                                msfList = reader[0].ToString();
                            }

                            reader.Close();
                        }
                    }
                    conn.Dispose();
                } //using connection

                // An empty or NULL filter column means no rows are allowed, so the table stays
                // empty. NULL reads as an empty string through ToString.
                if (string.IsNullOrEmpty(msfList))
                {
                    return dataTable;
                }

                msfTypeSif = (int)artikelType * 100 + (int)msfType;

                using (FbConnection conn = new FbConnection(MelbeMex.Global.DB.ConnectionString))
                {
                    conn.Open();

                    // The key list is inserted as-is inside IN (...). A stored value such as 3,5,7
                    // returns the msfType rows with keys 3, 5 and 7, still limited by the
                    // customer's price column.
                    using (FbCommand command = new FbCommand(" SELECT MSF_KEY, MSF_DESC " +
                                                             " FROM MELUSIFRANT " +
                                                             " WHERE MSF_TYPE = " + msfTypeSif + " AND MSF_KEY IN (" + msfList + ") " +
                                                             " AND MSF_CENA" + customerCenaSif + " >= 0 " +
                                                             " ORDER BY MSF_KEY ", conn))
                    {
                        

                        using (FbDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                dataRow = dataTable.NewRow();
                                // Here Value is always the numeric MSF_KEY, unlike Load for the
                                // dimension types.
                                dataRow["Value"] = VelraLin.MtConvert.StrToInt(reader["MSF_KEY"].ToString());
                                dataRow["Text"] = reader["MSF_DESC"].ToString();
                                dataTable.Rows.Add(dataRow);
                            }
                            reader.Close();
                        }
                    }
                    conn.Dispose();
                } //using connection
            }
            catch (SystemException ex)
            {
                // Errors are shown and swallowed the same way as in Load, leaving any rows already
                // added.
                MessageBoxes.ShowErrorException(ex);
            }

            return dataTable;
        }
    }
}
