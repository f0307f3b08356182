/*
 * Shows one list of records in the ucLookup1 grid for the lookup type given to the constructor,
 * and hands the user's choice back through public properties and DialogResult. The constructor
 * picks a settings file and a layout for the type. FormLookup_Load runs the matching Load method,
 * which fills a table and binds it through a BindingSource to both the grid and bindingNavigator1.
 * FormLookup_Shown translates the headers, moves to the row named by the static CellValue2.Value2
 * hint and then clears it. Later narrowing is done in memory by rebuilding the BindingSource
 * filter string from category, tab and search text. Built material queries are cached in the
 * static StoreDataTable.dtMATERIALS, and thumbnails arrive through CellValueNeeded.
 */
using MelbeMex;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using Cnc3D;
using System.Linq;
using DataTable = System.Data.DataTable;
using System.Windows.Forms.VisualStyles;

namespace MelbeMex
{    
    public partial class FormLookup : Form
    {
        #region public
        /// <summary>
        /// DataView filter expression supplied by the caller, ANDed into most Load methods. For
        /// materials, FormLookup_Load rewrites it in place so it also carries MAT_LEVEL_ABAND = 0.
        /// The later category and search overloads then keep that condition without repeating it,
        /// and a caller reading Filter back afterwards gets the rewritten text.
        /// </summary>
        public string Filter = null;
        /// <summary>
        /// When set, LoadMaterials runs this statement unchanged instead of building a column list
        /// from the saved grid layout. The static materials cache is neither read nor written on
        /// that path, so each opening queries the database again.
        /// </summary>
        public string SelectSQL = null;
        /// <summary>
        /// When true, and no key is excluded through Key.sKey, LoadMaterials narrows the list with
        /// a DataView row filter on MAT_NO_ORDER and MAT_W_UN, and stores that condition in
        /// sFilterLookUpMaterial for the later overloads.
        /// </summary>
        public bool FilterLookUpMaterial = false;
        /// <summary>
        /// Stays null until LoadMaterials assigns it. Every category and search overload checks it
        /// with IsNullOrEmpty to decide whether to AND it onto the filter it builds.
        /// </summary>
        public string sFilterLookUpMaterial = null;
        /// <summary>
        /// false = Mtdata 15, true = MTdata 16
        /// </summary>
        public bool ConnectionStringV15 = false;
        /// <summary>
        /// Passed unchanged to ucLookup1 after the materials data is loaded. No other lookup type
        /// uses it.
        /// </summary>
        public string DebitingDate = null;
        /// <summary>
        /// Handed to ucLookup1 only on the materials path and only when not null. It is set before
        /// ucLookup1.LoadData runs, so it must be assigned before the form loads.
        /// </summary>
        public object LookUpSettings = null;
        /// <summary>
        /// Null until FormLookup_Shown creates it for a materials lookup with ShowEditMaterial set.
        /// The move and closing handlers and ShowHideChild check for null before touching it.
        /// </summary>
        private FormElementArt formElementArt;
        /// <summary>
        /// Optional language taken from the constructor. LoadElements uses it to switch both
        /// connection strings, and FormLookup_Load passes it to ucLookup1.LoadData for elements.
        /// </summary>
        Languages? lang = null;

        /// <summary>
        /// Static query text that selects the material columns with the same 'N/A' stock CASE that
        /// LoadMaterials builds. It left-joins MATHOLES, MATSTOCK and IMAGES, and it ends with a
        /// space and no WHERE or ORDER BY clause.
        /// </summary>
        public static string SelectMaterialsWithHoles = "SELECT MAT_KEY, MAT_KEY2, MAT_DESC, MAT_DESC2, MAT_ART1, MAT_ART2, MAT_ART3, MAT_ART4, MAT_ART5,        MAT_LEVEL1, MAT_LEVEL2, MAT_LEVEL3, MAT_LEVEL_TMP, MAT_DRILL, MAT_IMAGE_ID,        MAT_THICK, MAT_W_UN, MAT_O_UN, MAT_MC_MAT, MAT_MR_MAT, MAT_MP_MAT, MAT_MANUF_KEY, MAT_LEVEL_ABAND, CASE WHEN MATSTOCK.MST_QTY IS NULL  THEN 'N/A' WHEN MATSTOCK.MST_QTY IS NOT NULL THEN MATSTOCK.MST_QTY END as MST_QTY FROM MATERIALS LEFT OUTER JOIN MATHOLES ON MATERIALS.MAT_KEY = MATHOLES.MH_MAT_KEY LEFT OUTER JOIN MATSTOCK ON MATERIALS.MAT_KEY = MATSTOCK.MST_MAT_KEY LEFT OUTER JOIN IMAGES on IMAGES.IMG_ID  = MATERIALS.MAT_IMAGE_ID ";

        #region Public Properties
        /// <summary>
        /// Settings for form and grids
        /// </summary>
        public FormAndGridsSettings formSettings { get; set; }
        /// <summary>
        /// Lookup type fixed by the constructor. It selects the load path in FormLookup_Load, the
        /// key column for positioning in FormLookup_Shown and the binding source in SetPos. It also
        /// gates AddMaterialsEmptyRow.
        /// </summary>
        private LookupTypes _SetLookupTypes1;
        /// <summary>
        /// Static, so it is shared by every instance of the form. It holds the exact query text
        /// that last filled StoreDataTable.dtMATERIALS, and the comparison is plain string
        /// equality. Any change in visible columns, their order, the Temporary setting or the
        /// excluded key therefore produces a different text and forces a new database read.
        /// </summary>
        private static string cachedMaterialsQuery = null;
        #endregion

        /// <summary>
        /// Vrne filter za furnir in tanke plošče
        /// </summary>
        public string FilterPloseFurnir()
        {         
            // The default category IDs come from SETTINGS and are concatenated as numbers. With,
            // for example, 3 for boards and 5 for veneer, the result begins "(MAT_ART1 = 5 or
            // (MAT_ART1 = 3 and MAT_THICK <= 2))", followed by the exclusion of keys and
            // descriptions shown below.
            int MatArtIDPlosce = SETTINGS.GetDefaultMatArtID("DefMatArtGR");
            int MatArtIDFurnir = SETTINGS.GetDefaultMatArtID("DefMatArtOV");          
          
            // Returns veneer materials and boards up to 2 thick, using the default material types
            // from SETTINGS. Keys or descriptions containing "--" and descriptions containing
            // "xxxxx" are excluded.
            return "(MAT_ART1 = " + MatArtIDFurnir + " or (MAT_ART1 = " + MatArtIDPlosce + " and MAT_THICK <= 2))  " + 
                 "AND (MAT_KEY NOT LIKE '%--%' AND MAT_DESC NOT LIKE '%--%' AND MAT_DESC NOT LIKE '%xxxxx%')";
        }

        /// <summary>
        /// Da se zakljuci forma (LookUpType = 1 Materials)
        /// </summary>
        public bool DisableCloseSelected { get; set; }
        /// <summary>
        /// Ali se naj v materiale doda prazna vrstica
        /// </summary>
        public bool AddEmptyRow { get; set; }
        /// <summary>
        /// Materials/OrderPosition LookUp settings
        /// </summary>
        public bool ShowEditMaterial { get; set; }
        /// <summary>
        ///  Materials/OrderPosition LookUp settings
        /// </summary>
        public EditMaterials EditMaterial
        {
            get
            {
               // Casts the combo box's selected value straight to EditMaterials. The combo
               // therefore needs a selected value of that enum type; a null SelectedValue cannot
               // be unboxed and throws.
               return (EditMaterials)ucLookup1.cmbEditMaterial.SelectedValue;
            }
        }
        /// <summary>
        /// Comma-separated column list built by ReadVisibleColumnFromSettings and consumed by
        /// LoadMaterials and LoadElements. Both clear it in their finally blocks, so the settings
        /// must be read again before every load that needs it.
        /// </summary>
        private string FiledsForSelect { get; set; }
        public string OrderField { get; set; }
        public string ExpName { get; set; }
        /// <summary>
        /// Poklice se iz okna CNC ProPack za izbor LIST_ID-ja  ProPack POS-datoteke
        /// </summary>
        public int ListId
        {
            get;
            set;
        }
        /// <summary>
        /// Poklice se iz okna CNC ProPack za izbor LIST_ART-a LIST_ART = 0 => ProPack , LIST_ART = 1 => MTproduction (Global.DT_LISTS)
        /// </summary>
        public string ListArt
        {
            get;
            set;
        }
        /// <summary>
        /// Poklice se iz okna CNC ProPack za izbor ProPack POS-datoteke
        /// </summary>

        public string ListName
        {
            get;
            set;
        }
        /// <summary>
        /// Poklice se iz okna CNC postprocessor za izbor CNC 3D
        /// </summary>

        public string CncName
        {
            get;
            set;
        }
        /// <summary>
        /// Poklice se iz okna OrderPosition za pretvorbu v nadaljujoce pozicije
        /// </summary>
        public List<string> OP_POS_KEY
        {
            get;
            set;
        }
        /// <summary>
        /// Poklice se ob izbiri materiala v LookUp ce je v enem od statusov ponudbe
        /// </summary>
        public string MsSuppNr
        {
            get;
            set;
        }
        /// <summary>
        /// Poklice se ob izbiri materiala v LookUp SuppKey
        /// </summary>
        public string MatOUn
        {
            get;
            set;
        }
        /// <summary>
        /// Vrednost MAT_KEY ali EL_KEY ali ORORDER
        /// </summary>
        public string KeyValue
        {
            get;
            set;
        }
        /// <summary>
        /// Vrednost MAT_DESC ali EL_DESC
        /// </summary>
        public string Description
        {
            get;
            set;
        }
        public string KeyValue2 { get; set; }
        public string MatThick { get; set; }
        /// <summary>
        /// Vrednost OR_ORDER_NR
        /// </summary>
        public string OrOrderNr { get; set; }
        /// <summary>
        /// Vrednost dobavitelja od selectiranega materiala v LookUp SuppKey
        /// </summary>
        public string SuppKey { get; set; }
        /// <summary>
        /// Vrne DataGridViewRow od query-ja v reportu
        /// </summary>
        public DataGridViewRow SuppKeyRow { get; set; }

        /// <summary>
        /// Pokličed se iz okna report builder za privzete filtre, da se odpre v urejanje filtra.
        /// </summary>
        public DataRow DataRow { get; set; }
        /// <summary>
        /// Naslov okna
        /// </summary>
        public string TitleCaption { get; set; }
        /// <summary>
        /// Izbrani ELEM_KEY v LookUp EdgeStrips
        /// </summary>
        public List<string> SelectedElemKeys
        {
            get
            {
                // Reads the keys from the child form, which exists only after FormLookup_Shown has
                // created it for a materials lookup with ShowEditMaterial.
                return this.formElementArt.ElemKeys;
            }
        }

        /// <summary>
        /// Prikazi checkbox za brisanje
        /// </summary>
        public bool ShowDeleteCheckBox { get; set; }
        /// <summary>
        /// Ali je izbran checkbox za brisanje
        /// </summary>
        public bool Delete
        {
            get
            {
                // Reflects the check box only as it is at the time of reading. The box is visible
                // only when ShowDeleteCheckBox was true at load time.
                return ucLookup1.cboxDelete.Checked;
            }
        }
        #endregion

        #region FormLookup
        /// <summary>
        /// The lookup type cannot change after construction. It decides the settings file name, the
        /// minimum size, the visible buttons and the navigator wiring here, and the data path later
        /// in FormLookup_Load.
        /// </summary>
        public FormLookup(LookupTypes SetLookupTypes1, Languages? _lang = null)
        {
            // Multicore JIT profiling writes its profile next to the executable to speed up later
            // starts of this form.
            System.Runtime.ProfileOptimization.SetProfileRoot(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath));
            System.Runtime.ProfileOptimization.StartProfile("FormLookup.Profile");

            // Creates the designer controls. Everything below touches ucLookup1, bindingNavigator1
            // or the binding sources, so it must run first.
            InitializeComponent();

