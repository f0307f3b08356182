/*
 * Connects a second Firebird database and shows its rows beside the local ones: dgvLocal is filled
 * through LoadLeftData and dgvRemote through LoadRightData over RightConnect. The export, connect
 * and description handlers read comboBox1's selected value, compare it as text with the integer of
 * each ManagerTypes member, and pass the matching type on to a load or export call. Connecting
 * checks the database name, a licence date when the fixed internet host is used, and the schema
 * versions of both sides, and runs the upgrade routine while Global.DB points at the remote
 * database. Export works only after connect has opened RightConnect, and closing the form disposes
 * that connection and then writes the settings file. Code boxes jump to the first row whose key
 * starts with the typed text, while each description box reloads its grid and clears its partner
 * box.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using VelraLin;
using AlsaZo;

namespace MelbeMex
{
    public partial class FormManager : Form
    {
        #region #### variables ####


        /// <summary>
        /// Grid for the local side; the left code search walks its rows and LoadLeftData refills
        /// it.
        /// </summary>
        private VellavikGridView dgvLocal;
        /// <summary>
        /// Grid for rows read over RightConnect; export takes the key values of its selected rows,
        /// and the right code search walks its rows.
        /// </summary>
        private VellavikGridView dgvRemote;
        /// <summary>
        /// Picks the record type; its SelectedValue is compared as a string with the integer value
        /// of each ManagerTypes member, so the bound values must be those integers.
        /// </summary>
        private ComboBox comboBox1;
        private Button btnRight;
        public TextBox textPort;

        /// <summary>
        /// Database path for the remote connection; btnServer fills it with a per-language folder
        /// and a file name chosen from the client library version.
        /// </summary>
        public TextBoxButton textDatabase;

        public TextBox textDatasource;
        /// <summary>
        /// Its SelectedIndex is cast straight to FbServerType, so the item order must follow that
        /// enum's order; btnServer resets it to index 0.
        /// </summary>
        public ComboBox cmbServerType;
        /// <summary>
        /// Left description filter; typing here clears textDesc11, and typing in textDesc11 clears
        /// this box, so only one left filter is active at a time.
        /// </summary>
        private TextBox textDesc1;
        private TextBox textCode1;
        private TextBox textDesc2;
        private TextBox textCode2;
        /// <summary>
        /// Passed as the third LoadRightData argument only for Materials, Elements, UserParameters,
        /// Units and Projects; the other types always get false.
        /// </summary>
        private CheckBox chbShowUnexist;
        private TextBox textDesc11;
        /// <summary>
        /// Second right filter, handled only for Materials and Elements; it is cleared when
        /// textDesc2 is typed in and clears textDesc2 in turn.
        /// </summary>
        private TextBox textDesc22;
        /// <summary>
        /// Passed to LoadLeftData only for Materials, in both left description handlers.
        /// </summary>
        private CheckBox chbShowAband;

        #endregion

        /// <summary>
        /// Exports the rows selected in the remote grid for the current record type, sending their
        /// key values and the remote connection string to ManagerHelper.ExportData.
        /// </summary>
        private void btnCsvExport_Click(object sender, EventArgs e)
        {
            // Nothing is exported until btnConnect has opened RightConnect, because the export
            // reads from that connection's string.
            if (RightConnect.State != ConnectionState.Open)
            {
                return;
            }

            // GetTableKey names the key column for the current type; the same name indexes the
            // cells below.
            string Key = GetTableKey();

            // Collects the key of each selected remote row as text, in grid row order rather than
            // in the order the rows were selected.
            List<string> beholds = new List<string>();
            foreach (DataGridViewRow row in dgvRemote.Rows)
            {
                if (row.Selected) { beholds.Add(row.Cells[Key].Value.ToString()); }
            }

            // With no selected rows the handler returns quietly and the cursor is never changed.
            if (beholds.Count == 0)
            {
                return;
            }

            try
            {
                // The wait cursor is set inside the try so that the finally block restores it even
                // when the export throws.
                this.Cursor = Cursors.WaitCursor;

                // Each branch passes the same key list and connection string and differs only in
                // the ManagerTypes value; a type with no branch here leaves the handler without
                // exporting.
                if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials)) //Materiali
                {
                    ManagerHelper.ExportData(ManagerTypes.Materials, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements)) //Elementi
                {
                    ManagerHelper.ExportData(ManagerTypes.Elements, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters)) //Uporabniski paramerti
                {
                    ManagerHelper.ExportData(ManagerTypes.UserParameters, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes)) //Postne stevilke
                {
                    ManagerHelper.ExportData(ManagerTypes.PostCodes, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes)) //Sifran drzav
                {
                    ManagerHelper.ExportData(ManagerTypes.CountryCodes, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs)) //Stroskovna mesta
                {
                    ManagerHelper.ExportData(ManagerTypes.Costs, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units)) //Merske enote
                {
                    ManagerHelper.ExportData(ManagerTypes.Units, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies)) //Valute
                {
                    ManagerHelper.ExportData(ManagerTypes.Currencies, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers)) //Kontakti
                {
                    ManagerHelper.ExportData(ManagerTypes.Workers, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers)) //Narocniki
                {
                    ManagerHelper.ExportData(ManagerTypes.Customers, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers)) //Dobaviteljji
                {
                    ManagerHelper.ExportData(ManagerTypes.Suppliers, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities)) //Vrste storitev
                {
                    ManagerHelper.ExportData(ManagerTypes.Activities, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders)) //Narocila
                {
                    ManagerHelper.ExportData(ManagerTypes.Orders, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects)) //Aktiven projekt
                {
                    ManagerHelper.ExportData(ManagerTypes.Projects, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates)) //Sabloni
                {
                    ManagerHelper.ExportData(ManagerTypes.Templates, beholds, RightConnect.ConnectionString);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MatArts)) //Slika ID
                {
                    ManagerHelper.ExportData(ManagerTypes.MatArts, beholds, RightConnect.ConnectionString);
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Disposes the remote connection, then saves the settings object to SettingsManager.xml in
        /// the ini folder so it can be read back next time.
        /// </summary>
        private void FormManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            RightConnect.Dispose();

            XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "SettingsManager.xml"), settings);
        }
        /// <summary>
        /// Validates the input, checks the licence for internet access, compares schema versions,
        /// upgrades an older remote schema, then opens a new RightConnect and loads the remote grid
        /// for the current type.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming first means a name of only spaces counts as empty, so the user gets the
                // prompt instead of a failed connection attempt.
                if (string.IsNullOrEmpty(textDatabase.Text.Trim()))
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.EnterDatabase", "Vnesite ime baze!"));
                    return;
                }
                // Only the fixed internet host needs a licence check; other data sources skip
                // straight to the version comparison.
                if (textDatasource.Text == "dbserver.example")     //Ce je internet
                {
                    DateTime timeValidation = CopyProtection.GetInternetDateTime();    //Datum iz interneta
                    DateTime timeLicence = Global.CopyProtection.ValidDate;           //Datum iz licence
                    // DateTime.Compare returns a negative value when the licence date is earlier
                    // than the time taken from the internet, so an expired licence stops the
                    // connect here, while an equal or later date lets it continue.
                    int z = DateTime.Compare(timeLicence, timeValidation);
                    if (z < 0)               //Datum iz interneta je vecji datuma veljavnosti
                    {
                        MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ValidLicence", "Nimate veljavne licence. Kopiranje ni dovoljeno!"));
                        return;
                    }
                }

                // Both connection strings are compared; the remote one is built from the form
                // fields, and Convert.ToInt32 throws a FormatException on an empty or non-numeric
                // port, which the outer catch shows as an error.
                COMPANY.DbVerComparison dbVer = COMPANY.CompareDBver(Global.DB.ConnectionString, Global.DB.GetConnectionString(textDatasource.Text, textDatabase.Text, Convert.ToInt32(textPort.Text), (FbServerType)cmbServerType.SelectedIndex));
                // A local schema older than the remote one stops the connect and asks the user to
                // update the program; equal versions fall through to the connect below.
                if (dbVer == COMPANY.DbVerComparison.LocalOlder)
                {
                    MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.LocalVersionNotUpdate", "Lokalna verzija ni posodobljena. Posodobite si program s funkcijo Online update."));
                    return;
                }
                else if (dbVer == COMPANY.DbVerComparison.RemoteOlder)
                {
                    // Here a bad port text falls back to 3050 through StrToIntDef, unlike the
                    // strict conversion used for the version comparison.
                    FbConnectionStringBuilder connectionBuilder = Global.DB.GetConnectionStringBuilder(textDatasource.Text, textDatabase.Text, MtConvert.StrToIntDef(textPort.Text, 3050), (FbServerType)cmbServerType.SelectedIndex);
                    // This connection object is never opened; it is built only so that Database
                    // and DataSource can be read back from the parsed connection string.
                    FbConnection sourceConnection = new FbConnection(connectionBuilder.ToString());

                    // Global.DB is pointed at the remote database's path, host, port and server
                    // type before the upgrade call, and both paths below reload it from MTconn.xml
                    // afterwards to restore the local settings.
                    Global.DB.Database = sourceConnection.Database;
                    Global.DB.Datasource = sourceConnection.DataSource;
                    Global.DB.Port = Convert.ToInt32(connectionBuilder.Port);
                    Global.DB.ServerType = connectionBuilder.ServerType;

                    try
                    {
                        // On the machines listed here the upgrade is skipped and only a notice is
                        // shown; every other machine runs Metadata.ExecuteUpgrade.
                        if (Environment.MachineName.ToUpper() == "DEVPC1.EXAMPLE" || 
                            Environment.MachineName.ToUpper() == "DEVPC2.EXAMPLE" ||
                            Environment.MachineName.ToUpper() == "DEVPC3.EXAMPLE")
                        {
                            MessageBoxes.ShowInfo("Upgrade na bazi, se ni izvedel ker si na svojem računalniku!!!");
                        }
                        else
                        {
                            Metadata.ExecuteUpgrade();
                        }
                        // Reloading the saved connection file replaces the Global.DB object that
                        // was switched to the remote database above.
                        var configFileName = Path.Combine(Global.Params.VellavikDataPath, @"Ini_dat\MTconn.xml");
                        Global.DB = (FBconnect)XmlSettings.ReadFromXmlFile(configFileName, typeof(FBconnect));
                    }
                    catch
                    {
                        var configFileName = Path.Combine(Global.Params.VellavikDataPath, @"Ini_dat\MTconn.xml");
                        Global.DB = (FBconnect)XmlSettings.ReadFromXmlFile(configFileName, typeof(FBconnect));
                    }
                }

                // A new connection object is created on each connect and stored in RightConnect,
                // which export and FormClosed read later.
                RightConnect = new FbConnection();
                RightConnect.ConnectionString = Global.DB.GetConnectionString(textDatasource.Text, textDatabase.Text, Convert.ToInt32(textPort.Text), (FbServerType)cmbServerType.SelectedIndex);
                // A freshly created FbConnection starts closed, so Open is reached here, and a
                // failed open lands in the outer catch.
                if (RightConnect.State != ConnectionState.Open)
                {
                    RightConnect.Open();
                }

                // The remote grid is loaded without a filter text; the chbShowUnexist flag reaches
                // LoadRightData only for the types that take it, and false is passed for the rest.
                if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials)) //Materiali
                {
                    LoadRightData(ManagerTypes.Materials, null, chbShowUnexist.Checked);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements)) //Elementi
                {
                    LoadRightData(ManagerTypes.Elements, null, chbShowUnexist.Checked);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters)) //Uporabniski paramerti
                {
                    LoadRightData(ManagerTypes.UserParameters, null, chbShowUnexist.Checked);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes)) //Postne stevilke
                {
                    LoadRightData(ManagerTypes.PostCodes, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes)) //Sifran drzav
                {
                    LoadRightData(ManagerTypes.CountryCodes, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs)) //Stroskovna mesta
                {
                    LoadRightData(ManagerTypes.Costs, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units)) //Merske enote
                {
                    LoadRightData(ManagerTypes.Units, null, chbShowUnexist.Checked);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies)) //Valute
                {
                    LoadRightData(ManagerTypes.Currencies, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers)) //Kontakti
                {
                    LoadRightData(ManagerTypes.Workers, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers)) //Narocniki
                {
                    LoadRightData(ManagerTypes.Customers, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers)) //Dobaviteljji
                {
                    LoadRightData(ManagerTypes.Suppliers, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities)) //Vrste storitev
                {
                    LoadRightData(ManagerTypes.Activities, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders)) //Narocila
                {
                    LoadRightData(ManagerTypes.Orders, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects)) //Aktiven projekt
                {
                    LoadRightData(ManagerTypes.Projects, null, chbShowUnexist.Checked);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Images)) //Slike
                {
                    LoadRightData(ManagerTypes.Images, null, false);
                }
                else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates)) //Sabloni
                {
                    LoadRightData(ManagerTypes.Templates, null, false);
                }
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }
        /// <summary>
        /// Fills the connection fields with preset values: the host depends on the machine name,
        /// the file name and port on the Firebird client library version, and the folder on the
        /// program language.
        /// </summary>
        private void btnServer_Click(object sender, EventArgs e)
        {
            // On the two listed machine names a local network address is used; every other machine
            // gets the internet host, which btnConnect then subjects to the licence check.
            if (Environment.MachineName.ToUpper() == "WIN10" ||
                Environment.MachineName.ToUpper() == "WIN11")
            {
                textDatasource.Text = "192.168.1.8";
            }
            else
            {
                textDatasource.Text = "dbserver.example";
            }

            // The client library version selects both the database file and the port, for example
            // "5.0" gives data5.fdb on port 3055.
            string inVer = UpgradeFirebirdFrom25To50.GetVersionDll();
            string dataFdb = "";
            string dataPort = "";
            // A version other than "2.5" or "5.0" leaves both strings empty, so the path ends at
            // the language folder and the empty port makes a later btnConnect fail its port
            // conversion.
            if (inVer == "2.5")
            {
                dataFdb = "data1.fdb";
                dataPort = "3050";
            }
            else if (inVer == "5.0")
            {
                dataFdb = "data5.fdb";
                dataPort = "3055";
            }

            // Only the four languages listed here set a path; any other language leaves
            // textDatabase as it was.
            if (Global.Params.Language == Languages.Slovenski)
            {
                textDatabase.Text = @"c:\mtpro\slo\" + dataFdb;
            }
            else if (Global.Params.Language == Languages.Hrvatski)
            {
                textDatabase.Text = @"c:\mtpro\hrv\" + dataFdb;
            }
            else if (Global.Params.Language == Languages.Deutsch)
            {
                // German has two folders, and the country code chooses between them: "CH" gives
                // the ch folder, any other code gives deu.
                if (COMPANY.GetCountryCode().ToUpper() == "CH")
                {
                    textDatabase.Text = @"c:\mtpro\ch\" + dataFdb;
                }
                else
                {
                    textDatabase.Text = @"c:\mtpro\deu\" + dataFdb;
                }
            }
            else if (Global.Params.Language == Languages.English)
            {
                textDatabase.Text = @"c:\mtpro\eng\" + dataFdb;
            }

            textPort.Text = dataPort;
            // Index 0 is the first FbServerType value, so the server type is reset along with the
            // other fields.
            cmbServerType.SelectedIndex = 0;

            // The right button's enabled state is taken from what CopyToRight returns for the
            // newly filled fields.
            btnRight.Enabled = CopyToRight();
        }
        /// <summary>
        /// Finds the first local row whose key starts with the typed code, ignoring case, selects
        /// it, scrolls to it and records its index in DatGrid.RowInd.
        /// </summary>
        private void textCode1_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The trimmed input length is the prefix length; for example typing "ab" compares
                // the first two characters of each key, so "ABC1" matches.
                int l = textCode1.Text.Trim().Length;
                int cntLine = 0;

                string Key = GetTableKey();

                foreach (DataGridViewRow r in dgvLocal.Rows)
                {

                    // Rows with an empty key cell are skipped without being selected or
                    // deselected.
                    if (r.Cells[Key].Value != null)
                    {

                        // Keys shorter than the prefix cannot match, and this check also keeps
                        // Substring from going past the end of the key.
                        if (r.Cells[Key].Value.ToString().Trim().Length >= l)
                        {
                            // With an empty input the prefix length is zero and an empty string
                            // matches, so the first row with a key is selected.
                            if (r.Cells[Key].Value.ToString().ToUpper().Substring(0, l) == textCode1.Text.Trim().ToUpper())
                            {
                                dgvLocal.Rows[cntLine].Selected = true;
                                dgvLocal.FirstDisplayedScrollingRowIndex = cntLine;
                                DatGrid.RowInd = cntLine;

                                // Stopping at the first match keeps one row selected; rows checked
                                // before it were deselected on the way.
                                break;
                            }
                            else
                            {
                                dgvLocal.Rows[cntLine].Selected = false;
                            }
                        }
                        cntLine++;
                    }
                }

            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }


        }
        /// <summary>
        /// Reloads the left grid with textDesc1 as the filter text, after clearing the other left
        /// filter box.
        /// </summary>
        private void textDesc1_KeyUp(object sender, KeyEventArgs e)
        {
            // Setting Text from code does not raise KeyUp, so clearing the partner box does not
            // fire its handler back.
            textDesc11.Text = string.Empty;

            if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials)) //Materiali
            {
                // Only Materials also passes the show-abandoned checkbox; every other type uses
                // the shorter call with null as the sender.
                LoadLeftData(ManagerTypes.Materials, textDesc1.Text, null, chbShowAband.Checked);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements)) //Elementi
            {
                LoadLeftData(ManagerTypes.Elements, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters)) //Uporabniski paramerti
            {
                LoadLeftData(ManagerTypes.UserParameters, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes)) //Postne stevilke
            {
                LoadLeftData(ManagerTypes.PostCodes, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes)) //Sifran drzav
            {
                LoadLeftData(ManagerTypes.CountryCodes, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs)) //Stroskovna mesta
            {
                LoadLeftData(ManagerTypes.Costs, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units)) //Merske enote
            {
                LoadLeftData(ManagerTypes.Units, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies)) //Valute
            {
                LoadLeftData(ManagerTypes.Currencies, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers)) //Kontakti
            {
                LoadLeftData(ManagerTypes.Workers, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers)) //Narocniki
            {
                LoadLeftData(ManagerTypes.Customers, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers)) //Dobaviteljji
            {
                LoadLeftData(ManagerTypes.Suppliers, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities)) //Vrste storitev
            {
                LoadLeftData(ManagerTypes.Activities, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders)) //Narocila
            {
                LoadLeftData(ManagerTypes.Orders, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects)) //Aktiven projekt
            {
                LoadLeftData(ManagerTypes.Projects, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Images)) //Slike
            {
                LoadLeftData(ManagerTypes.Images, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates)) //Sabloni
            {
                LoadLeftData(ManagerTypes.Templates, textDesc1.Text, null);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MatArts)) //Id slika
            {
                LoadLeftData(ManagerTypes.MatArts, textDesc1.Text, null);
            }
        }
        /// <summary>
        /// Second left filter, handled only for Materials and Elements; it passes its own sender
        /// where textDesc1 passes null, so LoadLeftData gets the box that raised the event.
        /// </summary>
        private void textDesc11_KeyUp(object sender, KeyEventArgs e)
        {
            textDesc1.Text = string.Empty;

            if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials)) //Materiali
            {
                LoadLeftData(ManagerTypes.Materials, textDesc11.Text, sender, chbShowAband.Checked);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements)) //Elementi
            {
                LoadLeftData(ManagerTypes.Elements, textDesc11.Text, sender);
            }
        }
        /// <summary>
        /// Same prefix search as textCode1_KeyUp, but over the remote grid; both searches write the
        /// found index to the same DatGrid.RowInd.
        /// </summary>
        private void textCode2_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int l = textCode2.Text.Trim().Length;
                int cntLine = 0;

                string Key = GetTableKey();

                foreach (DataGridViewRow r in dgvRemote.Rows)
                {
                    if (r.Cells[Key].Value != null)
                    {

                        // Keys shorter than the typed code are left alone, which also keeps
                        // Substring within the key's length.
                        if (r.Cells[Key].Value.ToString().Trim().Length >= l)
                        {
                            if (r.Cells[Key].Value.ToString().ToUpper().Substring(0, l) == textCode2.Text.Trim().ToUpper())
                            {
                                dgvRemote.Rows[cntLine].Selected = true;
                                dgvRemote.FirstDisplayedScrollingRowIndex = cntLine;
                                DatGrid.RowInd = cntLine;

                                break;
                            }
                            else
                            {
                                dgvRemote.Rows[cntLine].Selected = false;
                            }
                        }
                        cntLine++;
                    }
                }

            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }
        /// <summary>
        /// Clears the second right filter and reloads the remote grid through LoadRightList using
        /// textDesc2.
        /// </summary>
        private void textDesc2_KeyUp(object sender, KeyEventArgs e)
        {
            textDesc22.Text = string.Empty;

            LoadRightList();
        }
        /// <summary>
        /// Runs the same dispatch as btnConnect but filters by textDesc2 and also handles MatArts;
        /// the chbShowUnexist flag is passed only for the types that take it.
        /// </summary>
        private void LoadRightList()
        {
            // This reloads through LoadRightData, so a connection must already be open; any
            // exception goes to the caller because nothing here catches it.
            if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials)) //Materiali
            {
                LoadRightData(ManagerTypes.Materials, textDesc2.Text, chbShowUnexist.Checked);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements)) //Elementi
            {
                LoadRightData(ManagerTypes.Elements, textDesc2.Text, chbShowUnexist.Checked);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters)) //Uporabniski paramerti
            {
                LoadRightData(ManagerTypes.UserParameters, textDesc2.Text, chbShowUnexist.Checked);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes)) //Postne stevilke
            {
                LoadRightData(ManagerTypes.PostCodes, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes)) //Sifran drzav
            {
                LoadRightData(ManagerTypes.CountryCodes, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs)) //Stroskovna mesta
            {
                LoadRightData(ManagerTypes.Costs, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units)) //Merske enote
            {
                LoadRightData(ManagerTypes.Units, textDesc2.Text, chbShowUnexist.Checked);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies)) //Valute
            {
                LoadRightData(ManagerTypes.Currencies, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers)) //Kontakti
            {
                LoadRightData(ManagerTypes.Workers, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers)) //Narocniki
            {
                LoadRightData(ManagerTypes.Customers, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers)) //Dobaviteljji
            {
                LoadRightData(ManagerTypes.Suppliers, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities)) //Vrste storitev
            {
                LoadRightData(ManagerTypes.Activities, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders)) //Narocila
            {
                LoadRightData(ManagerTypes.Orders, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects)) //Aktiven projekt
            {
                LoadRightData(ManagerTypes.Projects, textDesc2.Text, chbShowUnexist.Checked);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Images)) //Slike
            {
                LoadRightData(ManagerTypes.Images, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates)) //Sabloni
            {
                LoadRightData(ManagerTypes.Templates, textDesc2.Text, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MatArts)) //Id slika
            {
                LoadRightData(ManagerTypes.MatArts, textDesc2.Text, false);
            }
        }
        /// <summary>
        /// Filters the remote grid by textDesc22 for Materials and Elements only, after clearing
        /// textDesc2, and passes the sender as the fourth argument.
        /// </summary>
        private void textDesc22_KeyUp(object sender, KeyEventArgs e)
        {
            textDesc2.Text = string.Empty;

            if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials)) //Materiali
            {
                LoadRightData(ManagerTypes.Materials, textDesc22.Text, chbShowUnexist.Checked, sender);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements)) //Elementi
            {
                LoadRightData(ManagerTypes.Elements, textDesc22.Text, chbShowUnexist.Checked, sender);
            }
        }
    }
}
