/*
 * Shows two grids side by side for one kind of data at a time: the left from the local Firebird
 * database opened with Global.DB.ConnectionString, the right from a remote server. The remote data
 * source, database, port, server type and FTP address come from a SettingsManager read from XML
 * and bound to text boxes. Choosing a kind in comboBox1 runs comboBox1_SelectedIndexChanged, which
 * sets which controls are visible (through ShowHideFields for database kinds) and reloads both
 * grids, or, for MTSX files, lists a local folder and an FTP location. LoadLeftData builds each
 * kind's columns and SELECT, copies rows into a DataTable, records first-column values in
 * dictionary and shrinks picture blobs to thumbnails. The order matters: the constructor reads
 * settings, Load builds the combo and bindings and then hooks handlers, and Shown triggers the
 * first load.
 */
namespace MelbeMex
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;
    using AlsaZo;
    using VelraLin;
    using VelraLin.LanguageSupport;

    /// <summary>
    /// Forma za upravljanje materialov.
    /// </summary>
    public partial class FormManager : Form
    {
        #region Fields
        /// <summary>
        /// Bound in FormManager_Load to the server, FTP, database, port and server-type controls,
        /// so edits in those controls land in this object as they are typed.
        /// </summary>
        private SettingsManager settings;

        /// <summary>
        /// Naslov ftp strežnika
        /// </summary>
        private string ftpAddress;        

        /// <summary>
        /// Materiali katere kopiram v jedro da je zagotovljena unikatnost
        /// </summary>
        private Dictionary<string, string> dictionary;

        /// <summary>
        /// Če imam vključeno iskanje naročil
        /// </summary>
        public bool SelectOrder;

        /// <summary>
        /// Če je stisnjena leva tipka miške
        /// </summary>
        public bool ClickLeftButton;

        /// <summary>
        /// Povezava na desno bazo
        /// </summary>
        private FbConnection RightConnect = new FbConnection();

        #endregion
                
      

        #region Properties
        /// <summary>
        /// Last used folder for MTSX files
        /// </summary>
        private string lastFolderMtsx = string.Empty;

        /// <summary>
        /// WHERE part built by SplitSpace and SplitPlus from the search text.
        /// </summary>
        private static string Filter = string.Empty;

        /// <summary>
        /// Last used folder for MTSX files from FTP
        /// </summary>
        private string lastFolderFtpMtsx = string.Empty;

        /// <summary>
        /// Nastavitve forme in mrež
        /// </summary>
        private VelraLin.FormAndGridsSettings formSettings { get; set; }
        #endregion

        public FormManager()
        {
            // Must run first, because the grids, text boxes and buttons set up below are created
            // here.
            this.InitializeComponent();

            // Both grids get the same setup: read-only, whole-row selection, no empty new-row
            // line, and their own double-click, mouse-down and cell-formatting handlers.
            this.dgvLocal.DefaultCellStyle.SelectionBackColor = SystemColors.GradientInactiveCaption;
            this.dgvLocal.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            this.dgvLocal.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLocal.ReadOnly = true;
            this.dgvLocal.AllowUserToAddRows = false;
            this.dgvLocal.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler((this.dgvLocal_CellMouseDoubleClick));
            this.dgvLocal.MouseDown += new MouseEventHandler((this.dgvLocal_MouseDown));
            this.dgvLocal.CellFormatting += new DataGridViewCellFormattingEventHandler((this.dgvLocal_CellFormatting));
            this.dgvRemote.DefaultCellStyle.SelectionBackColor = SystemColors.GradientInactiveCaption;
            this.dgvRemote.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            this.dgvRemote.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvRemote.ReadOnly = true;
            this.dgvRemote.AllowUserToAddRows = false;
            this.dgvRemote.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler((this.dgvRemote_CellMouseDoubleClick));
            this.dgvRemote.MouseDown += new MouseEventHandler((this.dgvRemote_MouseDown));
            this.dgvRemote.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvRemote_CellFormatting);
            // Any SystemException from reading settings or loading strings is shown in a message
            // box, and the form still opens with whatever was set before the failure.
            try
            {
                // Kreiram objekt za nastavitev in preberem nastavitve iz xml datoteke
                this.settings = (SettingsManager)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsManager.xml"), typeof(SettingsManager));
                // A null result from ReadFromXmlFile is replaced by a default SettingsManager, so
                // the bindings in FormManager_Load have an object to bind to.
                if (this.settings == null)
                {
                    this.settings = new SettingsManager();
                }

                // Star naslov strežnika zamenjam z novim
                if (settings.DataSource == "mtpro.legacy-host.example")
                {
                    // Only the in-memory settings object changes here; nothing in this constructor
                    // writes it back to the XML file.
                    settings.DataSource = "mtpro.current-host.example";
                }

                // Form and grid layout settings are kept in FormManager.xml in the same IniPath
                // folder as SettingsManager.xml.
                this.formSettings = FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "FormManager.xml"));
                // Computed once here; the MtsxManager branch of comboBox1_SelectedIndexChanged
                // copies it into textFtp and lists remote files from it.
                this.ftpAddress = ManagerHelper.CreateFtpAddres(Ftp.FtpAddress);

                // Chained assignment: all five script-related controls take the single DeveloperPC
                // flag, so they are shown or hidden together.
                this.btnScript.Visible = this.chbCreateScript.Visible = this.textMdsPath.Visible = this.btnPreviewScript.Visible = this.lblMdsFile.Visible = Global.DeveloperPC;
                // textDatabase and textMdsPath carry an embedded button; the click handlers are
                // attached here, once per form instance.
                this.textDatabase.Button.Click += this.textDatabase_Button_Click;
                this.textMdsPath.Button.Click += this.textMdsPath_Button_Click;
                
                // The minimize box is turned off when Global.Params.InMegaCAD is true.
                this.MinimizeBox = !Global.Params.InMegaCAD;

                // Uvedem jezik v formi
                LangSupp.Data.LoadFormStrings(this);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Builds the kind list for comboBox1, binds the connection controls to settings and
        /// attaches change handlers. Loading grids is left to FormManager_Shown.
        /// </summary>
        private void FormManager_Load(object sender, EventArgs e)
        {
            try
            {
                // The progress bar starts hidden.
                this.progressBar1.Visible = false;

                // ID holds the decimal string of each ManagerTypes value, the same form
                // comboBox1_SelectedIndexChanged compares against, and DESC holds localized text
                // with a Slovenian fallback.
                DataTable dt = new DataTable();
                dt.Columns.Add("ID");
                dt.Columns.Add("DESC");
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Materials), LangSupp.Data.LoadString("FormMaterials", "Materiali"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Elements), LangSupp.Data.LoadString("FormElements", "Elementi"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.UserParameters), LangSupp.Data.LoadString("FormManager.UserParameters", "Uporabniške spremenljivke"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.MtsxManager), LangSupp.Data.LoadString("FormManager.MtsxFile", "Mtsx datoteke"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.PostCodes), LangSupp.Data.LoadString("AuxiliaryDataMenu.PostCodes", "Poštne številke"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.CountryCodes), LangSupp.Data.LoadString("AuxiliaryDataMenu.CountryCodes", "Kode držav"));
                // Costs and Activities are left out when InMegaCAD is set, and Images appears only
                // on developer or OrgCad PCs. The item positions therefore differ between
                // machines, so kinds are matched by value, never by index.
                if (!Global.Params.InMegaCAD)
                {
                    dt.Rows.Add(Convert.ToString((int)ManagerTypes.Costs), LangSupp.Data.LoadString("AuxiliaryDataMenu.Costs", "Stroškovna mesta"));
                }
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Units), LangSupp.Data.LoadString("AuxiliaryDataMenu.Units", "Enote"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Currencies), LangSupp.Data.LoadString("AuxiliaryDataMenu.Currencies", "Valute"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Workers), LangSupp.Data.LoadString("FormWorkers", "Delavci"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Customers), LangSupp.Data.LoadString("FormCustomers", "Kupci"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Suppliers), LangSupp.Data.LoadString("FormSuppliers", "Dobavitelji"));
                if (!Global.Params.InMegaCAD)
                {
                    dt.Rows.Add(Convert.ToString((int)ManagerTypes.Activities), LangSupp.Data.LoadString("FormActivities", "Dejavnosti"));
                }
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Orders), LangSupp.Data.LoadString("FormOrders", "Ponudbe/Delovni nalogi"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Projects), LangSupp.Data.LoadString("FormProjects", "Projekti"));
                if (Global.DeveloperPC || Global.OrgCadPC)
                {
                    dt.Rows.Add(Convert.ToString((int)ManagerTypes.Images), LangSupp.Data.LoadString("FormImages", "Slike"));
                }
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.Templates), LangSupp.Data.LoadString("FormTemplates", "Predloge"));
                dt.Rows.Add(Convert.ToString((int)ManagerTypes.MatArts), LangSupp.Data.LoadString("MaterialsMenu.MaterialsArt","Vrste materialov"));
                // ValueMember and DisplayMember are set before DataSource, so the combo shows DESC
                // and reports ID as soon as it is bound.
                this.comboBox1.ValueMember = dt.Columns["ID"].ToString();
                this.comboBox1.DisplayMember = dt.Columns["DESC"].ToString();
                this.comboBox1.DataSource = dt;
                
                // SelectOrder is a public field, so a caller has to set it before the form loads
                // for it to preselect Orders here and in FormManager_Shown.
                if (this.SelectOrder)
                {
                    this.comboBox1.SelectedValue = Convert.ToString((int)ManagerTypes.Orders);
                }
               
                // Offers every FbServerType value as a choice.
                this.cmbServerType.DataSource = Enum.GetValues(typeof(FbServerType));
                
                // OnPropertyChanged pushes each change into the settings object right away instead
                // of waiting for the control to lose focus.
                this.textDatasource.DataBindings.Add("Text", this.settings, "DataSource", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textFtp.DataBindings.Add("Text", this.settings, "Ftp", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textDatabase.DataBindings.Add("Text", this.settings, "Database", true, DataSourceUpdateMode.OnPropertyChanged);
                this.textPort.DataBindings.Add("Text", this.settings, "Port", true, DataSourceUpdateMode.OnPropertyChanged);
                this.cmbServerType.DataBindings.Add("SelectedValue", this.settings, "ServerType", true, DataSourceUpdateMode.OnPropertyChanged);
                // Selects by the enum's numeric value, which relies on that value equalling the
                // item's position in the Enum.GetValues list.
                this.cmbServerType.SelectedIndex = (int)this.settings.ServerType;
                // Each handler is attached and then called once with null arguments, so the UI
                // matches the loaded settings; both handlers must accept a null sender and null
                // event args.
                this.textDatasource.TextChanged += this.TextDatasource_TextChanged;
                this.TextDatasource_TextChanged(null, null);
                this.cmbServerType.SelectedIndexChanged += this.cmbServerType_SelectedIndexChanged;
                this.cmbServerType_SelectedIndexChanged(null, null);

                this.lblLeftPath.Text = string.Empty;
                this.lblRightPath.Text = string.Empty;

                // Attached only after the data source and any Orders preselection are in place, so
                // those assignments do not start a grid load; the first load is run from
                // FormManager_Shown.
                this.comboBox1.SelectedIndexChanged += this.comboBox1_SelectedIndexChanged;

                // Gumb za brisanje iz desne tabele je viden samo na WIN10
                this.btnDeleteRight.Visible = System.Environment.MachineName.ToUpper() == "WIN10";

                // Uvedem jezik v formi
                LangSupp.Data.LoadFormStrings(this);

                // Na FormMaterialsExchange je to potrebno
                this.chbBlob.Visible = false;
                // These checkboxes are turned visible only by the Images branch of
                // comboBox1_SelectedIndexChanged.
                this.chbName.Visible = false;
                this.chbFolder.Visible = false;
            }
            catch (SystemException ex)
            {
                // Load errors are shown, and the form stays open with whatever was set up before
                // the failure.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Runs after the form is first displayed and starts the first data load.
        /// </summary>
        private void FormManager_Shown(object sender, EventArgs e)
        {
            // Resets the layout to the database view before the handler adjusts it for the
            // selected kind.
            this.ShowHideFields(true);
            // Called directly because the handler was attached after the combo was bound and did
            // not fire during Load. It loads both grids for the selected kind.
            this.comboBox1_SelectedIndexChanged(null, null);

            // Če je izveden iz strani ordna  ali planla
            if (this.SelectOrder)
            {
                LoadLeftData(ManagerTypes.Orders);
            }
            else
            {
                LoadLeftData(ManagerTypes.Materials);
            }
        }

        /// <summary>
        /// Each branch compares SelectedValue as a string with the stringified enum value, sets
        /// visibility for that kind and loads both grids. Afterwards the code and description boxes
        /// are cleared and btnRight is enabled from CopyToRight.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unchecking and hiding the kind-specific controls first lets each branch switch on
            // only what its kind needs. Because chbShowUnexist is unchecked here, every branch
            // that passes its Checked value to LoadRightData passes false.
            this.chbShowUnexist.Checked = false;
            this.chbBlob.Visible = false;
            this.chbName.Visible = false;
            this.chbFolder.Visible = false;
            this.chbIzvrtine.Visible = false;
            this.chbDobavitelji.Visible = false;
            this.textDesc11.Visible = false;
            this.textDesc22.Visible = false;
            this.chbShowAband.Visible = false;

            if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Materials))
            {
                // Materials has the most filters: the unexist, Izvrtine and Dobavitelji
                // checkboxes, the extra description boxes and the abandon checkbox.
                ShowHideFields(true);
                this.chbShowUnexist.Visible = true;
                this.chbIzvrtine.Visible = true;
                this.chbDobavitelji.Visible = true;
                this.textDesc11.Visible = true;
                this.textDesc22.Visible = true;
                this.chbShowAband.Visible = true;
                LoadLeftData(ManagerTypes.Materials);
                LoadRightData(ManagerTypes.Materials, null, this.chbShowUnexist.Checked, null, false);

            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Elements))
            {
                ShowHideFields(true);
                this.chbShowUnexist.Visible = true;
                this.textDesc11.Visible = true;
                this.textDesc22.Visible = true;
                LoadLeftData(ManagerTypes.Elements);
                LoadRightData(ManagerTypes.Elements, null, this.chbShowUnexist.Checked, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.UserParameters))
            {
                // The rename controls stay hidden for user parameters; chbOnlyPicture is shown
                // because this kind carries a picture column (ordinal 2 in LoadLeftData).
                ShowHideFields(false);
                this.dgvLocal.Visible = true;
                this.dgvRemote.Visible = true;
                this.chbShowUnexist.Visible = true;
                this.chbOnlyPicture.Visible = true;
                LoadLeftData(ManagerTypes.UserParameters);
                LoadRightData(ManagerTypes.UserParameters, null, this.chbShowUnexist.Checked, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MtsxManager))
            {
                // The MTSX view does not use ShowHideFields. It hides every database connection
                // field and the grid filter boxes, and shows the two path labels instead.
                this.dgvLocal.Visible = true;
                this.dgvRemote.Visible = true;
                this.lblDatasource.Text = "";
                this.textFtp.Visible = false;
                this.textDatasource.Visible = false;
                this.textFtp.Text = this.ftpAddress;
                // The comparison here is exact and case-sensitive, on two names. Whether the
                // button is also enabled is decided separately at the end of the method.
                this.btnRight.Visible = System.Environment.MachineName == "WIN10" ||
                                        System.Environment.MachineName == "WIN11";
                this.btnLeft.Visible = true;
                this.lblLeftPath.Visible = true;
                this.lblRightPath.Visible = true;
                this.lblDatabase.Visible = false;
                this.textDatabase.Visible = false;
                this.lblPort.Visible = false;
                this.textPort.Visible = false;
                this.lblServerType.Visible = false;
                this.cmbServerType.Visible = false;
                this.btnDelete.Visible = false;
                this.btnRename.Visible = false;
                this.textOldDesc.Visible = false;
                this.textNewDesc.Visible = false;
                this.textOldDesc.Text = string.Empty;
                this.textNewDesc.Text = string.Empty;
                this.lblLeftPath.Text = string.Empty;
                this.lblRightPath.Text = string.Empty;
                this.btnConnect.Visible = false;
                this.btnServer.Visible = false;
                this.btnLocal.Visible = false;
                this.btnTemplates.Visible = false;
                this.textCode1.Visible = false;
                this.textDesc1.Visible = this.textDesc11.Visible = false;
                this.textCode2.Visible = false;
                this.textDesc2.Visible = this.textDesc22.Visible = false;
                this.chbShowUnexist.Visible = false;
                this.chbOnlyPicture.Visible = false;

                // Before loading files, reset last used folders
                this.lastFolderMtsx = string.Empty;
                this.lastFolderFtpMtsx = string.Empty;
                this.LoadMtsx(Global.Params.MtsxPath);
                this.LoadFtpMtsx(this.ftpAddress);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.PostCodes))
            {
                // Post codes, like most reference lists below, use the layout without rename and
                // load the right side with showUnexist set to false.
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.PostCodes);
                LoadRightData(ManagerTypes.PostCodes, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.CountryCodes))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.CountryCodes);
                LoadRightData(ManagerTypes.CountryCodes, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Costs))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.Costs);
                LoadRightData(ManagerTypes.Costs, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Units))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = true;
                LoadLeftData(ManagerTypes.Units);
                LoadRightData(ManagerTypes.Units, null, this.chbShowUnexist.Checked, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Currencies))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.Currencies);
                LoadRightData(ManagerTypes.Currencies, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Workers))
            {
                // This branch does not set chbShowUnexist.Visible, so the checkbox keeps whatever
                // visibility the previous selection left.
                ShowHideFields(false);
                LoadLeftData(ManagerTypes.Workers);
                LoadRightData(ManagerTypes.Workers, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Customers))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.Customers);
                LoadRightData(ManagerTypes.Customers, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Suppliers))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.Suppliers);
                LoadRightData(ManagerTypes.Suppliers, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Activities))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.Activities);
                LoadRightData(ManagerTypes.Activities, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Orders))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.Orders);
                LoadRightData(ManagerTypes.Orders, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Projects))
            {
                // Projects keep the rename controls visible and show chbShowUnexist, as Materials
                // and Elements do.
                ShowHideFields(true);
                this.chbShowUnexist.Visible = true;
                LoadLeftData(ManagerTypes.Projects);
                LoadRightData(ManagerTypes.Projects, null, this.chbShowUnexist.Checked, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Images))
            {
                // Images starts from the full layout and then hides the code boxes, labels,
                // delete, rename and CSV export. Only the description boxes and the blob, name and
                // folder checkboxes remain.
                ShowHideFields(true);
                this.dgvLocal.Visible = true;
                this.dgvRemote.Visible = true;
                this.chbShowUnexist.Visible = false;
                this.chbBlob.Visible = true;
                this.chbName.Visible = true;
                this.chbFolder.Visible = true;
                this.textCode1.Visible = false;
                this.lblActive.Visible = false;
                this.textDesc1.Visible = true;
                this.textCode2.Visible = false;
                this.lblNew.Visible = false;
                this.textDesc2.Visible = true;
                this.btnDelete.Visible = false;
                this.btnRename.Visible = false;
                this.textOldDesc.Visible = false;
                this.textNewDesc.Visible = false;
                this.btnCsvExport.Visible = false;               
                LoadLeftData(ManagerTypes.Images);
                LoadRightData(ManagerTypes.Images, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.Templates))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.Templates);
                LoadRightData(ManagerTypes.Templates, null, false, null, false);
            }
            else if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MatArts))
            {
                ShowHideFields(false);
                this.chbShowUnexist.Visible = false;
                LoadLeftData(ManagerTypes.MatArts);
                LoadRightData(ManagerTypes.MatArts, null, false, null, false);
            }

            // The boxes are cleared after the loads. Every load above passes a null filter, so
            // their contents did not affect what was loaded.
            this.textCode1.Text = string.Empty;
            this.textDesc1.Text = string.Empty;
            this.textCode2.Text = string.Empty;
            this.textDesc2.Text = string.Empty;

            // Evaluated after both grids have been reloaded for the new kind.
            btnRight.Enabled = this.CopyToRight();
        }
        
        /// <summary>
        /// Sets the baseline layout for database-backed kinds. show controls only the rename button
        /// and the old and new description boxes; the delete button is always visible here.
        /// </summary>
        private void ShowHideFields(bool show)
        {
            this.dgvLocal.Visible = true;
            this.dgvRemote.Visible = true;
            
            // The label text is reloaded because the MtsxManager branch blanks it.
            this.lblDatasource.Text = LangSupp.Data.LoadString("FormManager.lblDatasource", "Strežnik:");
            this.textDatasource.Visible = true;
            this.btnRight.Visible = true;
            this.btnLeft.Visible = true;
            // The path labels and the FTP box belong to the MTSX view only, so they are hidden
            // here.
            this.lblLeftPath.Visible = false;
            this.lblRightPath.Visible = false;
            this.textFtp.Visible = false;

            this.lblDatabase.Visible = true;
            this.textDatabase.Visible = true;
            this.lblPort.Visible = true;
            this.textPort.Visible = true;
            this.lblServerType.Visible = true;
            this.cmbServerType.Visible = true;

            this.btnConnect.Visible = true;
            this.btnServer.Visible = true;
            this.btnLocal.Visible = true;
            this.btnTemplates.Visible = true;
            
            this.btnDelete.Visible = true;
            this.btnRename.Visible = show;

            this.textOldDesc.Visible = show;
            this.textNewDesc.Visible = show;
            // The old and new descriptions are cleared on every layout reset, so a rename never
            // carries text over from another kind.
            this.textOldDesc.Text = string.Empty;
            this.textNewDesc.Text = string.Empty;

            this.textCode1.Visible = true;
            this.textDesc1.Visible = true;
            this.textCode2.Visible = true;
            this.textDesc2.Visible = true;

            // Hidden here so a branch must turn them on explicitly; Materials and UserParameters
            // do so after calling this method.
            this.chbOnlyPicture.Visible = false;
            this.chbIzvrtine.Visible = false;
            this.chbDobavitelji.Visible = false;
        }

        /// <summary>
        /// Loadenje levega pogleda
        /// </summary>
        /// <param name="managerType">Tip spiska</param>
        /// <param name="filter">Filter</param>
        private void LoadLeftData(
            ManagerTypes managerType,
            string filter = null,
            object sender = null,
            bool matLevelAband = false)
        {
            // Columns and SQL are chosen for the kind, all rows are read from the local database
            // into a new DataTable, the table is bound to dgvLocal, and picture cells are then
            // replaced with resized PNG bytes.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Each SetColumnFor method adds its own grid columns, so columns left from the
                // previous kind are removed first.
                this.dgvLocal.Columns.Clear();
                string[] column = null;
                string select = string.Empty;
                DataTable dataTable = new DataTable();
                // Each case pairs a column setup on both grid and table with a SELECT builder that
                // returns column names and SQL through out parameters. sender goes only to
                // Materials and Elements, and matLevelAband only to Materials.
                switch (managerType)
                {
                    case ManagerTypes.Materials:
                        SetColumnForMaterials(this.dgvLocal, dataTable);
                        SelectForMaterials(filter, out column, out select, sender, matLevelAband);
                        break;
                    case ManagerTypes.Elements:
                        SetColumnForElements(this.dgvLocal, dataTable);
                        SelectForElements(filter, out column, out select, sender);
                        break;
                    case ManagerTypes.UserParameters:
                        SetColumnForUserParameters(this.dgvLocal, dataTable);
                        SelectForUserParameters(filter, out column, out select);
                        break;
                    case ManagerTypes.PostCodes:
                        SetColumnForPostCodes(this.dgvLocal, dataTable);
                        SelectForPostCodes(filter, out column, out select);
                        break;
                    case ManagerTypes.CountryCodes:
                        SetColumnForCountryCodes(this.dgvLocal, dataTable);
                        SelectForCountryCodes(filter, out column, out select);
                        break;
                    case ManagerTypes.Costs:
                        SetColumnForCosts(this.dgvLocal, dataTable);
                        SelectForCosts(filter, out column, out select);
                        break;
                    case ManagerTypes.Units:
                        SetColumnForUnits(this.dgvLocal, dataTable);
                        SelectForUnits(filter, out column, out select);
                        break;
                    case ManagerTypes.Currencies:
                        SetColumnForCurrencies(this.dgvLocal, dataTable);
                        SelectForCurrencies(filter, out column, out select);
                        break;
                    case ManagerTypes.Workers:
                        SetColumnForWorkers(this.dgvLocal, dataTable);
                        SelectForWorkers(filter, out column, out select);
                        break;
                    case ManagerTypes.Customers:
                        SetColumnForCustomers(this.dgvLocal, dataTable);
                        SelectForCustomers(filter, out column, out select);
                        break;
                    case ManagerTypes.Suppliers:
                        SetColumnForSuppliers(this.dgvLocal, dataTable);
                        SelectForSuppliers(filter, out column, out select);
                        break;
                    case ManagerTypes.Activities:
                        SetColumnForActivities(this.dgvLocal, dataTable);
                        SelectForActivities(filter, out column, out select);
                        break;
                    case ManagerTypes.Orders:
                        SetColumnForOrders(this.dgvLocal, dataTable);
                        SelectForOrders(filter, out column, out select);
                        break;
                    case ManagerTypes.Projects:
                        SetColumnForProjects(this.dgvLocal, dataTable);
                        SelectForProjects(filter, out column, out select);
                        break;
                    case ManagerTypes.Images:
                        SetColumnForImages(this.dgvLocal, dataTable);
                        SelectForImages(filter, out column, out select);
                        break;
                    case ManagerTypes.Templates:
                        SetColumnForTemplates(this.dgvLocal, dataTable);
                        SelectForTemplates(filter, out column, out select);
                        break;
                    case ManagerTypes.MatArts:
                        SetColumnForMatArts(this.dgvLocal, dataTable);
                        SelectForForMatArt(filter, out column, out select);
                        break;
                }
              
                // The connection, command and reader are all disposed by their using blocks, even
                // when reading throws.
                using (FbConnection dbConnection = new FbConnection(Global.DB.ConnectionString))
                {
                    dbConnection.Open();
                    using (FbCommand dbCommand = new FbCommand(select, dbConnection))
                    {
                        using (FbDataReader reader = dbCommand.ExecuteReader())
                        {
                            // Replaced on every call, so it holds only the first-column values
                            // from the most recent left load.
                            this.dictionary = new Dictionary<string, string>();

                            while (reader.Read())
                            {
                                DataRow row = dataTable.NewRow();
                                // Values are copied by position: reader ordinal n goes to table
                                // column n, up to five columns as allowed by column.Length. The
                                // SELECT column order must therefore match the order of the table
                                // columns.
                                row[0] = reader[0].ToString();
                                if (column.Length > 1)
                                {
                                    if (managerType == ManagerTypes.Images)
                                    {
                                        // For Images, ordinal 1 is the blob. DBNull.ToString() is
                                        // empty, so a null blob is skipped and the cell keeps its
                                        // default instead of failing the byte[] cast.
                                        if (!string.IsNullOrEmpty(reader[1].ToString()))
                                        {
                                            row[1] = (byte[])reader[1];
                                        }
                                    }
                                    else
                                    {
                                        row[1] = reader[1].ToString();
                                    }
                                }

                                if (column.Length > 2)
                                {
                                    if (managerType == ManagerTypes.UserParameters)
                                    {
                                        // For UserParameters, the picture blob is at ordinal 2 and
                                        // follows the same null-skip rule.
                                        if (!string.IsNullOrEmpty(reader[2].ToString()))
                                        {
                                            row[2] = (byte[])reader[2];
                                        }
                                    }
                                    else
                                    {
                                        row[2] = reader[2].ToString();
                                    }
                                }

                                if (column.Length > 3)
                                {
                                    row[3] = reader[3].ToString();
                                }

                                if (column.Length > 4)
                                {
                                    row[4] = reader[4].ToString();
                                }

                                dataTable.Rows.Add(row);

                                //// Nastavitev izbranih seznamov 
                                if (!this.dictionary.ContainsValue(reader[0].ToString()))
                                {
                                    this.dictionary.Add(reader[0].ToString(), reader[0].ToString());
                                }
                            }

                            reader.Close();
                        }
                    }
                }

                // With auto-generation off, only the columns made by SetColumnFor are shown, even
                // if the table holds more.
                this.dgvLocal.AutoGenerateColumns = false;
                this.dgvLocal.DataSource = dataTable;

                //// Dodam slike
                if (managerType == ManagerTypes.Images || managerType == ManagerTypes.UserParameters)
                {
                    // The grid column name must match the one created by SetColumnForImages or
                    // SetColumnForUserParameters, or the cell lookups below fail.
                    string header = string.Empty;
                    if (managerType == ManagerTypes.Images)
                    {
                        header = "IMG_BLOB";
                    }
                    else if (managerType == ManagerTypes.UserParameters)
                    {
                        header = "UP_PICTURE";
                    }

                    // i moves in step with the foreach, so it indexes the same row as dgvRow.
                    int i = 0;
                    foreach (DataGridViewRow dgvRow in this.dgvLocal.Rows)
                    {
                        // Empty or DBNull cells are skipped. Otherwise the bytes are decoded,
                        // scaled to the column width minus 3 by a DPI-scaled height of 63,
                        // re-encoded as PNG and written back into the bound cell; a 120-pixel
                        // column gives images 117 pixels wide.
                        if (!string.IsNullOrEmpty(this.dgvLocal.Rows[i].Cells[header].Value.ToString()))
                        {
                            MemoryStream strim = new MemoryStream((byte[])this.dgvLocal.Rows[i].Cells[header].Value);
                            Image imag = Bitmap.FromStream(strim);
                            Image img = imag.Resize(this.dgvLocal.Columns[header].Width - 3, Global.DpiRecalc(63));
                            using (MemoryStream resizedStream = new MemoryStream())
                            {
                                img.Save(resizedStream, System.Drawing.Imaging.ImageFormat.Png);
                                this.dgvLocal.Rows[i].Cells[header].Value = resizedStream.ToArray();
                            }
                        }

                        i++;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Runs after both success and a shown error, so the wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