            // Starts as an empty string rather than null, so the Contains checks in
            // FormLookup_Load and LoadMaterials can run before any settings have been read.
            FiledsForSelect = string.Empty;
            // Kept in a field for LoadElements and for the LoadData(lang) call made during load.
            lang = _lang;
            try
            {             
                // The wait cursor stays on through construction and load. The finally block of
                // FormLookup_Shown sets it back to the default.
                Cursor.Current = Cursors.WaitCursor;

                #region Start FormSettings
                // Each lookup type has its own settings file, for example
                // "FormLookupMaterials.xml" under Global.Params.IniPath.
                formSettings = FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "Form" + SetLookupTypes1.ToString() + ".xml"));
                // The supplier price grid is registered in LoadSupplierPrice after its data table
                // exists.
                if (SetLookupTypes1 != LookupTypes.LookupSupplierPrice)
                {
                    // The shared grid is registered as the first grid of the settings object.
                    // Every LoadGridSettings call below passes index 0 for it.
                    formSettings.AddGrid(ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                }        
                #endregion

                // Stored after the settings object exists. The layout choices and every later
                // handler read it through this field.
                _SetLookupTypes1 = SetLookupTypes1;

                #region Form: Velikost
                // The size checks use the constructor argument's stored copy, so they reflect the
                // same type as every later branch.
                if (_SetLookupTypes1 == LookupTypes.LookupOrders)
                {
                    // The minimum sizes are scaled by DPI; orders and materials need wider forms
                    // for their extra filter controls.
                    this.MinimumSize = new Size(Global.DpiRecalc(1010), Global.DpiRecalc(452));
                } 
                if (_SetLookupTypes1 == LookupTypes.LookupMaterials)
                {
                    this.MinimumSize = new Size(Global.DpiRecalc(903), Global.DpiRecalc(452));
                }
                #endregion

                // Only the positions lookup offers multi-row insert. btnInsert_Click returns the
                // OP_POS_KEY of each selected row.
                btnInsert.Visible = (_SetLookupTypes1 == LookupTypes.LookupPositions);
                // The New button appears only for customers, suppliers, materials, projects and
                // elements. The other types show a read-only pick list.
                ucLookup1.btnNew.Visible = (_SetLookupTypes1 == LookupTypes.LookupCustomers ||
                                            _SetLookupTypes1 == LookupTypes.LookupSuppliers ||
                                            _SetLookupTypes1 == LookupTypes.LookupMaterials ||
                                            _SetLookupTypes1 == LookupTypes.LookupProjects  ||
                                            _SetLookupTypes1 == LookupTypes.LookupElements);
                // Types with their own filter layout, such as materials and both order types, keep
                // the designer position of the description filter.
                if (_SetLookupTypes1 != LookupTypes.LookupMaterials && 
                    _SetLookupTypes1 != LookupTypes.LookupOrders && 
                    _SetLookupTypes1 != LookupTypes.Orders)
                {                                      
                        // The description filter is placed relative to the right edge of groupBox1
                        // for types that do not show the material or order filter layout.
                        ucLookup1.lblFilterDesc.Location = new Point(Global.DpiRecalc(ucLookup1.groupBox1.Width - 163), Global.DpiRecalc(22));
                        // The label and text box sit 163 and 160 units left of groupBox1's right
                        // edge, so they follow the group box width at construction time.
                        ucLookup1.txtFilterDesc.Location = new Point(Global.DpiRecalc(ucLookup1.groupBox1.Width - 160), Global.DpiRecalc(42));
                }

                // Materials replace the navigator's built-in move-last behavior because their rows
                // can need taller heights for thumbnails before the jump.
                if (_SetLookupTypes1 == LookupTypes.LookupMaterials)
                {
                    // For materials, the default move-last action is replaced by a handler that
                    // first enlarges rows that have images, then moves to the last row.
                    bindingNavigator1.MoveLastItem = null;
                    bindingNavigatorMoveLastItem.Click += new System.EventHandler(this.bindingNavigatorMoveLastItem_Click);                    
                }
                else
                {                    
                    // All other types keep the navigator's standard move-last button.
                    bindingNavigator1.MoveLastItem = bindingNavigatorMoveLastItem;
                }

                // Ramenovanje labele stevilo zapisov
                this.bindingNavigator1.CountItemFormat = LangSupp.Data.LoadString("CurrRecordOfTotal", "od {0}");

                // The lookup is a dialog, so it has no minimize button.
                MinimizeBox = false;

                // Loads translated texts for the form's controls. FormLookup_Load later sets
                // this.Text per type, which replaces any caption loaded here.
                LangSupp.Data.LoadFormStrings(this);
            }
            catch (SystemException ex)
            {
                // Construction errors are shown and not rethrown, so the caller still receives a
                // form object and can open it.
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion  
        #region FormLookup_Load
        private void FormLookup_Load(object sender, EventArgs e)
        {          
            // Each branch sets ucLookup1.SetLookupTypes before loading data, so the user control
            // knows which columns and filters apply before binding.
            try
            {
                // Shows or hides the edit-material options according to the property the caller
                // set before the form loaded.
                ucLookup1.ShowEditMaterialCheckBoxes(ShowEditMaterial);
                // Filter1 is static, so the category and tab are reset at load and again on close
                // to avoid carrying over a previous lookup's selection.
                Filter1.MATART = 0;
                Filter1.TabPageName = 0;
                // Reads ShowDeleteCheckBox at load time, so setting it after the form is shown has
                // no effect on the visibility.
                ucLookup1.cboxDelete.Visible = ShowDeleteCheckBox;

                // The materials branch is the only one that builds its column list from the saved
                // layout, wraps the Filter text and hooks the image handler.
                if (_SetLookupTypes1 == LookupTypes.LookupMaterials)
                {
                    if (string.IsNullOrEmpty(Filter))
                    {
                        // The caller's Filter is wrapped in parentheses so an OR inside it cannot
                        // bypass the MAT_LEVEL_ABAND = 0 condition.
                        Filter = " MAT_LEVEL_ABAND = 0 ";
                    }
                    else
                    {
                        // Example: a caller Filter "MAT_ART1 = 2 OR MAT_ART1 = 3" becomes "
                        // (MAT_ART1 = 2 OR MAT_ART1 = 3) AND MAT_LEVEL_ABAND = 0 ". Without the
                        // parentheses, the abandon condition would bind only to the second
                        // comparison.
                        Filter = " (" + Filter + ") AND MAT_LEVEL_ABAND = 0 ";
                    }                    
                    ucLookup1.SetLookupTypes = LookupTypes.LookupMaterials;                   
                    // Fills FiledsForSelect from the saved layout. This must come before the
                    // IMG_BLOB check just below and before LoadMaterials, which reads the list and
                    // then clears it.
                    ReadVisibleColumnFromSettings(formSettings);
                    // Rows are 66 DPI-scaled pixels high when a thumbnail column is visible, and
                    // 22 otherwise.
                    if (FiledsForSelect.Contains("IMG_BLOB"))
                    {
                        // A saved layout with a visible thumbnail column gets taller row templates
                        // from the start. Rows then do not resize as images arrive.
                        this.ucLookup1.dataGridView1.RowTemplate.Height = Global.DpiRecalc(66);
                    }
                    else
                    {
                        this.ucLookup1.dataGridView1.RowTemplate.Height = Global.DpiRecalc(22);
                    }
                    // Runs the materials query or reuses the cache, binds the grid and appends the
                    // IMG_BLOB image column.
                    LoadMaterials();
                    // The handler is attached only after the grid is bound. It is the only source
                    // of IMG_BLOB values, because that column has no matching field in the bound
                    // table.
                    ucLookup1.dataGridView1.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridView1_CellValueNeeded);
                    if (LookUpSettings != null)
                    {                       
                        ucLookup1.LookUpSettings = this.LookUpSettings;
                    }
                    // The user control's own load runs after binding, so it sees the materials
                    // data already in the grid.
                    ucLookup1.LoadData();
                    ucLookup1.DebitingDate = DebitingDate;
                    // Forwarded after LoadData, together with DebitingDate.
                    ucLookup1.DisableCloseSelected = DisableCloseSelected;
                    this.Text = LangSupp.Data.LoadString("FormLookup.Materials", "Materiali");
                    // A caller-supplied caption replaces the default translated title.
                    if (!string.IsNullOrEmpty(TitleCaption)) {
                        this.Text = TitleCaption;
                    }                    

                }
                else if (_SetLookupTypes1 == LookupTypes.LookupCustomers)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupCustomers;
                    // An empty search argument leaves only the caller's Filter, or "1=1" when
                    // there is none.
                    LoadCustomers("");
                    this.Text = LangSupp.Data.LoadString("FormLookup.Customers", "Kupci");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupWorkers)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupWorkers;
                    LoadWorkers("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Workers", "Delavci");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupElements)
                {                    
                    ucLookup1.SetLookupTypes = LookupTypes.LookupElements;
                    ReadVisibleColumnFromSettings(formSettings);
                    LoadElements();
                    // Elements pass the optional language so the user control can use the same
                    // language as the data.
                    ucLookup1.LoadData(lang);
                    this.Text = LangSupp.Data.LoadString("FormLookup.Elements", "Elementi");
                    if (!string.IsNullOrEmpty(TitleCaption))
                    {
                        this.Text = TitleCaption;
                    }
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupSuppliers)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupSuppliers;
                    LoadSuppliers("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Suppliers", "Dobavitelji");                  
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupOrders)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupOrders;
                    // Both search arguments are empty, so only the caller's Filter and the sort
                    // are applied.
                    LoadOrders("", "");
                    ucLookup1.LoadData();         
                    this.Text = LangSupp.Data.LoadString("FormLookup.Orders", "Delovni nalogi");

                }
                else if (_SetLookupTypes1 == LookupTypes.LookupPositions)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupPositions;
                    // Positions take their filter from the Filter field alone.
                    LoadPositions();
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Positions", "Elementi-Pozicije");
                }
                else if (_SetLookupTypes1 == LookupTypes.Activities)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.Activities;
                    // The Activities and LookupActivities branches load the same data and differ
                    // only in the type passed to ucLookup1.
                    LoadActivites("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Activities", "Dejavnosti");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupActivities)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupActivities;
                    LoadActivites("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Activities", "Dejavnosti");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupCurrency)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupCurrency;
                    LoadCurrencies("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Currency", "Valute");

                }
                else if (_SetLookupTypes1 == LookupTypes.LookupUnits)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupUnits;
                    LoadUnits("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Units", "Enote");

                }
                else if (_SetLookupTypes1 == LookupTypes.LookupPostCode)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupPostCode;
                    LoadPosts("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("AuxiliaryDataMenu.PostCodes", "Pošte");

                }
                else if (_SetLookupTypes1 == LookupTypes.LookupCountryCode)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupCountryCode;
                    LoadCountries("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("AuxiliaryDataMenu.CountryCodes", "Države");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupMatSupp)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupMatSupp;
                    LoadMatSupp("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.MatSupp", "Dobavitelj/Cene");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupLists)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupLists;
                    LoadLists("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Lists", "Izpisi");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupExports)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupExports;
                    LoadExports("");
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormLookup.Exports", "Izvozi");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupCnc)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupCnc;
                    LoadCnc();
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormCnc", "Cnc postprocesor");

                }
                else if (_SetLookupTypes1 == LookupTypes.LookupSupplierPrice)
                {
                    // SuppKey must be set before load. LoadSupplierPrice reads it to fetch that
                    // supplier's price list and link text.
                    ucLookup1.SuppKey = SuppKey;
                    ucLookup1.SetLookupTypes = LookupTypes.LookupSupplierPrice;
                    // This path is the one that registers the grid with formSettings, since the
                    // constructor skipped AddGrid for this type.
                    LoadSupplierPrice();
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormSuppliers.tabPriceList", "Cenik");
                }

                else if (_SetLookupTypes1 == LookupTypes.LookupProjects)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupProjects;
                    LoadProjects();
                    ucLookup1.LoadData();
                    this.Text = LangSupp.Data.LoadString("FormProjects", "Projekti");
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupDecor)
                {
                    ucLookup1.SetLookupTypes = LookupTypes.LookupDecor;
                    LoadDecor();
                    // Decor rows also get an unbound IMG_BLOB image column from LoadDecor, so the
                    // same value-needed handler serves them.
                    ucLookup1.dataGridView1.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridView1_CellValueNeeded);
                    ucLookup1.LoadData();
                    // The label text, with its colon removed, doubles as the window title.
                    this.Text = LangSupp.Data.LoadString("FormEdgeStrip.lblDecore", "Šifre dekorjev:").Replace(":", "");
                }
                // Gives the grid keyboard focus so arrow keys and Enter work without a click.
                ucLookup1.dataGridView1.Focus();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadMaterials
        /// <summary>
        /// Loads materials into a new binding source each call. Column lists come from
        /// FiledsForSelect, or SelectSQL is used whole, and the result is filtered in memory.
        /// </summary>
        public void LoadMaterials()
        {
            try
            {
                // Only the Temporary flag of these settings is read here. It decides whether
                // temporary materials are ordered first.
                SettingsUcLookup settings = (SettingsUcLookup)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsUcLookupMaterials.xml"), typeof(SettingsUcLookup));
                // Default settings are used when the reader returns null.
                if (settings == null)
                {
                    settings = new SettingsUcLookup();
                }
                #region Izvedemo query, itd.
                // Headers are hidden while the data source is swapped and shown again at the end,
                // including after a successful cached load.
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                // Detaching the old source before rebinding keeps the grid from reacting to the
                // intermediate states of the binding source.
                ucLookup1.dataGridView1.DataSource = null;
                mATERIALSTableAdapter.ClearBeforeFill = true;
                // Constraints are off because the ad hoc tables below carry only some columns and
                // may hold nulls that the typed dataset would reject.
                dataSet1.EnforceConstraints = false;
                mATERIALSBindingSource.Sort = null;
                mATERIALSBindingSource.DataSource = this.dataSet1;

                // Filled only by a database read. On the cache path it stays empty, which the
                // FilterLookUpMaterial block below relies on to detect that case.
                DataTable dtdata = new DataTable();

                // Becomes true when Key.sKey excludes a material. That disables the
                // FilterLookUpMaterial row filter and sends the caller's Filter through the
                // binding source instead.
                bool excludeFilterLookUpMaterial = false;

                // An empty SelectSQL means the query is assembled here from the visible columns
                // plus a fixed set of required columns.
                if (string.IsNullOrEmpty(SelectSQL))
                {
                    if (FiledsForSelect.Contains("IMG_BLOB"))
                    {
                        // IMG_BLOB is removed from the SQL column list. The image column is added
                        // to the grid separately and filled in dataGridView1_CellValueNeeded from
                        // MAT_IMAGE_ID.
                        FiledsForSelect = FiledsForSelect.Replace(", IMG_BLOB", "").Replace("IMG_BLOB,", "").Replace(",IMG_BLOB", "");
                    }
                    // With an empty FiledsForSelect this yields " SELECT ", and each required
                    // column then adds a leading comma that is removed further down.
                    string query = " SELECT " + FiledsForSelect;

                    // These two columns are needed by the row filter applied later for
                    // FilterLookUpMaterial, so they are added even when the saved layout hides
                    // them.
                    if (FilterLookUpMaterial)
                    {                        
                        if (!query.Contains("MAT_NO_ORDER"))
                        {
                            query = query + ",MAT_NO_ORDER";
                        }
                        if (!query.Contains("MAT_W_UN"))
                        {
                            query = query + ",MAT_W_UN";
                        } 
                    }
                    // MAT_KEY and MAT_DESC are checked by whole token because they are prefixes of
                    // MAT_KEY2 and MAT_DESC2. With fields "MAT_KEY2, MAT_DESC2", a plain Contains
                    // would find "MAT_KEY" and skip it, whereas ContainsField finds no exact token
                    // and appends ",MAT_KEY".
                    if (!ContainsField(query, "MAT_KEY"))
                    {
                        query = query + ",MAT_KEY";
                    }
                    if (!ContainsField(query, "MAT_DESC"))
                    {
                        query = query + ",MAT_DESC";
                    }
                    // The remaining columns use plain substring checks. The filters, the
                    // placeholder row and the image lookup refer to them, so they are appended
                    // when absent.
                    if (!query.Contains("MAT_DESC2"))
                    {
                        query = query + ",MAT_DESC2";
                    }
                    if (!query.Contains("MAT_ART1"))
                    {
                        query = query + ",MAT_ART1";
                    }
                    if (!query.Contains("MAT_ART2"))
                    {
                        query = query + ",MAT_ART2";
                    }
                    if (!query.Contains("MAT_ART3"))
                    {
                        query = query + ",MAT_ART3";                        
                    }
                    if (!query.Contains("MAT_ART4"))
                    {
                        query = query + ",MAT_ART4";
                    }
                    if (!query.Contains("MAT_ART5"))
                    {
                        query = query + ",MAT_ART5";
                    }
                    if (!query.Contains("MAT_LEVEL_TMP"))
                    {
                        query = query + ",MAT_LEVEL_TMP";
                    }
                    if (!query.Contains("MAT_LEVEL1"))
                    {
                        query = query + ",MAT_LEVEL1";
                    }
                    if (!query.Contains("MAT_LEVEL2"))
                    {
                        query = query + ",MAT_LEVEL2";
                    }
                    if (!query.Contains("MAT_LEVEL3"))
                    {
                        query = query + ",MAT_LEVEL3";
                    }
                    if (!query.Contains("MAT_DRILL"))
                    {
                        query = query + ",MAT_DRILL";
                    }
                    if (!query.Contains("MAT_THICK"))
                    {
                        query = query + ",MAT_THICK";
                    }
                    if (!query.Contains("MAT_O_UN"))
                    {
                        query = query + ",MAT_O_UN";
                    }
                    if (!query.Contains("MAT_KEY2"))
                    {
                        query = query + ",MAT_KEY2";
                    }
                    if (!query.Contains("MAT_W_UN"))
                    {
                        query = query + ",MAT_W_UN";
                    }
                    if (!query.Contains("MAT_MC_MAT"))
                    {
                        query = query + ",MAT_MC_MAT";
                    }                    
                    if (!query.Contains("MAT_MR_MAT"))
                    {
                        query = query + ",MAT_MR_MAT";
                    }  
                    if (!query.Contains("MAT_MP_MAT"))
                    {
                        query = query + ",MAT_MP_MAT";                        
                    }
                    // MST_QTY is appended by name here and then replaced below with a CASE
                    // expression on the joined stock table.
                    if (!query.Contains("MST_QTY"))
                    {
                        query = query + ",MST_QTY";                        
                    }
                    // MAT_MAC is one of the required columns, appended when the saved layout omits
                    // it.
                    if (!query.Contains("MAT_MAC"))
                    {
                        query = query + ",MAT_MAC";
                    }
                    // MAT_IMAGE_ID must be present because dataGridView1_CellValueNeeded reads it
                    // to find each row's thumbnail.
                    if (!query.Contains("MAT_IMAGE_ID"))
                    {
                        query = query + ",MAT_IMAGE_ID";
                    }
                    if (!query.Contains("MAT_MANUF_KEY"))
                    {
                        query = query + ",MAT_MANUF_KEY";
                    }
                    // MAT_LEVEL_ABAND must be present because FormLookup_Load always adds the
                    // condition MAT_LEVEL_ABAND = 0 to Filter.
                    if (!query.Contains("MAT_LEVEL_ABAND"))
                    {
                        query = query + ",MAT_LEVEL_ABAND";
                    }
                    // The cached table below serves the lookups with FilterLookUpMaterial as well.
                    if (!query.Contains("MAT_NO_ORDER"))
                    {
                        query = query + ",MAT_NO_ORDER";
                    }
                    // When FiledsForSelect is empty, every column is appended with a leading
                    // comma, giving "SELECT ,MAT_KEY,..."; this removes that first comma.
                    if (query.Contains("SELECT ,"))
                    {
                        query = query.Replace("SELECT ,","SELECT ");
                    }
                    // MST_QTY comes from the left-joined MATSTOCK, so materials without a stock
                    // row show 'N/A' instead of NULL.
                    query = query.Replace("MST_QTY"," CASE " + 
                                                    " WHEN MATSTOCK.MST_QTY IS NULL THEN 'N/A' " +
                                                    " WHEN MATSTOCK.MST_QTY IS NOT NULL  THEN MATSTOCK.MST_QTY " +
                                                    " end as MST_QTY ");
                    // Only MATSTOCK is joined here, unlike SelectMaterialsWithHoles, so the column
                    // list must name only fields reachable from MATERIALS and MATSTOCK.
                    query = query + " FROM MATERIALS LEFT OUTER JOIN MATSTOCK ON (MATERIALS.MAT_KEY = MATSTOCK.MST_MAT_KEY) ";
                    
                    // Row count in the database under the same WHERE condition. It is compared
                    // with the cached row count to decide whether the cache is current.
                    int totalQueryCount = 0;
                    #region Nastavimo pogoj ce se material
                    // When Key.sKey is set, that material is left out of the list, and the count
                    // query uses the same condition so the cache check stays comparable.
                    if (!string.IsNullOrEmpty(Key.sKey))
                    {
                        excludeFilterLookUpMaterial = true;
                        // With the Temporary setting, rows with a higher MAT_LEVEL_TMP come first
                        // and ties are ordered by MAT_KEY.
                        if (settings.Temporary)
                        {
                            // The excluded key goes in as a quoted literal through
                            // StringExtension.Quoted.
                            query = query + " WHERE MAT_KEY <> " + StringExtension.Quoted(Key.sKey) + " ORDER BY MAT_LEVEL_TMP DESC, MAT_KEY";
                        }
                        else
                        {
                            query = query + " WHERE MAT_KEY <> " + StringExtension.Quoted(Key.sKey) + " ORDER BY MAT_KEY ASC";
                        }
                        // The count reuses the WHERE text without ORDER BY, so it counts exactly
                        // the rows the query would return.
                        totalQueryCount = StoreDataTable.TotalCountRecord("MATERIALS", " WHERE MAT_KEY <> " + StringExtension.Quoted(Key.sKey));
                    }
                    else
                    {
                        if (settings.Temporary)
                        {
                            query = query + " ORDER BY MAT_LEVEL_TMP DESC, MAT_KEY";
                        }
                        else
                        {
                             query = query + " ORDER BY MAT_KEY ASC";
                        }                       
                        // An empty condition counts every material row.
                        totalQueryCount = StoreDataTable.TotalCountRecord("MATERIALS", "");
                    }
                    #endregion                    

                    // The shared cached table is reused only when it was filled by the same query,
                    // has rows and its row count equals the count in the database for the same
                    // WHERE condition. Any added or removed material changes the count and forces
                    // a fresh query.
                    if (StoreDataTable.dtMATERIALS.Rows.Count > 0 && StoreDataTable.dtMATERIALS.Rows.Count == totalQueryCount && query == cachedMaterialsQuery)
                    {
                        // Takes the text after " ORDER BY" (9 characters) to use as the DataView
                        // sort. For example, "... ORDER BY MAT_LEVEL_TMP DESC, MAT_KEY" gives
                        // "MAT_LEVEL_TMP DESC, MAT_KEY".
                        string dtOrderby = query.Substring(query.IndexOf(" ORDER BY") + 9, query.Length - query.IndexOf(" ORDER BY") - 9);
                        // Restores the query's sort on the shared view. Earlier lookups may have
                        // changed it, for example to " MAT_LEVEL_TMP DESC " in the search
                        // overloads.
                        StoreDataTable.dtMATERIALS.DefaultView.Sort = dtOrderby;
                        // Binding the cached table directly means filters set through
                        // mATERIALSBindingSource act on StoreDataTable.dtMATERIALS.DefaultView,
                        // and the placeholder row is inserted into the shared table itself.
                        mATERIALSBindingSource = new BindingSource { DataSource = StoreDataTable.dtMATERIALS };
                    }
                    else
                    {
                        #region Window form LookUp type "Materials"
                        // A new connection is opened per load and disposed when the block ends,
                        // including when Fill throws.
                        using (FbConnection con1 = new FbConnection(Global.DB.ConnectionString))
                        {
                            con1.Open();
                            using (FbCommand cmd = new FbCommand(query, con1))
                            {
                                FbDataAdapter myAdapter = new FbDataAdapter();
                                myAdapter.SelectCommand = cmd;
                                // Fill loads the rows into the local table in the order set by the
                                // query's ORDER BY.
                                myAdapter.Fill(dtdata);
                                // The field is replaced by a new BindingSource on every load, so
                                // the grid and navigator are bound to it again below.
                                mATERIALSBindingSource = new BindingSource { DataSource = dtdata };
                            }
                        }
                        // A copy goes to the cache, so later filters on this form's table do not
                        // change the shared StoreDataTable.dtMATERIALS.
                        StoreDataTable.dtMATERIALS = dtdata.Copy();
                        // The cache key is recorded only after a successful fill. If Fill throws,
                        // both the old cached table and the old key stay in place.
                        cachedMaterialsQuery = query;
                        #endregion
                    }                    
                }
                else
                {
                    #region Custom query
                    using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                    {
                        con.Open();
                        // The custom statement runs as given. Its own columns, WHERE and ORDER BY
                        // decide what is shown.
                        using (FbCommand cmd = new FbCommand(SelectSQL, con))
                        {
                            FbDataAdapter myAdapter = new FbDataAdapter();
                            myAdapter.SelectCommand = cmd;
                            myAdapter.Fill(dtdata);
                            mATERIALSBindingSource = new BindingSource { DataSource = dtdata };
                        }
                    }
                    #endregion
                }
                #endregion

                #region FilterLookUpMaterial checked
                // The FilterLookUpMaterial row filter is skipped when a key is excluded. When the
                // cached table was used, dtdata is still empty, so the cache is copied in first.
                if (!excludeFilterLookUpMaterial && FilterLookUpMaterial)
                {
                    if (dtdata.Rows.Count == 0)
                    {
                        // The copy keeps the row filter below off the shared cached table's view.
                        dtdata = StoreDataTable.dtMATERIALS.Copy();
                    }
                    // A separate DataView carries the row filter, so the underlying table keeps
                    // all rows for later category filters.
                    DataView dv = new DataView(dtdata); 
                    // Leaves out materials marked MAT_NO_ORDER = 1 and those whose MAT_W_UN is one
                    // of the listed units. The text is kept in sFilterLookUpMaterial so later
                    // category and search filters can append it.
                    dv.RowFilter = " MAT_NO_ORDER <> 1 AND MAT_W_UN NOT IN ('KST', 'KPN', 'KTM', 'KTW', 'KM3', 'CON')";
                    // The row filter text is taken back from the view as it was assigned, leading
                    // space included, and the overloads reuse it verbatim.
                    sFilterLookUpMaterial = dv.RowFilter;
                    if (!string.IsNullOrEmpty(Filter))
                    {
                        // Example: with Filter " (X) AND MAT_LEVEL_ABAND = 0 " the view filter
                        // becomes " ( (X) AND MAT_LEVEL_ABAND = 0 ) AND  MAT_NO_ORDER <> 1 AND
                        // MAT_W_UN NOT IN (...)".
                        dv.RowFilter = " (" + Filter + ") AND " + sFilterLookUpMaterial;
                    }
                    // The new binding source wraps the DataView. AddMaterialsEmptyRow and the
                    // closing handler cast the List back to a DataView to reach its table.
                    mATERIALSBindingSource = new BindingSource { DataSource = dv };
                }
                #endregion

                #region Set Filters
                // Filter is applied here only when the DataView row filter above was not set,
                // because assigning it would replace that row filter, which already includes it.
                if (excludeFilterLookUpMaterial || !FilterLookUpMaterial)
                {
                    if (!string.IsNullOrEmpty(Filter))
                    {
                        // On this path the Filter text goes straight onto the binding source,
                        // which forwards it to the bound view.
                        mATERIALSBindingSource.Filter = Filter;
                    }
                    else
                    {
                        // RemoveFilter clears any filter left on the shared view by an earlier
                        // session when the cache is reused.
                        mATERIALSBindingSource.RemoveFilter();
                    }
                }
                #endregion

                // The image column is appended after binding so it sits last. Its cells have no
                // data source value; CellValueNeeded supplies the thumbnails.
                DataGridViewImageColumn col = new DataGridViewImageColumn();                
                // The column keeps the name IMG_BLOB, which FiledsForSelect checks and which the
                // image handlers use to look up the column width.
                col.Name = "IMG_BLOB";
                col.HeaderText = "IMG_BLOB";
                col.DataPropertyName = "IMG_BLOB";
                // A null NullValue makes rows without a thumbnail show an empty cell instead of
                // the default missing-image icon.
                col.DefaultCellStyle.NullValue = null;
                ucLookup1.dataGridView1.DataSource = this.mATERIALSBindingSource;
                // Inserting at Columns.Count after binding places the image column after every
                // generated data column.
                ucLookup1.dataGridView1.Columns.Insert(ucLookup1.dataGridView1.Columns.Count, col);
                // The navigator shares the grid's binding source, so its position and count follow
                // the grid.
                bindingNavigator1.BindingSource = mATERIALSBindingSource;

                // The saved layout is applied after binding and after the image column is added,
                // so it is applied to the final set of columns.
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex1)
            {
                // Errors are shown and swallowed. The finally block still clears FiledsForSelect.
                MessageBoxes.ShowErrorException(ex1);
            }
            finally
            {
                // FiledsForSelect is rebuilt from grid settings by ReadVisibleColumnFromSettings
                // before each load, so it is cleared even when the load fails.
                FiledsForSelect = string.Empty;
            }
        } 
        #endregion
        /// <summary>
        /// Splits on spaces and commas and looks for an exact, case-sensitive token. For "SELECT
        /// MAT_KEY2,MAT_DESC" the tokens are SELECT, MAT_KEY2 and MAT_DESC, so "MAT_KEY" is not
        /// found and "MAT_DESC" is.
        /// </summary>
        private static bool ContainsField(string query, string field)
        {
            return query.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Contains(field);
        }
        #region LoadCustomers
        /// <summary>
        /// Fills the typed CUSTOMERS table and narrows it in memory. The filter argument is the
        /// name search, and the form's Filter is the base condition.
        /// </summary>
        public void LoadCustomers(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;                
                dataSet1.EnforceConstraints = false;
                ucLookup1.dataGridView1.DataSource = null;
                cUSTOMERSBindingSource.Filter = null;
                // ClearBeforeFill makes each reload replace the earlier rows instead of adding
                // duplicates.
                cUSTOMERSTableAdapter.ClearBeforeFill = true;
                cUSTOMERSBindingSource.DataSource = this.dataSet1;
                this.cUSTOMERSTableAdapter.Fill(this.dataSet1.CUSTOMERS);

                // "1=1" is a neutral starting condition, so the name search can always be appended
                // with " AND ". With no Filter and search "abc" the result is "1=1 AND CUST_NAME1
                // LIKE '*abc*'".
                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    // DataView LIKE accepts both * and % as wildcards, so the lookups that use *
                    // behave like those that use %.
                    flt = flt + " AND CUST_NAME1 LIKE '*" + filter + "*'";
                }
                cUSTOMERSBindingSource.Filter = flt;
                // Rows are sorted by key, so FirstDisplayedDatagridRowIndex meets them in key
                // order.
                cUSTOMERSBindingSource.Sort = "CUST_KEY ASC";
              
                ucLookup1.dataGridView1.DataSource = cUSTOMERSBindingSource;
                bindingNavigator1.BindingSource = cUSTOMERSBindingSource;
       
                // Column widths, order and visibility are restored from the customers settings
                // file.
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadSuppliers
        /// <summary>
        /// Same pattern as LoadCustomers, but the search matches SUPP_NAME1 with % wildcards.
        /// </summary>
        public void LoadSuppliers(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                dataSet1.EnforceConstraints = false;
                ucLookup1.dataGridView1.DataSource = null;
                sUPPLIERSBindingSource.Filter = null;
                sUPPLIERSTableAdapter.ClearBeforeFill = true;
                sUPPLIERSBindingSource.DataSource = this.dataSet1;
                this.sUPPLIERSTableAdapter.Fill(this.dataSet1.SUPPLIERS);

                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    // Example: Filter "SUPP_ACTIVE = 1" and search "wood" give "SUPP_ACTIVE = 1
                    // AND SUPP_NAME1 LIKE '%wood%'".
                    flt = flt + " AND SUPP_NAME1 LIKE '%" + filter + "%'";
                }
                sUPPLIERSBindingSource.Filter = flt;
                sUPPLIERSBindingSource.Sort = "SUPP_KEY ASC";
            
                ucLookup1.dataGridView1.DataSource = sUPPLIERSBindingSource;
                bindingNavigator1.BindingSource = sUPPLIERSBindingSource;
                
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadWorkers
        /// <summary>
        /// Fills WORKERS through the adapter's work-group query and narrows it by WORK_NAME1.
        /// </summary>
        public void LoadWorkers(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                WorkersBindingSource.Filter = null;
                workersTableAdapter.ClearBeforeFill = true;
                WorkersBindingSource.DataSource = this.dataSet1;
                // This fill method is the work-group variant of the adapter, so WORK_GROUP is
                // available for LoadWorkersGroup and LoadWorkersWorkGroupName.
                this.workersTableAdapter.FillByWithWorkGroup(this.dataSet1.WORKERS);

                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    flt = flt + " AND WORK_NAME1 LIKE '%" + filter + "%'";
                }
                WorkersBindingSource.Filter = flt;
                WorkersBindingSource.Sort = "WORK_KEY ASC";

                ucLookup1.dataGridView1.DataSource = WorkersBindingSource;                
                bindingNavigator1.BindingSource = WorkersBindingSource;

                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
                
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }               
        }
        
        #region LoadWorkersGroup
        /// <summary>
        /// Filters the already loaded workers, so LoadWorkers must have run first. The caller's
        /// Filter is not included.
        /// </summary>
        public void LoadWorkersGroup(string filter)
        {
             // Replaces the whole filter with an exact work group match.
             WorkersBindingSource.Filter = "WORK_GROUP = '" + filter + "'";
        }
        #endregion
        #region LoadWorkersName
        /// <summary>
        /// Filters the loaded workers on any column named by field. Example: field "WORK_NAME1" and
        /// desc "an" give "WORK_NAME1 LIKE '%an%'".
        /// </summary>
        public void LoadWorkersName(string field, string desc)
        {            
            if (string.IsNullOrEmpty(desc))
            {
                // An empty description shows all workers again.
                WorkersBindingSource.RemoveFilter();
                return;
            }
            
            WorkersBindingSource.Filter = field + " LIKE '%" + desc + "%'";
        }
        #endregion
        #region LoadWorkersWorkGroupName
        /// <summary>
        /// Combines a name search on field with an exact work group. Example: group "A", field
        /// "WORK_NAME1", desc "jo" give "WORK_NAME1 LIKE '%jo%' AND WORK_GROUP = 'A'". An empty
        /// desc still yields LIKE '%%', which keeps every non-null value of the group.
        /// </summary>
        public void LoadWorkersWorkGroupName(string WorkGroup, string field, string desc)
        {
            WorkersBindingSource.Filter = field + " LIKE '%" + desc + "%' AND WORK_GROUP = '" + WorkGroup + "'";
        }
        #endregion

        #endregion

        #region LoadActivites
        /// <summary>
        /// Fills ACTIVITIES and narrows by the caller's Filter and a % search on ACT_DESC, sorted
        /// by ACT_KEY.
        /// </summary>
        public void LoadActivites(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                aCTIVITIESBindingSource.Filter = null;
                aCTIVITIESTableAdapter.ClearBeforeFill = true;
                aCTIVITIESBindingSource.DataSource = this.dataSet1;
                this.aCTIVITIESTableAdapter.Fill(this.dataSet1.ACTIVITIES);

                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    flt = flt + " AND ACT_DESC LIKE '%" + filter + "%'";
                }
                aCTIVITIESBindingSource.Filter = flt;
                aCTIVITIESBindingSource.Sort = "ACT_KEY ASC";

                ucLookup1.dataGridView1.DataSource = aCTIVITIESBindingSource;                
                bindingNavigator1.BindingSource = aCTIVITIESBindingSource;

                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
       } 
        #endregion
        #region LoadCurrencies
        /// <summary>
        /// Same pattern for CURRENCY with a search on CUR_KEY. The grid is registered again with
        /// formSettings before its layout is loaded.
        /// </summary>
        public void LoadCurrencies(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                cURRENCYBindingSource.Filter = null;
                cURRENCYTableAdapter.ClearBeforeFill = true;
                cURRENCYBindingSource.DataSource = this.dataSet1;
                this.cURRENCYTableAdapter.Fill(this.dataSet1.CURRENCY);

                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    flt = flt + " AND CUR_KEY LIKE '*" + filter + "*'";
                }
                cURRENCYBindingSource.Filter = flt;

                cURRENCYBindingSource.Sort = "CUR_KEY ASC";
                ucLookup1.dataGridView1.DataSource = cURRENCYBindingSource;                
                bindingNavigator1.BindingSource = cURRENCYBindingSource;

                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields); 
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadActivites
        /// <summary>
        /// Rebuilds the activity filter for a category (MatArt) and tab value. The search text is
        /// used as the whole LIKE pattern, so the caller supplies any wildcards. Example: MatArt 2,
        /// TabPage 7 and search "sa%" give "ACT_ART2 = 7 AND ACT_DESC LIKE 'sa%'".
        /// </summary>
        public void LoadActivites(int MatArt, int TabPage, string search)
        {
            try
            {
                // Clearing first means a MatArt outside 0 to 3 leaves the activities unfiltered.
                aCTIVITIESBindingSource.Filter = null;
                switch (MatArt)
                {
                    case 0:
                        if (string.IsNullOrEmpty(search))
                        {
                            // Category 0 shows every activity with a non-empty key, which serves
                            // as a show-all condition.
                            aCTIVITIESBindingSource.Filter = "ACT_KEY <> ''" ;
                        }
                        else
                        {
                            // Category 0 with a search still requires a non-empty ACT_KEY.
                            aCTIVITIESBindingSource.Filter = "ACT_DESC LIKE '" + search + "' AND ACT_KEY <> ''";
                        }                        
                        break;

                    case 1:
                        if (string.IsNullOrEmpty(search))
                        {
                            aCTIVITIESBindingSource.Filter = "ACT_ART1 = " + TabPage;
                        }
                        else
                        {
                            aCTIVITIESBindingSource.Filter = "ACT_ART1 = " + TabPage + " AND ACT_DESC LIKE '" + search + "'";
                        }                      
                        break;

                    case 2:
                        if (string.IsNullOrEmpty(search))
                        {
                            aCTIVITIESBindingSource.Filter = "ACT_ART2 = " + TabPage;
                        }
                        else
                        {
                            aCTIVITIESBindingSource.Filter = "ACT_ART2 = " + TabPage + " AND ACT_DESC LIKE '" + search + "'";
                        }                       
                        break;

                    case 3:
                        if (string.IsNullOrEmpty(search))
                        {
                            aCTIVITIESBindingSource.Filter = "ACT_ART3 = " + TabPage;
                        }
                        else
                        {
                            aCTIVITIESBindingSource.Filter = "ACT_ART3 = " + TabPage + " AND ACT_DESC LIKE '" + search + "'";
                        }                      
                        break;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region LoadUnits
        /// <summary>
        /// Same pattern for UNITS with a * search on UN_DESC, sorted by UN_KEY.
        /// </summary>
        public void LoadUnits(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                uNITSBindingSource.Filter = null;
                uNITSTableAdapter.ClearBeforeFill = true;
                uNITSBindingSource.DataSource = this.dataSet1;
                this.uNITSTableAdapter.Fill(this.dataSet1.UNITS);

                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    flt = flt + " AND UN_DESC LIKE '*" + filter + "*'";
                }
               
                uNITSBindingSource.Filter = flt;

                uNITSBindingSource.Sort = "UN_KEY ASC";
              
                ucLookup1.dataGridView1.DataSource = uNITSBindingSource;                
                bindingNavigator1.BindingSource = uNITSBindingSource;

                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadActivites
        /// <summary>
        /// Fills ACTIVITIES and keeps only the rows whose ACT_COSTS equals filter exactly. The
        /// caller's Filter is not applied here.
        /// </summary>
        public void LoadActivitesByCost(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                aCTIVITIESBindingSource.Filter = null;
                aCTIVITIESTableAdapter.ClearBeforeFill = true;
                aCTIVITIESBindingSource.DataSource = this.dataSet1;
                this.aCTIVITIESTableAdapter.Fill(this.dataSet1.ACTIVITIES);

                // The value is quoted as text, so the comparison is a string match.
                aCTIVITIESBindingSource.Filter = "ACT_COSTS = '" + filter + "'";                
                aCTIVITIESBindingSource.Sort = "ACT_KEY ASC";
                
                ucLookup1.dataGridView1.DataSource = aCTIVITIESBindingSource;                
                bindingNavigator1.BindingSource = aCTIVITIESBindingSource;

                int find;
                // Jumps to the activity matching the caller's CellValue2.Value2 hint.
                FirstDisplayedDatagridRowIndex(out find, "ACT_KEY");
                // With no hint, or no match, find stays 0 and the first row becomes current.
                this.bindingNavigator1.BindingSource.Position = find;
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region LoadPosts
        /// <summary>
        /// Same pattern for POSTNUMBERS with a * search on PN_TOWN. Rows are sorted by country key,
        /// not by post number.
        /// </summary>
        public void LoadPosts(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                pOSTNUMBERSBindingSource.Filter = null;
                pOSTNUMBERSTableAdapter.ClearBeforeFill = true;
                dataSet1.EnforceConstraints = false;
                pOSTNUMBERSBindingSource.DataSource = this.dataSet1;
                this.pOSTNUMBERSTableAdapter.Fill(this.dataSet1.POSTNUMBERS);

                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    flt = flt + " AND PN_TOWN LIKE '*" + filter + "*'";
                }             
                pOSTNUMBERSBindingSource.Filter = flt;

                pOSTNUMBERSBindingSource.Sort = "PN_COUNTRY_K ASC";
              
                ucLookup1.dataGridView1.DataSource = pOSTNUMBERSBindingSource;
                bindingNavigator1.BindingSource = pOSTNUMBERSBindingSource;

                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);

            }
        
        } 
        #endregion
        #region LoadCountries
        /// <summary>
        /// Same pattern for COUNTRYCODES with a * search on CCD_COUNTRY, sorted by CCD_COUNTRY_K.
        /// </summary>
        public void LoadCountries(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                cOUNTRYCODESBindingSource.Filter = null;
                pOSTNUMBERSTableAdapter.ClearBeforeFill = true;              
                cOUNTRYCODESBindingSource.DataSource = this.dataSet1;
                this.cOUNTRYCODESTableAdapter.Fill(this.dataSet1.COUNTRYCODES);

                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    flt = flt + " AND CCD_COUNTRY LIKE '*" + filter + "*'";
                }
                cOUNTRYCODESBindingSource.Filter = flt;

                cOUNTRYCODESBindingSource.Sort = "CCD_COUNTRY_K ASC";
                
                ucLookup1.dataGridView1.DataSource = cOUNTRYCODESBindingSource;                
                bindingNavigator1.BindingSource = cOUNTRYCODESBindingSource;

                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
          
        }
        #endregion
        
        #region LoadMatSupp
        /// <summary>
        /// Same pattern for MATSUPP with a * search on MS_SUPP_NR, sorted by material key.
        /// </summary>
        public void LoadMatSupp(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                mATSUPPBindingSource.Filter = null;
                mATSUPPTableAdapter.ClearBeforeFill = true;
                mATSUPPBindingSource.DataSource = this.dataSet1;
                this.mATSUPPTableAdapter.Fill(this.dataSet1.MATSUPP);

                string flt = "1=1";

                if (!string.IsNullOrEmpty(Filter))
                {
                    flt = Filter;
                }
                if (!string.IsNullOrEmpty(filter))
                {
                    flt = flt + " AND MS_SUPP_NR LIKE '*" + filter + "*'";
                }
                mATSUPPBindingSource.Filter = flt;

                mATSUPPBindingSource.Sort = "MS_MAT_KEY ASC";
               
                ucLookup1.dataGridView1.DataSource = mATSUPPBindingSource;                
                bindingNavigator1.BindingSource = mATSUPPBindingSource;

                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadLists
        /// <summary>
        /// Fills LISTS and shows only entries with LIST_ART = 1. Neither the argument nor the
        /// caller's Filter changes that.
        /// </summary>
        public void LoadLists(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                lISTSBindingSource.Filter = null;
                lISTSTableAdapter.ClearBeforeFill = true;
                lISTSBindingSource.DataSource = this.dataSet1;
                this.lISTSTableAdapter.Fill(this.dataSet1.LISTS);
                
                lISTSBindingSource.Filter = "LIST_ART = 1 ";                
                ucLookup1.dataGridView1.DataSource = lISTSBindingSource;                
                bindingNavigator1.BindingSource = lISTSBindingSource;
                
                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                formSettings.LoadGridSettings(0, ucLookup1.dataGridView1, false);

                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadExports
        /// <summary>
        /// Fills EXPORTS and shows them all, with no filter and no sort.
        /// </summary>
        public void LoadExports(string filter)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                eXPORTSBindingSource.Filter = null;
                eXPORTSTableAdapter.ClearBeforeFill = true;
                eXPORTSBindingSource.DataSource = this.dataSet1;
                this.eXPORTSTableAdapter.Fill(this.dataSet1.EXPORTS);
              
                ucLookup1.dataGridView1.DataSource = eXPORTSBindingSource;                
                bindingNavigator1.BindingSource = eXPORTSBindingSource;

                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                formSettings.LoadGridSettings(0, ucLookup1.dataGridView1, false);

                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadCnc
        /// <summary>
        /// Lists the CNC configurations from Cnc3D.xml as a single text column named LOOKUP_CNC.
        /// </summary>
        public void LoadCnc()
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;

                // The table is built in memory. No database query runs for this lookup.
                DataTable data = new DataTable();
                data.Columns.Add("LOOKUP_CNC");

                CncSettingsList cncSettings = (CncSettingsList)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "Cnc3D.xml"), typeof(CncSettingsList));
                // When the settings reader returns null the table stays empty and the grid shows
                // no rows.
                if (cncSettings != null)
                {
                    foreach (CncSettingsBase cnc in cncSettings.Items)
                    {
                        // Each row holds the ToString text of one configuration, which is also the
                        // value that CellValue2.Value2 is matched against.
                        data.Rows.Add(cnc.ToString());
                    }
                }

                BindingSource cn = new BindingSource { DataSource = data };

                ucLookup1.dataGridView1.DataSource = cn;
                bindingNavigator1.BindingSource = cn;
                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);

                if (!string.IsNullOrEmpty(CellValue2.Value2))
                {
                    // Find returns -1 when the name is not in the list.
                    bindingNavigator1.BindingSource.Position = cn.Find("LOOKUP_CNC", CellValue2.Value2);
                }
                formSettings.LoadGridSettings(0, ucLookup1.dataGridView1, false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadSupplierPrice
        /// <summary>
        /// Pokliče se iz okna SelectedForm za Izpis dejanskega stanja popisa za dobavitelja
        /// </summary>
        public void LoadSupplierPrice()
        {
            // Builds the supplier's price list table in memory from two stored fields, then binds
            // it.
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;

                // Reads the price list field for the supplier key set before load. The null
                // argument is passed as the default value.
                string cenik= Data.ReadString("SUPPLIERS", "SUPP_PRICELIST", SuppKey, null);                
                string linki = Data.ReadBlobText("SUPPLIERS", "SUPP_LINKS", SuppKey, null);

                // ImportMatSuppPrice builds the table from the price list and link text.
                // LoadSupplierPrice(searchField, filter) later filters that table.
                DataTable dt = ImportMatSuppPrice.ImportPrice(cenik, linki, SuppKey);
                BindingSource suppPrice = new BindingSource { DataSource = dt };              

                this.ucLookup1.dataGridView1.DataSource = suppPrice;
                this.bindingNavigator1.BindingSource = suppPrice;

                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
                // For this lookup type the grid is registered here, after the table exists, rather
                // than in the constructor.
                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                formSettings.LoadGridSettings(0, ucLookup1.dataGridView1, false);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadProjects
        /// <summary>
        /// Loads projects straight from the database. A date argument wins over desc, and desc wins
        /// over the year tab in Filter1.TabPageName.
        /// </summary>
        public void LoadProjects(string date = null, string desc = null)
        {
             try
            {

                string query = string.Empty;

                // A date value selects one year of PR_DATE. The year goes into the SQL as a
                // literal through Quoted.
                if (!string.IsNullOrEmpty(date))
                {
                    query = "SELECT PR_KEY,PR_DESC, PR_DATE FROM PROJECTS " +
                        "WHERE EXTRACT(YEAR FROM CAST(PR_DATE as date)) = " + date.Quoted();
                }
                else if (!string.IsNullOrEmpty(desc))
                {
                    // The description is passed as a parameter, not as SQL text. A year tab other
                    // than 0 narrows the result further.
                    query = "SELECT PR_KEY,PR_DESC, PR_DATE FROM PROJECTS " +
                       "WHERE PR_DESC LIKE @desc";
                    // A year tab other than 0 limits the projects to that year of PR_DATE.
                    if (Filter1.TabPageName != 0)
                    {
                        query = "SELECT PR_KEY,PR_DESC, PR_DATE FROM PROJECTS " +
                       "WHERE PR_DESC LIKE @desc AND EXTRACT(YEAR FROM CAST(PR_DATE as date)) = " + Filter1.TabPageName.ToString().Quoted();

                    }
                }
                else
                {
                    if (Filter1.TabPageName != 0)
                    {
                        query = "SELECT PR_KEY,PR_DESC, PR_DATE FROM PROJECTS " +
                         "WHERE EXTRACT(YEAR FROM CAST(PR_DATE as date)) = " + Filter1.TabPageName.ToString().Quoted();
                    }
                    else
                    {
                        // With no arguments and tab 0, all projects are listed.
                        query = "SELECT PR_KEY,PR_DESC, PR_DATE FROM PROJECTS";
                    }
                }

                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                DataTable data = new DataTable();
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();

                    using (FbCommand cmd = new FbCommand(query, con))
                    {
                        // The condition matches the query choice above: only the description query
                        // contains @desc. For desc "hall" the value bound is "%hall%".
                        if (string.IsNullOrEmpty(date) && !string.IsNullOrEmpty(desc))
                        {
                            // The @desc parameter exists only in the description query, so it is
                            // added only on that path.
                            cmd.Parameters.AddWithValue("@desc", "%" + desc + "%");
                        }
                        using (FbDataReader reader = cmd.ExecuteReader())
                        {
                            // DataTable.Load builds the columns from the reader's schema, so the
                            // grid shows PR_KEY, PR_DESC and PR_DATE.
                            data.Load(reader);
                            reader.Close();
                        }
                    }
                }

                BindingSource pr = new BindingSource { DataSource = data };

                ucLookup1.dataGridView1.DataSource = pr;
                bindingNavigator1.BindingSource = pr;
                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);

                if (!string.IsNullOrEmpty(CellValue2.Value2))
                {
                    // Find compares the hint against PR_KEY and returns that row's index in the
                    // binding source.
                    bindingNavigator1.BindingSource.Position = pr.Find("PR_KEY", CellValue2.Value2);
                }
                formSettings.LoadGridSettings(0, ucLookup1.dataGridView1, false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
           
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region LoadDecor
        /// <summary>
        /// Lists the distinct decors with a two-character key prefix, the material texture name and
        /// the image id, straight from MATERIALS.
        /// </summary>
        public void LoadDecor(string key = null)
        {
            try
            {                                
                string query = string.Empty;
                // A non-empty key means '%key%' cannot match an empty MAT_DECORE, so this query
                // does not need the "<> ''" condition used below.
                if (!string.IsNullOrEmpty(key))
                {
                    // Lists each distinct pair of the two-character MAT_KEY prefix and the decor.
                    // The decors 'BEL', 'MDF' and 'UNI' are excluded, and the result is ordered by
                    // the first two columns.
                    query = " SELECT distinct SUBSTRING(MAT_KEY from 1 for 2) as MAT_KEY, MAT_DECORE, MAT_MC_MAT, MAT_IMAGE_ID " +
                         " FROM MATERIALS " +
                         " WHERE MAT_DECORE <> 'BEL' and MAT_DECORE <> 'MDF' and MAT_DECORE <> 'UNI' AND MAT_DECORE like @key ORDER BY 1, 2 ";
                }
                else
                {
                    query = " SELECT distinct SUBSTRING(MAT_KEY from 1 for 2) as MAT_KEY, MAT_DECORE, MAT_MC_MAT, MAT_IMAGE_ID " +
                        " FROM MATERIALS " +
                        " WHERE MAT_DECORE <> '' AND MAT_DECORE <> 'BEL' and MAT_DECORE <> 'MDF' and MAT_DECORE <> 'UNI' ORDER BY 1, 2 ";
                }

                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                DataTable data = new DataTable();
                using (FbConnection con = new FbConnection(Global.DB.ConnectionString))
                {
                    con.Open();

                    using (FbCommand cmd = new FbCommand(query, con))
                    {
                        // The parameter is bound only when the key query was chosen, matching the
                        // @key placeholder.
                        if (!string.IsNullOrEmpty(key))
                        {
                            // The key search is a contains match, with % added on both sides.
                            cmd.Parameters.AddWithValue("@key", "%" + key + "%");
                        }
                        using (FbDataReader reader = cmd.ExecuteReader())
                        {
                            data.Load(reader);
                            reader.Close();
                        }
                    }
                }

                // The binding source wraps the plain table, so filtering and Find work on its
                // default view.
                BindingSource dc = new BindingSource { DataSource = data };

                ucLookup1.dataGridView1.DataSource = dc;
                bindingNavigator1.BindingSource = dc;

                #region IMG_BLOB
                // Same unbound image column as for materials. dataGridView1_CellValueNeeded
                // supplies the value, from the image cache or from a texture file.
                DataGridViewImageColumn col = new DataGridViewImageColumn();
                col.Name = "IMG_BLOB";
                col.HeaderText = "IMG_BLOB";
                col.DataPropertyName = "IMG_BLOB";
                col.DefaultCellStyle.NullValue = null;
                ucLookup1.dataGridView1.Columns.Insert(ucLookup1.dataGridView1.Columns.Count, col);
                #endregion
                formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);

                if (!string.IsNullOrEmpty(CellValue2.Value2))
                {
                    // The hint is matched against MAT_DECORE, the decor name, not against the key
                    // prefix.
                    bindingNavigator1.BindingSource.Position = dc.Find("MAT_DECORE", CellValue2.Value2);
                }
                formSettings.LoadGridSettings(0, ucLookup1.dataGridView1, false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }

            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Filters the binding source that LoadSupplierPrice() bound to the grid. Example: field
        /// "MS_SUPP_NR" and filter "12" give "MS_SUPP_NR LIKE '%12%'". Each call replaces the
        /// previous filter.
        /// </summary>
        public void LoadSupplierPrice(string searchField, string filter)
        {
            // Works on the binding source created by LoadSupplierPrice(), so that method must run
            // first.
            BindingSource suppPrice = (BindingSource)this.ucLookup1.dataGridView1.DataSource;
            suppPrice.Filter = searchField + " LIKE '%" + filter + "%'";

            this.ucLookup1.dataGridView1.DataSource = suppPrice;
            this.bindingNavigator1.BindingSource = suppPrice;
        }

        #region LoadElements
        /// <summary>
        /// Builds an element query from the visible columns plus required ones, runs it into the
        /// typed ELEMENTS table and turns EL_SAW and EL_CNC into check box columns.
        /// </summary>
        public void LoadElements()
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                eLEMENTSTableAdapter.ClearBeforeFill = true;
                dataSet1.EnforceConstraints = false;                
                eLEMENTSBindingSource.DataSource = this.dataSet1;

                // As in LoadMaterials, the key and category columns are always added, so the
                // filters and the check box columns can rely on them.
                string query = " SELECT " + FiledsForSelect;
                // Substring checks append each required column only when its name does not already
                // appear in the list.
                if (!query.Contains("EL_KEY"))
                {
                    query = query + ",EL_KEY";
                }
                if (!query.Contains("EL_KEY2"))
                {
                    query = query + ",EL_KEY2";
                }
                if (!query.Contains("EL_DESC"))
                {
                    query = query + ",EL_DESC";
                }
                if (!query.Contains("EL_DESC2"))
                {
                    query = query + ",EL_DESC2";
                }
                if (!query.Contains("EL_ART1"))
                {
                    query = query + ",EL_ART1";
                }
                if (!query.Contains("EL_ART2"))
                {
                    query = query + ",EL_ART2";
                }
                if (!query.Contains("EL_ART3"))
                {
                    query = query + ",EL_ART3";
                }
                if (!query.Contains("EL_ART4"))
                {
                    query = query + ",EL_ART4";
                }
                if (!query.Contains("EL_ART5"))
                {
                    query = query + ",EL_ART5";
                }
                if (!query.Contains("EL_SAW"))
                {
                    query = query + ",EL_SAW";
                }
                if (!query.Contains("EL_CNC"))
                {
                    query = query + ",EL_CNC";
                }
                if (query.Contains("SELECT ,"))
                {
                    query = query.Replace("SELECT ,", "SELECT ");
                }
                // The current element, if any, is excluded from the list.
                if (!string.IsNullOrEmpty(Key.sKey))
                {
                    // The excluded key goes in as a quoted literal. Without a key, the ORDER BY
                    // follows directly after the table name.
                    query = query + " FROM ELEMENTS WHERE EL_KEY <> " + StringExtension.Quoted(Key.sKey) + " ORDER BY EL_KEY ASC";

                }
                else
                {
                    query = query + " FROM ELEMENTS ORDER BY EL_KEY ASC";
                }
                // The default connection string is used unless a language was given.
                string connectionString = Global.DB.ConnectionString;
                if (lang != null)
                {
                    // GetNewConnectionString derives the language-specific connection from the
                    // default one.
                    connectionString = FBconnect.GetNewConnectionString(connectionString, lang);
                }
                using (FbConnection con1 = new FbConnection(connectionString))
                {
                    con1.Open();
                    using (FbCommand cmd = new FbCommand(query, con1))
                    {

                        //for window form LookUp type Elements
                        if (lang != null)
                        {
                            // With a language given, both the query connection and the table
                            // adapter's connection are switched to that language's database.
                            eLEMENTSTableAdapter.Connection.ConnectionString = FBconnect.GetNewConnectionString(eLEMENTSTableAdapter.Connection.ConnectionString, lang);
                        }
                        // The typed adapter runs the built command, so the ELEMENTS table receives
                        // only the selected columns through the open connection.
                        eLEMENTSTableAdapter.Adapter.SelectCommand = cmd;
                        // This fill does not set ClearBeforeFill on the adapter; it fills through
                        // the adapter's inner data adapter directly.
                        eLEMENTSTableAdapter.Adapter.Fill(this.dataSet1.ELEMENTS);
                    }
                }
                // The caller's Filter goes on the binding source as is. An empty Filter removes
                // any earlier one.
                if (!string.IsNullOrEmpty(Filter))
                {
                    eLEMENTSBindingSource.Filter = Filter;
                }
                else
                {
                    eLEMENTSBindingSource.RemoveFilter();
                }
                ucLookup1.dataGridView1.DataSource = eLEMENTSBindingSource;

                // The lookup by name requires EL_SAW in the grid, which the query guarantees by
                // appending it when absent.
                DataGridViewColumn c = ucLookup1.dataGridView1.Columns["EL_SAW"];
                int index = c.Index;
                // The check box column maps the text values "1" and "0" to checked and unchecked.
                // It keeps the header, name and data property of the column it replaces.
                DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn
                {
                    HeaderText = c.HeaderText,
                    FalseValue = "0",
                    TrueValue = "1",
                    DataPropertyName = c.DataPropertyName,
                    Name = c.Name

                };
                ucLookup1.dataGridView1.Columns.RemoveAt(index);
                // Inserting at the old index keeps the column in the same visual place before the
                // saved layout is applied.
                ucLookup1.dataGridView1.Columns.Insert(index, col);

                DataGridViewColumn c2 = ucLookup1.dataGridView1.Columns["EL_CNC"];
                int index2 = c2.Index;
                DataGridViewCheckBoxColumn col2 = new DataGridViewCheckBoxColumn
                {
                    HeaderText = c2.HeaderText,
                    FalseValue = "0",
                    TrueValue = "1",
                    DataPropertyName = c2.DataPropertyName,
                    Name = c2.Name

                };
                ucLookup1.dataGridView1.Columns.RemoveAt(index2);
                ucLookup1.dataGridView1.Columns.Insert(index2, col2);                
                // The navigator is bound after the columns are rebuilt, so it counts the same
                // filtered rows the grid shows.
                bindingNavigator1.BindingSource = eLEMENTSBindingSource;

                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Cleared even after a failed load, so the next element load reads the settings
                // afresh.
                FiledsForSelect = string.Empty;
            }
        }
        #endregion

        #region LoadOrders
        /// <summary>
        /// Loads all orders and narrows them in memory by the caller's Filter, a customer name
        /// search and an order number search.
        /// </summary>
        public void LoadOrders(string desc, string orOrderNr)
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                oRDERSTableAdapter.ClearBeforeFill = true;
                dataSet1.EnforceConstraints = false;
                oRDERSBindingSource.Filter = null;
                oRDERSBindingSource.DataSource = this.dataSet1;

                // ConnectionStringV15 reads ORDERS through the second connection string instead of
                // the typed adapter.
                if (ConnectionStringV15)
                {
                    // The second connection string is used only when ConnectionStringV15 is set.
                    // Its reader fills the same typed ORDERS table.
                    using (FbConnection con = new FbConnection(Global.DB.ConnectionString2))
                    {
                        con.Open();
                        // SELECT * maps every column the database returns onto the typed table by
                        // name.
                        FbDataAdapter fbAdapter = new FbDataAdapter("SELECT * FROM ORDERS", con);
                        fbAdapter.Fill(dataSet1.ORDERS);
                    }
                }
                else
                {
                    // The default path uses the typed adapter's own query.
                    this.oRDERSTableAdapter.Fill(this.dataSet1.ORDERS);
                }
                if (!string.IsNullOrEmpty(Filter))
                {
                    oRDERSBindingSource.Filter = Filter;
                }

                oRDERSBindingSource.Sort = "OR_KEY ASC";
                // The grid is bound first, and the final sort direction then follows
                // Global.SettingsData.OrdDescOrder.
                ucLookup1.dataGridView1.DataSource = oRDERSBindingSource;                    
                if ( Global.SettingsData.OrdDescOrder)
                {
                    oRDERSBindingSource.Sort = "OR_KEY DESC";
                }
                else
                {
                    oRDERSBindingSource.Sort = "OR_KEY ASC";
                }

                if (!string.IsNullOrEmpty(desc))
                {
                    // The customer name and order number searches are each ANDed onto whatever
                    // filter is already set.
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        // Example: Filter "OR_KEY > 0" and desc "Nov" give "OR_KEY > 0 AND
                        // CUST_NAME_1 LIKE '%Nov%'".
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + @" AND CUST_NAME_1 LIKE '%" + desc + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = @" CUST_NAME_1 LIKE '%" + desc + "%'";
                    }
                }
                if (!string.IsNullOrEmpty(orOrderNr))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        // The order number is a contains match. Filter, name and number all have
                        // to hold together.
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + @"OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = @" OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                }
                // The navigator is bound after the filter is final, so its count matches the grid.
                bindingNavigator1.BindingSource = oRDERSBindingSource;
                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadOrders2
        /// <summary>
        /// Filters the loaded orders on any column named by field and on the order number, without
        /// the caller's Filter. Both empty leaves no filter, so all orders show.
        /// </summary>
        public void LoadOrders2(string desc, string orOrderNr, string field)
        {
            try
            {                
                // The filter is reset first, so only desc and orOrderNr apply; the form's Filter
                // is not included here.
                oRDERSBindingSource.Filter = null;

                // Example: field "CUST_NAME_1" and desc "Ko" give "CUST_NAME_1 LIKE '%Ko%'"; an
                // order number then adds " AND OR_ORDER_NR LIKE '%...%'".
                if (!string.IsNullOrEmpty(desc))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + field + @" LIKE '%" + desc + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = field + @" LIKE '%" + desc + "%'";
                    }
                }
                if (!string.IsNullOrEmpty(orOrderNr))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + @" AND OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = @" OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                }               
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadOrders
        /// <summary>
        /// Filters the loaded orders to a range of years of OR_DATE_OFF, then adds the caller's
        /// Filter and the searches. It works on the data LoadOrders(desc, orOrderNr) loaded.
        /// </summary>
        public void LoadOrders(string yearFrom, string yearTo, bool fillPos, string desc = "", string orOrderNr = "", string field = "")
        {
            try
            {                
                // The year bounds are exclusive. For yearFrom "2020" and yearTo "2021",
                // OR_DATE_OFF must be after 31.12.2019 00:00 and before 1.1.2022 00:00. A
                // non-numeric year throws FormatException, which the catch reports. The dates are
                // written into the filter text in the current culture's format.
                DateTime dateFrom = new DateTime(Convert.ToInt16(yearFrom) - 1, 12, 31, 0, 0, 0);
                // Convert.ToInt16 limits the year to the short range. A year at the top of that
                // range makes the DateTime constructor throw, which the catch reports.
                DateTime dateTo = new DateTime(Convert.ToInt16(yearTo) + 1, 1, 1, 0, 0, 0);
                // The range filter always starts the expression, so the later checks for an empty
                // filter find it set.
                oRDERSBindingSource.Filter = @" ( OR_DATE_OFF > '" + dateFrom + "' AND OR_DATE_OFF < '" + dateTo + "' )";

                if (!string.IsNullOrEmpty(Filter))
                {
                    // The caller's Filter is ANDed without parentheses, so an OR inside it groups
                    // with its neighbours by the DataView precedence rules.
                    oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + @" AND " + Filter; 
                }

                if (!string.IsNullOrEmpty(desc))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + @" AND " + field + " LIKE '%" + desc + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = field + " LIKE '%" + desc + "%'";
                    }
                }
                if (!string.IsNullOrEmpty(orOrderNr))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + @"OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = @" OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                }

                // When OrderField is set it becomes the position hint and the list moves to the
                // first order number starting with it.
                if (!string.IsNullOrEmpty(OrderField))
                {
                    int find = 0;
                    CellValue2.Value2 = OrderField;
               
                    // The prefix search runs on the grid's rows after filtering, so only visible
                    // orders can match.
                    FirstDisplayedDatagridRowIndex(out find, "OR_ORDER_NR");
                    this.bindingNavigator1.BindingSource.Position = find;
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadOrders------------------------------------Dodan Type v funkciji
        /// <summary>
        /// Like the year overload above, with Type choosing between rows without and with an order
        /// number. The caller's Filter is not added here.
        /// </summary>
        public void LoadOrders(string yearFrom, string yearTo, string Type, bool fillPos, string desc, string orOrderNr, string field)
        {
            try
            {
                
               // Same exclusive year bounds as the overload above. A non-numeric year throws
               // before any filter is changed.
               DateTime dateFrom = new DateTime(Convert.ToInt16(yearFrom) - 1, 12, 31, 0, 0, 0);
               DateTime dateTo = new DateTime(Convert.ToInt16(yearTo) + 1, 1, 1, 0, 0, 0);

                // Any Type other than these two leaves the previous filter in place, and desc and
                // orOrderNr are appended to it.
                if (Type == "Ponudbe")
                {
                   // The "Ponudbe" branch keeps rows whose OR_ORDER_NR is null.
                   oRDERSBindingSource.Filter = @" ( OR_DATE_OFF > '" + dateFrom + "' AND OR_DATE_OFF < '" + dateTo + "' ) AND (OR_ORDER_NR IS NULL) ";
                }
                else if (Type == "Delovni nalogi")
                {
                   // The "Delovni nalogi" branch keeps rows that have an OR_ORDER_NR.
                   oRDERSBindingSource.Filter = @" ( OR_DATE_OFF > '" + dateFrom + "' AND OR_DATE_OFF < '" + dateTo + "' ) AND (OR_ORDER_NR IS NOT NULL) ";
                }

                if (!string.IsNullOrEmpty(desc))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + @" AND " + field + " LIKE '%" + desc + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = field + " LIKE '%" + desc + "%'";
                    }
                }
                if (!string.IsNullOrEmpty(orOrderNr))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + @"OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = @" OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                }               
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion
        #region LoadOrders------------dodan Type3 = OR_OFFER_STATUS, OR_ORDER_STATUS
        /// <summary>
        /// Adds a status value (Type3) to the Type2 split: OR_OFFER_STATUS for the "Ponudbe" branch
        /// and OR_ORDER_STATUS for the "Delovni nalogi" branch.
        /// </summary>
        public void LoadOrders(string yearFrom, string yearTo, string Type2, int Type3 , bool fillPos, string desc, string orOrderNr, string field)
        {
            try
            {
                DateTime dateFrom = new DateTime(Convert.ToInt16(yearFrom) - 1, 12, 31, 0, 0, 0);
                DateTime dateTo = new DateTime(Convert.ToInt16(yearTo) + 1, 1, 1, 0, 0, 0);

                if (Type2 == "Ponudbe")
                {
                    // Example: years 2022 to 2022 and Type3 1 give the 2022 date range AND
                    // (OR_ORDER_NR IS NULL) AND (OR_OFFER_STATUS = 1).
                    oRDERSBindingSource.Filter = @" ( OR_DATE_OFF > '" + dateFrom + "' AND OR_DATE_OFF < '" + dateTo + "' )"
                        + "  AND (OR_ORDER_NR IS NULL) AND (OR_OFFER_STATUS = " + Type3 + ")";
                 }
                else if (Type2 == "Delovni nalogi")
                {
                    // Order status 2 also includes orders that have OR_DATE_END_OR set, whatever
                    // their status.
                    if (Type3 == 2)
                    {
                        oRDERSBindingSource.Filter = @" ( OR_DATE_OFF > '" + dateFrom + "' AND OR_DATE_OFF < '" + dateTo + "' )  AND (OR_ORDER_NR IS NOT NULL)"
                            + " AND ((OR_ORDER_STATUS = " + Type3 + ") " +" OR (OR_DATE_END_OR IS NOT NULL))";
                    }
                    else
                    {
                        // Any status other than 2 is an exact match on OR_ORDER_STATUS.
                        oRDERSBindingSource.Filter = @" ( OR_DATE_OFF > '" + dateFrom + "' AND OR_DATE_OFF < '" + dateTo + "' )  AND (OR_ORDER_NR IS NOT NULL)"
                       + " AND (OR_ORDER_STATUS = " + Type3 + ")";
                    }   
                }

                // As in the other overloads, any Type2 outside the two branches keeps the previous
                // filter, and the searches are appended to it.
                if (!string.IsNullOrEmpty(desc))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + field + " LIKE '%" + desc + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = field + " LIKE '%" + desc + "%'";
                    }
                }
                if (!string.IsNullOrEmpty(orOrderNr))
                {
                    if (!string.IsNullOrEmpty(oRDERSBindingSource.Filter))
                    {
                        oRDERSBindingSource.Filter = oRDERSBindingSource.Filter + " AND " + @"OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                    else
                    {
                        oRDERSBindingSource.Filter = @" OR_ORDER_NR LIKE '%" + orOrderNr + "%'";
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region LoadPositions
        /// <summary>
        /// Reloads every order position and narrows the list by the caller's Filter only.
        /// </summary>
        public void LoadPositions()
        {
            try
            {
                ucLookup1.dataGridView1.ColumnHeadersVisible = false;
                ucLookup1.dataGridView1.DataSource = null;
                oRPOSITIONSTableAdapter.ClearBeforeFill = true;
                // The positions table is cleared explicitly before refilling.
                dataSet1.ORPOSITIONS.Clear();
                dataSet1.EnforceConstraints = false;
                oRPOSITIONSBindingSource.DataSource = this.dataSet1;
                // The fill runs after constraints are switched off, like the other typed fills.
                this.oRPOSITIONSTableAdapter.Fill(this.dataSet1.ORPOSITIONS);

                if (!string.IsNullOrEmpty(Filter))
                {
                    oRPOSITIONSBindingSource.Filter = Filter;
                }

                // Rows are sorted by OP_POS_KEY, while FormLookup_Shown positions on OP_OR_KEY.
                oRPOSITIONSBindingSource.Sort = "OP_POS_KEY ASC";
                ucLookup1.dataGridView1.DataSource = oRPOSITIONSBindingSource;
                bindingNavigator1.BindingSource = oRPOSITIONSBindingSource;

                formSettings.LoadGridSettings(0,ucLookup1.dataGridView1,false);
                ucLookup1.dataGridView1.ColumnHeadersVisible = true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region search in LookUp by position
        /// <summary>
        /// Searches the grid for the first row whose key cell starts with CellValue2.Value2,
        /// ignoring case and surrounding spaces. For example, "ab" matches "ABC12". That row is
        /// selected and scrolled into view, and its index is returned through rowIndex. With no search
        /// value, the result is 0.
        /// </summary>
        private void FirstDisplayedDatagridRowIndex(out int rowIndex, string key)
        {
            // The out value is set before the try, so callers get 0 even when an exception is
            // caught.
            rowIndex = 0;
            try
            {
                if (string.IsNullOrEmpty(CellValue2.Value2))
                {
                    return;
                }

                int search = 0;

                if (!string.IsNullOrEmpty(CellValue2.Value2))
                {
                    // The search length is taken from the trimmed hint, so " ab " compares two
                    // characters.
                    search = CellValue2.Value2.Trim().Length;
                }

                if (CellValue2.Value2 != null)
                {
                    foreach (DataGridViewRow row in ucLookup1.dataGridView1.Rows)
                    {
                        if (row.Cells[key].Value != null)
                        {
                            // Key values shorter than the search text cannot match and are
                            // deselected instead of being passed to Substring.
                            if (row.Cells[key].Value.ToString().Trim().Length >= search)
                            {
                                // Both sides are upper-cased. Example: hint "ab" and key "ABC12"
                                // compare "AB" with "AB", which match, and the loop stops.
                                if ((row.Cells[key].Value.ToString().ToUpper().Substring(0, search) == CellValue2.Value2.Trim().ToUpper()))
                                {
                                    ucLookup1.dataGridView1.Rows[rowIndex].Selected = true;
                                    // Scrolling puts the matched row at the top of the visible
                                    // area.
                                    ucLookup1.dataGridView1.FirstDisplayedScrollingRowIndex = rowIndex;
                                    break;
                                }
                                else
                                {

                                    ucLookup1.dataGridView1.Rows[rowIndex].Selected = false;
                                }
                            }
                            else
                            {
                                ucLookup1.dataGridView1.Rows[rowIndex].Selected = false;
                            }
                            // Only rows with a non-null key cell advance the counter.
                            rowIndex = rowIndex + 1;
                        }

                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
        #endregion

        #region LoadMaterials
        /// <summary>
        /// Applies a category (MatArt 0 to 5) and tab value to the materials view, then the
        /// caller's Filter and the placeholder row. A MatArt outside that range keeps the previous
        /// category filter.
        /// </summary>
        public void LoadMaterials(int MatArt, int TabPage)
        {
            switch (MatArt)
            {
                case 0:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        // "MAT_KEY <> ''" is used as a show-all condition for category 0.
                        mATERIALSBindingSource.Filter = "MAT_KEY <> ''";
                    }
                    else
                    {
                        // Example: with the FilterLookUpMaterial condition stored, category 0
                        // gives "MAT_KEY <> '' AND  MAT_NO_ORDER <> 1 AND MAT_W_UN NOT IN (...)".
                        mATERIALSBindingSource.Filter = "MAT_KEY <> '' AND " + sFilterLookUpMaterial;
                    }
                   
                    break;

                case 1:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage;
                    }
                    else
                    {
                        // Example: MatArt 3 and TabPage 12 give "MAT_ART3 = 12", followed by the
                        // stored condition when present.
                        mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage + " AND " + sFilterLookUpMaterial;
                    }
                  
                    break;

                case 2:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage;
                    }
                    else
                    {
                        mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage + " AND " + sFilterLookUpMaterial;
                    }
                 
                    break;

                case 3:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage;
                    }
                    else
                    {
                        mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage + " AND " + sFilterLookUpMaterial;
                    }
                   
                    break;

                case 4:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage;                        
                    }
                    else
                    {
                        mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage + " AND " + sFilterLookUpMaterial;
                    }
                   
                    break;
                case 5:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {                        
                        mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage;
                    }
                    else
                    {
                        mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage + " AND " + sFilterLookUpMaterial;
                    }
                    break;
            }
            // The caller's Filter and the stored FilterLookUpMaterial condition are always ANDed
            // onto the category filter.
            if (!string.IsNullOrEmpty(Filter))
            {
                if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                {
                    if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                    {
                        mATERIALSBindingSource.Filter = Filter;
                    }
                    else
                    {
                        // Filter is joined with a lower-case " and " and no parentheses; it
                        // already carries its own parentheses from FormLookup_Load.
                        mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " and " + Filter;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                    {
                        mATERIALSBindingSource.Filter = Filter + " AND " + sFilterLookUpMaterial;
                    }
                    else
                    {
                        // The stored condition is ANDed again after Filter, so it holds whatever
                        // the category branch produced.
                        mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " and " + Filter + " AND " + sFilterLookUpMaterial;
                    }
                }
            }
            // Runs last, so the placeholder receives the current category value and the level
            // flags that the new filter checks.
            AddMaterialsEmptyRow(MatArt, TabPage);
        }
        #endregion
        #region LoadMaterials search
        /// <summary>
        /// Rebuilds the whole materials filter from category, tab, a search on matDescField, check
        /// box conditions and a manufacturer key. It then adds the placeholder and optionally sorts
        /// temporary materials first.
        /// </summary>
        public void LoadMaterials(int MatArt, int TabPage, string search, string filterCheckBoxs = null, string matDescField = "MAT_DESC", string matManufKey="",  bool temporay = false)
        {
            // The search builds the whole filter anew each time. Category 0 with no search leaves
            // no filter unless FilterLookUpMaterial is set.
            mATERIALSBindingSource.Filter = null;
            if (!string.IsNullOrEmpty(search))
            {
                // Doubling single quotes keeps a quote in the search inside the LIKE literal.
                // Example: "O'Brien" becomes "O''Brien".
                search = search.Replace("'", "''");
            }

                // Each case puts the category condition first, then the search, then the stored
                // FilterLookUpMaterial condition, all joined by AND.
                switch (MatArt)
                {
                    case 0:                       
                        if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                        {
                            if (!string.IsNullOrEmpty(search))
                            {
                                // The search text, with quotes doubled, is used as the LIKE
                                // pattern, so the caller supplies any wildcards.
                                mATERIALSBindingSource.Filter = matDescField + " LIKE '" + search + "'";
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = sFilterLookUpMaterial;
                            }
                            else
                            {
                                // Example: matDescField "MAT_DESC" and search "oak%" give
                                // "MAT_DESC LIKE 'oak%' AND " followed by the stored condition.
                                mATERIALSBindingSource.Filter = matDescField + " LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                            }
                        }
                        break;

                    case 1:
                        if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "'";
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage + " AND " + sFilterLookUpMaterial;
                            }
                            else
                            {
                                // Category and search narrow together; only rows of tab TabPage
                                // whose field matches the pattern remain.
                                mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                            }
                        }                      
                        break;

                    case 2:
                        if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "'";
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage + " AND " + sFilterLookUpMaterial;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                            }
                        }
                        
                        break;

                    case 3:
                        if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "'";
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage + " AND " + sFilterLookUpMaterial;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "' AND " + sFilterLookUpMaterial;      
                            }
                        }
                    
                        break;

                    case 4:
                        if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "'";
                            }                                                       
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage + " AND " + sFilterLookUpMaterial;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                            }
                        }
                        
                        break;
                    case 5:
                        if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "'";
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(search))
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage + " AND " + sFilterLookUpMaterial;
                            }
                            else
                            {
                                mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage + " AND " + matDescField + " LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                            }
                        }
                        break;
                }
              
            if (!string.IsNullOrEmpty(Filter))
            {
                if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                {
                    if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                    {
                        mATERIALSBindingSource.Filter = Filter;
                    }
                    else
                    {
                        // Here the caller's Filter is wrapped in its own parentheses before it is
                        // ANDed on.
                        mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND ( " + Filter + " ) ";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                    {
                        // With no category or search condition, the result starts with the
                        // parenthesised Filter.
                        mATERIALSBindingSource.Filter = " ( " + Filter + " ) AND " + sFilterLookUpMaterial;
                    }
                    else
                    {
                        mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND ( " + Filter + " ) AND " + sFilterLookUpMaterial;
                    }
                }                
            }
            #region Ako je checkoan neki filter
            // Check box filters are wrapped in parentheses so an OR inside them stays grouped.
            if(!string.IsNullOrEmpty(filterCheckBoxs))
            {
                // The check box conditions come in as ready filter text from the caller.
                if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                {
                    mATERIALSBindingSource.Filter = " ( " + filterCheckBoxs + ")";
                }
                else
                {
                    mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND ( " + filterCheckBoxs + ")";
                }
            }
            #endregion
            if (!string.IsNullOrEmpty(matManufKey))
            {
                if (!string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                {
                    // The manufacturer key is a contains match, added after every other condition.
                    mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND MAT_MANUF_KEY LIKE '%" + matManufKey + "%'";
                }
                else
                {
                    mATERIALSBindingSource.Filter = " MAT_MANUF_KEY LIKE '%" + matManufKey + "%'";
                }
            }
            // The placeholder is added after the final filter, so its category and level flags
            // match what is shown.
            AddMaterialsEmptyRow(MatArt, TabPage);
            // The parameter spelling temporay is used as is. When true, the view is re-sorted by
            // MAT_LEVEL_TMP only, which replaces the sort the query or the cache set.
            if (temporay)
            {
                // With temporary materials enabled, these are listed first.
                this.mATERIALSBindingSource.Sort =" MAT_LEVEL_TMP DESC ";
            }
        }
        #endregion

        #region LoadMaterials search MAT_KEY2
        /// <summary>
        /// Search quotes are not doubled here, and there are no matDescField or manufacturer
        /// arguments.
        /// </summary>
        public void LoadMaterialsCode2(int MatArt, int TabPage, string search, string filterCheckBoxs = null, bool temporay = false)
        {
            // Same rules as the description search, but matching on MAT_KEY2.
            mATERIALSBindingSource.Filter = null;

            switch (MatArt)
            {
                case 0:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        if (!string.IsNullOrEmpty(search))
                        {
                            // Example: search "12-%" gives "MAT_KEY2 LIKE '12-%'".
                            mATERIALSBindingSource.Filter = "MAT_KEY2 LIKE '" + search + "'";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = sFilterLookUpMaterial;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_KEY2 LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                        }
                    }               
                    break;

                case 1:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "'";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage + " AND " + sFilterLookUpMaterial;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART1 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                        }
                    }
                    
                    break;

                case 2:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "'";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage + " AND " + sFilterLookUpMaterial;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART2 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                        }
                    }
                    
                    break;

                case 3:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "'";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage + " AND " + sFilterLookUpMaterial;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART3 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                        }
                    }
                    break;

                case 4:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "'";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage + " AND " + sFilterLookUpMaterial;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART4 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                        }
                    }
                   
                    break;
                case 5:
                    if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "'";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(search))
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage + " AND " + sFilterLookUpMaterial;
                        }
                        else
                        {
                            mATERIALSBindingSource.Filter = "MAT_ART5 = " + TabPage + " AND MAT_KEY2 LIKE '" + search + "' AND " + sFilterLookUpMaterial;
                        }
                    }
                    break;
            }

            if (!string.IsNullOrEmpty(Filter))
            {
                if (string.IsNullOrEmpty(sFilterLookUpMaterial))
                {
                    if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                    {
                        mATERIALSBindingSource.Filter = Filter;
                    }
                    else
                    {
                        mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND ( " + Filter + " ) ";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                    {
                        // Unlike the branch above it, this path ANDs Filter without extra
                        // parentheses; it already carries its own from FormLookup_Load.
                        mATERIALSBindingSource.Filter = Filter + " AND " + sFilterLookUpMaterial;
                    }
                    else
                    {
                        mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND ( " + Filter + " ) AND " + sFilterLookUpMaterial;
                    }
                }              
            }
            #region Ako je checkoan neki filter
            if (!string.IsNullOrEmpty(filterCheckBoxs))
            {
                if (string.IsNullOrEmpty(mATERIALSBindingSource.Filter))
                {
                    mATERIALSBindingSource.Filter = " ( " + filterCheckBoxs + ")";
                }
                else
                {
                    mATERIALSBindingSource.Filter = mATERIALSBindingSource.Filter + " AND ( " + filterCheckBoxs + ")";
                }
            }
            #endregion
            // The placeholder follows the final filter, as in the description search.
            AddMaterialsEmptyRow(MatArt, TabPage);
            if (temporay)
            {
                this.mATERIALSBindingSource.Sort = " MAT_LEVEL_TMP DESC ";
            }
        }
        #endregion
        #region LoadElements
        /// <summary>
        /// Sets the element filter for a category and tab. Example: MatArt 2, TabPage 5 and Filter
        /// "EL_CNC = '1'" give "EL_ART2 = 5 and EL_CNC = '1'".
        /// </summary>
        public void LoadElements(int MatArt, int TabPage)
        {
            switch (MatArt)
            {
                case 0:
                    // Category 0 shows every element with a non-empty key.
                    eLEMENTSBindingSource.Filter = "EL_KEY <> ''";
                    break;

                case 1:
                    eLEMENTSBindingSource.Filter = "EL_ART1 = " + TabPage;
                    break;

                case 2:
                    eLEMENTSBindingSource.Filter = "EL_ART2 = " + TabPage;
                    break;

                case 3:
                    eLEMENTSBindingSource.Filter = "EL_ART3 = " + TabPage;
                    break;

                case 4:
                    eLEMENTSBindingSource.Filter = "EL_ART4 = " + TabPage;
                    break;
                case 5:
                    eLEMENTSBindingSource.Filter = "EL_ART5 = " + TabPage;
                    break;
            }
            if (!string.IsNullOrEmpty(Filter))
            {
                // With a MatArt outside 0 to 5, Filter is appended to whatever filter was already
                // set.
                eLEMENTSBindingSource.Filter = eLEMENTSBindingSource.Filter + " and " + Filter;
            }
        }
        #endregion
        #region LoadElements search
        /// <summary>
        /// Searches EL_DESC with the search text as the whole LIKE pattern, inside a category. A
        /// null search is not equal to "" and therefore builds a LIKE '' condition.
        /// </summary>
        public void LoadElements(int MatArt, int TabPage, string search)
        {
            // An empty search leaves the current element filter unchanged.
            if (search != "")
            {
                switch (MatArt)
                {
                    case 0:
                        // Example: search "door%" gives "EL_DESC LIKE 'door%'".
                        eLEMENTSBindingSource.Filter = "EL_DESC LIKE '" + search + "'";
                        break;

                    case 1:
                        eLEMENTSBindingSource.Filter = "EL_ART1 = " + TabPage + " AND EL_DESC LIKE '" + search + "'";
                        break;

                    case 2:
                        eLEMENTSBindingSource.Filter = "EL_ART2 = " + TabPage + " AND EL_DESC LIKE '" + search + "'";
                        break;

                    case 3:
                        eLEMENTSBindingSource.Filter = "EL_ART3 = " + TabPage + " AND EL_DESC LIKE '" + search + "'";
                        break;

                    case 4:
                        eLEMENTSBindingSource.Filter = "EL_ART4 = " + TabPage + " AND EL_DESC LIKE '" + search + "'";
                        break;
                    case 5:
                        eLEMENTSBindingSource.Filter = "EL_ART5 = " + TabPage + " AND EL_DESC LIKE '" + search + "'";
                        break;

                }
                // Filter is joined with " and " and no parentheses.
                if (!string.IsNullOrEmpty(Filter))
                {
                    eLEMENTSBindingSource.Filter = eLEMENTSBindingSource.Filter + " and " + Filter;
                }
            }
        }
        #endregion
        #region LoadElements search Desc 2
        /// <summary>
        /// Same as the EL_DESC search, but on EL_DESC2; an empty search leaves the filter
        /// unchanged.
        /// </summary>
        public void LoadElementsDesc2(int MatArt, int TabPage, string search)
        {

            if (search != "")
            {
                switch (MatArt)
                {
                    case 0:
                        // Example: search "%left" gives "EL_DESC2 LIKE '%left'".
                        eLEMENTSBindingSource.Filter = "EL_DESC2 LIKE '" + search + "'";
                        break;

                    case 1:
                        eLEMENTSBindingSource.Filter = "EL_ART1 = " + TabPage + " AND EL_DESC2 LIKE '" + search + "'";
                        break;

                    case 2:
                        eLEMENTSBindingSource.Filter = "EL_ART2 = " + TabPage + " AND EL_DESC2 LIKE '" + search + "'";
                        break;

                    case 3:
                        eLEMENTSBindingSource.Filter = "EL_ART3 = " + TabPage + " AND EL_DESC2 LIKE '" + search + "'";
                        break;

                    case 4:
                        eLEMENTSBindingSource.Filter = "EL_ART4 = " + TabPage + " AND EL_DESC2 LIKE '" + search + "'";
                        break;
                    case 5:
                        eLEMENTSBindingSource.Filter = "EL_ART5 = " + TabPage + " AND EL_DESC2 LIKE '" + search + "'";
                        break;
                }
                // As with EL_DESC, the caller's Filter is appended.
                if (!string.IsNullOrEmpty(Filter))
                {
                    eLEMENTSBindingSource.Filter = eLEMENTSBindingSource.Filter + " and " + Filter;
                }
            }
        }
        #endregion

        #region Read column Visible from SettingsMaterialsForm
        /// <summary>
        /// Appends to FiledsForSelect rather than resetting it, so the list must be empty
        /// beforehand, as the constructor and the load finally blocks leave it. Example: visible
        /// MAT_KEY, MAT_DESC and MAT_PIC give "MAT_KEY, MAT_DESC".
        /// </summary>
        private void ReadVisibleColumnFromSettings(FormAndGridsSettings formSettings)
        {            
            // Builds the SELECT column list from the visible columns of the saved grid layout. The
            // picture columns are skipped because they are not database fields.
            if (formSettings != null && formSettings.GridColumnSettings.Count > 0 && formSettings.GridColumnSettings[0].Columns.Count > 0)
            {                
                // Every saved grid is scanned, not only the first, although the guard checks only
                // the first for columns.
                foreach (GridColumns gc in formSettings.GridColumnSettings)
                { 
                    foreach (GridColumn col in gc.Columns)
                    { 
                        if (col.Visible && col.PropertyName != "MAT_MC_MAT_PICTURE" && col.PropertyName != "MAT_MR_MAT_PICTURE"  && 
                            col.PropertyName != "MAT_MP_MAT_PICTURE" && col.PropertyName != "MAT_PIC")
                        {
                            // The first column is taken as is; later ones get ", " in front.
                            if (string.IsNullOrEmpty(FiledsForSelect))
                            {
                                FiledsForSelect = col.PropertyName;
                            }
                            else
                            {
                                FiledsForSelect = FiledsForSelect + ", " + col.PropertyName;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Buttons
        private void btnCloseUnits_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal form; Cancel tells the caller nothing was
            // chosen.
            DialogResult = DialogResult.Cancel;            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK tells the caller to read the selected row's values from the public properties.
            DialogResult = DialogResult.OK;
        }
        #endregion Buttons

        #region

        /// <summary>
        /// Nastavi pozicijo na vrstico z iskano vrednostjo.
        /// </summary>
        /// <param name="value">Iskana vrednost</param>
        /// <param name="key">Stolpec</param>
        public void SetPos(string value, string key)
        {
            // Counts every grid row, so rowIndex equals the grid row index of the match.
            int rowIndex = 0;

            foreach (DataGridViewRow row in ucLookup1.dataGridView1.Rows)
            {

                // Exact, case-sensitive string match on the key column, stopping at the first hit.
                if (row.Cells[key].Value != null && (row.Cells[key].Value.ToString() == value))
                {
                    ucLookup1.dataGridView1.Rows[rowIndex].Selected = true;

                    // The binding position is set for the lookup types that have their own binding
                    // source here; projects reuse the materials source field.
                    if (_SetLookupTypes1 == LookupTypes.LookupCustomers)
                    {
                        cUSTOMERSBindingSource.Position = rowIndex;
                    }
                    else if (_SetLookupTypes1 == LookupTypes.LookupSuppliers)
                    {
                        sUPPLIERSBindingSource.Position = rowIndex;
                    }
                    else if (_SetLookupTypes1 == LookupTypes.LookupMaterials)
                    {
                        this.mATERIALSBindingSource.Position = rowIndex;
                    }                    
                    else if (_SetLookupTypes1 == LookupTypes.LookupProjects)
                    {
                        mATERIALSBindingSource.Position = rowIndex;
                    }
                    
                    // Scrolls the match to the top and returns at once; without a match nothing
                    // changes.
                    ucLookup1.dataGridView1.FirstDisplayedScrollingRowIndex = rowIndex;
                    return;
                }
                else
                {
                    rowIndex = rowIndex + 1;
                }
            }
        }


        #endregion

        #region btnAdd order from position
        /// <summary>
        /// Shrani izbrane pozicije (OP_POS_KEY) in zapre okno.
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            // Rows are collected in grid order, not in the order they were selected.
            List<string> opPos = new List<string>();
            foreach (DataGridViewRow row in ucLookup1.dataGridView1.Rows)
            {
                // Only selected rows with a non-empty OP_POS_KEY are returned to the caller.
                if (row.Selected && !string.IsNullOrEmpty(row.Cells["OP_POS_KEY"].Value.ToString())) 
                {
                    opPos.Add(row.Cells["OP_POS_KEY"].Value.ToString());
                }
            }
            // The keys are exposed through OP_POS_KEY before the form closes, so the caller can
            // read them after ShowDialog returns.
            this.OP_POS_KEY = opPos;
            DialogResult = DialogResult.OK;
            // Close is called explicitly after DialogResult is set to OK.
            this.Close();
        }

        #endregion

        #region FormLookup_FormClosed
        /// <summary>
        /// Runs after every close, whichever button or key closed the form.
        /// </summary>
        private void FormLookup_FormClosed(object sender, FormClosedEventArgs e)
        {
            #region Remove empty row from the table
            // The placeholder is deleted on close from the table the grid shows (it can be the
            // shared StoreDataTable.dtMATERIALS), so it cannot be mistaken for a real material.
            if (AddEmptyRow)
            {
                // The bound List is a DataView on every LoadMaterials path, either the table's
                // default view or the filter view.
                foreach (DataRow dataRow in ((DataView)mATERIALSBindingSource.List).Table.Rows)
                {
                    if (dataRow["MAT_KEY"].ToString() == "-1")
                    {
                        // The placeholder was inserted and never accepted, so Delete removes it
                        // from the table outright, not only marking it.
                        dataRow.Delete();
                        break;
                    }
                }
            }
            #endregion Remove empty row from the table

            #region Write Settings "SettingsUcLookupMaterials.xml"
            SettingsUcLookup settingsUcLookup = ucLookup1.Settings;
            // The UcLookup settings are saved on every close and read back by LoadMaterials and
            // FormLookup_Shown on the next open.
            XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "SettingsUcLookupMaterials.xml"), settingsUcLookup);
            #endregion Write Settings "SettingsUcLookupMaterials.xml"

            // The static category and tab are cleared so the next lookup starts unfiltered.
            Filter1.MATART = 0;
            Filter1.TabPageName = 0;
        }
        #endregion FormLookup_FormClosed

        #region AddMaterialsEmptyRow
        /// <summary>
        /// Adds one placeholder material with MAT_KEY "-1" and MAT_ID -99 at the top. Any earlier
        /// placeholder is deleted first, so at most one exists. It copies the checked level flags
        /// and the current category value, and is not abandoned, so that the active filter does
        /// not hide it.
        /// </summary>
        private void AddMaterialsEmptyRow(int MatArt, int TabPage)
        {
            // Does nothing for other lookup types or when AddEmptyRow is false.
            if (_SetLookupTypes1 == LookupTypes.LookupMaterials && AddEmptyRow)
            {
                // The table the grid shows: LoadMaterials binds the table of its own query, or a
                // view of it. Its columns are those the query selected.
                DataTable materials = ((DataView)mATERIALSBindingSource.List).Table;
                // Deleting the earlier placeholder first keeps repeated filter changes from piling
                // up rows.
                foreach (DataRow dataRow in materials.Rows)
                {
                    if (dataRow["MAT_KEY"].ToString() == "-1")
                    {
                        dataRow.Delete();
                        break;
                    }
                }
                DataRow row = materials.NewRow();

                // MAT_KEY "-1" marks the placeholder. The closing handler and this method search
                // for that key to remove it.
                row["MAT_KEY"] = "-1";
                // The description is the translated delete-material text.
                row["MAT_DESC"] = LangSupp.Data.LoadString("DeleteMaterial", "Izbriši material");
                // These three columns are set only when present, since the built query does not
                // include them.
                if (materials.Columns.Contains("MAT_ID")) row["MAT_ID"] = -99;
                if (materials.Columns.Contains("MAT_FACT")) row["MAT_FACT"] = 1;
                if (materials.Columns.Contains("MAT_REST")) row["MAT_REST"] = 0;
                // MAT_LEVEL_ABAND 0 satisfies the condition that FormLookup_Load added to Filter.
                row["MAT_LEVEL_ABAND"] = 0;

                string level = string.Empty;
                // Each checked level box sets the matching MAT_LEVEL flag to 1 on the placeholder,
                // so conditions on those flags let it through.
                if (ucLookup1.chbLevel1.Checked == true)
                {
                    level = " (MAT_LEVEL1 = 1) ";
                    row["MAT_LEVEL1"] = 1;
                }
                if (ucLookup1.chbLevel2.Checked == true)
                {
                    if (string.IsNullOrEmpty(level))
                    {
                        level = " (MAT_LEVEL2 = 1) ";
                        row["MAT_LEVEL2"] = 1;
                    }
                    else
                    {
                        level = level + " or (MAT_LEVEL2 = 1)";
                        row["MAT_LEVEL2"] = 1;
                    }
                }
                if (ucLookup1.chbLevel3.Checked == true)
                {
                    if (string.IsNullOrEmpty(level))
                    {
                        level = " (MAT_LEVEL3 = 1) ";
                        row["MAT_LEVEL3"] = 1;
                    }
                    else
                    {
                        level = level + " or (MAT_LEVEL3 = 1)";
                        row["MAT_LEVEL3"] = 1;
                    }
                }
                // Copies the tab value into the active category column. Example: MatArt 2 and
                // TabPage 4 set MAT_ART2 to 4, which passes "MAT_ART2 = 4".
                if (MatArt == 1)
                {
                    row["MAT_ART1"] = TabPage;
                }
                if (MatArt == 2)
                {
                    row["MAT_ART2"] = TabPage;
                }
                if (MatArt == 3)
                {
                    row["MAT_ART3"] = TabPage;
                }
                if (MatArt == 4)
                {
                    row["MAT_ART4"] = TabPage;
                }
                if (MatArt == 5)
                {
                    row["MAT_ART5"] = TabPage;
                }
                // Inserting at index 0 puts the placeholder first in the unsorted table order.
                materials.Rows.InsertAt(row, 0);
            }
        }
        #endregion AddMaterialsEmptyRow



        /// <summary>
        /// Runs once the form is visible: translates headers for some types, positions on the
        /// caller's hint and, for materials, opens the element child form.
        /// </summary>
        private void FormLookup_Shown(object sender, EventArgs e)
        {
            try
            {
                // Stays 0 for types that do not search, so the general fallback at the end can
                // still place the current cell.
                int find = 0;
                #region LookUpTypes
                if (_SetLookupTypes1 == LookupTypes.LookupElements)
                {                    
                    #region Translate dataGridView
                    // Element column headers are translated with the element field names.
                    LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.TableFieldsElements, null, ucLookup1.dataGridView1);
                    #endregion Translate dataGridView

                    #region Set position
                    // Positions on the first EL_KEY starting with the hint.
                    FirstDisplayedDatagridRowIndex(out find, "EL_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion Set position

                }
                else if (_SetLookupTypes1 == LookupTypes.LookupMaterials)
                {                  
                    #region Translate dataGridView for Materials
                    // Material column headers use the material field translations.
                    LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.TableFieldsMaterials, null, ucLookup1.dataGridView1);
                    #endregion Translate dataGridView for Materials

                    #region Set position                    
                    FirstDisplayedDatagridRowIndex(out find, "MAT_KEY");
                    bindingNavigator1.BindingSource.Position = find;
                    if (find == 0 && this.ucLookup1.dataGridView1.RowCount > 0)
                    {
                        // When nothing matched, the current cell goes to the first row in the
                        // first visible column, so keyboard selection starts at the top.
                        this.ucLookup1.dataGridView1.CurrentCell = this.ucLookup1.dataGridView1[this.ucLookup1.dataGridView1.FirstDisplayedScrollingColumnIndex, 0];
                    }
                    #endregion
                    #region Edit material from forms
                    // The child form is created only when edit options were requested.
                    if (ShowEditMaterial)
                    {                        
                        // The settings are read again here for EditMaterial, with defaults when
                        // the reader returns null.
                        SettingsUcLookup settings = (SettingsUcLookup)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsUcLookupMaterials.xml"), typeof(SettingsUcLookup));
                        if (settings == null)
                        {
                            settings = new SettingsUcLookup();
                        }
                        // formElementArt is only created here, for materials with
                        // ShowEditMaterial. Until then SelectedElemKeys, ShowHideChild and the
                        // move handler have no child form to work with.
                        this.formElementArt = new FormElementArt();
                        // The child opens only when the saved mode is ElementArts. Otherwise it
                        // stays hidden until ShowHideChild(true).
                        if (settings.EditMaterial == EditMaterials.ElementArts && this.formElementArt != null)
                        {
                            this.formElementArt.Show(this);
                        }
                    }
                    #endregion


                }
                else if (_SetLookupTypes1 == LookupTypes.LookupOrders)
                {                  
                     #region Translate dataGridView
                    // Order headers and the order-specific labels are translated separately.
                    LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.TableFieldsOrders, null, ucLookup1.dataGridView1);
                    LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.LookupOrdersLabel);
                    #endregion Translate dataGridView
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "OR_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupActivities)
                {
                    #region Translate dataGridView
                    LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.TableFieldsActivities, null, ucLookup1.dataGridView1);
                    #endregion Translate dataGridView

                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "ACT_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupCustomers)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "CUST_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }

                else if (_SetLookupTypes1 == LookupTypes.LookupWorkers)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "WORK_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupSuppliers)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "SUPP_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }

                else if (_SetLookupTypes1 == LookupTypes.LookupPositions)
                {
                    #region Set position
                    // Positions are searched by the order key OP_OR_KEY, so the hint names an
                    // order, not a position.
                    FirstDisplayedDatagridRowIndex(out find, "OP_OR_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupCurrency)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "CUR_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupUnits)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "UN_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupPostCode)
                {
                    #region Set position
                    // Post codes are matched by PN_POST, although the list is sorted by country.
                    FirstDisplayedDatagridRowIndex(out find, "PN_POST");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupCountryCode)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "CCD_COUNTRY_K");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupMatSupp)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "MS_MAT_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupLists)
                {
                    if (!string.IsNullOrEmpty(CellValue2.Value2))
                    {
                        // Lists use an exact Find on LIST_ID instead of a prefix search.
                        this.bindingNavigator1.BindingSource.Position = lISTSBindingSource.Find("LIST_ID", CellValue2.Value2);
                    }
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupExports)
                {
                    if (!string.IsNullOrEmpty(CellValue2.Value2))
                    {
                        // Exports use an exact Find on EXP_NAME.
                        this.bindingNavigator1.BindingSource.Position = eXPORTSBindingSource.Find("EXP_NAME", CellValue2.Value2);
                    }
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupProjects)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "PR_KEY");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion


                }
                else if (_SetLookupTypes1 == LookupTypes.LookupCnc)
                {
                    #region Set position
                    FirstDisplayedDatagridRowIndex(out find, "LOOKUP_CNC");
                    this.bindingNavigator1.BindingSource.Position = find;
                    #endregion
                }
                else if (_SetLookupTypes1 == LookupTypes.LookupDecor)
                {
                    // MAT_IMAGE_ID is loaded only to find thumbnails and is hidden in the decor
                    // grid.
                    this.ucLookup1.dataGridView1.Columns["MAT_IMAGE_ID"].Visible = false;
                }
                #endregion

                // The MegaRAY catalog is loaded once, the first time a materials lookup needs it,
                // and kept in Global.
                if (_SetLookupTypes1 == LookupTypes.LookupMaterials && Global.SettingsMTpro.LookupTextureType == LookupTextureTypes.MegaRAY && Global.MrCatalogGlobal == null)
                {
                    Global.LoadMrCatalog();
                }

                // The fallback runs only when a current cell already exists, and sets it to the
                // first row in the first visible column.
                if (find == 0 && this.ucLookup1.dataGridView1.RowCount > 0 && this.ucLookup1.dataGridView1.CurrentCell != null)
                {
                    this.ucLookup1.dataGridView1.CurrentCell = this.ucLookup1.dataGridView1[this.ucLookup1.dataGridView1.FirstDisplayedScrollingColumnIndex, 0];
                }
            }
            catch (SystemException ex)
            {
                // Errors are shown; the finally block still clears the hint and resets the cursor.
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // CellValue2.Value2 is the position hint passed in by the caller; it is cleared
                // after use so the next lookup does not jump to the same record.
                CellValue2.Value2 = string.Empty;
                Cursor.Current = Cursors.Default;
            }
        }






        #region formElementArt
        /// <summary>
        /// formElementArt
        /// </summary>
        private void FormLookup_Move(object sender, EventArgs e)
        {
            // The child follows the lookup whenever it moves.
            if (this.formElementArt != null)
            {
                // Keeps the element form just to the left of the lookup, 6 DPI-scaled pixels
                // apart, with the tops aligned.
                this.formElementArt.Location = new Point(this.Location.X - this.formElementArt.Size.Width - Global.DpiRecalc(6), this.Location.Y);
            }
        }
        #endregion

        private void FormLookup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hiding happens before the close completes.
            if (this.formElementArt != null && this.formElementArt.Visible)
            {
                // The child form is hidden rather than closed; it is disposed with this form in
                // Dispose.
                this.formElementArt.Hide();   
            }
        }

        private void FormLookup_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without setting DialogResult. A modal form closed this way returns
            // Cancel to its caller.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #region ShowHideChild formElementArt
        /// <summary>
        /// Shows or hides the element child form on request. It does nothing until FormLookup_Shown
        /// has created it.
        /// </summary>
        public void ShowHideChild(bool show)
        {
            if (this.formElementArt != null)
            {
                if (show)
                {
                    if (this.formElementArt.Visible == false)
                    {
                        // Showing with this form as owner keeps the child above it and minimizes
                        // it together with it.
                        this.formElementArt.Show(this);
                    }
                }
                else
                {
                    if (this.formElementArt.Visible)
                    {
                        this.formElementArt.Hide();
                    }
                }
            }
        }
        #endregion



        #region Buttons Last
        /// <summary>
        /// Replaces the navigator's move-last action for materials.
        /// </summary>
        private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs e)
        {
            int rowIndex = 0;
            // Walks every grid row, so the cost grows with the number of materials listed.
            foreach (DataGridViewRow row in ucLookup1.dataGridView1.Rows)
            {
                // Only rows whose image cell is visible and holds a value are enlarged before the
                // jump to the last row.
                if (row.Cells["MAT_KEY"].Value != null && row.Cells["IMG_BLOB"].Visible && row.Cells["IMG_BLOB"].Value != null && !string.IsNullOrEmpty(row.Cells["IMG_BLOB"].Value.ToString()))
                {
                    // 66 DPI-scaled pixels is the same thumbnail row height that SetImage uses.
                    ucLookup1.dataGridView1.Rows[rowIndex].Height = Global.DpiRecalc(66);
                }
                rowIndex++;
            }
            // Moving the binding source also moves the grid's current row to the last one.
            mATERIALSBindingSource.MoveLast();           
        } 
        #endregion

        #region Images events
        /// <summary>
        /// Supplies the virtual IMG_BLOB cell values. Images are taken from the shared
        /// StoreDataTable.dtImages cache, and only missing IDs are loaded through
        /// FillDataTableImages.
        /// </summary>
        void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Rows without an image id get no value and keep their current height.
            if (ucLookup1.dataGridView1.Rows[e.RowIndex].Cells["MAT_IMAGE_ID"].Value == null)
            {
                return;
            }
            // The id is compared as text in the cache filter below.
            string imgId = ucLookup1.dataGridView1.Rows[e.RowIndex].Cells["MAT_IMAGE_ID"].Value.ToString();

            if (!string.IsNullOrEmpty(imgId))
            {
                // The cache is shared across forms, and an empty cache is filled for this id
                // before the lookup.
                if (StoreDataTable.dtImages.Rows.Count > 0)
                {
                    // An empty result means the image is not cached yet, so it is fetched and the
                    // lookup repeated.
                    DataRow[] dataRow = StoreDataTable.dtImages.Select("IMG_ID= '" + imgId + "'");
                    if (dataRow != null)
                    {
                        // A cached row supplies the bytes directly, without a database read.
                        if (dataRow.Length>0)
                        {
                            this.SetImage(e, dataRow);
                        }
                        else
                        {
                            // Loads the missing image into the shared cache, then repeats the same
                            // Select.
                            StoreDataTable.FillDataTableImages(imgId);
                            dataRow = StoreDataTable.dtImages.Select("IMG_ID= '" + imgId + "'");
                            if (dataRow != null)
                            {
                                this.SetImage(e, dataRow);
                            }
                        }
                    }
                    else
                    {
                        StoreDataTable.FillDataTableImages(imgId);
                        dataRow = StoreDataTable.dtImages.Select("IMG_ID= '" + imgId + "'");
                        if (dataRow != null)
                        {
                            this.SetImage(e, dataRow);
                        }
                    }
                }
                else
                {
                    // An empty cache starts with this id.
                    StoreDataTable.FillDataTableImages(imgId);
                    DataRow[] dataRow = StoreDataTable.dtImages.Select("IMG_ID= '" + imgId + "'");
                    if (dataRow != null)
                    {
                        this.SetImage(e, dataRow);
                    }
                }
            }
            else if (_SetLookupTypes1 == LookupTypes.LookupDecor)
            {
                // Decor rows without an image ID fall back to a file named by MAT_MC_MAT in the
                // MegaCAD VIEW folder, trying .bmp, then .jpg, then .png.
                if (!string.IsNullOrEmpty(ucLookup1.dataGridView1.Rows[e.RowIndex].Cells["MAT_MC_MAT"].Value.ToString()))
                {
                    // Tried in the order .bmp, .jpg, .png. The last candidate path is checked
                    // again below before loading.
                    string extImg = ".bmp";

                    // The folder is the VIEW subfolder of Global.Params.MegacadPath.
                    string path = Path.Combine(Global.Params.MegacadPath, "VIEW");
                    string fileName = ucLookup1.dataGridView1.Rows[e.RowIndex].Cells["MAT_MC_MAT"].Value.ToString();
                    string pathNew = Path.Combine(path, fileName + extImg);

                    if (!File.Exists(pathNew))
                    {
                        extImg = ".jpg";
                        pathNew = string.Empty;
                        pathNew = Path.Combine(path, fileName + extImg);

                        if (!File.Exists(pathNew))
                        {
                            extImg = ".png";
                            pathNew = string.Empty;
                            pathNew = Path.Combine(path, fileName + extImg);
                        }
                    }

                    if (File.Exists(pathNew))
                    {
                        // FromFile loads the whole image. The thumbnail is made from it and the
                        // original is disposed right after.
                        Image i = Image.FromFile(pathNew);
                        if (i != null)
                        {
                            DataGridViewRow row = ucLookup1.dataGridView1.Rows[e.RowIndex];
                            // The row is enlarged before the thumbnail is sized, since the height
                            // is taken from the row.
                            row.Height = Global.DpiRecalc(66);
                            // The thumbnail is 3 pixels smaller than the column width and row
                            // height so it fits inside the cell borders.
                            e.Value = i.GetThumbnailImage(ucLookup1.dataGridView1.Columns["IMG_BLOB"].Width - 3,
                                row.Height - 3, null, IntPtr.Zero);
                            i.Dispose();
                        }
                    }
                }
                else
                {
                    // Decor rows without a texture name get the normal 22-pixel height.
                    DataGridViewRow row = ucLookup1.dataGridView1.Rows[e.RowIndex];
                    row.Height = Global.DpiRecalc(22);
                }
            }
            else
            {
                // Non-decor rows with an empty image id also fall back to the normal height.
                DataGridViewRow row = ucLookup1.dataGridView1.Rows[e.RowIndex];
                row.Height = Global.DpiRecalc(22);
            }
        }

        /// <summary>
        /// Turns the first cached image row into a resized bitmap for the requested cell. An empty
        /// array leaves the cell value unset.
        /// </summary>
        private void SetImage(DataGridViewCellValueEventArgs e, DataRow[] dataRow)
        {
            if (dataRow.Length > 0)
            {
                // The image cache rows hold the image bytes in column index 1.
                byte[] bytes = (byte[])dataRow[0][1];
                // The stream wraps the cached byte array for Image.FromStream.
                MemoryStream ms = new MemoryStream(bytes);
                if (ms != null)
                {
                    Image image = System.Drawing.Image.FromStream(ms);
                    if (image != null)
                    {
                        DataGridViewRow row = ucLookup1.dataGridView1.Rows[e.RowIndex];
                        // The row is enlarged to the thumbnail height before the value is set.
                        row.Height = Global.DpiRecalc(66);
                        // The stored image is resized to the column width minus 3 and to 63
                        // DPI-scaled pixels, 3 less than the 66-pixel row.
                        e.Value = image.Resize(ucLookup1.dataGridView1.Columns["IMG_BLOB"].Width - 3, Global.DpiRecalc(63));
                    }
                }
            }
        }
        #endregion  
    }
}
