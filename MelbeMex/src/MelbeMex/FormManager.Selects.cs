/*
 * Fills the dgvRemote grid with rows from one of many Firebird tables, chosen by a ManagerTypes
 * value, and builds the SQL for each table. LoadRightData clears the grid and then, for the chosen
 * type, calls a SetColumnFor* method to add the grid columns and the matching DataTable columns.
 * It then calls a Select* method that returns the statement and an array whose length is the
 * number of selected columns. The reader loop copies that many columns into each DataRow, and
 * picture blobs are replaced by PNG thumbnails after binding. The materials search turns spaces
 * into AND and '+' into OR through SplitSpace and SplitPlus, which build their text in the shared
 * static Filter.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using MelbeMex;
using VelraLin.LanguageSupport;


namespace MelbeMex
{
    public partial class FormManager : Form
    {
        /// <summary>
        /// Loads the right-hand grid for one table type. The grid is rebuilt from scratch on every
        /// call, and the rows go into a fresh DataTable that is bound at the end. filter narrows
        /// the rows by a LIKE match, sender picks the searched description column for materials and
        /// elements, and matLevelAband adds the abandoned-level condition for materials. With
        /// ShowUnexist, the listed types show only rows whose key is not in dictionary. Any
        /// SystemException along the way is shown in a message box and leaves the grid without a
        /// new DataSource.
        /// </summary>
        private void LoadRightData(ManagerTypes managerType, string filter = null, bool ShowUnexist = false, object sender = null, bool matLevelAband = false)
        {
            try
            {
                // The wait cursor is set inside the try, so the finally block resets it even when
                // this method returns early or throws.
                Cursor.Current = Cursors.WaitCursor;
                // Clearing happens before the connection check, so a closed connection leaves an
                // empty grid rather than the previous table's columns. It also lets the
                // SetColumnFor* methods address their new columns as 0, 1 and 2.
                dgvRemote.Columns.Clear();
                // RightConnect is used only as a gate here; the rows are read through a separate
                // connection opened further down.
                if (RightConnect.State != ConnectionState.Open)
                {
                    return;
                }
                if (filter != null)
                {
                    // Doubling each single quote keeps a quote typed in the filter from ending the
                    // SQL string literal that every Select* method wraps the filter in. This must
                    // run before the switch, because those methods paste the filter text straight
                    // into the statement.
                    filter = filter.Replace("'", "''");
                }
                // Both values are filled by the Select* method in the switch. arr's length, not
                // the DataTable, decides how many reader columns the loop copies.
                string[] arr = null;                
                string select = string.Empty;
                // A new table on each call, so rows from an earlier load never mix with this one;
                // SetColumnFor* gives it its schema before any row is read.
                DataTable dt = new DataTable();

                // Each case calls SetColumnFor* before Select*, so the DataTable has its columns
                // before rows are created for it, and both methods must name the same columns in
                // the same order.
                switch (managerType)
                {
                    case ManagerTypes.Materials:
                        SetColumnForMaterials(dgvRemote, dt);
                        // Only materials pass sender and matLevelAband on, so the search field
                        // choice and the abandoned-level condition apply to this type alone.
                        SelectForMaterials(filter, out arr, out select, sender, matLevelAband);
                        break;
                    case ManagerTypes.Elements:
                        SetColumnForElements(dgvRemote, dt);
                        SelectForElements(filter, out arr, out select, sender);
                        break;
                    case ManagerTypes.UserParameters:
                        SetColumnForUserParameters(dgvRemote, dt);
                        SelectForUserParameters(filter, out arr, out select);
                        break;
                    case ManagerTypes.PostCodes:
                        SetColumnForPostCodes(dgvRemote, dt);
                        SelectForPostCodes(filter, out arr, out select);
                        break;
                    case ManagerTypes.CountryCodes:
                        SetColumnForCountryCodes(dgvRemote, dt);
                        SelectForCountryCodes(filter, out arr, out select);
                        break;
                    case ManagerTypes.Costs:
                        SetColumnForCosts(dgvRemote, dt);
                        SelectForCosts(filter, out arr, out select);
                        break;
                    case ManagerTypes.Units:
                        SetColumnForUnits(dgvRemote, dt);
                        SelectForUnits(filter, out arr, out select);
                        break;
                    case ManagerTypes.Currencies:
                        SetColumnForCurrencies(dgvRemote, dt);
                        SelectForCurrencies(filter, out arr, out select);
                        break;
                    case ManagerTypes.Workers:
                        SetColumnForWorkers(dgvRemote, dt);
                        SelectForWorkers(filter, out arr, out select);
                        break;
                    case ManagerTypes.Customers:
                        SetColumnForCustomers(dgvRemote, dt);
                        SelectForCustomers(filter, out arr, out select);
                        break;
                    case ManagerTypes.Suppliers:
                        SetColumnForSuppliers(dgvRemote, dt);
                        SelectForSuppliers(filter, out arr, out select);
                        break;
                    case ManagerTypes.Activities:
                        SetColumnForActivities(dgvRemote, dt);
                        SelectForActivities(filter, out arr, out select);
                        break;
                    case ManagerTypes.Orders:
                        SetColumnForOrders(dgvRemote, dt);
                        SelectForOrders(filter, out arr, out select);
                        break;
                    case ManagerTypes.Projects:
                        SetColumnForProjects(dgvRemote, dt);
                        SelectForProjects(filter, out arr, out select);
                        break;
                    case ManagerTypes.Images:
                        SetColumnForImages(dgvRemote, dt);
                        SelectForImages(filter, out arr, out select);
                        break;
                    case ManagerTypes.Templates:
                        SetColumnForTemplates(dgvRemote, dt);
                        SelectForTemplates(filter, out arr, out select);
                        break;
                    case ManagerTypes.MatArts:
                        SetColumnForMatArts(dgvRemote, dt);
                        SelectForForMatArt(filter, out arr, out select);
                        break;
                }
                // When missing materials are requested, this replaces whatever Select statement
                // was built from the filter. The filter and matLevelAband are then ignored, and
                // only rows with MAT_LEVEL_ABAND = 0 are read.
                if (ShowUnexist && managerType == ManagerTypes.Materials)
                {
                    select = " SELECT MAT_KEY, MAT_DESC, MAT_DESC2 FROM MATERIALS WHERE MAT_LEVEL_ABAND = 0 ORDER BY MAT_KEY ";
                }
                // The command is created with its text only; its connection is set below.
                using (FbCommand cmd = new FbCommand(select))
                {
                    // The query runs on a new connection built from the connection text boxes.
                    // RightConnect only decides whether to load at all. A port text that is not a
                    // number makes Convert.ToInt32 throw a FormatException, which the
                    // SystemException handler below shows to the user.
                    FbConnection fbConnect = new FbConnection();
                    // The combo box's SelectedIndex is cast directly to FbServerType, so the order
                    // of the combo items must match the enum's values.
                    fbConnect.ConnectionString = Global.DB.GetConnectionString(textDatasource.Text, textDatabase.Text, Convert.ToInt32(textPort.Text), (FbServerType)cmbServerType.SelectedIndex);
                    cmd.Connection = fbConnect;
                    // The connection opens here, after the statement is final. A database or
                    // network error thrown here is handled by the catch block below.
                    cmd.Connection.Open();
                    // The reader yields columns in the order of the select list, which is the
                    // order in which the cells are filled by index below.
                    using (FbDataReader _dr = cmd.ExecuteReader())
                    {
                        while (_dr.Read())
                        {
                            // NewRow only creates a row with dt's schema; the row joins the table
                            // at Rows.Add, so a skipped key never adds a blank row.
                            DataRow dr = dt.NewRow();
                            // Only these types honour ShowUnexist. For every other type, each row
                            // read is added without checking the dictionary.
                            if (managerType == ManagerTypes.Materials || managerType == ManagerTypes.Elements ||
                                managerType == ManagerTypes.Units || managerType == ManagerTypes.Projects || managerType == ManagerTypes.UserParameters)
                            {
                                if (ShowUnexist)
                                {
                                    // Rows whose key is already in the dictionary are skipped, so
                                    // the grid lists only keys the dictionary lacks.
                                    if (!dictionary.ContainsKey(_dr[0].ToString()))
                                    {
                                        // The length of arr, set by the Select* method, decides
                                        // how many reader columns are copied. It must equal the
                                        // number of columns in the select and the number of
                                        // DataColumns created by the matching SetColumnFor*
                                        // method, or indexing goes out of range.
                                        arr[0] = _dr[0].ToString();
                                        dr[0] = _dr[0].ToString();
                                        if (arr.Length > 1)
                                        {
                                            if (managerType == ManagerTypes.Images)
                                            {
                                                // A database null gives an empty string through
                                                // ToString, so the cast is skipped and the cell
                                                // stays null. The thumbnail step later treats that
                                                // cell as having no picture.
                                                if (!string.IsNullOrEmpty(_dr[1].ToString()))
                                                {
                                                    arr[1] = _dr[1].ToString();
                                                    dr[1] = (byte[])_dr[1];
                                                }
                                            }
                                            else
                                            {
                                                // Text columns are copied as strings to match the
                                                // string DataColumns.
                                                arr[1] = _dr[1].ToString();
                                                dr[1] = _dr[1].ToString();
                                            }
                                        }
                                        if (arr.Length > 2)
                                        {
                                            // For UserParameters, column 2 holds picture bytes and
                                            // the DataColumn is typed byte[]. A database null
                                            // turns into an empty string through ToString, so the
                                            // cast is skipped and the cell stays null.
                                            if (managerType == ManagerTypes.UserParameters)
                                            {
                                                if (!string.IsNullOrEmpty(_dr[2].ToString()))
                                                {
                                                    dr[2] = (byte[])_dr[2];
                                                }
                                            }
                                            else
                                            {
                                                // All other types store column 2 as text, matching
                                                // the string DataColumns.
                                                dr[2] = _dr[2].ToString();
                                            }
                                        }
                                        if (arr.Length > 3)
                                        {
                                            arr[3] = _dr[3].ToString();
                                            dr[3] = _dr[3].ToString();
                                        }
                                        if (arr.Length > 4)
                                        {
                                            arr[4] = _dr[4].ToString();
                                            dr[4] = _dr[4].ToString();
                                        }
                                        dt.Rows.Add(dr);
                                    }
                                }
                                else
                                {
                                    // Without ShowUnexist, the same column copying runs for every
                                    // row read, with no dictionary check.
                                    arr[0] = _dr[0].ToString();
                                    dr[0] = _dr[0].ToString();
                                    if (arr.Length > 1)
                                    {
                                        if (managerType == ManagerTypes.Images)
                                        {
                                            if (!string.IsNullOrEmpty(_dr[1].ToString()))
                                            {
                                                arr[1] = _dr[1].ToString();
                                                dr[1] = (byte[])_dr[1];
                                            }
                                        }
                                        else
                                        {
                                            arr[1] = _dr[1].ToString();
                                            dr[1] = _dr[1].ToString();
                                        }
                                    }
                                    if (arr.Length > 2)
                                    {
                                        if (managerType == ManagerTypes.UserParameters)
                                        {
                                            if (!string.IsNullOrEmpty(_dr[2].ToString()))
                                            {
                                                dr[2] = (byte[])_dr[2];
                                            }
                                        }
                                        else
                                        {
                                            dr[2] = _dr[2].ToString();
                                        }
                                    }
                                    if (arr.Length > 3)
                                    {
                                        arr[3] = _dr[3].ToString();
                                        dr[3] = _dr[3].ToString();
                                    }
                                    if (arr.Length > 4)
                                    {
                                        arr[4] = _dr[4].ToString();
                                        dr[4] = _dr[4].ToString();
                                    }
                                    dt.Rows.Add(dr);
                                }
                            }
                            else
                            {
                                // Types outside the ShowUnexist list copy their columns in the
                                // same way. For Images, column 1 is the picture blob, and the
                                // other columns are copied as text.
                                arr[0] = _dr[0].ToString();
                                dr[0] = _dr[0].ToString();
                                if (arr.Length > 1)
                                {
                                    if (managerType == ManagerTypes.Images)
                                    {
                                        // A null blob keeps the cell null, so no image is built
                                        // for that row later.
                                        if (!string.IsNullOrEmpty(_dr[1].ToString()))
                                        {
                                            arr[1] = _dr[1].ToString();
                                            dr[1] = (byte[])_dr[1];
                                        }
                                    }
                                    else
                                    {
                                        arr[1] = _dr[1].ToString();
                                        dr[1] = _dr[1].ToString();
                                    }
                                }
                                if (arr.Length > 2)
                                {
                                    if (managerType == ManagerTypes.UserParameters)
                                    {
                                        if (!string.IsNullOrEmpty(_dr[2].ToString()))
                                        {
                                            dr[2] = (byte[])_dr[2];
                                        }
                                    }
                                    else
                                    {
                                        dr[2] = _dr[2].ToString();
                                    }
                                }
                                // Only SelectForOrders and SelectForForMatArt size arr to 4, so
                                // only orders and MatArt rows read column 3 here.
                                if (arr.Length > 3)
                                {
                                    arr[3] = _dr[3].ToString();
                                    dr[3] = _dr[3].ToString();
                                }
                                if (arr.Length > 4)
                                {
                                    arr[4] = _dr[4].ToString();
                                    dr[4] = _dr[4].ToString();
                                }
                                dt.Rows.Add(dr);
                            }
                        }
                        // The reader is closed before the connection is disposed below.
                        _dr.Close();
                    }
                    // The using block disposes only the command, so the connection made above is
                    // released here. That happens only when the loop finishes without throwing.
                    cmd.Connection.Dispose();
                    // Auto generation is off so that only the columns added by SetColumnFor*
                    // appear, each bound through its DataPropertyName.
                    dgvRemote.AutoGenerateColumns = false;
                    // Binding happens after all rows are added, so the grid builds its rows once
                    // from the finished table.
                    dgvRemote.DataSource = dt;

                    #region Attach image toimage cells

                    // Only these two types have a picture column. The column name must match the
                    // Name given to it in SetColumnForImages or SetColumnForUserParameters.
                    if (managerType == ManagerTypes.Images || managerType == ManagerTypes.UserParameters)
                    {
                        // The cell name picks the picture column for the two types that have one.
                        var column = "";
                        if (managerType == ManagerTypes.Images)
                        {
                            column = "IMG_BLOB";
                        }
                        else if (managerType == ManagerTypes.UserParameters)
                        {
                            column = "UP_PICTURE";
                        }
                        int i = 0;
                        // i counts rows in step with the foreach, so Rows[i] is the same row as
                        // item.
                        foreach (var item in dgvRemote.Rows)
                        {
                            DataGridViewRow dgvr = (DataGridViewRow)item;
                            // A cell with no picture shows as an empty string and keeps no image.
                            if (!string.IsNullOrEmpty(dgvRemote.Rows[i].Cells[column].Value.ToString()))
                            {
                                // The stream wraps the raw blob bytes stored in the cell by the
                                // reader loop. A blob that is not a valid image makes
                                // Image.FromStream throw, which the catch block shows.
                                MemoryStream testStream = new MemoryStream((byte[])dgvRemote.Rows[i].Cells[column].Value);
                                Image returnImage = Image.FromStream(testStream);
                                // The thumbnail is 3 pixels narrower than its column so it fits
                                // inside the cell borders. Its height of 63, DPI-scaled, fits
                                // inside the 66 row height set for picture rows.
                                Image imgResize = ImageExtension.Resize(returnImage, dgvRemote.Columns[column].Width - 3, Global.DpiRecalc(63));
                                using (MemoryStream resizedStream = new MemoryStream())
                                {
                                    // The PNG thumbnail bytes replace the original blob in the
                                    // same cell. From here on, the grid cell holds only the
                                    // resized picture, while the image column displays it.
                                    imgResize.Save(resizedStream, System.Drawing.Imaging.ImageFormat.Png);
                                    dgvRemote.Rows[i].Cells[column].Value = resizedStream.ToArray();
                                }
                            }
                            i++;
                        }
                    }

                    #endregion

                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Runs on every exit, including the early return when the connection is closed, so
                // the wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the materials query. A filter containing spaces means AND, and one containing '+'
        /// means OR. Searching from textDesc11 or textDesc22 matches MAT_DESC2 instead of MAT_DESC.
        /// </summary>
        private void SelectForMaterials(string pFilter, out string[] arr, out string select, object sender = null, bool matLevelAband = false)
        {
            // SplitSpace and SplitPlus append to the shared static Filter. It must be emptied
            // here, or terms from the previous search would carry into this one.
            Filter = string.Empty;
            // select starts empty; every branch below assigns it before the optional
            // abandoned-level condition and ORDER BY are appended.
            select = string.Empty;
            // Three entries match the three selected columns and the three DataColumns from
            // SetColumnForMaterials.
            arr = new string[3];
            // The spaces around the name end up inside the SQL, for example UPPER( MAT_DESC ),
            // which Firebird accepts.
            string field = " MAT_DESC ";
            if (sender == textDesc11 || sender == textDesc22)
            {
                field = " MAT_DESC2 ";
            }
            // An empty filter gives a statement with no WHERE, so matLevelAband then starts one.
            if (string.IsNullOrEmpty(pFilter))
            {
                select = " SELECT MAT_KEY, MAT_DESC, MAT_DESC2 FROM MATERIALS";
            }
            else
            {
                // The filter is upper-cased once, so every LIKE pattern built from it compares
                // against UPPER() of the column. Because only quotes were doubled earlier, a % or
                // _ typed by the user still acts as a LIKE wildcard.
                pFilter = pFilter.ToUpper();
                // Split always returns at least one element. A filter without a separator
                // therefore gives length 1 for both arrays, and that is how the branches below
                // tell the cases apart.
                string[] splitSpace = pFilter.Split(new char[] { ' ' });
                string[] splitPlus = pFilter.Split(new char[] { '+' });
                // This branch runs when exactly one kind of separator is present. For example,
                // "RED BOARD" gives UPPER( MAT_DESC ) LIKE '%RED%' AND UPPER( MAT_DESC ) LIKE
                // '%BOARD%', and "RED+BLUE" joins the same two kinds of test with OR.
                if (splitSpace.Length == 1 && splitPlus.Length > 1 ||
                    splitSpace.Length > 1 && splitPlus.Length == 1)
                {
                    // In this branch only one of the two arrays is longer than 1, so exactly one
                    // of these two blocks runs.
                    if (splitSpace.Length > 1)
                    {
                        Filter = SplitSpace(splitSpace, field);
                        select = " SELECT MAT_KEY, MAT_DESC, MAT_DESC2 FROM MATERIALS WHERE " + Filter;
                    }
                    if (splitPlus.Length > 1)
                    {
                        // The OR terms are wrapped in parentheses so that a later AND
                        // MAT_LEVEL_ABAND = 1 applies to the whole group and not only to the last
                        // term. The AND form needs no parentheses.
                        Filter = SplitPlus(splitPlus, field);
                        select = " SELECT MAT_KEY, MAT_DESC, MAT_DESC2 FROM MATERIALS WHERE (" + Filter + ")";
                    }
                }
                else if (splitSpace.Length > 1 && splitPlus.Length > 1)
                {
                    Filter = string.Empty;
                    string filter = string.Empty;
                    // Each space-separated word becomes one AND-joined test, and a word containing
                    // '+' becomes a group of OR-joined tests.
                    foreach (var item in splitSpace)
                    {
                        if (item.Contains("+"))
                        {
                            string group = string.Empty;
                            foreach (var spliteditem in item.Split('+'))
                            {
                                if (string.IsNullOrEmpty(group))
                                {
                                    // The first alternative opens the parenthesis that closes
                                    // after the group is complete.
                                    group = "(UPPER(" + field + ") LIKE '%" + spliteditem.ToUpper() + "%'";
                                }
                                else
                                {
                                    group = group + " OR UPPER(" + field + ") LIKE '%" + spliteditem.ToUpper() + "%'";
                                }
                            }
                            // The closing parenthesis is added after the group is appended, so it
                            // closes the "(" that began the group.
                            filter = (string.IsNullOrEmpty(filter) ? group : filter + " AND " + group) + ")";
                        }
                        else
                        {
                            // A plain word becomes its own parenthesized test, joined with AND
                            // when there is already a test before it.
                            filter = (string.IsNullOrEmpty(filter) ? "" : filter + " AND ") + "(UPPER(" + field + ") LIKE '%" + item.ToUpper() + "%')";
                        }
                    }
                    // This branch builds its text in the local filter, so the static Filter stays
                    // empty after it.
                    select = " SELECT MAT_KEY, MAT_DESC, MAT_DESC2 FROM MATERIALS WHERE " + filter;
                }
                else
                {
                    // With no separator, the whole filter is matched as one substring.
                    select = " SELECT MAT_KEY, MAT_DESC, MAT_DESC2 FROM MATERIALS WHERE UPPER(" + field + ") LIKE '%" + pFilter + "%'";
                }
            }
            // The abandoned-level condition is joined with AND when a WHERE already exists, and
            // starts the WHERE clause otherwise.
            if (matLevelAband)
            {
                // The check looks at the statement text, so a WHERE from any branch above makes
                // the condition join with AND.
                if (select.Contains("WHERE"))
                {
                    select = select + " AND MAT_LEVEL_ABAND = 1";
                }
                else
                {
                    select = select + " WHERE MAT_LEVEL_ABAND = 1";
                }
            }
            // ORDER BY is appended last so that it follows any WHERE condition added above.
            select = select + " ORDER BY MAT_KEY";
        }

        /// <summary>
        /// Appends one OR-joined LIKE test per part to the static Filter and returns it. The caller
        /// must empty Filter first.
        /// </summary>
        private static string SplitPlus(string[] splitPlus, string field)
        {
            // For example, the parts "A" and "B" with field " MAT_DESC " give " UPPER( MAT_DESC )
            // LIKE '%A%' OR UPPER( MAT_DESC ) LIKE '%B%'".
            foreach (var item in splitPlus)
            {
                // The first term gets no connector, because Filter is empty only before anything
                // has been appended.
                if (string.IsNullOrEmpty(Filter))
                {
                    Filter = " UPPER(" + field + ") LIKE '%" + item.ToUpper() + "%'";
                }
                else
                {
                    Filter = Filter + " OR UPPER(" + field + ") LIKE '%" + item.ToUpper() + "%'";
                }
            }
            // The returned string is the same text now held in Filter.
            return Filter;
        }

        /// <summary>
        /// Appends one AND-joined LIKE test per word to the static Filter and returns it. The
        /// caller must empty Filter first.
        /// </summary>
        private static string SplitSpace(string[] splitSpace, string field)
        {
            // An empty part, such as one left by two spaces in a row or by a trailing space, gives
            // LIKE '%%', which matches every non-null value.
            foreach (var item in splitSpace)
            {
                if (string.IsNullOrEmpty(Filter))
                {
                    Filter = " UPPER(" + field + ") LIKE '%" + item.ToUpper() + "%'";
                }
                else
                {
                    Filter = Filter + " AND UPPER(" + field + ") LIKE '%" + item.ToUpper() + "%'";
                }
            }
            return Filter;
        }

        /// <summary>
        /// Searching from textDesc11 or textDesc22 matches EL_DESC2. Any other sender matches
        /// EL_DESC.
        /// </summary>
        private void SelectForElements(string filter, out string[] arr, out string select, object sender = null)
        {
            // Three entries match EL_KEY, EL_DESC and EL_DESC2, and the three DataColumns from
            // SetColumnForElements.
            arr = new string[3];
            // Unlike materials, the filter is matched as one substring; spaces and '+' have no
            // special meaning here.
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT EL_KEY, EL_DESC, EL_DESC2 FROM ELEMENTS ORDER BY EL_KEY ";
            }
            else
            {
                if (sender == textDesc11 || sender == textDesc22)
                {
                    select = " SELECT EL_KEY, EL_DESC, EL_DESC2 FROM ELEMENTS WHERE UPPER(EL_DESC2) LIKE '%" + filter.ToUpper() + "%' ORDER BY EL_KEY ";
                }
                else
                {
                    select = " SELECT EL_KEY, EL_DESC, EL_DESC2 FROM ELEMENTS WHERE UPPER(EL_DESC) LIKE '%" + filter.ToUpper() + "%' ORDER BY EL_KEY ";
                }
            }
        }

        /// <summary>
        /// The third column is the picture blob. arr has 3 entries so that it gets read.
        /// </summary>
        private static void SelectForUserParameters(string filter, out string[] arr, out string select)
        {
            // Three entries make the reader loop reach column 2, where the blob is cast to byte[]
            // for the UP_PICTURE cell.
            arr = new string[3];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT UP_KEY, UP_DESC, UP_PICTURE FROM USERPARAMETERS ORDER BY UP_KEY ";
            }
            else
            {
                // The filter searches only the description, never the key.
                select = " SELECT UP_KEY, UP_DESC, UP_PICTURE FROM USERPARAMETERS WHERE UPPER(UP_DESC) LIKE '%" + filter.ToUpper() + "%' ORDER BY UP_KEY ";

            }
        }

        /// <summary>
        /// Three columns, matching SetColumnForPostCodes. The filter searches the town name, while
        /// rows stay ordered by country and then by post code.
        /// </summary>
        private static void SelectForPostCodes(string filter, out string[] arr, out string select)
        {
            arr = new string[3];
            if (string.IsNullOrEmpty(filter)) 
            {
                select = " SELECT PN_COUNTRY_K, PN_POST, PN_TOWN FROM POSTNUMBERS ORDER BY PN_COUNTRY_K, PN_POST ";
            }
            else
            {
                select = " SELECT PN_COUNTRY_K, PN_POST, PN_TOWN FROM POSTNUMBERS WHERE UPPER(PN_TOWN) LIKE '%" + filter.ToUpper() + "%' ORDER BY PN_COUNTRY_K, PN_POST ";
            }
        }
        /// <summary>
        /// Two entries match the code and country name columns from SetColumnForCountryCodes.
        /// </summary>
        private static void SelectForCountryCodes(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT CCD_COUNTRY_K, CCD_COUNTRY FROM COUNTRYCODES ORDER BY CCD_COUNTRY_K ";
            }
            else
            {
                select = " SELECT CCD_COUNTRY_K, CCD_COUNTRY FROM COUNTRYCODES WHERE UPPER(CCD_COUNTRY) LIKE '%" + filter.ToUpper() + "%' ORDER BY CCD_COUNTRY_K ";
            }
        }
        /// <summary>
        /// Two entries, so the loop reads only the key and the description.
        /// </summary>
        private static void SelectForCosts(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT COSTS_KEY, COSTS_DESC FROM COSTS ORDER BY COSTS_KEY ";
            }
            else
            {
                select = " SELECT COSTS_KEY, COSTS_DESC FROM COSTS WHERE UPPER(COSTS_DESC) LIKE '%" + filter.ToUpper() + "%' ORDER BY COSTS_KEY ";
            }
        }
        /// <summary>
        /// Units are in the ShowUnexist list, so with that flag only keys missing from dictionary
        /// are shown from this result.
        /// </summary>
        private static void SelectForUnits(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT UN_KEY, UN_DESC FROM UNITS ORDER BY UN_KEY ";
            }
            else
            {
                select = " SELECT UN_KEY, UN_DESC FROM UNITS WHERE UPPER(UN_DESC) LIKE '%" + filter.ToUpper() + "%' ORDER BY UN_KEY ";
            }
        }
        /// <summary>
        /// The filter is matched against CUR_VAL, the second selected column.
        /// </summary>
        private static void SelectForCurrencies(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT CUR_KEY, CUR_VAL FROM CURRENCY ORDER BY CUR_KEY ";
            }
            else
            {
                select = " SELECT CUR_KEY, CUR_VAL FROM CURRENCY WHERE UPPER(CUR_VAL) LIKE '%" + filter.ToUpper() + "%' ORDER BY CUR_KEY ";
            }
        }
        /// <summary>
        /// Workers are listed by key and matched by the first name column.
        /// </summary>
        private static void SelectForWorkers(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT WORK_KEY, WORK_NAME1 FROM WORKERS ORDER BY WORK_KEY ";
            }
            else
            {
                select = " SELECT WORK_KEY, WORK_NAME1 FROM WORKERS WHERE UPPER(WORK_NAME1) LIKE '%" + filter.ToUpper() + "%' ORDER BY WORK_KEY ";
            }
        }
        /// <summary>
        /// Customers are listed by key and matched by the first name column.
        /// </summary>
        private static void SelectForCustomers(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT CUST_KEY, CUST_NAME1 FROM CUSTOMERS ORDER BY CUST_KEY ";
            }
            else
            {
                select = " SELECT CUST_KEY, CUST_NAME1 FROM CUSTOMERS WHERE UPPER(CUST_NAME1) LIKE '%" + filter.ToUpper() + "%' ORDER BY CUST_KEY ";
            }
        }
        /// <summary>
        /// Suppliers are listed by key and matched by the first name column.
        /// </summary>
        private static void SelectForSuppliers(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT SUPP_KEY, SUPP_NAME1 FROM SUPPLIERS ORDER BY SUPP_KEY ";
            }
            else
            {
                select = " SELECT SUPP_KEY, SUPP_NAME1 FROM SUPPLIERS WHERE UPPER(SUPP_NAME1) LIKE '%" + filter.ToUpper() + "%' ORDER BY SUPP_KEY ";
            }
        }
        /// <summary>
        /// Two entries match the key and description columns for activities.
        /// </summary>
        private static void SelectForActivities(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT ACT_KEY, ACT_DESC FROM ACTIVITIES ORDER BY ACT_KEY ";
            }
            else
            {
                select = " SELECT ACT_KEY, ACT_DESC FROM ACTIVITIES WHERE UPPER(ACT_DESC) LIKE '%" + filter.ToUpper() + "%' ORDER BY ACT_KEY ";
            }
        }
        /// <summary>
        /// Four entries make the reader loop also copy column 3, OR_SUBJ.
        /// </summary>
        private static void SelectForOrders(string filter, out string[] arr, out string select)
        {
            arr = new string[4];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT OR_KEY, OR_ORDER_NR, OR_CUST, OR_SUBJ FROM ORDERS ORDER BY OR_KEY ASC";
            }
            else
            {
                // This filter matches the order key as typed, without converting it to upper case.
                select = " SELECT OR_KEY, OR_ORDER_NR, OR_CUST, OR_SUBJ FROM ORDERS WHERE OR_KEY LIKE '%" + filter + "%' ORDER BY OR_KEY ASC";
            }
        }
        /// <summary>
        /// Projects are in the ShowUnexist list, so the dictionary check applies to PR_KEY, the
        /// first column.
        /// </summary>
        private static void SelectForProjects(string filter, out string[] arr, out string select)
        {
            arr = new string[2];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT PR_KEY, PR_DESC FROM PROJECTS ORDER BY PR_KEY ";
            }
            else
            {
                select = " SELECT PR_KEY, PR_DESC FROM PROJECTS WHERE UPPER(PR_DESC) LIKE '%" + filter.ToUpper() + "%' ORDER BY PR_KEY ";
            }
        }
        /// <summary>
        /// Column 1 is the blob, which the reader loop stores as bytes for the IMG_BLOB thumbnail
        /// step. The filter matches the file name.
        /// </summary>
        private static void SelectForImages(string filter, out string[] arr, out string select)
        {
            arr = new string[3];
            if (string.IsNullOrEmpty(filter))
            {
                select = " SELECT IMG_ID, IMG_BLOB, IMG_FILE FROM IMAGES ORDER BY IMG_ID ";
            }
            else
            {
                select = " SELECT IMG_ID, IMG_BLOB, IMG_FILE FROM IMAGES WHERE UPPER(IMG_FILE) LIKE '%" + filter.ToUpper() + "%' ORDER BY IMG_ID ";
            }
        }
        /// <summary>
        /// Three columns: index, description and type; the filter searches only the description.
        /// </summary>
        private static void SelectForTemplates(string filter, out string[] arr, out string select)
        {
            arr = new string[3];
            if (string.IsNullOrEmpty(filter))
            {
                // Templates are grouped by type first, then ordered by index within each type.
                select = " SELECT TPL_IDX, TPL_DESC, TPL_TYPE FROM TEMPLATES ORDER BY TPL_TYPE, TPL_IDX ";
            }
            else
            {
                select = " SELECT TPL_IDX, TPL_DESC, TPL_TYPE FROM TEMPLATES WHERE UPPER(TPL_DESC) LIKE '%" + filter.ToUpper() + "%' ORDER BY TPL_TYPE, TPL_IDX ";
            }
        }
        /// <summary>
        /// Four entries make the reader loop copy MA_IDX as column 3.
        /// </summary>
        private static void SelectForForMatArt(string filter, out string[] arr, out string select)
        {
            arr = new string[4];
            if (string.IsNullOrEmpty(filter))
            {
                // Rows are grouped under their parent id and ordered by index within each parent.
                select = " SELECT MA_ID, MA_PAR_ID, MA_DESC, MA_IDX FROM MATART ORDER BY MA_PAR_ID, MA_IDX ";
            }
            else
            {
                select = " SELECT MA_ID, MA_PAR_ID, MA_DESC, MA_IDX FROM MATART WHERE UPPER(MA_DESC) LIKE '%" + filter.ToUpper() + "%' ORDER BY MA_PAR_ID, MA_IDX ";
            }
        }        
        /// <summary>
        /// Builds three bound text columns. The first argument of Columns.Add is the column name
        /// used by Cells[name], and DataPropertyName ties each column to the DataTable column of
        /// the same name. The indexes 0 to 2 refer to the new columns only because LoadRightData
        /// clears the grid first.
        /// </summary>
        private void SetColumnForMaterials(VellavikGridView dgv, DataTable dt = null)
        {
            // The column header text comes from LangSupp.TableFields.LoadString, looked up by the
            // field name given as its first argument.
            dgv.Columns.Add("MAT_KEY", LangSupp.TableFields.LoadString("MAT_KEY", "Šifra"));
            dgv.Columns[0].Width = Global.DpiRecalc(150);
            dgv.Columns[0].DataPropertyName = "MAT_KEY";
            dgv.Columns.Add("MAT_DESC", LangSupp.TableFields.LoadString("MAT_DESC", "Opis"));
            dgv.Columns[1].Width = Global.DpiRecalc(250);
            dgv.Columns[1].DataPropertyName = "MAT_DESC";
            dgv.Columns.Add("MAT_DESC2", LangSupp.TableFields.LoadString("MAT_DESC2", "Opis 2"));
            dgv.Columns[2].Width = Global.DpiRecalc(120);
            dgv.Columns[2].DataPropertyName = "MAT_DESC2";
            // This row height is a fixed pixel value, while the widths and the header height are
            // DPI-scaled.
            dgv.RowTemplate.Height = 22;
            dgv.ColumnHeadersHeight = Global.DpiRecalc(21);
            // When no table is passed, only the grid columns are set up.
            if (dt != null)
            {
                dt.Columns.Add(new DataColumn("MAT_KEY", typeof(string)));
                dt.Columns.Add(new DataColumn("MAT_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("MAT_DESC2", typeof(string)));
            }
        }
        /// <summary>
        /// Same layout as materials, with the EL_ columns bound by name.
        /// </summary>
        private void SetColumnForElements(VellavikGridView dgv, DataTable dt = null)
        {
            dgv.Columns.Add("EL_KEY", LangSupp.TableFields.LoadString("EL_KEY", "Šifra"));
            dgv.Columns[0].Width = Global.DpiRecalc(150);
            dgv.Columns[0].DataPropertyName = "EL_KEY";
            dgv.Columns.Add("EL_DESC", LangSupp.TableFields.LoadString("EL_DESC", "Opis"));
            dgv.Columns[1].Width = Global.DpiRecalc(250);
            dgv.Columns[1].DataPropertyName = "EL_DESC";
            dgv.Columns.Add("EL_DESC2", LangSupp.TableFields.LoadString("EL_DESC2", "Opis 2"));
            dgv.Columns[2].Width = Global.DpiRecalc(120);
            dgv.Columns[2].DataPropertyName = "EL_DESC2";
            // A fixed height of 22 is set again here, which undoes the taller rows left by a
            // UserParameters load.
            dgv.RowTemplate.Height = 22;
            dgv.ColumnHeadersHeight = Global.DpiRecalc(21);
            if (dt != null)
            {
                dt.Columns.Add(new DataColumn("EL_KEY", typeof(string)));
                dt.Columns.Add(new DataColumn("EL_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("EL_DESC2", typeof(string)));
            }
        }
        /// <summary>
        /// Lays out key and description text columns plus an image column for the picture
        /// thumbnails. The image column's Name must be UP_PICTURE, because LoadRightData finds the
        /// cells by that name.
        /// </summary>
        private void SetColumnForUserParameters(VellavikGridView dgv, DataTable dt = null)
        {
            dgv.Columns.Add("UP_KEY", LangSupp.TableFields.LoadString("UP_KEY", "Šifra"));
            dgv.Columns[0].Width = Global.DpiRecalc(100);
            dgv.Columns[0].DataPropertyName = "UP_KEY";
            dgv.Columns.Add("UP_DESC", LangSupp.TableFields.LoadString("UP_DESC", "Opis"));
            dgv.Columns[1].Width = Global.DpiRecalc(220);
            dgv.Columns[1].DataPropertyName = "UP_DESC";

            // An image column displays the thumbnails that LoadRightData puts into the UP_PICTURE
            // cells.
            DataGridViewImageColumn dc = new DataGridViewImageColumn();
            dc.Name = "UP_PICTURE";
            dc.DataPropertyName = "UP_PICTURE";
            dc.HeaderText = LangSupp.TableFields.LoadString("UP_PICTURE", "Slika");
            dc.Width = Global.DpiRecalc(100);
            // The image column is added third, so it lines up with column 2 of the select and of
            // the DataTable.
            dgv.Columns.Add(dc);

            // The rows are taller than in text-only lists to make room for the 63-pixel
            // thumbnails.
            dgv.RowTemplate.Height = Global.DpiRecalc(66);
            dgv.ColumnHeadersHeight = Global.DpiRecalc(21);
            if (dt != null)
            {
                dt.Columns.Add(new DataColumn("UP_KEY", typeof(string)));
                dt.Columns.Add(new DataColumn("UP_DESC", typeof(string)));
                // This column is typed byte[] so that LoadRightData can store the raw blob in it
                // before turning it into a thumbnail.
                dt.Columns.Add(new DataColumn("UP_PICTURE", typeof(byte[])));
            }
        }
        /// <summary>
        /// Three text columns for country, post code and town. ColumnHeadersHeight is not set here,
        /// so the header keeps the height left by whichever layout set it last.
        /// </summary>
        private void SetColumnForPostCodes(VellavikGridView dgv, DataTable dt = null)
        {
            dgv.Columns.Add("PN_COUNTRY_K", LangSupp.TableFields.LoadString("PN_COUNTRY_K", "Država"));
            dgv.Columns[0].Width = Global.DpiRecalc(100);
            dgv.Columns[0].DataPropertyName = "PN_COUNTRY_K";
            dgv.Columns.Add("PN_POST", LangSupp.TableFields.LoadString("PN_POST", "Šifra"));
            dgv.Columns[1].Width = Global.DpiRecalc(100);
            dgv.Columns[1].DataPropertyName = "PN_POST";
            dgv.Columns.Add("PN_TOWN", LangSupp.TableFields.LoadString("PN_TOWN", "Mesto"));
            dgv.Columns[2].Width = Global.DpiRecalc(250);
            dgv.Columns[2].DataPropertyName = "PN_TOWN";
            // Resetting the row template to 22 undoes the taller picture rows of an earlier
            // UserParameters load.
            dgv.RowTemplate.Height = 22;
            if (dt != null)
            {
                dt.Columns.Add(new DataColumn("PN_COUNTRY_K", typeof(string)));
                dt.Columns.Add(new DataColumn("PN_POST", typeof(string)));
                dt.Columns.Add(new DataColumn("PN_TOWN", typeof(string)));
            }
        }
        /// <summary>
        /// Two text columns for the country code and the country name, matching the two-entry arr
        /// of SelectForCountryCodes.
        /// </summary>
        private void SetColumnForCountryCodes(VellavikGridView dgv, DataTable dt = null)
        {
            dgv.Columns.Add("CCD_COUNTRY_K", LangSupp.TableFields.LoadString("CCD_COUNTRY_K", "Šifra"));
            dgv.Columns[0].Width = Global.DpiRecalc(150);
            dgv.Columns[0].DataPropertyName = "CCD_COUNTRY_K";
            dgv.Columns.Add("CCD_COUNTRY", LangSupp.TableFields.LoadString("CCD_COUNTRY", "Mesto"));
            dgv.Columns[1].Width = Global.DpiRecalc(250);
            dgv.Columns[1].DataPropertyName = "CCD_COUNTRY";
            // As with post codes, the header height is left as it was, and only the row height is
            // reset.
            dgv.RowTemplate.Height = 22;
            if (dt != null)
            {
                dt.Columns.Add(new DataColumn("CCD_COUNTRY_K", typeof(string)));
                dt.Columns.Add(new DataColumn("CCD_COUNTRY", typeof(string)));
            }
        }
    }
}
