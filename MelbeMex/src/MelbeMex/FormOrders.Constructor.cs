/*
 * Builds the order-editing window and gets it into its first usable state in one long constructor.
 * It sets painting and JIT profiling, fills the small lookup tables behind the grid and combo
 * columns, registers the grids for saved layouts, and wires events and translations. It then loads
 * units, contacts and currencies, loads the order list and moves to the requested or last-used
 * order. Controls are shown, hidden or removed according to the mode flags Global.Obdevan,
 * Global.Params.InMegaCAD, Global.MegaOPTIMIZER, Global.DeveloperPC and copy-protection
 * registration. The order matters: InitializeComponent first, Obdevan settings before
 * ObdevanOrdersLoad, lookup tables before their combo boxes, the order list before SetPos.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime;
using System.Security.Cryptography;
using System.Windows.Forms;
using Cnc3D;
using FirebirdSql.Data.FirebirdClient;
using Obdevan;
using VelraLin;
using VelraLin.LanguageSupport;



namespace MelbeMex
{
    /// <summary>
    /// Summary description for FormOrders.
    /// </summary>
    public partial class FormOrders : Form
    {
        #region Deklaracije

        /// <summary>
        /// Receives the constructor argument at the start of the order-tab setup; an empty value
        /// means the form opens with no chosen order, and several visibility and positioning
        /// branches below test it.
        /// </summary>
        public string OrderNo = String.Empty;        
        public Dictionary<string, string> columnNameMELUDN = new Dictionary<string, string>();
        public Dictionary<string, string> columnNameMELUZN = new Dictionary<string, string>();
        public BindingSource bsOrElemExtraMat = new BindingSource();
        /// <summary>
        /// These filter strings and tabPageName start empty and zoom starts at 1; the constructor
        /// itself reads none of them.
        /// </summary>
        string yearFromFilter = String.Empty;
        string yearToFilter = String.Empty;
        string typeFilter = String.Empty;
        string type2Filter = String.Empty;
        string tabPageName = String.Empty;
        int zoom = 1;
        #endregion
        #region Izbira
        /// <summary>
        /// orderNo may be null or empty; then no order is preselected, and outside MegaCAD mode the
        /// number stored in LastOrderNo.xml is used where one exists. Everything after clearing
        /// dtMATERIALS runs in one try block, so the first SystemException stops the remaining
        /// setup.
        /// </summary>
        public FormOrders(string orderNo)
        {
            // The profile root must be set before StartProfile; the profile FormOrders.Profile is
            // then recorded beside the executable and used by multicore JIT to speed up later
            // openings.
            ProfileOptimization.SetProfileRoot(
                Path.GetDirectoryName(Application.ExecutablePath));
            ProfileOptimization.StartProfile("FormOrders.Profile");

            // These styles make the form paint through a back buffer and repaint fully on resize,
            // which cuts flicker when the many grids and panels redraw.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);            

            #region Izbira

            // Must run before any control is touched; every line below assumes the
            // designer-created controls, tables and binding sources already exist.
            InitializeComponent();
            // Only what is typed is written, so that an order shown is not changed (see TypedBindings).
            TypedBindings.Apply(this, true);
            // The order list's position stays in its records when a tab filters it (see TypedBindings).
            TypedBindings.KeepInList(oRDERSBindingSource);
            CustomFieldPositions.SetPosition(this);

            MegaCadRowIndex = -1;
            MegacadDistance = -1;

            // Clear labels from previouse tab
            this.lblOR_CUSTvalue.Text = String.Empty;
            this.lblCustName.Text = String.Empty;
            this.oR_WORK_OFFERTextBoxName.Text = String.Empty;
            this.oR_WORK_LEADERTextBoxName.Text = String.Empty;

            // The edge panel shares the element binding source and the element save button with
            // the element tab, and is given OE_CORNER as its corner field name.
            this.panelEdgeAll1.SaveButton = this.btnSaveOrElements;            
            this.panelEdgeAll1.DataSource = this.oRELEMENTSBindingSource;
            this.panelEdgeAll1.FieldCorner = "OE_CORNER";
            this.lblOR_CAD_FILEValue.Text = String.Empty;

            // The dtMATERIALS table is emptied on each construction, before any step below can add
            // rows to it.
            StoreDataTable.dtMATERIALS.Clear();
            //BindingSource OBDEVAN
            try
            {
                // Obdevan mode creates the workflow object, loads its settings and code list, and
                // re-anchors a group of search controls to the top right at DPI-scaled positions
                // so they follow the right edge when the form widens.
                if (Global.Obdevan)
                {
                    obdevanOrders = new ObdevanOrders();

                    // Settings and the code list are loaded before any workflow logic runs, since
                    // ObdevanOrdersLoad further down depends on them.
                    ObdevanOrders.Settings = ObdevanSettings.Create();
                    ObdevanHelper.LoadObdevanSifrant();

                    this.lblMdnStNaroc.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                    this.lblMdnStNaroc.Location = new Point(Global.DpiRecalc(800), Global.DpiRecalc(12));
                    this.txtMdnStNaroc.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                    this.txtMdnStNaroc.Location = new Point(Global.DpiRecalc(920), Global.DpiRecalc(9));

                    this.lblMDN_AB_KEYFilter.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                    this.lblMDN_AB_KEYFilter.Location = new Point(Global.DpiRecalc(1030), Global.DpiRecalc(12));

                    this.txtMDN_AB_KEYFilter.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
                    this.txtMDN_AB_KEYFilter.Location = new Point(Global.DpiRecalc(1170), Global.DpiRecalc(9));
                    this.txtMDN_AB_KEYFilter.Size = new Size(Global.DpiRecalc(100), Global.DpiRecalc(20));
                    // The material-order button is hidden only in Obdevan mode.
                    btnObdevanOrderSaopMaterialno.Visible = false;
                }    

                #region Other Init Tables
                //BindingSource Orders
                //BindingSource Orders

                generalConnect = new FbConnection(Global.DB.ConnectionString);
                // This connection is opened with the global connection string and is still open
                // when the constructor returns; the year query further down opens a separate
                // connection of its own.
                generalConnect.Open();

                //Event Order List
                ucLookup1.SetLookupTypes = LookupTypes.Orders;

                //OEEM_BUILTIN - Vgrajujem
                // Bind combobox
                this.OEEM_BUILTIN.DisplayMember = "Text";
                // data1 backs the OEEM_BUILTIN column with two rows whose stored values are the
                // strings "0" and "1". Because the Value column is a string column, the bound cell
                // must hold the string, not an integer, to find its display text.
                this.OEEM_BUILTIN.ValueMember = "Value";
                this.data1.Columns.Add(new DataColumn("Value", typeof(string)));
                this.data1.Columns.Add(new DataColumn("Text", typeof(string)));
                DataRow drT1_1 = this.data1.NewRow();
                drT1_1["Value"] = "0";
                drT1_1["Text"] = LangSupp.Data.LoadString("FormOrders.Workshop", "V delavnici");
                this.data1.Rows.Add(drT1_1);
                drT1_1 = this.data1.NewRow();
                drT1_1["Value"] = "1";
                drT1_1["Text"] = LangSupp.Data.LoadString("FormOrders.Mounting", "Na montaži");
                this.data1.Rows.Add(drT1_1);
                //OEEM_LAY - Polaganje - ena cena
                // Bind combobox
                this.OEEM_LAY.DisplayMember = "Text";
                // data2 gives OEEM_LAY five string codes (SO, GR, KL, KB, KA) with localized
                // texts; a stored code outside these five has no matching row in the list.
                this.OEEM_LAY.ValueMember = "Value";
                this.data2.Columns.Add(new DataColumn("Value", typeof(string)));
                this.data2.Columns.Add(new DataColumn("Text", typeof(string)));
                DataRow drT2_1 = this.data2.NewRow();
                drT2_1["Value"] = "SO";
                drT2_1["Text"] = LangSupp.Data.LoadString("FormElements.SO", "Po kosu");
                this.data2.Rows.Add(drT2_1);
                drT2_1 = this.data2.NewRow();
                drT2_1["Value"] = "GR";
                drT2_1["Text"] = LangSupp.Data.LoadString("FormElements.GR", "Po elementu");
                this.data2.Rows.Add(drT2_1);
                drT2_1 = this.data2.NewRow();
                drT2_1["Value"] = "KL";
                drT2_1["Text"] = LangSupp.Data.LoadString("FormElements.KL", "Po dolžini");
                this.data2.Rows.Add(drT2_1);
                drT2_1 = this.data2.NewRow();
                drT2_1["Value"] = "KB";
                drT2_1["Text"] = LangSupp.Data.LoadString("FormElements.KB", "Po širini");
                this.data2.Rows.Add(drT2_1);
                drT2_1 = this.data2.NewRow();
                drT2_1["Value"] = "KA";
                drT2_1["Text"] = LangSupp.Data.LoadString("FormElements.KA", "Po obsegu");
                this.data2.Rows.Add(drT2_1);
                //OA_LAY - Ponavljanje ploscice
                // Bind combobox
                this.OEA_LAY.DisplayMember = "Text";
                // data3 repeats the same five codes with the same FormElements keys for OEA_LAY,
                // so both columns show identical text for a given code.
                this.OEA_LAY.ValueMember = "Value";
                this.data3.Columns.Add(new DataColumn("Value", typeof(string)));
                this.data3.Columns.Add(new DataColumn("Text", typeof(string)));
                DataRow drT3_1 = this.data3.NewRow();
                drT3_1["Value"] = "SO";
                drT3_1["Text"] = LangSupp.Data.LoadString("FormElements.SO", "Po kosu");
                this.data3.Rows.Add(drT3_1);
                drT3_1 = this.data3.NewRow();
                drT3_1["Value"] = "GR";
                drT3_1["Text"] = LangSupp.Data.LoadString("FormElements.GR", "Po elementu");
                this.data3.Rows.Add(drT3_1);
                drT3_1 = this.data3.NewRow();
                drT3_1["Value"] = "KL";
                drT3_1["Text"] = LangSupp.Data.LoadString("FormElements.KL", "Po dolžini");
                this.data3.Rows.Add(drT3_1);
                drT3_1 = this.data3.NewRow();
                drT3_1["Value"] = "KB";
                drT3_1["Text"] = LangSupp.Data.LoadString("FormElements.KB", "Po širini");
                this.data3.Rows.Add(drT3_1);
                drT3_1 = this.data3.NewRow();
                drT3_1["Value"] = "KA";
                drT3_1["Text"] = LangSupp.Data.LoadString("FormElements.KA", "Po obsegu");
                this.data3.Rows.Add(drT3_1);
                //Postprocesor    
                // Bind combobox
                this.OEC_PP.DisplayMember = "Text";
                this.OEC_PP.ValueMember = "Value";
                this.dataPostprocesor.Columns.Add(new DataColumn("Value", typeof(string)));
                this.dataPostprocesor.Columns.Add(new DataColumn("Text", typeof(string)));
                // The first postprocessor row has empty value and text, so an element can carry no
                // postprocessor. Further rows are added only in MegaCAD mode with a non-null
                // CncSettingsList, one per entry, using its ToString() as both value and text.
                DataRow drTP_1 = this.dataPostprocesor.NewRow();
                drTP_1["Value"] = string.Empty;
                drTP_1["Text"] = string.Empty;
                this.dataPostprocesor.Rows.Add(drTP_1);
                if (Global.Params.InMegaCAD)
                {
                    if (Global.CncSettingsList != null)
                    {
                        foreach (CncSettingsBase cncSettings in Global.CncSettingsList.Items)
                        {
                            drTP_1 = this.dataPostprocesor.NewRow();
                            drTP_1["Value"] = cncSettings.ToString();
                            drTP_1["Text"] = cncSettings.ToString();
                            this.dataPostprocesor.Rows.Add(drTP_1);
                        }
                    }
                }
                //OrderType
                DataTable dt = new DataTable();
                // bind some columns with data types
                dt.Columns.Add(new DataColumn("Value", typeof(int)));
                dt.Columns.Add(new DataColumn("Text", typeof(string)));
                // put some data rows in the table
                foreach (string name in Enum.GetNames(typeof(ProductionTypes)))
                {
                    // Each enum member name gives one row: Enum.Parse turns the name back into the
                    // member, its int goes into Value, and that boxed int is cast back to
                    // ProductionTypes to fetch the description text.
                    DataRow dr = dt.NewRow();
                    dr["Value"] = (int)Enum.Parse(typeof(ProductionTypes), name);
                    ProductionTypes p = (ProductionTypes)dr["Value"];
                    
                    dr["Text"] = InputBoxListType.GetDescription(p);
                    dt.Rows.Add(dr);
                }
                // Bind combobox
                cmbOE_PRODUCTION_TYPE.ValueMember = dt.Columns["Value"].ToString();
                cmbOE_PRODUCTION_TYPE.DisplayMember = dt.Columns["Text"].ToString();
                cmbOE_PRODUCTION_TYPE.DataSource = dt;
                #endregion
                #region Init order tab
                // From here OrderNo starts equal to orderNo; the checks below use either name.
                OrderNo = orderNo;
                this.ClearDate(false);


                #region Settings

                // Grid layouts are kept in FormOrders.xml under Global.Params.IniPath. Each
                // AddGrid call registers one grid together with LangSupp.Common and
                // LangSupp.TableFields, one after the other.
                this.formSettings = FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "FormOrders.xml"));

                this.formSettings.AddGrid(this.ucLookup1.dataGridView1,
                LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvORELEMENTS,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvORPOSITIONS,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvORPOSMAT,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(dgvORELEMEXTRAMAT,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvORELEMCNC,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvORMATERIALS,
                    LangSupp.Common, LangSupp.TableFields);

                this.formSettings.AddGrid(this.dgvADVINVOICES,
                    LangSupp.Common, LangSupp.TableFields);

                // A new VellavikGridView placeholder keeps its slot in the grid order without
                // showing anything.
                this.formSettings.AddGrid(new VellavikGridView(),
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvORACTIVITIES,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvORPOSACT,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvORELEMACT,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvMELUZN,
                    LangSupp.Common, LangSupp.TableFields);

                // A white selection background takes the usual highlight colour out of selected
                // cells in dgvMELUZN; dgvMELUDN gets the same setting below.
                this.dgvMELUZN.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
                this.formSettings.AddGrid(this.dgvMELUAB,
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvMELUDN,
                    LangSupp.Common, LangSupp.TableFields);
                this.dgvMELUDN.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;

                this.formSettings.AddGrid(new VellavikGridView(),
                    LangSupp.Common, LangSupp.TableFields);
                this.formSettings.AddGrid(this.dgvMELUODPREMA2,
                    LangSupp.Common, LangSupp.TableFields);

                #endregion

                // Handlers are attached here, before textOR_KEY, the combo data sources and the
                // other control values below are set, so those later assignments happen with the
                // handlers already in place.
                this.InitEvents();

                this.EventForText();//Events for textChanged
                this.InitOptimizerGrids();

                // Form strings load first, then the custom-field captions for the Orders and
                // LabelOrders form types.
                LangSupp.Data.LoadFormStrings(this);
                LangSupp.TranslateCustomFields(this,LangSupp.FormTypes.Orders, null, null);
                LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.LabelOrders, null, null);
                
                // With an order number, the number goes straight into textOR_KEY. Without one and
                // outside MegaCAD, the last order number from LastOrderNo.xml is only displayed in
                // lblOR_KEYvalue. The settings object read for that stays in orderNoSettings for
                // the positioning step further down.
                if (!String.IsNullOrEmpty(OrderNo))
                {
                    this.textOR_KEY.Text = OrderNo;
                }
                else
                {
                    if (!Global.Params.InMegaCAD)
                    {
                        // ReadFromXmlFile returns object, hence the cast; the check below treats a
                        // null result and a blank LastOrderNo the same way and leaves the label
                        // unchanged.
                        orderNoSettings = (OrderNoSettings)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "LastOrderNo.xml"), typeof(OrderNoSettings));
                        if (orderNoSettings != null && !String.IsNullOrEmpty(orderNoSettings.LastOrderNo))
                        {
                            this.lblOR_KEYvalue.Text = orderNoSettings.LastOrderNo;
                        }
                    }
                   // Runs only when no order number was given; the positioning branch further down
                   // calls FillAdditionDataOrders again after the order list has been loaded.
                   this.FillAdditionDataOrders();
                }
                #endregion
                #region Translate And Last Settings

                this.ChangeValueControl(this);
                // The save buttons all start disabled, and the four *_BA edge text boxes start
                // hidden.
                this.btnSave.Enabled = false;
                this.btnSaveOrPosition.Enabled = false;
                this.btnSaveOrElements.Enabled = false;
                this.textOE_EF_BA.Visible = false;
                this.textOE_EB_BA.Visible = false;
                this.textOE_EL_BA.Visible = false;
                this.textOE_ER_BA.Visible = false;

                // Element-tab setup for a specific order happens only when an order number was
                // given.
                if (!String.IsNullOrEmpty(OrderNo))
                {
                    this.SetTabElements(OrderNo);
                }

            #endregion
                this.progressBar1.Value = 0;

                #region ToolTipe
                //Buttons and Barcodes
                this.toolTipEqual.SetToolTip(this.btnEqual, LangSupp.Data.LoadString("FormOrders.toolTipEqual", "Delovni nalog = ponudba"));
                this.toolTipMax.SetToolTip(this.btnMax, LangSupp.Data.LoadString("FormOrders.toolTipMax", "Največja št.delovnega naloga"));
                this.toolTipEqualDescPos.SetToolTip(this.btnEqualDescPos, LangSupp.Data.LoadString("FormOrders.toolTipEqualDescPos", "Tekst pozicije = Opis pozicije"));
                this.toolTipEqualTextPos.SetToolTip(this.btnEqualTextPos, LangSupp.Data.LoadString("FormOrders.toolTipEqualTextPos", "Tekst za proizvodnjo = Tekst pozicije"));
                this.toolTipCalculateOrderMatValue.SetToolTip(this.btnCalculateOrderMatValue, LangSupp.Data.LoadString("FormOrders.toolTipOR_PRICE_MAT", "Izračun iz popisa elementov"));
                this.toolTipNumberingElements.SetToolTip(this.btnNumberingElements, LangSupp.Data.LoadString("FormOrders.toolTipNumberingElements", "Oštevilči elemente"));

                this.toolTipInsertMatAsPosition.SetToolTip(this.btnInsertMatAsPosition, LangSupp.Data.LoadString("FormOrders.toolTipInsertMatAsPosition", "Vnos nove pozicije z izbiro materiala iz datoteke materialov"));

                this.toolTipPrintAdvInvoice.SetToolTip(this.btnPrintAdvInvoice, LangSupp.Data.LoadString("FormOrders.toolTipPrintAdvInvoice", "Natisni"));

                this.toolTipOptimizeMegaOPTIMIZER.SetToolTip(this.btnOptimize, LangSupp.Data.LoadString("FormOrders.toolTipOptimize", "Optimizacija"));
                this.toolTipSettingsMegaOPTIMIZER.SetToolTip(this.btnOptiSettings, LangSupp.Data.LoadString("FormOrders.toolTipSettings", "Nastavitve"));

                this.toolTipDeleteInfo.SetToolTip(this.btnDeleteInfo, LangSupp.Data.LoadString("FormOrders.toolTipDeleteInfo", "Izbriši informacije"));
                this.toolTipLoadDefault.SetToolTip(this.btnLoadDefault, LangSupp.Data.LoadString("FormOrders.toolTipLoadDefault", "Naloži privzete informacije elementa"));
                this.toolTipGetEntity.SetToolTip(this.btnGetEntity, LangSupp.Data.LoadString("FormOrders.toolTipGetEntity", "Izberi element"));
                this.toolTipShowElement.SetToolTip(this.btnShowElement, LangSupp.Data.LoadString("FormOrders.toolTipShowElement", "Pokaži elemente"));
                this.toolTipService.SetToolTip(this.btnService, LangSupp.Data.LoadString("FormOrders.toolTipService", "Servis"));
                this.toolTipService.SetToolTip(this.btnCopyInfo, LangSupp.Data.LoadString("FormOrders.toolTipCopyInfo", "Kopiraj informacije"));
                #endregion
                #region Invisible by default ****************************************************************

                // The navigator count format replaces "{0}" with the record count; the order,
                // position and element navigators all share the one format string.
                OrdersBindingNavigator.CountItemFormat = LangSupp.Data.LoadString("CurrRecordOfTotal", "od {0}");
                OrPositionsbindingNavigator.CountItemFormat = OrdersBindingNavigator.CountItemFormat;
                OrElementsBindingNavigator.CountItemFormat = OrdersBindingNavigator.CountItemFormat;

                // These MegaCAD tools start hidden; the MegaCAD block and the non-Obdevan block
                // below turn some of them on again.
                this.btnNumberingElements.Visible = false;
                this.btnDeleteInfo.Visible = false;
                this.btnLoadDefault.Visible = false;
                this.btnGetEntity.Visible = false;
                this.btnShowElement.Visible = false;
                this.btnCopyInfo.Visible = false;

                // The dimension labels start with the text 0.0 rather than empty.
                this.lblLenElement.Text = "0.0";
                this.lblWidthElement.Text = "0.0";
                this.lblThickElement.Text = "0.0";

                this.lblLenNeto.Text = "0.0";
                this.lblWidNeto.Text = "0.0";
                this.lblThkNeto.Text = "0.0";

                this.lblLenBr.Text = "0.0";
                this.lblWidBr.Text = "0.0";
                this.lblThkBr.Text = "0.0";

                this.lblLenFormat.Text = "0.0";
                this.lblWidFormat.Text = "0.0";                

                lblMtProTypElement.Visible = false;
                lblOEELEMTYPE.Visible = false;
                lblMTProInfo.Visible = false;
                lblOeTreeInfo.Visible = false;

                this.btnService.Visible = false;
                this.btnCnc.Visible = false;
                // The last-CNC-setting label is filled again only in MegaCAD mode, from
                // Global.CncSettingsList.LastSetting when that list is not null.
                this.lblCncSettingsListLastSetting.Text = String.Empty;



                this.btnCopyInfo.Visible = false;


                #endregion

                // MegaCAD mode switches filtering to FilterType.MegaCad, hides record navigation
                // and New/Copy, and shows the element tools and CNC buttons. Delete ends up
                // visible only when the form opens without an order number.
                if (Global.Params.InMegaCAD)
                {
                    _FilterType = FilterType.MegaCad;

                    this.btnNew.Visible = false;
                    this.btnCopy.Visible = false;
                    this.btnSave.Visible = true;
                    this.btnDelete.Visible = true;
                    if (!String.IsNullOrEmpty(OrderNo))
                    {
                        this.btnDelete.Visible = false;
                    }
                    this.btnFirst.Visible = false;
                    this.btnPrevious.Visible = false;
                    this.bindingNavigatorSeparator.Visible = false;
                    this.PositionItem.Visible = false;
                    this.CountItem.Visible = false;
                    this.bindingNavigatorSeparator1.Visible = false;
                    this.btnNext.Visible = false;
                    this.btnLast.Visible = false;

                    btnNumberingElements.Visible = true;
                    btnDeleteInfo.Visible = true;
                    btnLoadDefault.Visible = true;
               

                    btnGetEntity.Visible = true;
                    btnShowElement.Visible = true;
                    btnCopyInfo.Visible = true;

                    HideControl();
                    this.dgvORELEMENTS.Focus();

                    lblMtProTypElement.Visible = true;
                    lblOEELEMTYPE.Visible = true;
                    lblMTProInfo.Visible = true;
                    lblOeTreeInfo.Visible = true;
                    // The element-type and tree labels become visible with empty text.
                    lblOEELEMTYPE.Text = String.Empty;
                    lblOeTreeInfo.Text = String.Empty;

                    this.MinimizeBox = false;

                    
                    this.btnService.Visible = true;
                    this.btnRotateCCW.Visible = true;
                    this.btnRotateCW.Visible = true;
                    this.btnCnc.Visible = true;
                    this.btnPreviewShape.Visible = true;//shape rotation
                    this.btnCopyInfo.Visible = true;
                   
                    if (Global.CncSettingsList != null)
                    {
                        lblCncSettingsListLastSetting.Text = Global.CncSettingsList.LastSetting;
                    }
                }

                // Outside Obdevan mode and with an order number, numbering and load-default are
                // shown even when not in MegaCAD. In Obdevan mode they keep whatever the earlier
                // steps set.
                if (!Global.Obdevan)
                {
                    if (!String.IsNullOrEmpty(OrderNo))
                    {
                        this.btnNumberingElements.Visible = true;
                        this.btnLoadDefault.Visible = true;
                    }
                }

                // When the order number equals the value GetDummyOrKey returns, the key label is
                // hidden but still carries the number, and ordering materials is disabled.
                if (OrderNo == GetDummyOrKey())
                {
                    lblOR_KEYvalue.Visible = false;
                    lblOR_KEYvalue.Text = OrderNo;
                    btnOrderMaterials.Enabled = false;
                }

                if (Global.Obdevan)
                {
                    // ObdevanOrdersLoad runs after the grids, events and translations are set up,
                    // and relies on the settings and code list loaded at the top of the try block.
                    this.obdevanOrders.ObdevanOrdersLoad(this);
                }
                else
                {
                    // Without Obdevan, a date picker is built in code, hidden, set to today and
                    // added as a child control of dgvADVINVOICES; its value changes go to
                    // dtpDate_ValueChangeADVINVOICES.
                    this.dtpDate = new DateTimePicker();
                    this.dtpDate.Format = DateTimePickerFormat.Custom;
                    this.dtpDate.CustomFormat = @"dd.MM.yyyy";
                    this.dtpDate.Visible = false;
                    this.dtpDate.Value = DateTime.Today;
                    this.dgvADVINVOICES.Controls.Add(dtpDate);
                    this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChangeADVINVOICES);

                    // Also without Obdevan, four tab pages across tabControl1 and tabControl2 are
                    // taken off the form, and btnAnaliza is hidden.
                    this.tabControl1.TabPages.Remove(tabPagePotrditveNarocil);
                    this.tabControl1.TabPages.Remove(tabPageZbirnikNarocil);
                    this.tabControl2.TabPages.Remove(tabPageDelovniNalog);
                    this.tabControl2.TabPages.Remove(tabPageOdpreme);
                    this.btnAnaliza.Visible = false;
                }

                this.btnSaveADVINVOICES.Enabled = false;

                this.btnSaveOrPostMat.Enabled = false;
                this.btnSaveOrMaterials.Enabled = false;
                this.btnSaveOrActivities.Enabled = false;
                this.btnSaveOrPosAct.Enabled = false;

                this.uNITSBindingSource.DataSource = dataSet1;

                //Datasource for the UN_IDComboBox
                this.uNITSTableAdapter.Fill(dataSet1.UNITS);
                // A blank unit row is appended after the fill so the unit combo box can show no
                // unit. It is added before the copy loop below, so dataOP_UNIT also gets an empty
                // Value/Text row.
                dataSet1.UNITS.AddUNITSRow("", null);
                this.oP_UNITComboBox.ValueMember = "UN_KEY";
                this.oP_UNITComboBox.DisplayMember = "UN_KEY";

                this.oP_UNITComboBox.DataSource = uNITSBindingSource;

                this.OP_UNIT.DisplayMember = "Text";
                this.OP_UNIT.ValueMember = "Value";
                this.dataOP_UNIT.Columns.Add(new DataColumn("Value", typeof(string)));
                this.dataOP_UNIT.Columns.Add(new DataColumn("Text", typeof(string)));
                DataRow newRow;
                DataTable units = dataSet1.Tables["UNITS"];
                // Each UNITS row becomes one dataOP_UNIT row with UN_KEY as both value and text,
                // so the OP_UNIT grid column offers the same keys as oP_UNITComboBox.
                foreach (DataRow row in units.Rows)
                {
                    newRow = this.dataOP_UNIT.NewRow();
                    newRow["Value"] = row["UN_KEY"].ToString();
                    newRow["Text"] = row["UN_KEY"].ToString();
                    this.dataOP_UNIT.Rows.Add(newRow);
                }

                // Constraint checks on dataSet1 are suspended from here, so filling CUSTCONTACTS
                // and adding a CURRENCY row with a null key raise no constraint exception; the
                // constructor does not switch them back on.
                this.dataSet1.EnforceConstraints = false;
                // Removing the filter first lets the contact combo box list every contact the fill
                // loads.
                this.cUSTCONTACTSBindingSource.RemoveFilter();
                this.cUSTCONTACTSBindingSource.DataSource = dataSet1;
                this.cUSTCONTACTSTableAdapter.Fill(dataSet1.CUSTCONTACTS);
                this.cmbOR_CUST_CONT.ValueMember = "CUCO_ID";
                this.cmbOR_CUST_CONT.DisplayMember = "CUCO_NAME";
                this.cmbOR_CUST_CONT.DataSource = cUSTCONTACTSBindingSource;
                
                this.dataSet1.EnforceConstraints = false;
                this.cURRENCYBindingSource.DataSource = dataSet1;
                this.cURRENCYTableAdapter.Fill(dataSet1.CURRENCY);
                // A blank currency row with a null key and 0 as its second value is appended, so
                // the currency combo box can show no currency.
                dataSet1.CURRENCY.AddCURRENCYRow(null, 0);
                this.cmbOR_CURRENCY.ValueMember = "CUR_KEY";
                this.cmbOR_CURRENCY.DisplayMember = "CUR_KEY";
                this.cmbOR_CURRENCY.DataSource = cURRENCYBindingSource;

                // The first load uses empty filters, and ucLookup1 then loads its data; the
                // year-tab step below reads ucLookup1's tab control only after this.
                LoadOrders("", "", "");
                this.ucLookup1.LoadData();

                if (!Global.Params.InMegaCAD)
                {
                    // With more than one top tab, the list is narrowed to one year. With an order
                    // number, the year of its OR_DATE_OFF picks the tab whose Name equals that
                    // year; without one, the tab at index 1 is chosen. Orders.Year takes the
                    // chosen tab's Text, and LoadOrders reloads with it as both from and to year.
                    if (ucLookup1.tabControlFirst.TabCount > 1)
                    {
                        if (!String.IsNullOrEmpty(orderNo))
                        {
                            string currTabName = string.Empty;
                            using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
                            {
                                connection.Open();
                                // OR_DATE_OFF is cast to a date and its year extracted, with
                                // OR_KEY passed as a parameter. Only the first row is read. With
                                // no row, or no tab whose Name equals the year text, no tab is
                                // selected and Orders.Year keeps its earlier value.
                                using (FbCommand cmd = new FbCommand(" SELECT extract(YEAR from cast(OR_DATE_OFF as date))" +
                                    " as OR_DATE_OFF  FROM ORDERS where OR_KEY = @OR_KEY", connection))
                                {
                                    cmd.Parameters.AddWithValue("@OR_KEY", this.OrderNo);
                                    using (FbDataReader readerInit = cmd.ExecuteReader())
                                    {
                                        if (readerInit.Read())
                                        {
                                            currTabName = readerInit["OR_DATE_OFF"].ToString();
                                        }
                                        readerInit.Close();
                                    }
                                }
                                connection.Close();
                            }
                            foreach (TabPage tab in ucLookup1.tabControlFirst.TabPages)
                            {
                                if (tab.Name == currTabName)
                                {
                                    ucLookup1.tabControlFirst.SelectedTab = tab;
                                    Orders.Year = ucLookup1.tabControlFirst.SelectedTab.Text;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            ucLookup1.tabControlFirst.SelectedIndex = 1;
                            Orders.Year = ucLookup1.tabControlFirst.SelectedTab.Text;
                        }
                        LoadOrders(Orders.Year, Orders.Year, true, "", "", "");
                        ucLookup1.tabControlSecond.Visible = true;
                        //Create 2 subcategory tabs for every top majority tab
                        TabPage fromYear = new TabPage();
                        TabPage toYear = new TabPage();
                        fromYear.Text = LangSupp.Data.LoadString("UcLookUp.Offer", "Ponudbe");
                        fromYear.ToolTipText = LangSupp.Data.LoadString("UcLookUp.Offer", "Ponudbe");
                        fromYear.Name = "Ponudbe";
                        fromYear.TabIndex = 0;
                        ucLookup1.tabControlSecond.Controls.Add(fromYear);
                        toYear.Text = LangSupp.Data.LoadString("UcLookUp.Order", "Delovni nalogi");
                        toYear.ToolTipText = LangSupp.Data.LoadString("UcLookUp.Order", "Delovni nalogi");
                        toYear.Name = "Delovni nalogi";
                        toYear.TabIndex = 1;
                        ucLookup1.tabControlSecond.Controls.Add(toYear);
                    }


                    // This repeats the LastOrderNo.xml read from the order-tab setup when
                    // orderNoSettings is still null there and no order number was given.
                    if (orderNoSettings == null && String.IsNullOrEmpty(orderNo))
                    {
                        orderNoSettings = (OrderNoSettings)
                            XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "LastOrderNo.xml"),
                                typeof(OrderNoSettings));
                    }

                    // Worked cases: given order "A" with stored last number "B" gives SetPos("A");
                    // no order with "B" gives SetPos("B"); a blank stored number positions only
                    // when an order was given. TestFillOrElements runs only on the path with no
                    // settings object and a given order, and FillAdditionDataOrders follows every
                    // path.
                    if (orderNoSettings != null)
                    {
                        if (!String.IsNullOrEmpty(orderNoSettings.LastOrderNo))
                        {
                            if (!String.IsNullOrEmpty(orderNo))
                            {
                                SetPos(orderNo);
                            }
                            else
                            {
                                SetPos(orderNoSettings.LastOrderNo);
                            }
                        }
                        else
                        {
                            if (!String.IsNullOrEmpty(orderNo))
                            {
                                SetPos(orderNo);
                            }
                        }
                        FillAdditionDataOrders();
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(orderNo))
                        {
                            SetPos(orderNo);
                            TestFillOrElements();
                        }
                        FillAdditionDataOrders();
                    }
                }
                else
                {
                    // In MegaCAD mode the list is not positioned here; only the additional order
                    // data is filled.
                    FillAdditionDataOrders();
                }

                #endregion
                #region Tabs and Grid
                //Tabs and Grid
                showActivitiesGrids = Global.DeveloperPC;
                // The activity grids and their navigators show only when Global.DeveloperPC is
                // true; dgvORELEMACT stays hidden in every case.
                dgvORACTIVITIES.Visible = showActivitiesGrids;
                OrActBindingNavigator.Visible = showActivitiesGrids;
                dgvORPOSACT.Visible = showActivitiesGrids;
                OrPosActBindingNavigator.Visible = showActivitiesGrids;

                dgvORELEMACT.Visible = false;

                #endregion

                {
                    // One localized tooltip is shared by the four CNC edge check boxes.
                    String tooltipCnc = LangSupp.Data.LoadString("CNC.ToolTip", "Nadmera po cnc obdelavi");
                    toolTipCnc.SetToolTip(this.chbOE_EF_CNC, tooltipCnc);
                    toolTipCnc.SetToolTip(this.chbOE_EB_CNC, tooltipCnc);
                    toolTipCnc.SetToolTip(this.chbOE_EL_CNC, tooltipCnc);
                    toolTipCnc.SetToolTip(this.chbOE_ER_CNC, tooltipCnc);
                

                ucLookup1.Focus();
                #region Button and tabs - Before, textChanged events

                // The order-material calculation button is shown only when Global.DeveloperPC is
                // true, and btnCopyPrt only in MegaCAD mode.
                this.btnCalculateOrderMatValue.Visible = Global.DeveloperPC;

                btnCopyPrt.Visible = Global.Params.InMegaCAD;



                this.readOnlyPermission = false;

                // Export and CNC buttons depend on copy-protection registration; this overrides
                // the btnCnc visibility set in the MegaCAD block. The MegaOPTIMIZER tab is removed
                // unless that module is registered or Global.MegaOPTIMIZER is set.
                btnExport.Visible = Global.CopyProtection.IsRegistered(CopyProtectionModules.ExportElements, 0, false);
                btnCnc.Visible = Global.CopyProtection.IsRegistered(CopyProtectionModules.CncProcessor3D, 0, false);
                if(!Global.CopyProtection.IsRegistered(CopyProtectionModules.MegaOPTIMIZER,0, false) && !Global.MegaOPTIMIZER)
                {                    
                    tabControl1.TabPages.Remove(tabMegaOPTIMIZER);
                }

                #endregion
                #region 02.08.2016 Service

                // Undo text handlers are attached after every control exists and carries its
                // starting value.
                UndoSupport2.SetEventHandlerForText(this);

                this.pictureOrder.BS = oRDERSBindingSource;
                this.pictureOrder.FormName = UcPictureBox.FormNames.Order;

                // The order picture's delete button moves to a DPI-scaled x of 230 and keeps the
                // open button's y.
                this.pictureOrder.btnDelete.Location =
                    new Point(Global.DpiRecalc(230), pictureOrder.btnOpen.Location.Y);

                //3rd picture change work
                this.pictureOrderElement.BS = oRELEMENTSBindingSource;
                this.pictureOrderElement.FormName = UcPictureBox.FormNames.OrderElement;
                // The three element pictures share one binding source and differ only by FormName;
                // the second and third hide their delete, open and clipboard buttons.
                this.pictureOrderElement2.BS = oRELEMENTSBindingSource;
                this.pictureOrderElement2.FormName = UcPictureBox.FormNames.OrderElement2;
                this.pictureOrderElement2.DeleteBtnVisible = false;
                this.pictureOrderElement2.OpenBtnVisible = false;
                this.pictureOrderElement2.ClipBoardVisible = false;
                this.pictureOrderElement3.BS = oRELEMENTSBindingSource;
                this.pictureOrderElement3.FormName = UcPictureBox.FormNames.OrderElement3;
                this.pictureOrderElement3.DeleteBtnVisible = false;
                this.pictureOrderElement3.OpenBtnVisible = false;
                this.pictureOrderElement3.ClipBoardVisible = false;
                this.pictureOrderPosition.BS = oRPOSITIONSBindingSource;
                this.pictureOrderPosition.FormName = UcPictureBox.FormNames.OrderPosition;

                        #endregion

                // In MegaCAD mode with exactly one row in the lookup grid, all lookup tabs are
                // hidden.
                if (ucLookup1.dataGridView1.RowCount == 1 && Global.Params.InMegaCAD)
                {
                    ucLookup1.HideAllTabs();
                }

                #region Optimizer
                // MegaOPTIMIZER mode selects the order tab and removes the materials, extra-data
                // and picture tabs. It hides the export, CNC, print, material-order and task
                // buttons, shows the database, refresh and update buttons, and puts the assembly
                // version in the title. Otherwise the database, import, refresh and update buttons
                // are hidden.
                if (Global.MegaOPTIMIZER)
                {
                    this.tabControl1.SelectedTab = this.tabPonDelNalog;
                    tabControl2.TabPages.Remove(tabPageMaterials);
                    tabControl2.TabPages.Remove(tabPageAddData);
                    tabControl2.TabPages.Remove(tabProdKriSlika);
                    tabControl3.TabPages.Remove(tabPozMaterial);
                    tabControlElements.TabPages.Remove(tabAddData);
                    this.btnDatabase.Visible = true;

                    // With the default server type the import button is hidden; with any other
                    // server type it keeps its designer visibility.
                    if (Global.DB.ServerType == FbServerType.Default)//For SQL open import button
                    {
                        btnImportWorkOrder.Visible = false;
                    }

                    this.btnExport.Visible =
                        this.btnCnc.Visible =
                        this.btnPrintCustomers.Visible = 
                        this.btnOrderMaterials.Visible =
                        this.btnTasks.Visible = false;

                    this.Text = this.Text = "MegaOPTIMIZER: V" + Assembly.GetExecutingAssembly().GetName().Version.ToString();

                    this.btnRefreshData.Visible = true;
                    this.btnOnlineUpdate.Visible = true;
                }
                else
                {
                    this.btnDatabase.Visible = this.btnImportWorkOrder.Visible = false;
                    this.btnRefreshData.Visible = this.btnOnlineUpdate.Visible = false;
                }
                #endregion

                }
            }
            catch (SystemException exc)
            {
                // Any SystemException after dtMATERIALS was cleared is shown through
                // MessageBoxes.ShowErrorException. The form is still constructed, but the steps
                // after the failing one did not run, and exceptions not derived from
                // SystemException pass out of the constructor.
                MessageBoxes.ShowErrorException(exc);
            }
        }
        #endregion
    }
}
