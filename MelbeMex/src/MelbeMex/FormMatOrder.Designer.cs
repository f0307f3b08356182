namespace MelbeMex
{
    public partial class FormMatOrder : System.Windows.Forms.Form
    {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMatOrder));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSelect = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.textOR_ORDER_NR = new System.Windows.Forms.TextBox();
            this.textMO_TEXT_FIND = new System.Windows.Forms.TextBox();
            this.textMD_KEY = new System.Windows.Forms.TextBox();
            this.dgvMATORDER = new System.Windows.Forms.DataGridView();
            this.MO_KEY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MO_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MO_TEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MO_STATUS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OR_ORDER_NR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATORDERBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsMaterials = new MelbeMex.dsMaterials();
            this.tabControlFirst = new System.Windows.Forms.TabControl();
            this.tabPageAll = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControlSecond = new System.Windows.Forms.TabControl();
            this.tabPageAll4 = new System.Windows.Forms.TabPage();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgvMATORDERDET = new MelbeMex.VellavikGridView();
            this.mODIDXDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODMATDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATDESCDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sUPPNAME1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODMATSUPPNRDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODQTYORDERDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODQTYCALCDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mDLMATOUNDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODQTYDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MOD_MS_O_UN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODPRICEDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODDISC1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODPRICEDISCDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODSUPPREMDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODDELTERMDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODMOKEYDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODSUPPDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODDISC2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODDISC3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODDISC4DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODORDERNRDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODSTATUSDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mSTQTYDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.aVAILABLEDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODADDCHGPDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODSUPPCOSTDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODQTYSTRDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODDESCSDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODREMARKDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATKEY2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODBATCHNRDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mSTQTYMINDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mODQTYDELIVERYDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QTY_RESERVED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MOD_PRICE_CALC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SUPPCO_DEP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SUPPCO_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATORDERDETBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnReadMaterialPrice = new System.Windows.Forms.Button();
            this.btnShowReservation = new System.Windows.Forms.Button();
            this.btnExportToExcel = new System.Windows.Forms.Button();
            this.btnUse = new System.Windows.Forms.Button();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnNewMatOrderDet = new System.Windows.Forms.ToolStripButton();
            this.btnSaveMatOrderDet = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteMatOrderDet = new System.Windows.Forms.ToolStripButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.dgvMATSUPP = new MelbeMex.VellavikGridView();
            this.MS_SUPP_KEY = new MelbeMex.VellavikDataGridViewTextBoxKeyColumn();
            this.SUPP_NAME1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_MAT_DESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_SUPP_NR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_PRICE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_DISCOUNT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_PRICE_DISC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_O_UN = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dtUnits = new System.Data.DataTable();
            this.MS_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_DISCOUNT_2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_DISCOUNT_3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_DISCOUNT_4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_ADDCHGP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_SUPP_COST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_FACT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_F_LEN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_F_WID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_F_THK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MS_PRICE_CALC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATSUPPBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet1 = new MelbeMex.DataSet1();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btnReadSupplierPrice = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnInfo = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNewMatSupp = new System.Windows.Forms.ToolStripButton();
            this.btnSaveMatSupp = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteMatSupp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblOrOrderNrValue = new System.Windows.Forms.Label();
            this.lblOrOrderNr = new System.Windows.Forms.Label();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnPDF = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMO_KEY = new System.Windows.Forms.Label();
            this.textMO_DATE = new System.Windows.Forms.Label();
            this.lblNarocilo = new System.Windows.Forms.Label();
            this.lblMO_STATUS = new System.Windows.Forms.Label();
            this.lblDatum = new System.Windows.Forms.Label();
            this.textMO_TEXT = new System.Windows.Forms.TextBox();
            this.lblMO_TEXT = new System.Windows.Forms.Label();
            this.lblMO_STATUSValue = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnInsertMatOrder = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mATORDERBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.CountItem = new System.Windows.Forms.ToolStripLabel();
            this.btnNewToolStrip = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnFirst = new System.Windows.Forms.ToolStripButton();
            this.btnPrevious = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.PositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnLast = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCloseUnits = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.myWorker = new System.ComponentModel.BackgroundWorker();
            this.report1 = new FastReport.Report();
            this.toolTipStatus = new System.Windows.Forms.ToolTip(this.components);
            this.bntPrint = new System.Windows.Forms.Button();
            this.toolTipMD_KEY = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipOR_ORDER_NR = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipMO_TEXT_FIND = new System.Windows.Forms.ToolTip(this.components);
            this.mATORDERTableAdapter = new MelbeMex.dsMaterialsTableAdapters.MATORDERTableAdapter();
            this.tableAdapterManager = new MelbeMex.dsMaterialsTableAdapters.TableAdapterManager();
            this.mATORDERDETTableAdapter = new MelbeMex.dsMaterialsTableAdapters.MATORDERDETTableAdapter();
            this.mATSUPPTableAdapter = new MelbeMex.DataSet1TableAdapters.MATSUPPTableAdapter();
            this.tableAdapterManager1 = new MelbeMex.DataSet1TableAdapters.TableAdapterManager();
            this.lblDeepSkyBlueValue = new System.Windows.Forms.Label();
            this.lbDeepSkyBlue = new System.Windows.Forms.Label();
            this.lblYellowValue = new System.Windows.Forms.Label();
            this.lblYellow = new System.Windows.Forms.Label();
            this.lblIndianRedValue = new System.Windows.Forms.Label();
            this.lblIndianRed = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageSelect.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATORDER)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATORDERBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMaterials)).BeginInit();
            this.tabControlFirst.SuspendLayout();
            this.tabControlSecond.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATORDERDET)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATORDERDETBindingSource)).BeginInit();
            this.panel5.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATSUPP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATSUPPBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.panel7.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATORDERBindingNavigator)).BeginInit();
            this.mATORDERBindingNavigator.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.report1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSelect);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1700, 507);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
            // 
            // tabPageSelect
            // 
            this.tabPageSelect.Controls.Add(this.panel8);
            this.tabPageSelect.Controls.Add(this.tabControlFirst);
            this.tabPageSelect.Controls.Add(this.tabControlSecond);
            this.tabPageSelect.Location = new System.Drawing.Point(4, 22);
            this.tabPageSelect.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageSelect.Name = "tabPageSelect";
            this.tabPageSelect.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageSelect.Size = new System.Drawing.Size(1692, 481);
            this.tabPageSelect.TabIndex = 0;
            this.tabPageSelect.Text = "Izbor";
            this.tabPageSelect.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.textOR_ORDER_NR);
            this.panel8.Controls.Add(this.textMO_TEXT_FIND);
            this.panel8.Controls.Add(this.textMD_KEY);
            this.panel8.Controls.Add(this.dgvMATORDER);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(2, 2);
            this.panel8.Margin = new System.Windows.Forms.Padding(2);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1688, 433);
            this.panel8.TabIndex = 9;
            // 
            // textOR_ORDER_NR
            // 
            this.textOR_ORDER_NR.Location = new System.Drawing.Point(168, 3);
            this.textOR_ORDER_NR.Name = "textOR_ORDER_NR";
            this.textOR_ORDER_NR.Size = new System.Drawing.Size(162, 20);
            this.textOR_ORDER_NR.TabIndex = 2;
            this.textOR_ORDER_NR.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textOR_ORDER_NR_KeyUp);
            // 
            // textMO_TEXT_FIND
            // 
            this.textMO_TEXT_FIND.Location = new System.Drawing.Point(336, 3);
            this.textMO_TEXT_FIND.Name = "textMO_TEXT_FIND";
            this.textMO_TEXT_FIND.Size = new System.Drawing.Size(162, 20);
            this.textMO_TEXT_FIND.TabIndex = 3;
            this.textMO_TEXT_FIND.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textMO_TEXT_FIND_KeyUp);
            // 
            // textMD_KEY
            // 
            this.textMD_KEY.Location = new System.Drawing.Point(0, 3);
            this.textMD_KEY.Name = "textMD_KEY";
            this.textMD_KEY.Size = new System.Drawing.Size(162, 20);
            this.textMD_KEY.TabIndex = 1;
            this.textMD_KEY.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textMD_KEY_KeyUp);
            // 
            // dgvMATORDER
            // 
            this.dgvMATORDER.AllowUserToAddRows = false;
            this.dgvMATORDER.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMATORDER.AutoGenerateColumns = false;
            this.dgvMATORDER.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATORDER.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MO_KEY,
            this.MO_DATE,
            this.MO_TEXT,
            this.MO_STATUS,
            this.OR_ORDER_NR});
            this.dgvMATORDER.DataSource = this.mATORDERBindingSource;
            this.dgvMATORDER.Location = new System.Drawing.Point(0, 26);
            this.dgvMATORDER.Margin = new System.Windows.Forms.Padding(2);
            this.dgvMATORDER.Name = "dgvMATORDER";
            this.dgvMATORDER.ReadOnly = true;
            this.dgvMATORDER.RowTemplate.Height = 24;
            this.dgvMATORDER.Size = new System.Drawing.Size(1688, 407);
            this.dgvMATORDER.TabIndex = 8;
            this.dgvMATORDER.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATORDER_CellClick);
            this.dgvMATORDER.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMATORDER_CellFormatting);
            this.dgvMATORDER.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMATORDER_CellMouseDoubleClick);
            this.dgvMATORDER.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvMATORDER_KeyPress);
            // 
            // MO_KEY
            // 
            this.MO_KEY.DataPropertyName = "MO_KEY";
            this.MO_KEY.HeaderText = "MO_KEY";
            this.MO_KEY.Name = "MO_KEY";
            this.MO_KEY.ReadOnly = true;
            // 
            // MO_DATE
            // 
            this.MO_DATE.DataPropertyName = "MO_DATE";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MO_DATE.DefaultCellStyle = dataGridViewCellStyle1;
            this.MO_DATE.HeaderText = "MO_DATE";
            this.MO_DATE.Name = "MO_DATE";
            this.MO_DATE.ReadOnly = true;
            // 
            // MO_TEXT
            // 
            this.MO_TEXT.DataPropertyName = "MO_TEXT";
            this.MO_TEXT.HeaderText = "MO_TEXT";
            this.MO_TEXT.Name = "MO_TEXT";
            this.MO_TEXT.ReadOnly = true;
            // 
            // MO_STATUS
            // 
            this.MO_STATUS.DataPropertyName = "MO_STATUS";
            this.MO_STATUS.HeaderText = "MO_STATUS";
            this.MO_STATUS.Name = "MO_STATUS";
            this.MO_STATUS.ReadOnly = true;
            // 
            // OR_ORDER_NR
            // 
            this.OR_ORDER_NR.DataPropertyName = "OR_ORDER_NR";
            this.OR_ORDER_NR.HeaderText = "OR_ORDER_NR";
            this.OR_ORDER_NR.Name = "OR_ORDER_NR";
            this.OR_ORDER_NR.ReadOnly = true;
            // 
            // mATORDERBindingSource
            // 
            this.mATORDERBindingSource.DataMember = "MATORDER";
            this.mATORDERBindingSource.DataSource = this.dsMaterials;
            this.mATORDERBindingSource.PositionChanged += new System.EventHandler(this.mATORDERBindingSource_PositionChanged);
            // 
            // dsMaterials
            // 
            this.dsMaterials.DataSetName = "dsMaterials";
            this.dsMaterials.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabControlFirst
            // 
            this.tabControlFirst.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlFirst.Controls.Add(this.tabPageAll);
            this.tabControlFirst.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlFirst.Location = new System.Drawing.Point(2, 435);
            this.tabControlFirst.Name = "tabControlFirst";
            this.tabControlFirst.SelectedIndex = 0;
            this.tabControlFirst.ShowToolTips = true;
            this.tabControlFirst.Size = new System.Drawing.Size(1688, 22);
            this.tabControlFirst.TabIndex = 7;
            this.tabControlFirst.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlFirst_Selected);
            // 
            // tabPageAll
            // 
            this.tabPageAll.Controls.Add(this.label4);
            this.tabPageAll.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll.Name = "tabPageAll";
            this.tabPageAll.Size = new System.Drawing.Size(1680, 0);
            this.tabPageAll.TabIndex = 0;
            this.tabPageAll.Text = "Vsi";
            this.tabPageAll.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "label4";
            // 
            // tabControlSecond
            // 
            this.tabControlSecond.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlSecond.Controls.Add(this.tabPageAll4);
            this.tabControlSecond.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlSecond.Location = new System.Drawing.Point(2, 457);
            this.tabControlSecond.Name = "tabControlSecond";
            this.tabControlSecond.SelectedIndex = 0;
            this.tabControlSecond.ShowToolTips = true;
            this.tabControlSecond.Size = new System.Drawing.Size(1688, 22);
            this.tabControlSecond.TabIndex = 8;
            this.tabControlSecond.Visible = false;
            this.tabControlSecond.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlSecond_Selected);
            // 
            // tabPageAll4
            // 
            this.tabPageAll4.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll4.Name = "tabPageAll4";
            this.tabPageAll4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll4.Size = new System.Drawing.Size(1680, 0);
            this.tabPageAll4.TabIndex = 0;
            this.tabPageAll4.Text = "Vsi";
            this.tabPageAll4.UseVisualStyleBackColor = true;
            // 
            // tabPageData
            // 
            this.tabPageData.AutoScroll = true;
            this.tabPageData.Controls.Add(this.tableLayoutPanel1);
            this.tabPageData.Controls.Add(this.panel3);
            this.tabPageData.Location = new System.Drawing.Point(4, 22);
            this.tabPageData.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageData.Size = new System.Drawing.Size(1692, 481);
            this.tabPageData.TabIndex = 1;
            this.tabPageData.Text = "Podatki";
            this.tabPageData.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel7, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 54);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60.05831F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 39.94169F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1688, 425);
            this.tableLayoutPanel1.TabIndex = 83;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgvMATORDERDET);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(2, 2);
            this.panel4.Margin = new System.Windows.Forms.Padding(2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1684, 217);
            this.panel4.TabIndex = 0;
            // 
            // dgvMATORDERDET
            // 
            this.dgvMATORDERDET.AllowUserToAddRows = false;
            this.dgvMATORDERDET.AllowUserToDeleteRows = false;
            this.dgvMATORDERDET.AutoGenerateColumns = false;
            this.dgvMATORDERDET.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATORDERDET.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mODIDXDataGridViewTextBoxColumn,
            this.mODMATDataGridViewTextBoxColumn,
            this.mATDESCDataGridViewTextBoxColumn,
            this.sUPPNAME1DataGridViewTextBoxColumn,
            this.mODMATSUPPNRDataGridViewTextBoxColumn,
            this.mODQTYORDERDataGridViewTextBoxColumn,
            this.mODQTYCALCDataGridViewTextBoxColumn,
            this.mDLMATOUNDataGridViewTextBoxColumn,
            this.mODQTYDataGridViewTextBoxColumn,
            this.MOD_MS_O_UN,
            this.mODPRICEDataGridViewTextBoxColumn,
            this.mODDISC1DataGridViewTextBoxColumn,
            this.mODPRICEDISCDataGridViewTextBoxColumn,
            this.mODSUPPREMDataGridViewTextBoxColumn,
            this.mODDELTERMDataGridViewTextBoxColumn,
            this.mODIDDataGridViewTextBoxColumn,
            this.mODMOKEYDataGridViewTextBoxColumn,
            this.mODSUPPDataGridViewTextBoxColumn,
            this.mODDISC2DataGridViewTextBoxColumn,
            this.mODDISC3DataGridViewTextBoxColumn,
            this.mODDISC4DataGridViewTextBoxColumn,
            this.mODORDERNRDataGridViewTextBoxColumn,
            this.mODSTATUSDataGridViewTextBoxColumn,
            this.mSTQTYDataGridViewTextBoxColumn,
            this.aVAILABLEDataGridViewTextBoxColumn,
            this.mODADDCHGPDataGridViewTextBoxColumn,
            this.mODSUPPCOSTDataGridViewTextBoxColumn,
            this.mODQTYSTRDataGridViewTextBoxColumn,
            this.mODDESCSDataGridViewTextBoxColumn,
            this.mODREMARKDataGridViewTextBoxColumn,
            this.mATKEY2DataGridViewTextBoxColumn,
            this.mODBATCHNRDataGridViewTextBoxColumn,
            this.mSTQTYMINDataGridViewTextBoxColumn,
            this.mODQTYDELIVERYDataGridViewTextBoxColumn,
            this.QTY_RESERVED,
            this.MOD_PRICE_CALC,
            this.SUPPCO_DEP,
            this.SUPPCO_ID});
            this.dgvMATORDERDET.DataSource = this.mATORDERDETBindingSource;
            this.dgvMATORDERDET.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMATORDERDET.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMATORDERDET.Location = new System.Drawing.Point(0, 0);
            this.dgvMATORDERDET.Margin = new System.Windows.Forms.Padding(2);
            this.dgvMATORDERDET.Name = "dgvMATORDERDET";
            this.dgvMATORDERDET.RowTemplate.Height = 24;
            this.dgvMATORDERDET.Size = new System.Drawing.Size(1684, 217);
            this.dgvMATORDERDET.TabIndex = 79;
            this.dgvMATORDERDET.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMATORDERDET_CellFormatting);
            this.dgvMATORDERDET.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATORDERDET_CellValueChanged);
            this.dgvMATORDERDET.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMATORDERDET_DataError);
            this.dgvMATORDERDET.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMATORDERDET_EditingControlShowing);
            this.dgvMATORDERDET.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvMATORDERDET_RowPrePaint);
            this.dgvMATORDERDET.SelectionChanged += new System.EventHandler(this.dgvMATORDERDET_SelectionChanged);
            this.dgvMATORDERDET.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMATORDERDET_MouseClick);
            // 
            // mODIDXDataGridViewTextBoxColumn
            // 
            this.mODIDXDataGridViewTextBoxColumn.DataPropertyName = "MOD_IDX";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            this.mODIDXDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.mODIDXDataGridViewTextBoxColumn.HeaderText = "MOD_IDX";
            this.mODIDXDataGridViewTextBoxColumn.Name = "mODIDXDataGridViewTextBoxColumn";
            this.mODIDXDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mODMATDataGridViewTextBoxColumn
            // 
            this.mODMATDataGridViewTextBoxColumn.DataPropertyName = "MOD_MAT";
            this.mODMATDataGridViewTextBoxColumn.HeaderText = "MOD_MAT";
            this.mODMATDataGridViewTextBoxColumn.Name = "mODMATDataGridViewTextBoxColumn";
            // 
            // mATDESCDataGridViewTextBoxColumn
            // 
            this.mATDESCDataGridViewTextBoxColumn.DataPropertyName = "MAT_DESC";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            this.mATDESCDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.mATDESCDataGridViewTextBoxColumn.HeaderText = "MAT_DESC";
            this.mATDESCDataGridViewTextBoxColumn.Name = "mATDESCDataGridViewTextBoxColumn";
            this.mATDESCDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // sUPPNAME1DataGridViewTextBoxColumn
            // 
            this.sUPPNAME1DataGridViewTextBoxColumn.DataPropertyName = "SUPP_NAME1";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            this.sUPPNAME1DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.sUPPNAME1DataGridViewTextBoxColumn.HeaderText = "SUPP_NAME1";
            this.sUPPNAME1DataGridViewTextBoxColumn.Name = "sUPPNAME1DataGridViewTextBoxColumn";
            this.sUPPNAME1DataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mODMATSUPPNRDataGridViewTextBoxColumn
            // 
            this.mODMATSUPPNRDataGridViewTextBoxColumn.DataPropertyName = "MOD_MAT_SUPP_NR";
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            this.mODMATSUPPNRDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.mODMATSUPPNRDataGridViewTextBoxColumn.HeaderText = "MOD_MAT_SUPP_NR";
            this.mODMATSUPPNRDataGridViewTextBoxColumn.Name = "mODMATSUPPNRDataGridViewTextBoxColumn";
            this.mODMATSUPPNRDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mODQTYORDERDataGridViewTextBoxColumn
            // 
            this.mODQTYORDERDataGridViewTextBoxColumn.DataPropertyName = "MOD_QTY_ORDER";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightGray;
            this.mODQTYORDERDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.mODQTYORDERDataGridViewTextBoxColumn.HeaderText = "MOD_QTY_ORDER";
            this.mODQTYORDERDataGridViewTextBoxColumn.Name = "mODQTYORDERDataGridViewTextBoxColumn";
            this.mODQTYORDERDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mODQTYCALCDataGridViewTextBoxColumn
            // 
            this.mODQTYCALCDataGridViewTextBoxColumn.DataPropertyName = "MOD_QTY_CALC";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODQTYCALCDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.mODQTYCALCDataGridViewTextBoxColumn.HeaderText = "MOD_QTY_CALC";
            this.mODQTYCALCDataGridViewTextBoxColumn.Name = "mODQTYCALCDataGridViewTextBoxColumn";
            // 
            // mDLMATOUNDataGridViewTextBoxColumn
            // 
            this.mDLMATOUNDataGridViewTextBoxColumn.DataPropertyName = "MAT_O_UN";
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.LightGray;
            this.mDLMATOUNDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.mDLMATOUNDataGridViewTextBoxColumn.HeaderText = "MAT_O_UN";
            this.mDLMATOUNDataGridViewTextBoxColumn.Name = "mDLMATOUNDataGridViewTextBoxColumn";
            this.mDLMATOUNDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mODQTYDataGridViewTextBoxColumn
            // 
            this.mODQTYDataGridViewTextBoxColumn.DataPropertyName = "MOD_QTY";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODQTYDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.mODQTYDataGridViewTextBoxColumn.HeaderText = "MOD_QTY";
            this.mODQTYDataGridViewTextBoxColumn.Name = "mODQTYDataGridViewTextBoxColumn";
            // 
            // MOD_MS_O_UN
            // 
            this.MOD_MS_O_UN.DataPropertyName = "MS_O_UN";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.LightGray;
            this.MOD_MS_O_UN.DefaultCellStyle = dataGridViewCellStyle10;
            this.MOD_MS_O_UN.HeaderText = "MOD_MS_O_UN";
            this.MOD_MS_O_UN.Name = "MOD_MS_O_UN";
            this.MOD_MS_O_UN.ReadOnly = true;
            // 
            // mODPRICEDataGridViewTextBoxColumn
            // 
            this.mODPRICEDataGridViewTextBoxColumn.DataPropertyName = "MOD_PRICE";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODPRICEDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.mODPRICEDataGridViewTextBoxColumn.HeaderText = "MOD_PRICE";
            this.mODPRICEDataGridViewTextBoxColumn.Name = "mODPRICEDataGridViewTextBoxColumn";
            // 
            // mODDISC1DataGridViewTextBoxColumn
            // 
            this.mODDISC1DataGridViewTextBoxColumn.DataPropertyName = "MOD_DISC1";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODDISC1DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle12;
            this.mODDISC1DataGridViewTextBoxColumn.HeaderText = "MOD_DISC1";
            this.mODDISC1DataGridViewTextBoxColumn.Name = "mODDISC1DataGridViewTextBoxColumn";
            // 
            // mODPRICEDISCDataGridViewTextBoxColumn
            // 
            this.mODPRICEDISCDataGridViewTextBoxColumn.DataPropertyName = "MOD_PRICE_DISC";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.LightGray;
            this.mODPRICEDISCDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle13;
            this.mODPRICEDISCDataGridViewTextBoxColumn.HeaderText = "MOD_PRICE_DISC";
            this.mODPRICEDISCDataGridViewTextBoxColumn.Name = "mODPRICEDISCDataGridViewTextBoxColumn";
            this.mODPRICEDISCDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mODSUPPREMDataGridViewTextBoxColumn
            // 
            this.mODSUPPREMDataGridViewTextBoxColumn.DataPropertyName = "MOD_SUPP_REM";
            this.mODSUPPREMDataGridViewTextBoxColumn.HeaderText = "MOD_SUPP_REM";
            this.mODSUPPREMDataGridViewTextBoxColumn.Name = "mODSUPPREMDataGridViewTextBoxColumn";
            // 
            // mODDELTERMDataGridViewTextBoxColumn
            // 
            this.mODDELTERMDataGridViewTextBoxColumn.DataPropertyName = "MOD_DEL_TERM";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODDELTERMDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle14;
            this.mODDELTERMDataGridViewTextBoxColumn.HeaderText = "MOD_DEL_TERM";
            this.mODDELTERMDataGridViewTextBoxColumn.Name = "mODDELTERMDataGridViewTextBoxColumn";
            // 
            // mODIDDataGridViewTextBoxColumn
            // 
            this.mODIDDataGridViewTextBoxColumn.DataPropertyName = "MOD_ID";
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.LightGray;
            this.mODIDDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle15;
            this.mODIDDataGridViewTextBoxColumn.HeaderText = "MOD_ID";
            this.mODIDDataGridViewTextBoxColumn.Name = "mODIDDataGridViewTextBoxColumn";
            this.mODIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.mODIDDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODMOKEYDataGridViewTextBoxColumn
            // 
            this.mODMOKEYDataGridViewTextBoxColumn.DataPropertyName = "MOD_MO_KEY";
            this.mODMOKEYDataGridViewTextBoxColumn.HeaderText = "MOD_MO_KEY";
            this.mODMOKEYDataGridViewTextBoxColumn.Name = "mODMOKEYDataGridViewTextBoxColumn";
            this.mODMOKEYDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODSUPPDataGridViewTextBoxColumn
            // 
            this.mODSUPPDataGridViewTextBoxColumn.DataPropertyName = "MOD_SUPP";
            this.mODSUPPDataGridViewTextBoxColumn.HeaderText = "MOD_SUPP";
            this.mODSUPPDataGridViewTextBoxColumn.Name = "mODSUPPDataGridViewTextBoxColumn";
            this.mODSUPPDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODDISC2DataGridViewTextBoxColumn
            // 
            this.mODDISC2DataGridViewTextBoxColumn.DataPropertyName = "MOD_DISC2";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODDISC2DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle16;
            this.mODDISC2DataGridViewTextBoxColumn.HeaderText = "MOD_DISC2";
            this.mODDISC2DataGridViewTextBoxColumn.Name = "mODDISC2DataGridViewTextBoxColumn";
            this.mODDISC2DataGridViewTextBoxColumn.Visible = false;
            // 
            // mODDISC3DataGridViewTextBoxColumn
            // 
            this.mODDISC3DataGridViewTextBoxColumn.DataPropertyName = "MOD_DISC3";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODDISC3DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle17;
            this.mODDISC3DataGridViewTextBoxColumn.HeaderText = "MOD_DISC3";
            this.mODDISC3DataGridViewTextBoxColumn.Name = "mODDISC3DataGridViewTextBoxColumn";
            this.mODDISC3DataGridViewTextBoxColumn.Visible = false;
            // 
            // mODDISC4DataGridViewTextBoxColumn
            // 
            this.mODDISC4DataGridViewTextBoxColumn.DataPropertyName = "MOD_DISC4";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODDISC4DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle18;
            this.mODDISC4DataGridViewTextBoxColumn.HeaderText = "MOD_DISC4";
            this.mODDISC4DataGridViewTextBoxColumn.Name = "mODDISC4DataGridViewTextBoxColumn";
            this.mODDISC4DataGridViewTextBoxColumn.Visible = false;
            // 
            // mODORDERNRDataGridViewTextBoxColumn
            // 
            this.mODORDERNRDataGridViewTextBoxColumn.DataPropertyName = "MOD_ORDER_NR";
            this.mODORDERNRDataGridViewTextBoxColumn.HeaderText = "MOD_ORDER_NR";
            this.mODORDERNRDataGridViewTextBoxColumn.Name = "mODORDERNRDataGridViewTextBoxColumn";
            this.mODORDERNRDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODSTATUSDataGridViewTextBoxColumn
            // 
            this.mODSTATUSDataGridViewTextBoxColumn.DataPropertyName = "MOD_STATUS";
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.LightGray;
            this.mODSTATUSDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle19;
            this.mODSTATUSDataGridViewTextBoxColumn.HeaderText = "MOD_STATUS";
            this.mODSTATUSDataGridViewTextBoxColumn.Name = "mODSTATUSDataGridViewTextBoxColumn";
            this.mODSTATUSDataGridViewTextBoxColumn.ReadOnly = true;
            this.mODSTATUSDataGridViewTextBoxColumn.Visible = false;
            // 
            // mSTQTYDataGridViewTextBoxColumn
            // 
            this.mSTQTYDataGridViewTextBoxColumn.DataPropertyName = "MST_QTY";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.LightGray;
            this.mSTQTYDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle20;
            this.mSTQTYDataGridViewTextBoxColumn.HeaderText = "MST_QTY";
            this.mSTQTYDataGridViewTextBoxColumn.Name = "mSTQTYDataGridViewTextBoxColumn";
            this.mSTQTYDataGridViewTextBoxColumn.ReadOnly = true;
            this.mSTQTYDataGridViewTextBoxColumn.Visible = false;
            // 
            // aVAILABLEDataGridViewTextBoxColumn
            // 
            this.aVAILABLEDataGridViewTextBoxColumn.DataPropertyName = "AVAILABLE";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.aVAILABLEDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle21;
            this.aVAILABLEDataGridViewTextBoxColumn.HeaderText = "AVAILABLE";
            this.aVAILABLEDataGridViewTextBoxColumn.Name = "aVAILABLEDataGridViewTextBoxColumn";
            this.aVAILABLEDataGridViewTextBoxColumn.ReadOnly = true;
            this.aVAILABLEDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODADDCHGPDataGridViewTextBoxColumn
            // 
            this.mODADDCHGPDataGridViewTextBoxColumn.DataPropertyName = "MOD_ADDCHGP";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODADDCHGPDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle22;
            this.mODADDCHGPDataGridViewTextBoxColumn.HeaderText = "MOD_ADDCHGP";
            this.mODADDCHGPDataGridViewTextBoxColumn.Name = "mODADDCHGPDataGridViewTextBoxColumn";
            this.mODADDCHGPDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODSUPPCOSTDataGridViewTextBoxColumn
            // 
            this.mODSUPPCOSTDataGridViewTextBoxColumn.DataPropertyName = "MOD_SUPP_COST";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODSUPPCOSTDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle23;
            this.mODSUPPCOSTDataGridViewTextBoxColumn.HeaderText = "MOD_SUPP_COST";
            this.mODSUPPCOSTDataGridViewTextBoxColumn.Name = "mODSUPPCOSTDataGridViewTextBoxColumn";
            this.mODSUPPCOSTDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODQTYSTRDataGridViewTextBoxColumn
            // 
            this.mODQTYSTRDataGridViewTextBoxColumn.DataPropertyName = "MOD_QTY_STR";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.mODQTYSTRDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle24;
            this.mODQTYSTRDataGridViewTextBoxColumn.HeaderText = "MOD_QTY_STR";
            this.mODQTYSTRDataGridViewTextBoxColumn.Name = "mODQTYSTRDataGridViewTextBoxColumn";
            this.mODQTYSTRDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODDESCSDataGridViewTextBoxColumn
            // 
            this.mODDESCSDataGridViewTextBoxColumn.DataPropertyName = "MOD_DESCS";
            this.mODDESCSDataGridViewTextBoxColumn.HeaderText = "MOD_DESCS";
            this.mODDESCSDataGridViewTextBoxColumn.Name = "mODDESCSDataGridViewTextBoxColumn";
            this.mODDESCSDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODREMARKDataGridViewTextBoxColumn
            // 
            this.mODREMARKDataGridViewTextBoxColumn.DataPropertyName = "MOD_REMARK";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.mODREMARKDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle25;
            this.mODREMARKDataGridViewTextBoxColumn.HeaderText = "MOD_REMARK";
            this.mODREMARKDataGridViewTextBoxColumn.Name = "mODREMARKDataGridViewTextBoxColumn";
            this.mODREMARKDataGridViewTextBoxColumn.Visible = false;
            // 
            // mATKEY2DataGridViewTextBoxColumn
            // 
            this.mATKEY2DataGridViewTextBoxColumn.DataPropertyName = "MAT_KEY2";
            dataGridViewCellStyle26.BackColor = System.Drawing.Color.LightGray;
            this.mATKEY2DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle26;
            this.mATKEY2DataGridViewTextBoxColumn.HeaderText = "MAT_KEY2";
            this.mATKEY2DataGridViewTextBoxColumn.Name = "mATKEY2DataGridViewTextBoxColumn";
            this.mATKEY2DataGridViewTextBoxColumn.ReadOnly = true;
            this.mATKEY2DataGridViewTextBoxColumn.Visible = false;
            // 
            // mODBATCHNRDataGridViewTextBoxColumn
            // 
            this.mODBATCHNRDataGridViewTextBoxColumn.DataPropertyName = "MOD_BATCH_NR";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.BackColor = System.Drawing.Color.LightGray;
            this.mODBATCHNRDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle27;
            this.mODBATCHNRDataGridViewTextBoxColumn.HeaderText = "MOD_BATCH_NR";
            this.mODBATCHNRDataGridViewTextBoxColumn.Name = "mODBATCHNRDataGridViewTextBoxColumn";
            this.mODBATCHNRDataGridViewTextBoxColumn.ReadOnly = true;
            this.mODBATCHNRDataGridViewTextBoxColumn.Visible = false;
            // 
            // mSTQTYMINDataGridViewTextBoxColumn
            // 
            this.mSTQTYMINDataGridViewTextBoxColumn.DataPropertyName = "MST_QTY_MIN";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.LightGray;
            this.mSTQTYMINDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle28;
            this.mSTQTYMINDataGridViewTextBoxColumn.HeaderText = "MST_QTY_MIN";
            this.mSTQTYMINDataGridViewTextBoxColumn.Name = "mSTQTYMINDataGridViewTextBoxColumn";
            this.mSTQTYMINDataGridViewTextBoxColumn.Visible = false;
            // 
            // mODQTYDELIVERYDataGridViewTextBoxColumn
            // 
            this.mODQTYDELIVERYDataGridViewTextBoxColumn.DataPropertyName = "MOD_QTY_DELIVERY";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.BackColor = System.Drawing.Color.LightGray;
            this.mODQTYDELIVERYDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle29;
            this.mODQTYDELIVERYDataGridViewTextBoxColumn.HeaderText = "MOD_QTY_DELIVERY";
            this.mODQTYDELIVERYDataGridViewTextBoxColumn.Name = "mODQTYDELIVERYDataGridViewTextBoxColumn";
            this.mODQTYDELIVERYDataGridViewTextBoxColumn.ReadOnly = true;
            this.mODQTYDELIVERYDataGridViewTextBoxColumn.Visible = false;
            // 
            // QTY_RESERVED
            // 
            this.QTY_RESERVED.DataPropertyName = "QTY_RESERVED";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.BackColor = System.Drawing.Color.LightGray;
            this.QTY_RESERVED.DefaultCellStyle = dataGridViewCellStyle30;
            this.QTY_RESERVED.HeaderText = "QTY_RESERVED";
            this.QTY_RESERVED.Name = "QTY_RESERVED";
            this.QTY_RESERVED.ReadOnly = true;
            this.QTY_RESERVED.Visible = false;
            // 
            // MOD_PRICE_CALC
            // 
            this.MOD_PRICE_CALC.DataPropertyName = "MOD_PRICE_CALC";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MOD_PRICE_CALC.DefaultCellStyle = dataGridViewCellStyle31;
            this.MOD_PRICE_CALC.HeaderText = "MOD_PRICE_CALC";
            this.MOD_PRICE_CALC.Name = "MOD_PRICE_CALC";
            this.MOD_PRICE_CALC.Visible = false;
            // 
            // SUPPCO_DEP
            // 
            this.SUPPCO_DEP.DataPropertyName = "SUPPCO_DEP";
            this.SUPPCO_DEP.HeaderText = "SUPPCO_DEP";
            this.SUPPCO_DEP.Name = "SUPPCO_DEP";
            this.SUPPCO_DEP.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            this.SUPPCO_DEP.Visible = false;
            // 
            // SUPPCO_ID
            // 
            this.SUPPCO_ID.DataPropertyName = "SUPPCO_ID";
            this.SUPPCO_ID.HeaderText = "SUPPCO_ID";
            this.SUPPCO_ID.Name = "SUPPCO_ID";
            this.SUPPCO_ID.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            this.SUPPCO_ID.Visible = false;
            // 
            // mATORDERDETBindingSource
            // 
            this.mATORDERDETBindingSource.DataSource = this.mATORDERBindingSource;
            this.mATORDERDETBindingSource.DataMember = "FK_MATORDERDET";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnReadMaterialPrice);
            this.panel5.Controls.Add(this.btnShowReservation);
            this.panel5.Controls.Add(this.btnUse);
            this.panel5.Controls.Add(this.toolStrip2);
            this.panel5.Controls.Add(this.lblIndianRedValue);
            this.panel5.Controls.Add(this.lblIndianRed);
            this.panel5.Controls.Add(this.lblYellowValue);
            this.panel5.Controls.Add(this.lblYellow);
            this.panel5.Controls.Add(this.lblDeepSkyBlueValue);
            this.panel5.Controls.Add(this.lbDeepSkyBlue);
            this.panel5.Controls.Add(this.btnExportToExcel);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(2, 223);
            this.panel5.Margin = new System.Windows.Forms.Padding(2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1684, 24);
            this.panel5.TabIndex = 1;
            // 
            // btnReadMaterialPrice
            // 
            this.btnReadMaterialPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReadMaterialPrice.Location = new System.Drawing.Point(147, 6);
            this.btnReadMaterialPrice.Margin = new System.Windows.Forms.Padding(2);
            this.btnReadMaterialPrice.Name = "btnReadMaterialPrice";
            this.btnReadMaterialPrice.Size = new System.Drawing.Size(190, 25);
            this.btnReadMaterialPrice.TabIndex = 86;
            this.btnReadMaterialPrice.Text = "Preberi iz cenika dobavitelja";
            this.btnReadMaterialPrice.UseVisualStyleBackColor = true;
            this.btnReadMaterialPrice.Click += new System.EventHandler(this.btnReadMaterialPrice_Click);
            // 
            // btnShowReservation
            // 
            this.btnShowReservation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowReservation.Location = new System.Drawing.Point(1557, 6);
            this.btnShowReservation.Margin = new System.Windows.Forms.Padding(2);
            this.btnShowReservation.Name = "btnShowReservation";
            this.btnShowReservation.Size = new System.Drawing.Size(128, 25);
            this.btnShowReservation.TabIndex = 82;
            this.btnShowReservation.Text = "Prikaži rezervacije";
            this.btnShowReservation.UseVisualStyleBackColor = true;
            this.btnShowReservation.Click += new System.EventHandler(this.btnShowReservation_Click);
            // 
            // btnExportToExcel
            // 
            this.btnExportToExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportToExcel.Location = new System.Drawing.Point(1420, 6);
            this.btnExportToExcel.Margin = new System.Windows.Forms.Padding(2);
            this.btnExportToExcel.Name = "btnExportToExcel";
            this.btnExportToExcel.Size = new System.Drawing.Size(128, 25);
            this.btnExportToExcel.TabIndex = 82;
            this.btnExportToExcel.Text = "Izvozi v Excel";
            this.btnExportToExcel.UseVisualStyleBackColor = true;
            this.btnExportToExcel.Click += new System.EventHandler(this.btnExportToExcel_Click);
            // 
            // btnUse
            // 
            this.btnUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUse.Location = new System.Drawing.Point(78, 6);
            this.btnUse.Margin = new System.Windows.Forms.Padding(2);
            this.btnUse.Name = "btnUse";
            this.btnUse.Size = new System.Drawing.Size(65, 25);
            this.btnUse.TabIndex = 81;
            this.btnUse.Text = "Uporabi";
            this.btnUse.UseVisualStyleBackColor = true;
            this.btnUse.Click += new System.EventHandler(this.btnUse_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewMatOrderDet,
            this.btnSaveMatOrderDet,
            this.btnDeleteMatOrderDet});
            this.toolStrip2.Location = new System.Drawing.Point(3, 7);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(72, 25);
            this.toolStrip2.TabIndex = 80;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnNewMatOrderDet
            // 
            this.btnNewMatOrderDet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewMatOrderDet.Image = ((System.Drawing.Image)(resources.GetObject("btnNewMatOrderDet.Image")));
            this.btnNewMatOrderDet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnNewMatOrderDet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewMatOrderDet.Name = "btnNewMatOrderDet";
            this.btnNewMatOrderDet.Size = new System.Drawing.Size(23, 22);
            this.btnNewMatOrderDet.Text = "[NewRecord]";
            this.btnNewMatOrderDet.Click += new System.EventHandler(this.btnNewMatOrderDet_Click);
            // 
            // btnSaveMatOrderDet
            // 
            this.btnSaveMatOrderDet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveMatOrderDet.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveMatOrderDet.Image")));
            this.btnSaveMatOrderDet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveMatOrderDet.Name = "btnSaveMatOrderDet";
            this.btnSaveMatOrderDet.Size = new System.Drawing.Size(23, 22);
            this.btnSaveMatOrderDet.Text = "[Save]";
            this.btnSaveMatOrderDet.Click += new System.EventHandler(this.btnSaveMatOrderDet_Click);
            // 
            // btnDeleteMatOrderDet
            // 
            this.btnDeleteMatOrderDet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteMatOrderDet.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteMatOrderDet.Image")));
            this.btnDeleteMatOrderDet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteMatOrderDet.Name = "btnDeleteMatOrderDet";
            this.btnDeleteMatOrderDet.RightToLeftAutoMirrorImage = true;
            this.btnDeleteMatOrderDet.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteMatOrderDet.Text = "[Delete]";
            this.btnDeleteMatOrderDet.Click += new System.EventHandler(this.btnDeleteMatOrderDet_Click);
            // 
            // panel6
            // 
            this.panel6.AutoScroll = true;
            this.panel6.Controls.Add(this.dgvMATSUPP);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(2, 251);
            this.panel6.Margin = new System.Windows.Forms.Padding(2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1684, 143);
            this.panel6.TabIndex = 2;
            // 
            // dgvMATSUPP
            // 
            this.dgvMATSUPP.AllowUserToAddRows = false;
            this.dgvMATSUPP.AllowUserToDeleteRows = false;
            this.dgvMATSUPP.AutoGenerateColumns = false;
            this.dgvMATSUPP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATSUPP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MS_SUPP_KEY,
            this.SUPP_NAME1,
            this.MS_MAT_DESC,
            this.MS_SUPP_NR,
            this.MS_PRICE,
            this.MS_DISCOUNT,
            this.MS_PRICE_DISC,
            this.MS_O_UN,
            this.MS_DATE,
            this.MS_DISCOUNT_2,
            this.MS_DISCOUNT_3,
            this.MS_DISCOUNT_4,
            this.MS_ADDCHGP,
            this.MS_SUPP_COST,
            this.MS_FACT,
            this.MS_F_LEN,
            this.MS_F_WID,
            this.MS_F_THK,
            this.MS_PRICE_CALC});
            this.dgvMATSUPP.DataSource = this.mATSUPPBindingSource;
            this.dgvMATSUPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMATSUPP.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMATSUPP.Location = new System.Drawing.Point(0, 0);
            this.dgvMATSUPP.Margin = new System.Windows.Forms.Padding(2);
            this.dgvMATSUPP.Name = "dgvMATSUPP";
            this.dgvMATSUPP.RowTemplate.Height = 24;
            this.dgvMATSUPP.Size = new System.Drawing.Size(1684, 143);
            this.dgvMATSUPP.TabIndex = 81;
            this.dgvMATSUPP.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMATSUPP_CellBeginEdit);
            this.dgvMATSUPP.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATSUPP_CellEndEdit);
            this.dgvMATSUPP.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMATSUPP_CellFormatting);
            this.dgvMATSUPP.CurrentCellChanged += new System.EventHandler(this.dgvMATSUPP_CurrentCellChanged);
            this.dgvMATSUPP.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMATSUPP_DataError);
            this.dgvMATSUPP.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMATSUPP_MouseClick);
            // 
            // MS_SUPP_KEY
            // 
            this.MS_SUPP_KEY.DataPropertyName = "MS_SUPP_KEY";
            dataGridViewCellStyle32.BackColor = System.Drawing.Color.LightGray;
            this.MS_SUPP_KEY.DefaultCellStyle = dataGridViewCellStyle32;
            this.MS_SUPP_KEY.HeaderText = "MS_SUPP_KEY";
            this.MS_SUPP_KEY.Name = "MS_SUPP_KEY";
            this.MS_SUPP_KEY.ReadOnly = true;
            // 
            // SUPP_NAME1
            // 
            this.SUPP_NAME1.DataPropertyName = "SUPP_NAME1";
            dataGridViewCellStyle33.BackColor = System.Drawing.Color.LightGray;
            this.SUPP_NAME1.DefaultCellStyle = dataGridViewCellStyle33;
            this.SUPP_NAME1.HeaderText = "SUPP_NAME1";
            this.SUPP_NAME1.Name = "SUPP_NAME1";
            this.SUPP_NAME1.ReadOnly = true;
            // 
            // MS_MAT_DESC
            // 
            this.MS_MAT_DESC.DataPropertyName = "MS_MAT_DESC";
            this.MS_MAT_DESC.HeaderText = "MS_MAT_DESC";
            this.MS_MAT_DESC.Name = "MS_MAT_DESC";
            // 
            // MS_SUPP_NR
            // 
            this.MS_SUPP_NR.DataPropertyName = "MS_SUPP_NR";
            this.MS_SUPP_NR.HeaderText = "MS_SUPP_NR";
            this.MS_SUPP_NR.Name = "MS_SUPP_NR";
            // 
            // MS_PRICE
            // 
            this.MS_PRICE.DataPropertyName = "MS_PRICE";
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_PRICE.DefaultCellStyle = dataGridViewCellStyle34;
            this.MS_PRICE.HeaderText = "MS_PRICE";
            this.MS_PRICE.Name = "MS_PRICE";
            // 
            // MS_DISCOUNT
            // 
            this.MS_DISCOUNT.DataPropertyName = "MS_DISCOUNT";
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_DISCOUNT.DefaultCellStyle = dataGridViewCellStyle35;
            this.MS_DISCOUNT.HeaderText = "MS_DISCOUNT";
            this.MS_DISCOUNT.Name = "MS_DISCOUNT";
            // 
            // MS_PRICE_DISC
            // 
            this.MS_PRICE_DISC.DataPropertyName = "MS_PRICE_DISC";
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle36.BackColor = System.Drawing.Color.LightGray;
            this.MS_PRICE_DISC.DefaultCellStyle = dataGridViewCellStyle36;
            this.MS_PRICE_DISC.HeaderText = "MS_PRICE_DISC";
            this.MS_PRICE_DISC.Name = "MS_PRICE_DISC";
            this.MS_PRICE_DISC.ReadOnly = true;
            // 
            // MS_O_UN
            // 
            this.MS_O_UN.DataPropertyName = "MS_O_UN";
            this.MS_O_UN.DataSource = this.dtUnits;
            this.MS_O_UN.HeaderText = "MS_O_UN";
            this.MS_O_UN.Name = "MS_O_UN";
            // 
            // MS_DATE
            // 
            this.MS_DATE.DataPropertyName = "MS_DATE";
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle37.BackColor = System.Drawing.Color.LightGray;
            this.MS_DATE.DefaultCellStyle = dataGridViewCellStyle37;
            this.MS_DATE.HeaderText = "MS_DATE";
            this.MS_DATE.Name = "MS_DATE";
            this.MS_DATE.ReadOnly = true;
            this.MS_DATE.Visible = false;
            // 
            // MS_DISCOUNT_2
            // 
            this.MS_DISCOUNT_2.DataPropertyName = "MS_DISCOUNT_2";
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_DISCOUNT_2.DefaultCellStyle = dataGridViewCellStyle38;
            this.MS_DISCOUNT_2.HeaderText = "MS_DISCOUNT_2";
            this.MS_DISCOUNT_2.Name = "MS_DISCOUNT_2";
            this.MS_DISCOUNT_2.Visible = false;
            // 
            // MS_DISCOUNT_3
            // 
            this.MS_DISCOUNT_3.DataPropertyName = "MS_DISCOUNT_3";
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_DISCOUNT_3.DefaultCellStyle = dataGridViewCellStyle39;
            this.MS_DISCOUNT_3.HeaderText = "MS_DISCOUNT_3";
            this.MS_DISCOUNT_3.Name = "MS_DISCOUNT_3";
            this.MS_DISCOUNT_3.Visible = false;
            // 
            // MS_DISCOUNT_4
            // 
            this.MS_DISCOUNT_4.DataPropertyName = "MS_DISCOUNT_4";
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_DISCOUNT_4.DefaultCellStyle = dataGridViewCellStyle40;
            this.MS_DISCOUNT_4.HeaderText = "MS_DISCOUNT_4";
            this.MS_DISCOUNT_4.Name = "MS_DISCOUNT_4";
            this.MS_DISCOUNT_4.Visible = false;
            // 
            // MS_ADDCHGP
            // 
            this.MS_ADDCHGP.DataPropertyName = "MS_ADDCHGP";
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_ADDCHGP.DefaultCellStyle = dataGridViewCellStyle41;
            this.MS_ADDCHGP.HeaderText = "MS_ADDCHGP";
            this.MS_ADDCHGP.Name = "MS_ADDCHGP";
            this.MS_ADDCHGP.Visible = false;
            // 
            // MS_SUPP_COST
            // 
            this.MS_SUPP_COST.DataPropertyName = "MS_SUPP_COST";
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_SUPP_COST.DefaultCellStyle = dataGridViewCellStyle42;
            this.MS_SUPP_COST.HeaderText = "MS_SUPP_COST";
            this.MS_SUPP_COST.Name = "MS_SUPP_COST";
            this.MS_SUPP_COST.Visible = false;
            // 
            // MS_FACT
            // 
            this.MS_FACT.DataPropertyName = "MS_FACT";
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_FACT.DefaultCellStyle = dataGridViewCellStyle43;
            this.MS_FACT.HeaderText = "MS_FACT";
            this.MS_FACT.Name = "MS_FACT";
            this.MS_FACT.ReadOnly = true;
            this.MS_FACT.Visible = false;
            // 
            // MS_F_LEN
            // 
            this.MS_F_LEN.DataPropertyName = "MS_F_LEN";
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle44.Format = "0.#";
            this.MS_F_LEN.DefaultCellStyle = dataGridViewCellStyle44;
            this.MS_F_LEN.HeaderText = "MS_F_LEN";
            this.MS_F_LEN.Name = "MS_F_LEN";
            this.MS_F_LEN.Visible = false;
            // 
            // MS_F_WID
            // 
            this.MS_F_WID.DataPropertyName = "MS_F_WID";
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle45.Format = "0.#";
            this.MS_F_WID.DefaultCellStyle = dataGridViewCellStyle45;
            this.MS_F_WID.HeaderText = "MS_F_WID";
            this.MS_F_WID.Name = "MS_F_WID";
            this.MS_F_WID.Visible = false;
            // 
            // MS_F_THK
            // 
            this.MS_F_THK.DataPropertyName = "MS_F_THK";
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle46.Format = "0.#";
            this.MS_F_THK.DefaultCellStyle = dataGridViewCellStyle46;
            this.MS_F_THK.HeaderText = "MS_F_THK";
            this.MS_F_THK.Name = "MS_F_THK";
            this.MS_F_THK.Visible = false;
            // 
            // MS_PRICE_CALC
            // 
            this.MS_PRICE_CALC.DataPropertyName = "MS_PRICE_CALC";
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MS_PRICE_CALC.DefaultCellStyle = dataGridViewCellStyle47;
            this.MS_PRICE_CALC.HeaderText = "MS_PRICE_CALC";
            this.MS_PRICE_CALC.Name = "MS_PRICE_CALC";
            this.MS_PRICE_CALC.Visible = false;
            // 
            // mATSUPPBindingSource
            // 
            this.mATSUPPBindingSource.DataMember = "MATSUPP";
            this.mATSUPPBindingSource.DataSource = this.dataSet1;
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnReadSupplierPrice);
            this.panel7.Controls.Add(this.btnEdit);
            this.panel7.Controls.Add(this.btnInfo);
            this.panel7.Controls.Add(this.toolStrip1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(2, 398);
            this.panel7.Margin = new System.Windows.Forms.Padding(2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1684, 25);
            this.panel7.TabIndex = 3;
            // 
            // btnReadSupplierPrice
            // 
            this.btnReadSupplierPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReadSupplierPrice.Location = new System.Drawing.Point(294, -1);
            this.btnReadSupplierPrice.Margin = new System.Windows.Forms.Padding(2);
            this.btnReadSupplierPrice.Name = "btnReadSupplierPrice";
            this.btnReadSupplierPrice.Size = new System.Drawing.Size(190, 25);
            this.btnReadSupplierPrice.TabIndex = 85;
            this.btnReadSupplierPrice.Text = "Preberi iz cenika dobavitelja";
            this.btnReadSupplierPrice.UseVisualStyleBackColor = true;
            this.btnReadSupplierPrice.Click += new System.EventHandler(this.btnReadSupplierPrice_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit.Location = new System.Drawing.Point(160, -1);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(72, 25);
            this.btnEdit.TabIndex = 83;
            this.btnEdit.Text = "Uredi";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInfo.Location = new System.Drawing.Point(235, -1);
            this.btnInfo.Margin = new System.Windows.Forms.Padding(2);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(55, 25);
            this.btnInfo.TabIndex = 84;
            this.btnInfo.Text = "Info";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewMatSupp,
            this.btnSaveMatSupp,
            this.btnDeleteMatSupp,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(143, 25);
            this.toolStrip1.TabIndex = 81;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNewMatSupp
            // 
            this.btnNewMatSupp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewMatSupp.Image = ((System.Drawing.Image)(resources.GetObject("btnNewMatSupp.Image")));
            this.btnNewMatSupp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnNewMatSupp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewMatSupp.Name = "btnNewMatSupp";
            this.btnNewMatSupp.Size = new System.Drawing.Size(23, 22);
            this.btnNewMatSupp.Text = "[NewRecord]";
            this.btnNewMatSupp.Click += new System.EventHandler(this.btnNewMatSupp_Click);
            // 
            // btnSaveMatSupp
            // 
            this.btnSaveMatSupp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveMatSupp.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveMatSupp.Image")));
            this.btnSaveMatSupp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveMatSupp.Name = "btnSaveMatSupp";
            this.btnSaveMatSupp.Size = new System.Drawing.Size(23, 22);
            this.btnSaveMatSupp.Text = "[Save]";
            this.btnSaveMatSupp.Click += new System.EventHandler(this.btnSaveMatSupp_Click);
            // 
            // btnDeleteMatSupp
            // 
            this.btnDeleteMatSupp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteMatSupp.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteMatSupp.Image")));
            this.btnDeleteMatSupp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteMatSupp.Name = "btnDeleteMatSupp";
            this.btnDeleteMatSupp.RightToLeftAutoMirrorImage = true;
            this.btnDeleteMatSupp.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteMatSupp.Text = "[Delete]";
            this.btnDeleteMatSupp.Click += new System.EventHandler(this.btnDeleteMatSupp_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.RightToLeftAutoMirrorImage = true;
            this.toolStripButton1.Size = new System.Drawing.Size(71, 22);
            this.toolStripButton1.Text = "[Cancel]";
            this.toolStripButton1.Click += new System.EventHandler(this.btnCancelMsSupp_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblOrOrderNrValue);
            this.panel3.Controls.Add(this.lblOrOrderNr);
            this.panel3.Controls.Add(this.btnEmail);
            this.panel3.Controls.Add(this.btnPDF);
            this.panel3.Controls.Add(this.btnPreview);
            this.panel3.Controls.Add(this.btnPrint);
            this.panel3.Controls.Add(this.progressBar1);
            this.panel3.Controls.Add(this.lblMO_KEY);
            this.panel3.Controls.Add(this.textMO_DATE);
            this.panel3.Controls.Add(this.lblNarocilo);
            this.panel3.Controls.Add(this.lblMO_STATUS);
            this.panel3.Controls.Add(this.lblDatum);
            this.panel3.Controls.Add(this.textMO_TEXT);
            this.panel3.Controls.Add(this.lblMO_TEXT);
            this.panel3.Controls.Add(this.lblMO_STATUSValue);
            this.panel3.Controls.Add(this.btnRefresh);
            this.panel3.Controls.Add(this.btnInsertMatOrder);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(2, 2);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1688, 52);
            this.panel3.TabIndex = 82;
            // 
            // lblOrOrderNrValue
            // 
            this.lblOrOrderNrValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATORDERBindingSource, "OR_ORDER_NR", true));
            this.lblOrOrderNrValue.Location = new System.Drawing.Point(132, 30);
            this.lblOrOrderNrValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOrOrderNrValue.Name = "lblOrOrderNrValue";
            this.lblOrOrderNrValue.Size = new System.Drawing.Size(128, 15);
            this.lblOrOrderNrValue.TabIndex = 88;
            this.lblOrOrderNrValue.Text = "xxxx";
            // 
            // lblOrOrderNr
            // 
            this.lblOrOrderNr.Location = new System.Drawing.Point(1, 30);
            this.lblOrOrderNr.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOrOrderNr.Name = "lblOrOrderNr";
            this.lblOrOrderNr.Size = new System.Drawing.Size(88, 15);
            this.lblOrOrderNr.TabIndex = 87;
            this.lblOrOrderNr.Text = "Delovni nalog:";
            // 
            // btnEmail
            // 
            this.btnEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmail.Location = new System.Drawing.Point(1214, 6);
            this.btnEmail.Margin = new System.Windows.Forms.Padding(2);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(58, 24);
            this.btnEmail.TabIndex = 85;
            this.btnEmail.Text = "E-pošta";
            this.btnEmail.UseVisualStyleBackColor = true;
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnPDF
            // 
            this.btnPDF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPDF.Location = new System.Drawing.Point(1160, 6);
            this.btnPDF.Margin = new System.Windows.Forms.Padding(2);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(48, 24);
            this.btnPDF.TabIndex = 84;
            this.btnPDF.Text = "PDF/E";
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(837, 6);
            this.btnPreview.Margin = new System.Windows.Forms.Padding(2);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(132, 24);
            this.btnPreview.TabIndex = 83;
            this.btnPreview.Text = "Predogled naročilnice";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(973, 6);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(182, 24);
            this.btnPrint.TabIndex = 82;
            this.btnPrint.Text = "Izpis naročilnice / povpraševanje";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 46);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1688, 6);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 81;
            // 
            // lblMO_KEY
            // 
            this.lblMO_KEY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATORDERBindingSource, "MO_KEY", true));
            this.lblMO_KEY.Location = new System.Drawing.Point(132, 7);
            this.lblMO_KEY.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMO_KEY.Name = "lblMO_KEY";
            this.lblMO_KEY.Size = new System.Drawing.Size(128, 18);
            this.lblMO_KEY.TabIndex = 75;
            this.lblMO_KEY.Text = "xxxx";
            // 
            // textMO_DATE
            // 
            this.textMO_DATE.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATORDERBindingSource, "MO_DATE", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "d"));
            this.textMO_DATE.Location = new System.Drawing.Point(308, 11);
            this.textMO_DATE.Margin = new System.Windows.Forms.Padding(2);
            this.textMO_DATE.Name = "textMO_DATE";
            this.textMO_DATE.Size = new System.Drawing.Size(81, 20);
            this.textMO_DATE.TabIndex = 74;
            this.textMO_DATE.Text = "xxx";
            // 
            // lblNarocilo
            // 
            this.lblNarocilo.Location = new System.Drawing.Point(1, 7);
            this.lblNarocilo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNarocilo.Name = "lblNarocilo";
            this.lblNarocilo.Size = new System.Drawing.Size(127, 18);
            this.lblNarocilo.TabIndex = 72;
            this.lblNarocilo.Text = "Št. naročila / ponudbe:";
            // 
            // lblMO_STATUS
            // 
            this.lblMO_STATUS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMO_STATUS.AutoSize = true;
            this.lblMO_STATUS.Location = new System.Drawing.Point(1491, 12);
            this.lblMO_STATUS.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMO_STATUS.Name = "lblMO_STATUS";
            this.lblMO_STATUS.Size = new System.Drawing.Size(80, 13);
            this.lblMO_STATUS.TabIndex = 79;
            this.lblMO_STATUS.Text = "Status naročila:";
            // 
            // lblDatum
            // 
            this.lblDatum.AutoSize = true;
            this.lblDatum.Location = new System.Drawing.Point(263, 11);
            this.lblDatum.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Size = new System.Drawing.Size(41, 13);
            this.lblDatum.TabIndex = 73;
            this.lblDatum.Text = "Datum:";
            // 
            // textMO_TEXT
            // 
            this.textMO_TEXT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATORDERBindingSource, "MO_TEXT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textMO_TEXT.Location = new System.Drawing.Point(480, 8);
            this.textMO_TEXT.Margin = new System.Windows.Forms.Padding(2);
            this.textMO_TEXT.Multiline = true;
            this.textMO_TEXT.Name = "textMO_TEXT";
            this.textMO_TEXT.Size = new System.Drawing.Size(241, 20);
            this.textMO_TEXT.TabIndex = 76;
            // 
            // lblMO_TEXT
            // 
            this.lblMO_TEXT.AutoSize = true;
            this.lblMO_TEXT.Location = new System.Drawing.Point(393, 11);
            this.lblMO_TEXT.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMO_TEXT.Name = "lblMO_TEXT";
            this.lblMO_TEXT.Size = new System.Drawing.Size(77, 13);
            this.lblMO_TEXT.TabIndex = 78;
            this.lblMO_TEXT.Text = "Tekst naročila:";
            // 
            // lblMO_STATUSValue
            // 
            this.lblMO_STATUSValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMO_STATUSValue.AutoSize = true;
            this.lblMO_STATUSValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMO_STATUSValue.Location = new System.Drawing.Point(1584, 12);
            this.lblMO_STATUSValue.Margin = new System.Windows.Forms.Padding(2);
            this.lblMO_STATUSValue.Name = "lblMO_STATUSValue";
            this.lblMO_STATUSValue.Size = new System.Drawing.Size(22, 13);
            this.lblMO_STATUSValue.TabIndex = 77;
            this.lblMO_STATUSValue.Text = "xxx";
            this.lblMO_STATUSValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmbMO_STATUS_MouseDown);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(1277, 6);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(206, 24);
            this.btnRefresh.TabIndex = 86;
            this.btnRefresh.Text = "Osveži količine delovnega naloga";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Visible = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnInsertMatOrder
            // 
            this.btnInsertMatOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsertMatOrder.Location = new System.Drawing.Point(1277, 6);
            this.btnInsertMatOrder.Margin = new System.Windows.Forms.Padding(2);
            this.btnInsertMatOrder.Name = "btnInsertMatOrder";
            this.btnInsertMatOrder.Size = new System.Drawing.Size(206, 24);
            this.btnInsertMatOrder.TabIndex = 80;
            this.btnInsertMatOrder.Text = "Vnos materialov delovnega naloga";
            this.btnInsertMatOrder.UseVisualStyleBackColor = true;
            this.btnInsertMatOrder.Click += new System.EventHandler(this.btnInsertMatOrder_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mATORDERBindingNavigator);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 507);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1700, 24);
            this.panel1.TabIndex = 1;
            // 
            // mATORDERBindingNavigator
            // 
            this.mATORDERBindingNavigator.AddNewItem = null;
            this.mATORDERBindingNavigator.BindingSource = this.mATORDERBindingSource;
            this.mATORDERBindingNavigator.CountItem = this.CountItem;
            this.mATORDERBindingNavigator.DeleteItem = null;
            this.mATORDERBindingNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mATORDERBindingNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mATORDERBindingNavigator.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mATORDERBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewToolStrip,
            this.btnSave,
            this.btnDelete,
            this.btnFirst,
            this.btnPrevious,
            this.bindingNavigatorSeparator,
            this.PositionItem,
            this.CountItem,
            this.bindingNavigatorSeparator1,
            this.btnNext,
            this.btnLast,
            this.bindingNavigatorSeparator2,
            this.btnCloseUnits,
            this.btnOK});
            this.mATORDERBindingNavigator.Location = new System.Drawing.Point(0, 0);
            this.mATORDERBindingNavigator.MoveFirstItem = null;
            this.mATORDERBindingNavigator.MoveLastItem = null;
            this.mATORDERBindingNavigator.MoveNextItem = null;
            this.mATORDERBindingNavigator.MovePreviousItem = null;
            this.mATORDERBindingNavigator.Name = "mATORDERBindingNavigator";
            this.mATORDERBindingNavigator.PositionItem = this.PositionItem;
            this.mATORDERBindingNavigator.Size = new System.Drawing.Size(1700, 24);
            this.mATORDERBindingNavigator.TabIndex = 3;
            this.mATORDERBindingNavigator.Text = "bindingNavigator1";
            // 
            // CountItem
            // 
            this.CountItem.Name = "CountItem";
            this.CountItem.Size = new System.Drawing.Size(35, 21);
            this.CountItem.Text = "of {0}";
            this.CountItem.ToolTipText = "[TotalRecord]";
            // 
            // btnNewToolStrip
            // 
            this.btnNewToolStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewToolStrip.Image = ((System.Drawing.Image)(resources.GetObject("btnNewToolStrip.Image")));
            this.btnNewToolStrip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnNewToolStrip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewToolStrip.Name = "btnNewToolStrip";
            this.btnNewToolStrip.Size = new System.Drawing.Size(23, 21);
            this.btnNewToolStrip.Text = "[NewRecord]";
            this.btnNewToolStrip.Click += new System.EventHandler(this.btnNewToolStrip_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 21);
            this.btnSave.Text = "[Save]";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RightToLeftAutoMirrorImage = true;
            this.btnDelete.Size = new System.Drawing.Size(23, 21);
            this.btnDelete.Text = "[Delete]";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.RightToLeftAutoMirrorImage = true;
            this.btnFirst.Size = new System.Drawing.Size(23, 21);
            this.btnFirst.Text = "[First]";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.RightToLeftAutoMirrorImage = true;
            this.btnPrevious.Size = new System.Drawing.Size(23, 21);
            this.btnPrevious.Text = "[Previous]";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 24);
            // 
            // PositionItem
            // 
            this.PositionItem.AccessibleName = "Position";
            this.PositionItem.AutoSize = false;
            this.PositionItem.Name = "PositionItem";
            this.PositionItem.Size = new System.Drawing.Size(38, 23);
            this.PositionItem.Text = "0";
            this.PositionItem.ToolTipText = "[CurrentRecord]";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 24);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnNext.Name = "btnNext";
            this.btnNext.RightToLeftAutoMirrorImage = true;
            this.btnNext.Size = new System.Drawing.Size(23, 21);
            this.btnNext.Text = "[Next]";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLast.Name = "btnLast";
            this.btnLast.RightToLeftAutoMirrorImage = true;
            this.btnLast.Size = new System.Drawing.Size(23, 21);
            this.btnLast.Text = "[Last]";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 24);
            this.bindingNavigatorSeparator2.Visible = false;
            // 
            // btnCloseUnits
            // 
            this.btnCloseUnits.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCloseUnits.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseUnits.Image")));
            this.btnCloseUnits.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCloseUnits.Name = "btnCloseUnits";
            this.btnCloseUnits.RightToLeftAutoMirrorImage = true;
            this.btnCloseUnits.Size = new System.Drawing.Size(71, 21);
            this.btnCloseUnits.Text = "[Cancel]";
            this.btnCloseUnits.Click += new System.EventHandler(this.btnCloseUnits_Click);
            // 
            // btnOK
            // 
            this.btnOK.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 21);
            this.btnOK.Text = "[Ok]";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1700, 507);
            this.panel2.TabIndex = 2;
            // 
            // report1
            // 
            this.report1.ReportResourceString = resources.GetString("report1.ReportResourceString");
            // 
            // bntPrint
            // 
            this.bntPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntPrint.Location = new System.Drawing.Point(2015, 7);
            this.bntPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bntPrint.Name = "bntPrint";
            this.bntPrint.Size = new System.Drawing.Size(136, 30);
            this.bntPrint.TabIndex = 82;
            this.bntPrint.Text = "Izpis naročilnice";
            this.bntPrint.UseVisualStyleBackColor = true;
            this.bntPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // toolTipMD_KEY
            // 
            this.toolTipMD_KEY.ShowAlways = true;
            // 
            // toolTipOR_ORDER_NR
            // 
            this.toolTipOR_ORDER_NR.ShowAlways = true;
            // 
            // toolTipMO_TEXT_FIND
            // 
            this.toolTipMO_TEXT_FIND.ShowAlways = true;
            // 
            // mATORDERTableAdapter
            // 
            this.mATORDERTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.MATERIALDOCLINETableAdapter = null;
            this.tableAdapterManager.MATERIALDOCTableAdapter = null;
            this.tableAdapterManager.MATORDERDETTableAdapter = this.mATORDERDETTableAdapter;
            this.tableAdapterManager.MATORDERTableAdapter = this.mATORDERTableAdapter;
            this.tableAdapterManager.MATSTOCKTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = MelbeMex.dsMaterialsTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // mATORDERDETTableAdapter
            // 
            this.mATORDERDETTableAdapter.ClearBeforeFill = true;
            // 
            // mATSUPPTableAdapter
            // 
            this.mATSUPPTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager1
            // 
            this.tableAdapterManager1.ACTTYPETableAdapter = null;
            this.tableAdapterManager1.ACTIVITIESTableAdapter = null;
            this.tableAdapterManager1.ADRESSTableAdapter = null;
            this.tableAdapterManager1.ADVINVOICESTableAdapter = null;
            this.tableAdapterManager1.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager1.COMPANYTableAdapter = null;
            this.tableAdapterManager1.COSTSTableAdapter = null;
            this.tableAdapterManager1.COUNTRYCODESTableAdapter = null;
            this.tableAdapterManager1.CRITERIATableAdapter = null;
            this.tableAdapterManager1.CURRENCYTableAdapter = null;
            this.tableAdapterManager1.CUSTCONTACTSTableAdapter = null;
            this.tableAdapterManager1.CUSTOMERSTableAdapter = null;
            this.tableAdapterManager1.DRILLTYPETableAdapter = null;
            this.tableAdapterManager1.ELEMACTTableAdapter = null;
            this.tableAdapterManager1.ELEMARTTableAdapter = null;
            this.tableAdapterManager1.ELEMCNCTableAdapter = null;
            this.tableAdapterManager1.ELEMENTSTableAdapter = null;
            this.tableAdapterManager1.ELEMEXTRAMATTableAdapter = null;
            this.tableAdapterManager1.EXPORT_ITEMSTableAdapter = null;
            this.tableAdapterManager1.EXPORTSTableAdapter = null;
            this.tableAdapterManager1.LISTACTIVITIESTableAdapter = null;
            this.tableAdapterManager1.LISTELEMENTSTableAdapter = null;
            this.tableAdapterManager1.LISTSTableAdapter = null;
            this.tableAdapterManager1.LOGINTableAdapter = null;
            this.tableAdapterManager1.MATACTTableAdapter = null;
            this.tableAdapterManager1.MATARTTableAdapter = null;
            this.tableAdapterManager1.MATCONTITableAdapter = null;
            this.tableAdapterManager1.MATERIALSTableAdapter = null;
            this.tableAdapterManager1.MATHOLESTableAdapter = null;
            this.tableAdapterManager1.MATKEYTableAdapter = null;
            this.tableAdapterManager1.MATKTMKM3TableAdapter = null;
            this.tableAdapterManager1.MATSUPPTableAdapter = this.mATSUPPTableAdapter;
            this.tableAdapterManager1.MELUABTableAdapter = null;
            this.tableAdapterManager1.MELUDNTableAdapter = null;
            this.tableAdapterManager1.MELUSIFRANTTableAdapter = null;
            this.tableAdapterManager1.MELUZNTableAdapter = null;
            this.tableAdapterManager1.OPTIMIZER_LAYOUTSTableAdapter = null;
            this.tableAdapterManager1.OPTIMIZER_PARTSTableAdapter = null;
            this.tableAdapterManager1.ORACTIVITIESTableAdapter = null;
            this.tableAdapterManager1.ORDERSDETTableAdapter = null;
            this.tableAdapterManager1.ORDERSTableAdapter = null;
            this.tableAdapterManager1.ORELEMACTTableAdapter = null;
            this.tableAdapterManager1.ORELEMCNCTableAdapter = null;
            this.tableAdapterManager1.ORELEMENTSTableAdapter = null;
            this.tableAdapterManager1.ORELEMEXTRAMATTableAdapter = null;
            this.tableAdapterManager1.ORMATERIALSTableAdapter = null;
            this.tableAdapterManager1.ORPOSACTTableAdapter = null;
            this.tableAdapterManager1.ORPOSITIONSTableAdapter = null;
            this.tableAdapterManager1.ORPOSMATTableAdapter = null;
            this.tableAdapterManager1.POSTNUMBERSTableAdapter = null;
            this.tableAdapterManager1.ROUTERSGROUPSTableAdapter = null;
            this.tableAdapterManager1.SCHDETAILTableAdapter = null;
            this.tableAdapterManager1.SCHEDULESTableAdapter = null;
            this.tableAdapterManager1.SUPPCONTACTSTableAdapter = null;
            this.tableAdapterManager1.SUPPLIERSTableAdapter = null;
            this.tableAdapterManager1.TEXTURESTableAdapter = null;
            this.tableAdapterManager1.TICOACTTableAdapter = null;
            this.tableAdapterManager1.TICOTERMINALSTableAdapter = null;
            this.tableAdapterManager1.TIMESELEMENTSTableAdapter = null;
            this.tableAdapterManager1.TIMESTableAdapter = null;
            this.tableAdapterManager1.UNITSTableAdapter = null;
            this.tableAdapterManager1.UpdateOrder = MelbeMex.DataSet1TableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            this.tableAdapterManager1.USERPARAMETERSTableAdapter = null;
            this.tableAdapterManager1.WORKERSSCHEDULESTableAdapter = null;
            this.tableAdapterManager1.WORKERSTableAdapter = null;
            this.tableAdapterManager1.WORKGROUPTableAdapter = null;
            // 
            // lblIndianRedValue
            // 
            this.lblIndianRedValue.Location = new System.Drawing.Point(1101, 0);
            this.lblIndianRedValue.Name = "lblIndianRedValue";
            this.lblIndianRedValue.Size = new System.Drawing.Size(228, 32);
            this.lblIndianRedValue.TabIndex = 94;
            this.lblIndianRedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblIndianRedValue.Text = "Ni več v uporabi";
            // 
            // lblIndianRed
            // 
            this.lblIndianRed.BackColor = System.Drawing.Color.IndianRed;
            this.lblIndianRed.Location = new System.Drawing.Point(1015, 6);
            this.lblIndianRed.Name = "lblIndianRed";
            this.lblIndianRed.Size = new System.Drawing.Size(79, 21);
            this.lblIndianRed.TabIndex = 93;
            // 
            // lblYellowValue
            // 
            this.lblYellowValue.Location = new System.Drawing.Point(458, 0);
            this.lblYellowValue.Name = "lblYellowValue";
            this.lblYellowValue.Size = new System.Drawing.Size(228, 32);
            this.lblYellowValue.TabIndex = 92;
            this.lblYellowValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblYellowValue.Text = "Novi material";
            // 
            // lblYellow
            // 
            this.lblYellow.BackColor = System.Drawing.Color.Yellow;
            this.lblYellow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblYellow.Location = new System.Drawing.Point(371, 6);
            this.lblYellow.Name = "lblYellow";
            this.lblYellow.Size = new System.Drawing.Size(79, 21);
            this.lblYellow.TabIndex = 91;
            // 
            // lblDeepSkyBlueValue
            // 
            this.lblDeepSkyBlueValue.Location = new System.Drawing.Point(779, 0);
            this.lblDeepSkyBlueValue.Name = "lblDeepSkyBlueValue";
            this.lblDeepSkyBlueValue.Size = new System.Drawing.Size(228, 32);
            this.lblDeepSkyBlueValue.TabIndex = 90;
            this.lblDeepSkyBlueValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeepSkyBlueValue.Text = "Sprememba količine";
            // 
            // lbDeepSkyBlue
            // 
            this.lbDeepSkyBlue.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.lbDeepSkyBlue.Location = new System.Drawing.Point(692, 6);
            this.lbDeepSkyBlue.Name = "lbDeepSkyBlue";
            this.lbDeepSkyBlue.Size = new System.Drawing.Size(79, 21);
            this.lbDeepSkyBlue.TabIndex = 89;
            // 
            // FormMatOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1700, 531);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FormMatOrder";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = " Naročanje materialov";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMatOrder_FormClosing);
            this.Load += new System.EventHandler(this.FormMatOrder_Load);
            this.Shown += new System.EventHandler(this.FormMatOrder_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMatOrder_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPageSelect.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATORDER)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATORDERBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMaterials)).EndInit();
            this.tabControlFirst.ResumeLayout(false);
            this.tabControlSecond.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATORDERDET)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATORDERDETBindingSource)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATSUPP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATSUPPBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATORDERBindingNavigator)).EndInit();
            this.mATORDERBindingNavigator.ResumeLayout(false);
            this.mATORDERBindingNavigator.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.report1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
