namespace MelbeMex {
    using System;

    public partial class FormDebiting : System.Windows.Forms.Form {

        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebiting));
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle windowsFormsDataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bindingNavigatorMatOrder = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnCancel2 = new System.Windows.Forms.ToolStripButton();
            this.btnOK2 = new System.Windows.Forms.ToolStripButton();
            this.btnPrevious = new System.Windows.Forms.ToolStripButton();
            this.mATERIALDOCBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.mATERIALDOCBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsMaterials = new dsMaterials();
            this.CountItem = new System.Windows.Forms.ToolStripLabel();
            this.btnNewToolStrip = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnFirst = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.PositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnLast = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCloseUnits = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnPrintDebiting = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageMatWorkOrder = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel7 = new System.Windows.Forms.Panel();
            this.dgvMATERIALDOC2 = new System.Windows.Forms.DataGridView();
            this.MD_ID2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_KEY2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_TYPE_2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3_MD_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_TEXT_2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8_MD_STATUS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel11 = new System.Windows.Forms.Panel();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.tabControl4 = new System.Windows.Forms.TabControl();
            this.tabPageMatDelNalogaVPripravi = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageMatDelNalogaAllDebiting = new System.Windows.Forms.TabPage();
            this.tabPageMatDelNalogaAll = new System.Windows.Forms.TabPage();
            this.bindingNavigatorMatDoc = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnSaveMatDoc = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteMatDoc = new System.Windows.Forms.ToolStripButton();
            this.panel9 = new System.Windows.Forms.Panel();
            this.dgvMATERIALDOCLINE2 = new MelbeMex.VellavikGridView();
            this.dataGridViewTextBoxColumn20_MDL_IDX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY = new MelbeMex.VellavikDataGridViewTextBoxKeyColumn();
            this.dataGridViewTextBoxColumn26_MAT_KEY2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13_MAT_DESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14_MDL_QTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23_MDL_MAT_O_UN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15_MDL_PRICE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16_MDL_DISC1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17_MDL_DISC2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18_MDL_DISC3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19_MDL_DISC4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn22_MDL_VALUE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27_MST_QTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR = new MelbeMex.VellavikDataGridViewTextBoxKeyColumn();
            this.dataGridViewTextBoxColumn24_MDL_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn28_MDL_MD_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29_MDL_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MST_QTY1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATERIALDOCLINEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel8 = new System.Windows.Forms.Panel();
            this.bindingNavigatorMatDocLine = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnSaveMatDoc2 = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteMatDoc2 = new System.Windows.Forms.ToolStripButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.textMD_TEXTSearch2 = new System.Windows.Forms.TextBox();
            this.textMD_KEY2 = new System.Windows.Forms.TextBox();
            this.btnInDebiting = new System.Windows.Forms.Button();
            this.btnInsertMatOrder = new System.Windows.Forms.Button();
            this.tabPageSelect = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textMD_TEXTSearch = new System.Windows.Forms.TextBox();
            this.textMD_KEY = new System.Windows.Forms.TextBox();
            this.dgvMATERIALDOC = new System.Windows.Forms.DataGridView();
            this.MD_KEY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_TYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_TEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_STATUS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlFirst = new System.Windows.Forms.TabControl();
            this.tabPageAll = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPagePrepare = new System.Windows.Forms.TabPage();
            this.tabPageExecute = new System.Windows.Forms.TabPage();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblTotalDesc = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.lblMD_KEY = new System.Windows.Forms.Label();
            this.lblMD_KEYValue = new System.Windows.Forms.Label();
            this.textMD_TEXT = new System.Windows.Forms.TextBox();
            this.textMD_DATE = new TextBoxDate();
            this.lblMO_TEXT = new System.Windows.Forms.Label();
            this.lblDatum = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvMATERIALDOCLINE = new MelbeMex.VellavikGridView();
            this.MDL_MAT_KEY = new MelbeMex.VellavikDataGridViewTextBoxKeyColumn();
            this.MAT_DESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_QTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_PRICE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_DISC1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_DISC2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_DISC3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_DISC4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_IDX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_ORDER_NR = new MelbeMex.VellavikDataGridViewTextBoxKeyColumn();
            this.MDL_PRICE_DISC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_VALUE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_MAT_O_UN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_KONTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MAT_KEY2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MST_QTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATERIALDOCLINEBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnSaveLine = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteLine = new System.Windows.Forms.ToolStripButton();
            this.report1 = new FastReport.Report();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATERIALDOCTableAdapter = new MelbeMex.dsMaterialsTableAdapters.MATERIALDOCTableAdapter();
            this.tableAdapterManager = new MelbeMex.dsMaterialsTableAdapters.TableAdapterManager();
            this.mATERIALDOCLINETableAdapter = new MelbeMex.dsMaterialsTableAdapters.MATERIALDOCLINETableAdapter();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorMatOrder)).BeginInit();
            this.bindingNavigatorMatOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCBindingNavigator)).BeginInit();
            this.mATERIALDOCBindingNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMaterials)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMatWorkOrder.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATERIALDOC2)).BeginInit();
            this.panel11.SuspendLayout();
            this.tabControl4.SuspendLayout();
            this.tabPageMatDelNalogaVPripravi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorMatDoc)).BeginInit();
            this.bindingNavigatorMatDoc.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATERIALDOCLINE2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCLINEBindingSource)).BeginInit();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorMatDocLine)).BeginInit();
            this.bindingNavigatorMatDocLine.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabPageSelect.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATERIALDOC)).BeginInit();
            this.tabControlFirst.SuspendLayout();
            this.tabPageAll.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATERIALDOCLINE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCLINEBindingNavigator)).BeginInit();
            this.mATERIALDOCLINEBindingNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.report1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bindingNavigatorMatOrder);
            this.panel1.Controls.Add(this.mATERIALDOCBindingNavigator);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 479);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1263, 24);
            this.panel1.TabIndex = 0;
            // 
            // bindingNavigatorMatOrder
            // 
            this.bindingNavigatorMatOrder.AddNewItem = null;
            this.bindingNavigatorMatOrder.CountItem = null;
            this.bindingNavigatorMatOrder.DeleteItem = null;
            this.bindingNavigatorMatOrder.Dock = System.Windows.Forms.DockStyle.None;
            this.bindingNavigatorMatOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigatorMatOrder.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.bindingNavigatorMatOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCancel2,
            this.btnOK2});
            this.bindingNavigatorMatOrder.Location = new System.Drawing.Point(56, 2);
            this.bindingNavigatorMatOrder.MoveFirstItem = null;
            this.bindingNavigatorMatOrder.MoveLastItem = null;
            this.bindingNavigatorMatOrder.MoveNextItem = null;
            this.bindingNavigatorMatOrder.MovePreviousItem = null;
            this.bindingNavigatorMatOrder.Name = "bindingNavigatorMatOrder";
            this.bindingNavigatorMatOrder.PositionItem = null;
            this.bindingNavigatorMatOrder.Size = new System.Drawing.Size(124, 25);
            this.bindingNavigatorMatOrder.TabIndex = 5;
            this.bindingNavigatorMatOrder.Text = "bindingNavigator1";
            // 
            // btnCancel2
            // 
            this.btnCancel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel2.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel2.Image")));
            this.btnCancel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCancel2.Name = "btnCancel2";
            this.btnCancel2.RightToLeftAutoMirrorImage = true;
            this.btnCancel2.Size = new System.Drawing.Size(71, 22);
            this.btnCancel2.Text = "[Cancel]";
            this.btnCancel2.Click += new System.EventHandler(this.btnCancel2_Click);
            // 
            // btnOK2
            // 
            this.btnOK2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnOK2.Image = ((System.Drawing.Image)(resources.GetObject("btnOK2.Image")));
            this.btnOK2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOK2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK2.Name = "btnOK2";
            this.btnOK2.Size = new System.Drawing.Size(50, 22);
            this.btnOK2.Text = "[Ok]";
            this.btnOK2.Click += new System.EventHandler(this.btnOK2_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Image")));
            this.btnPrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.RightToLeftAutoMirrorImage = true;
            this.btnPrevious.Size = new System.Drawing.Size(23, 22);
            this.btnPrevious.Text = "[Previous]";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // mATERIALDOCBindingNavigator
            // 
            this.mATERIALDOCBindingNavigator.AddNewItem = null;
            this.mATERIALDOCBindingNavigator.BindingSource = this.mATERIALDOCBindingSource;
            this.mATERIALDOCBindingNavigator.CountItem = this.CountItem;
            this.mATERIALDOCBindingNavigator.DeleteItem = null;
            this.mATERIALDOCBindingNavigator.Dock = System.Windows.Forms.DockStyle.None;
            this.mATERIALDOCBindingNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mATERIALDOCBindingNavigator.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mATERIALDOCBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.btnOK,
            this.btnPrintDebiting});
            this.mATERIALDOCBindingNavigator.Location = new System.Drawing.Point(412, 2);
            this.mATERIALDOCBindingNavigator.MoveFirstItem = null;
            this.mATERIALDOCBindingNavigator.MoveLastItem = null;
            this.mATERIALDOCBindingNavigator.MoveNextItem = null;
            this.mATERIALDOCBindingNavigator.MovePreviousItem = null;
            this.mATERIALDOCBindingNavigator.Name = "mATERIALDOCBindingNavigator";
            this.mATERIALDOCBindingNavigator.PositionItem = this.PositionItem;
            this.mATERIALDOCBindingNavigator.Size = new System.Drawing.Size(461, 25);
            this.mATERIALDOCBindingNavigator.TabIndex = 4;
            this.mATERIALDOCBindingNavigator.Text = "bindingNavigator1";
            // 
            // mATERIALDOCBindingSource
            // 
            this.mATERIALDOCBindingSource.DataMember = "MATERIALDOC";
            this.mATERIALDOCBindingSource.DataSource = this.dsMaterials;
            this.mATERIALDOCBindingSource.PositionChanged += new System.EventHandler(this.mATERIALDOCBindingSource_PositionChanged);
            // 
            // dsMaterials
            // 
            this.dsMaterials.DataSetName = "dsMaterials";
            this.dsMaterials.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // CountItem
            // 
            this.CountItem.Name = "CountItem";
            this.CountItem.Size = new System.Drawing.Size(35, 22);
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
            this.btnNewToolStrip.Size = new System.Drawing.Size(23, 22);
            this.btnNewToolStrip.Text = "[NewRecord]";
            this.btnNewToolStrip.Click += new System.EventHandler(this.btnNewToolStrip_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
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
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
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
            this.btnFirst.Size = new System.Drawing.Size(23, 22);
            this.btnFirst.Text = "[First]";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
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
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnNext.Name = "btnNext";
            this.btnNext.RightToLeftAutoMirrorImage = true;
            this.btnNext.Size = new System.Drawing.Size(23, 22);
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
            this.btnLast.Size = new System.Drawing.Size(23, 22);
            this.btnLast.Text = "[Last]";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCloseUnits
            // 
            this.btnCloseUnits.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCloseUnits.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseUnits.Image")));
            this.btnCloseUnits.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCloseUnits.Name = "btnCloseUnits";
            this.btnCloseUnits.RightToLeftAutoMirrorImage = true;
            this.btnCloseUnits.Size = new System.Drawing.Size(71, 22);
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
            this.btnOK.Size = new System.Drawing.Size(50, 22);
            this.btnOK.Text = "[Ok]";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnPrintDebiting
            // 
            this.btnPrintDebiting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrintDebiting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPrintDebiting.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintDebiting.Image")));
            this.btnPrintDebiting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintDebiting.Name = "btnPrintDebiting";
            this.btnPrintDebiting.Size = new System.Drawing.Size(83, 22);
            this.btnPrintDebiting.Text = "Izpis razknjižb";
            this.btnPrintDebiting.Click += new System.EventHandler(this.btnPrintDebiting_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageMatWorkOrder);
            this.tabControl1.Controls.Add(this.tabPageSelect);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.MinimumSize = new System.Drawing.Size(951, 325);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1263, 479);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageMatWorkOrder
            // 
            this.tabPageMatWorkOrder.Controls.Add(this.panel6);
            this.tabPageMatWorkOrder.Controls.Add(this.panel5);
            this.tabPageMatWorkOrder.Location = new System.Drawing.Point(4, 22);
            this.tabPageMatWorkOrder.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageMatWorkOrder.Name = "tabPageMatWorkOrder";
            this.tabPageMatWorkOrder.Size = new System.Drawing.Size(1255, 453);
            this.tabPageMatWorkOrder.TabIndex = 2;
            this.tabPageMatWorkOrder.Text = "Materiali delovnega naloga";
            this.tabPageMatWorkOrder.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.splitContainer1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 39);
            this.panel6.Margin = new System.Windows.Forms.Padding(2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1255, 414);
            this.panel6.TabIndex = 91;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel7);
            this.splitContainer1.Panel1.Controls.Add(this.panel11);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel9);
            this.splitContainer1.Panel2.Controls.Add(this.panel8);
            this.splitContainer1.Size = new System.Drawing.Size(1255, 414);
            this.splitContainer1.SplitterDistance = 120;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 90;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.dgvMATERIALDOC2);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Margin = new System.Windows.Forms.Padding(2);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1255, 54);
            this.panel7.TabIndex = 2;
            // 
            // dgvMATERIALDOC2
            // 
            this.dgvMATERIALDOC2.AllowUserToAddRows = false;
            this.dgvMATERIALDOC2.AllowUserToDeleteRows = false;
            this.dgvMATERIALDOC2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATERIALDOC2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MD_TYPE_2,
            this.MD_KEY2,
            this.dataGridViewTextBoxColumn3_MD_DATE,
            this.MD_TEXT_2,
            this.dataGridViewTextBoxColumn8_MD_STATUS,
            this.MD_ID2});
            this.dgvMATERIALDOC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMATERIALDOC2.Location = new System.Drawing.Point(0, 0);
            this.dgvMATERIALDOC2.Margin = new System.Windows.Forms.Padding(2);
            this.dgvMATERIALDOC2.Name = "dgvMATERIALDOC2";
            this.dgvMATERIALDOC2.RowTemplate.Height = 24;
            this.dgvMATERIALDOC2.Size = new System.Drawing.Size(1255, 54);
            this.dgvMATERIALDOC2.TabIndex = 88;
            this.dgvMATERIALDOC2.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOC2_CellEndEdit);
            this.dgvMATERIALDOC2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMATERIALDOC2_CellFormatting);
            this.dgvMATERIALDOC2.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMATERIALDOC2_CellMouseDoubleClick);
            this.dgvMATERIALDOC2.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMATERIALDOC2_DataError);
            this.dgvMATERIALDOC2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMATERIALDOC2_EditingControlShowing);
            this.dgvMATERIALDOC2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMATERIALDOC2_MouseClick);
            // 
            // MD_ID2
            // 
            this.MD_ID2.DataPropertyName = "MD_ID";
            this.MD_ID2.HeaderText = "MD_ID";
            this.MD_ID2.Name = "MD_ID2";
            this.MD_ID2.ReadOnly = true;
            this.MD_ID2.Visible = false;
            this.MD_ID2.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MD_KEY2
            // 
            this.MD_KEY2.DataPropertyName = "MD_KEY";
            this.MD_KEY2.HeaderText = "MD_KEY";
            this.MD_KEY2.Name = "MD_KEY2";
            this.MD_KEY2.ReadOnly = true;
            this.MD_KEY2.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MD_TYPE_2
            // 
            this.MD_TYPE_2.DataPropertyName = "MD_TYPE";
            this.MD_TYPE_2.HeaderText = "MD_TYPE";
            this.MD_TYPE_2.Name = "MD_TYPE_2";
            this.MD_TYPE_2.ReadOnly = true;
            this.MD_TYPE_2.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // dataGridViewTextBoxColumn3_MD_DATE
            // 
            this.dataGridViewTextBoxColumn3_MD_DATE.DataPropertyName = "MD_DATE";
            windowsFormsDataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn3_MD_DATE.DefaultCellStyle = windowsFormsDataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn3_MD_DATE.HeaderText = "MD_DATE";
            this.dataGridViewTextBoxColumn3_MD_DATE.Name = "dataGridViewTextBoxColumn3_MD_DATE";
            // 
            // MD_TEXT_2
            // 
            this.MD_TEXT_2.DataPropertyName = "MD_TEXT";
            this.MD_TEXT_2.HeaderText = "MD_TEXT";
            this.MD_TEXT_2.Name = "MD_TEXT_2";
            // 
            // dataGridViewTextBoxColumn8_MD_STATUS
            // 
            this.dataGridViewTextBoxColumn8_MD_STATUS.DataPropertyName = "MD_STATUS";
            windowsFormsDataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn8_MD_STATUS.DefaultCellStyle = windowsFormsDataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn8_MD_STATUS.HeaderText = "MD_STATUS";
            this.dataGridViewTextBoxColumn8_MD_STATUS.Name = "dataGridViewTextBoxColumn8_MD_STATUS";
            this.dataGridViewTextBoxColumn8_MD_STATUS.ReadOnly = true;
            this.dataGridViewTextBoxColumn8_MD_STATUS.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.tabControl3);
            this.panel11.Controls.Add(this.tabControl4);
            this.panel11.Controls.Add(this.bindingNavigatorMatDoc);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel11.Location = new System.Drawing.Point(0, 54);
            this.panel11.Margin = new System.Windows.Forms.Padding(2);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1255, 66);
            this.panel11.TabIndex = 1;
            // 
            // tabControl3
            // 
            this.tabControl3.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl3.Location = new System.Drawing.Point(0, -6);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.ShowToolTips = true;
            this.tabControl3.Size = new System.Drawing.Size(1255, 25);
            this.tabControl3.TabIndex = 15;
            this.tabControl3.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl3_Selected);
            // 
            // tabControl4
            // 
            this.tabControl4.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl4.Controls.Add(this.tabPageMatDelNalogaVPripravi);
            this.tabControl4.Controls.Add(this.tabPageMatDelNalogaAllDebiting);
            this.tabControl4.Controls.Add(this.tabPageMatDelNalogaAll);
            this.tabControl4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl4.Location = new System.Drawing.Point(0, 19);
            this.tabControl4.Name = "tabControl4";
            this.tabControl4.SelectedIndex = 0;
            this.tabControl4.ShowToolTips = true;
            this.tabControl4.Size = new System.Drawing.Size(1255, 22);
            this.tabControl4.TabIndex = 14;
            this.tabControl4.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl4_Selected);
            // 
            // tabPageMatDelNalogaVPripravi
            // 
            this.tabPageMatDelNalogaVPripravi.Controls.Add(this.label1);
            this.tabPageMatDelNalogaVPripravi.Location = new System.Drawing.Point(4, 4);
            this.tabPageMatDelNalogaVPripravi.Name = "tabPageMatDelNalogaVPripravi";
            this.tabPageMatDelNalogaVPripravi.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMatDelNalogaVPripravi.Size = new System.Drawing.Size(1247, 0);
            this.tabPageMatDelNalogaVPripravi.TabIndex = 0;
            this.tabPageMatDelNalogaVPripravi.Text = "V pripravi";
            this.tabPageMatDelNalogaVPripravi.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // tabPageMatDelNalogaAllDebiting
            // 
            this.tabPageMatDelNalogaAllDebiting.Location = new System.Drawing.Point(4, 4);
            this.tabPageMatDelNalogaAllDebiting.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageMatDelNalogaAllDebiting.Name = "tabPageMatDelNalogaAllDebiting";
            this.tabPageMatDelNalogaAllDebiting.Size = new System.Drawing.Size(1247, 0);
            this.tabPageMatDelNalogaAllDebiting.TabIndex = 1;
            this.tabPageMatDelNalogaAllDebiting.Text = "Vse razknjiženo";
            this.tabPageMatDelNalogaAllDebiting.UseVisualStyleBackColor = true;
            // 
            // tabPageMatDelNalogaAll
            // 
            this.tabPageMatDelNalogaAll.Location = new System.Drawing.Point(4, 4);
            this.tabPageMatDelNalogaAll.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageMatDelNalogaAll.Name = "tabPageMatDelNalogaAll";
            this.tabPageMatDelNalogaAll.Size = new System.Drawing.Size(1247, 0);
            this.tabPageMatDelNalogaAll.TabIndex = 2;
            this.tabPageMatDelNalogaAll.Text = "Vsi";
            this.tabPageMatDelNalogaAll.UseVisualStyleBackColor = true;
            // 
            // bindingNavigatorMatDoc
            // 
            this.bindingNavigatorMatDoc.AddNewItem = null;
            this.bindingNavigatorMatDoc.CountItem = null;
            this.bindingNavigatorMatDoc.CountItemFormat = "od {0}";
            this.bindingNavigatorMatDoc.DeleteItem = null;
            this.bindingNavigatorMatDoc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bindingNavigatorMatDoc.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigatorMatDoc.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.bindingNavigatorMatDoc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveMatDoc,
            this.btnDeleteMatDoc});
            this.bindingNavigatorMatDoc.Location = new System.Drawing.Point(0, 41);
            this.bindingNavigatorMatDoc.MoveFirstItem = null;
            this.bindingNavigatorMatDoc.MoveLastItem = null;
            this.bindingNavigatorMatDoc.MoveNextItem = null;
            this.bindingNavigatorMatDoc.MovePreviousItem = null;
            this.bindingNavigatorMatDoc.Name = "bindingNavigatorMatDoc";
            this.bindingNavigatorMatDoc.PositionItem = null;
            this.bindingNavigatorMatDoc.Size = new System.Drawing.Size(1255, 25);
            this.bindingNavigatorMatDoc.TabIndex = 91;
            this.bindingNavigatorMatDoc.Text = "bindingNavigator2";
            // 
            // btnSaveMatDoc
            // 
            this.btnSaveMatDoc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveMatDoc.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveMatDoc.Image")));
            this.btnSaveMatDoc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveMatDoc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveMatDoc.Name = "btnSaveMatDoc";
            this.btnSaveMatDoc.Size = new System.Drawing.Size(23, 22);
            this.btnSaveMatDoc.Text = "[Save]";
            this.btnSaveMatDoc.Click += new System.EventHandler(this.btnSaveMatDoc_Click);
            // 
            // btnDeleteMatDoc
            // 
            this.btnDeleteMatDoc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteMatDoc.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteMatDoc.Image")));
            this.btnDeleteMatDoc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteMatDoc.Name = "btnDeleteMatDoc";
            this.btnDeleteMatDoc.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteMatDoc.Text = "[Delete]";
            this.btnDeleteMatDoc.Click += new System.EventHandler(this.btnDeleteMatDoc_Click);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.dgvMATERIALDOCLINE2);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Margin = new System.Windows.Forms.Padding(2);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(1255, 264);
            this.panel9.TabIndex = 91;
            // 
            // dgvMATERIALDOCLINE2
            // 
            this.dgvMATERIALDOCLINE2.AllowUserToDeleteRows = false;
            this.dgvMATERIALDOCLINE2.AutoGenerateColumns = false;
            this.dgvMATERIALDOCLINE2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATERIALDOCLINE2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn20_MDL_IDX,
            this.vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY,
            this.dataGridViewTextBoxColumn26_MAT_KEY2,
            this.dataGridViewTextBoxColumn13_MAT_DESC,
            this.dataGridViewTextBoxColumn14_MDL_QTY,
            this.dataGridViewTextBoxColumn23_MDL_MAT_O_UN,
            this.dataGridViewTextBoxColumn15_MDL_PRICE,
            this.dataGridViewTextBoxColumn16_MDL_DISC1,
            this.dataGridViewTextBoxColumn17_MDL_DISC2,
            this.dataGridViewTextBoxColumn18_MDL_DISC3,
            this.dataGridViewTextBoxColumn19_MDL_DISC4,
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC,
            this.dataGridViewTextBoxColumn22_MDL_VALUE,
            this.dataGridViewTextBoxColumn27_MST_QTY,
            this.MST_QTY1,
            this.vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR,
            this.dataGridViewTextBoxColumn24_MDL_DATE,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn28_MDL_MD_ID,
            this.dataGridViewTextBoxColumn29_MDL_ID});
            this.dgvMATERIALDOCLINE2.DataSource = this.mATERIALDOCLINEBindingSource;
            this.dgvMATERIALDOCLINE2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMATERIALDOCLINE2.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMATERIALDOCLINE2.Location = new System.Drawing.Point(0, 0);
            this.dgvMATERIALDOCLINE2.Margin = new System.Windows.Forms.Padding(2);
            this.dgvMATERIALDOCLINE2.Name = "dgvMATERIALDOCLINE2";
            this.dgvMATERIALDOCLINE2.RowTemplate.Height = 24;
            this.dgvMATERIALDOCLINE2.Size = new System.Drawing.Size(1255, 264);
            this.dgvMATERIALDOCLINE2.TabIndex = 1;
            this.dgvMATERIALDOCLINE2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE2_CellClick);
            this.dgvMATERIALDOCLINE2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE2_CellDoubleClick);
            this.dgvMATERIALDOCLINE2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMATERIALDOCLINE2_CellFormatting);
            this.dgvMATERIALDOCLINE2.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMATERIALDOCLINE2_CellMouseClick);
            this.dgvMATERIALDOCLINE2.CurrentCellChanged += new System.EventHandler(this.dgvMATERIALDOCLINE2_CurrentCellChanged);
            this.dgvMATERIALDOCLINE2.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMATERIALDOCLINE2_DataError);
            this.dgvMATERIALDOCLINE2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMATERIALDOCLINE2_EditingControlShowing);
            this.dgvMATERIALDOCLINE2.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvMATERIALDOCLINE2_RowPrePaint);
            this.dgvMATERIALDOCLINE2.SelectionChanged += new System.EventHandler(this.dgvMATERIALDOCLINE2_SelectionChanged);
            this.dgvMATERIALDOCLINE2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE2_KeyDown);
            this.dgvMATERIALDOCLINE2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMATERIALDOCLINE2_MouseClick);
            this.dgvMATERIALDOCLINE2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvMATERIALDOCLINE2_MouseDown);
            // 
            // dataGridViewTextBoxColumn20_MDL_IDX
            // 
            this.dataGridViewTextBoxColumn20_MDL_IDX.DataPropertyName = "MDL_IDX";
            windowsFormsDataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            windowsFormsDataGridViewCellStyle10.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewTextBoxColumn20_MDL_IDX.DefaultCellStyle = windowsFormsDataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn20_MDL_IDX.HeaderText = "MDL_IDX";
            this.dataGridViewTextBoxColumn20_MDL_IDX.Name = "dataGridViewTextBoxColumn20_MDL_IDX";
            this.dataGridViewTextBoxColumn20_MDL_IDX.ReadOnly = true;
            this.dataGridViewTextBoxColumn20_MDL_IDX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY
            // 
            this.vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY.DataPropertyName = "MDL_MAT_KEY";
            this.vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY.HeaderText = "MDL_MAT_KEY";
            this.vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY.Name = "vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY";
            this.vellavikDataGridViewTextBoxKeyColumn1_MDL_MAT_KEY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn26_MAT_KEY2
            // 
            this.dataGridViewTextBoxColumn26_MAT_KEY2.DataPropertyName = "MAT_KEY2";
            this.dataGridViewTextBoxColumn26_MAT_KEY2.HeaderText = "MAT_KEY2";
            this.dataGridViewTextBoxColumn26_MAT_KEY2.Name = "dataGridViewTextBoxColumn26_MAT_KEY2";
            this.dataGridViewTextBoxColumn26_MAT_KEY2.ReadOnly = true;
            this.dataGridViewTextBoxColumn26_MAT_KEY2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn26_MAT_KEY2.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewTextBoxColumn26_MAT_KEY2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn13_MAT_DESC
            // 
            this.dataGridViewTextBoxColumn13_MAT_DESC.DataPropertyName = "MAT_DESC";
            this.dataGridViewTextBoxColumn13_MAT_DESC.HeaderText = "MAT_DESC";
            this.dataGridViewTextBoxColumn13_MAT_DESC.Name = "dataGridViewTextBoxColumn13_MAT_DESC";
            this.dataGridViewTextBoxColumn13_MAT_DESC.ReadOnly = true;
            this.dataGridViewTextBoxColumn13_MAT_DESC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn13_MAT_DESC.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // dataGridViewTextBoxColumn14_MDL_QTY
            // 
            this.dataGridViewTextBoxColumn14_MDL_QTY.DataPropertyName = "MDL_QTY";
            windowsFormsDataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn14_MDL_QTY.DefaultCellStyle = windowsFormsDataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn14_MDL_QTY.HeaderText = "MDL_QTY";
            this.dataGridViewTextBoxColumn14_MDL_QTY.Name = "dataGridViewTextBoxColumn14_MDL_QTY";
            this.dataGridViewTextBoxColumn14_MDL_QTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn23_MDL_MAT_O_UN
            // 
            this.dataGridViewTextBoxColumn23_MDL_MAT_O_UN.DataPropertyName = "MDL_MAT_O_UN";
            this.dataGridViewTextBoxColumn23_MDL_MAT_O_UN.HeaderText = "MDL_MAT_O_UN";
            this.dataGridViewTextBoxColumn23_MDL_MAT_O_UN.Name = "dataGridViewTextBoxColumn23_MDL_MAT_O_UN";
            this.dataGridViewTextBoxColumn23_MDL_MAT_O_UN.ReadOnly = true;
            this.dataGridViewTextBoxColumn23_MDL_MAT_O_UN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn23_MDL_MAT_O_UN.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // dataGridViewTextBoxColumn15_MDL_PRICE
            // 
            this.dataGridViewTextBoxColumn15_MDL_PRICE.DataPropertyName = "MDL_PRICE";
            windowsFormsDataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn15_MDL_PRICE.DefaultCellStyle = windowsFormsDataGridViewCellStyle13;
            this.dataGridViewTextBoxColumn15_MDL_PRICE.HeaderText = "MDL_PRICE";
            this.dataGridViewTextBoxColumn15_MDL_PRICE.Name = "dataGridViewTextBoxColumn15_MDL_PRICE";
            this.dataGridViewTextBoxColumn15_MDL_PRICE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn16_MDL_DISC1
            // 
            this.dataGridViewTextBoxColumn16_MDL_DISC1.DataPropertyName = "MDL_DISC1";
            windowsFormsDataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn16_MDL_DISC1.DefaultCellStyle = windowsFormsDataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn16_MDL_DISC1.HeaderText = "MDL_DISC1";
            this.dataGridViewTextBoxColumn16_MDL_DISC1.Name = "dataGridViewTextBoxColumn16_MDL_DISC1";
            this.dataGridViewTextBoxColumn16_MDL_DISC1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn17_MDL_DISC2
            // 
            this.dataGridViewTextBoxColumn17_MDL_DISC2.DataPropertyName = "MDL_DISC2";
            windowsFormsDataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            windowsFormsDataGridViewCellStyle15.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewTextBoxColumn17_MDL_DISC2.DefaultCellStyle = windowsFormsDataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn17_MDL_DISC2.HeaderText = "MDL_DISC2";
            this.dataGridViewTextBoxColumn17_MDL_DISC2.Name = "dataGridViewTextBoxColumn17_MDL_DISC2";
            this.dataGridViewTextBoxColumn17_MDL_DISC2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn18_MDL_DISC3
            // 
            this.dataGridViewTextBoxColumn18_MDL_DISC3.DataPropertyName = "MDL_DISC3";
            windowsFormsDataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn18_MDL_DISC3.DefaultCellStyle = windowsFormsDataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn18_MDL_DISC3.HeaderText = "MDL_DISC3";
            this.dataGridViewTextBoxColumn18_MDL_DISC3.Name = "dataGridViewTextBoxColumn18_MDL_DISC3";
            this.dataGridViewTextBoxColumn18_MDL_DISC3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn19_MDL_DISC4
            // 
            this.dataGridViewTextBoxColumn19_MDL_DISC4.DataPropertyName = "MDL_DISC4";
            windowsFormsDataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn19_MDL_DISC4.DefaultCellStyle = windowsFormsDataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn19_MDL_DISC4.HeaderText = "MDL_DISC4";
            this.dataGridViewTextBoxColumn19_MDL_DISC4.Name = "dataGridViewTextBoxColumn19_MDL_DISC4";
            this.dataGridViewTextBoxColumn19_MDL_DISC4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn21_MDL_PRICE_DISC
            // 
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC.DataPropertyName = "MDL_PRICE_DISC";
            windowsFormsDataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC.DefaultCellStyle = windowsFormsDataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC.HeaderText = "MDL_PRICE_DISC";
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC.Name = "dataGridViewTextBoxColumn21_MDL_PRICE_DISC";
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC.ReadOnly = true;
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn21_MDL_PRICE_DISC.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // dataGridViewTextBoxColumn22_MDL_VALUE
            // 
            this.dataGridViewTextBoxColumn22_MDL_VALUE.DataPropertyName = "MDL_VALUE";
            windowsFormsDataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn22_MDL_VALUE.DefaultCellStyle = windowsFormsDataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn22_MDL_VALUE.HeaderText = "MDL_VALUE";
            this.dataGridViewTextBoxColumn22_MDL_VALUE.Name = "dataGridViewTextBoxColumn22_MDL_VALUE";
            this.dataGridViewTextBoxColumn22_MDL_VALUE.ReadOnly = true;
            this.dataGridViewTextBoxColumn22_MDL_VALUE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn22_MDL_VALUE.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // dataGridViewTextBoxColumn27_MST_QTY
            // 
            this.dataGridViewTextBoxColumn27_MST_QTY.DataPropertyName = "MST_QTY";
            windowsFormsDataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            windowsFormsDataGridViewCellStyle21.BackColor = System.Drawing.Color.LightGray;
            this.dataGridViewTextBoxColumn27_MST_QTY.DefaultCellStyle = windowsFormsDataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn27_MST_QTY.HeaderText = "MST_QTY";
            this.dataGridViewTextBoxColumn27_MST_QTY.Name = "dataGridViewTextBoxColumn27_MST_QTY";
            this.dataGridViewTextBoxColumn27_MST_QTY.ReadOnly = true;
            this.dataGridViewTextBoxColumn27_MST_QTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR
            // 
            this.vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR.DataPropertyName = "MDL_ORDER_NR";
            this.vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR.HeaderText = "MDL_ORDER_NR";
            this.vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR.Name = "vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR";
            this.vellavikDataGridViewTextBoxKeyColumn2_MDL_ORDER_NR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn24_MDL_DATE
            // 
            this.dataGridViewTextBoxColumn24_MDL_DATE.DataPropertyName = "MDL_DATE";
            this.dataGridViewTextBoxColumn24_MDL_DATE.HeaderText = "MDL_DATE";
            this.dataGridViewTextBoxColumn24_MDL_DATE.Name = "dataGridViewTextBoxColumn24_MDL_DATE";
            this.dataGridViewTextBoxColumn24_MDL_DATE.ReadOnly = true;
            this.dataGridViewTextBoxColumn24_MDL_DATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn24_MDL_DATE.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // dataGridViewTextBoxColumn25
            // 
            this.dataGridViewTextBoxColumn25.DataPropertyName = "MDL_KONTO";
            this.dataGridViewTextBoxColumn25.HeaderText = "MDL_KONTO";
            this.dataGridViewTextBoxColumn25.Name = "dataGridViewTextBoxColumn25";
            this.dataGridViewTextBoxColumn25.ReadOnly = true;
            this.dataGridViewTextBoxColumn25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn25.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // dataGridViewTextBoxColumn28_MDL_MD_ID
            // 
            this.dataGridViewTextBoxColumn28_MDL_MD_ID.DataPropertyName = "MDL_MD_ID";
            this.dataGridViewTextBoxColumn28_MDL_MD_ID.HeaderText = "MDL_MD_ID";
            this.dataGridViewTextBoxColumn28_MDL_MD_ID.Name = "dataGridViewTextBoxColumn28_MDL_MD_ID";
            this.dataGridViewTextBoxColumn28_MDL_MD_ID.ReadOnly = true;
            this.dataGridViewTextBoxColumn28_MDL_MD_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn28_MDL_MD_ID.Visible = false;
            // 
            // dataGridViewTextBoxColumn29_MDL_ID
            // 
            this.dataGridViewTextBoxColumn29_MDL_ID.DataPropertyName = "MDL_ID";
            this.dataGridViewTextBoxColumn29_MDL_ID.HeaderText = "MDL_ID";
            this.dataGridViewTextBoxColumn29_MDL_ID.Name = "dataGridViewTextBoxColumn29_MDL_ID";
            this.dataGridViewTextBoxColumn29_MDL_ID.ReadOnly = true;
            this.dataGridViewTextBoxColumn29_MDL_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn29_MDL_ID.Visible = false;
            // 
            // MST_QTY1
            // 
            this.MST_QTY1.DataPropertyName = "MST_QTY1";
            windowsFormsDataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            windowsFormsDataGridViewCellStyle28.BackColor = System.Drawing.Color.LightGray;
            this.MST_QTY1.DefaultCellStyle = windowsFormsDataGridViewCellStyle28;
            this.MST_QTY1.HeaderText = "MST_QTY1";
            this.MST_QTY1.Name = "MST_QTY1";
            this.MST_QTY1.ReadOnly = true;
            this.MST_QTY1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mATERIALDOCLINEBindingSource
            // 
            this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
            this.mATERIALDOCLINEBindingSource.DataSource = this.mATERIALDOCBindingSource;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.bindingNavigatorMatDocLine);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 264);
            this.panel8.Margin = new System.Windows.Forms.Padding(2);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(1255, 27);
            this.panel8.TabIndex = 90;
            // 
            // bindingNavigatorMatDocLine
            // 
            this.bindingNavigatorMatDocLine.AddNewItem = null;
            this.bindingNavigatorMatDocLine.CountItem = null;
            this.bindingNavigatorMatDocLine.CountItemFormat = "od {0}";
            this.bindingNavigatorMatDocLine.DeleteItem = null;
            this.bindingNavigatorMatDocLine.Dock = System.Windows.Forms.DockStyle.None;
            this.bindingNavigatorMatDocLine.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigatorMatDocLine.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.bindingNavigatorMatDocLine.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveMatDoc2,
            this.btnDeleteMatDoc2});
            this.bindingNavigatorMatDocLine.Location = new System.Drawing.Point(0, 2);
            this.bindingNavigatorMatDocLine.MoveFirstItem = null;
            this.bindingNavigatorMatDocLine.MoveLastItem = null;
            this.bindingNavigatorMatDocLine.MoveNextItem = null;
            this.bindingNavigatorMatDocLine.MovePreviousItem = null;
            this.bindingNavigatorMatDocLine.Name = "bindingNavigatorMatDocLine";
            this.bindingNavigatorMatDocLine.PositionItem = null;
            this.bindingNavigatorMatDocLine.Size = new System.Drawing.Size(49, 25);
            this.bindingNavigatorMatDocLine.TabIndex = 90;
            this.bindingNavigatorMatDocLine.Text = "bindingNavigator1";
            // 
            // btnSaveMatDoc2
            // 
            this.btnSaveMatDoc2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveMatDoc2.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveMatDoc2.Image")));
            this.btnSaveMatDoc2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveMatDoc2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveMatDoc2.Name = "btnSaveMatDoc2";
            this.btnSaveMatDoc2.Size = new System.Drawing.Size(23, 22);
            this.btnSaveMatDoc2.Text = "[Save]";
            this.btnSaveMatDoc2.Click += new System.EventHandler(this.btnSaveMatDoc2_Click);
            // 
            // btnDeleteMatDoc2
            // 
            this.btnDeleteMatDoc2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteMatDoc2.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteMatDoc2.Image")));
            this.btnDeleteMatDoc2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteMatDoc2.Name = "btnDeleteMatDoc2";
            this.btnDeleteMatDoc2.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteMatDoc2.Text = "[Delete]";
            this.btnDeleteMatDoc2.Click += new System.EventHandler(this.btnDeleteMatDoc2_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.progressBar1);
            this.panel5.Controls.Add(this.textMD_TEXTSearch2);
            this.panel5.Controls.Add(this.textMD_KEY2);
            this.panel5.Controls.Add(this.btnInDebiting);
            this.panel5.Controls.Add(this.btnInsertMatOrder);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1255, 39);
            this.panel5.TabIndex = 90;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 29);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1255, 10);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 93;
            // 
            // textMD_TEXTSearch2
            // 
            this.textMD_TEXTSearch2.Location = new System.Drawing.Point(379, 5);
            this.textMD_TEXTSearch2.Name = "textMD_TEXTSearch2";
            this.textMD_TEXTSearch2.Size = new System.Drawing.Size(162, 20);
            this.textMD_TEXTSearch2.TabIndex = 90;
            this.textMD_TEXTSearch2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textMD_TEXTSearch2_KeyUp);
            // 
            // textMD_KEY2
            // 
            this.textMD_KEY2.Location = new System.Drawing.Point(3, 5);
            this.textMD_KEY2.Name = "textMD_KEY2";
            this.textMD_KEY2.Size = new System.Drawing.Size(162, 20);
            this.textMD_KEY2.TabIndex = 89;
            this.textMD_KEY2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textMD_KEY2_KeyUp);
            // 
            // btnInDebiting
            // 
            this.btnInDebiting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInDebiting.Location = new System.Drawing.Point(1158, 2);
            this.btnInDebiting.Margin = new System.Windows.Forms.Padding(2);
            this.btnInDebiting.Name = "btnInDebiting";
            this.btnInDebiting.Size = new System.Drawing.Size(96, 24);
            this.btnInDebiting.TabIndex = 88;
            this.btnInDebiting.Text = "V razknjižbo";
            this.btnInDebiting.UseVisualStyleBackColor = true;
            this.btnInDebiting.Click += new System.EventHandler(this.btnInDebiting_Click);
            // 
            // btnInsertMatOrder
            // 
            this.btnInsertMatOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsertMatOrder.Location = new System.Drawing.Point(946, 2);
            this.btnInsertMatOrder.Margin = new System.Windows.Forms.Padding(2);
            this.btnInsertMatOrder.Name = "btnInsertMatOrder";
            this.btnInsertMatOrder.Size = new System.Drawing.Size(206, 24);
            this.btnInsertMatOrder.TabIndex = 87;
            this.btnInsertMatOrder.Text = "Vnos materialov delovnega naloga";
            this.btnInsertMatOrder.UseVisualStyleBackColor = true;
            this.btnInsertMatOrder.Click += new System.EventHandler(this.btnInsertMatOrder_Click);
            // 
            // tabPageSelect
            // 
            this.tabPageSelect.Controls.Add(this.tabControl2);
            this.tabPageSelect.Controls.Add(this.panel4);
            this.tabPageSelect.Controls.Add(this.tabControlFirst);
            this.tabPageSelect.Location = new System.Drawing.Point(4, 22);
            this.tabPageSelect.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageSelect.Name = "tabPageSelect";
            this.tabPageSelect.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageSelect.Size = new System.Drawing.Size(1255, 453);
            this.tabPageSelect.TabIndex = 0;
            this.tabPageSelect.Text = "Razknjižbe";
            this.tabPageSelect.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl2.Location = new System.Drawing.Point(2, 407);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.ShowToolTips = true;
            this.tabControl2.Size = new System.Drawing.Size(1251, 22);
            this.tabControl2.TabIndex = 11;
            this.tabControl2.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl2_Selected);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.textMD_TEXTSearch);
            this.panel4.Controls.Add(this.textMD_KEY);
            this.panel4.Controls.Add(this.dgvMATERIALDOC);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(2, 2);
            this.panel4.Margin = new System.Windows.Forms.Padding(2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1251, 427);
            this.panel4.TabIndex = 10;
            // 
            // textMD_TEXTSearch
            // 
            this.textMD_TEXTSearch.Location = new System.Drawing.Point(376, 3);
            this.textMD_TEXTSearch.Name = "textMD_TEXTSearch";
            this.textMD_TEXTSearch.Size = new System.Drawing.Size(162, 20);
            this.textMD_TEXTSearch.TabIndex = 2;
            this.textMD_TEXTSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textMD_TEXTSearch_KeyUp);
            // 
            // textMD_KEY
            // 
            this.textMD_KEY.Location = new System.Drawing.Point(0, 3);
            this.textMD_KEY.Name = "textMD_KEY";
            this.textMD_KEY.Size = new System.Drawing.Size(162, 20);
            this.textMD_KEY.TabIndex = 1;
            this.textMD_KEY.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textMD_KEY_KeyUp);
            // 
            // dgvMATERIALDOC
            // 
            this.dgvMATERIALDOC.AllowUserToAddRows = false;
            this.dgvMATERIALDOC.AllowUserToDeleteRows = false;
            this.dgvMATERIALDOC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMATERIALDOC.AutoGenerateColumns = false;
            this.dgvMATERIALDOC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATERIALDOC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MD_TYPE,
            this.MD_KEY,
            this.MD_DATE,
            this.MD_TEXT,
            this.MD_STATUS});
            this.dgvMATERIALDOC.DataSource = this.mATERIALDOCBindingSource;
            this.dgvMATERIALDOC.Location = new System.Drawing.Point(0, 26);
            this.dgvMATERIALDOC.Margin = new System.Windows.Forms.Padding(2);
            this.dgvMATERIALDOC.Name = "dgvMATERIALDOC";
            this.dgvMATERIALDOC.ReadOnly = true;
            this.dgvMATERIALDOC.RowTemplate.Height = 24;
            this.dgvMATERIALDOC.Size = new System.Drawing.Size(1251, 378);
            this.dgvMATERIALDOC.TabIndex = 0;
            this.dgvMATERIALDOC.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOC_CellClick);
            this.dgvMATERIALDOC.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMATERIALDOC_CellFormatting);
            this.dgvMATERIALDOC.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMATERIALDOC_CellMouseDoubleClick);
            this.dgvMATERIALDOC.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvMATERIALDOC_RowPrePaint);
            this.dgvMATERIALDOC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOC_KeyDown);
            this.dgvMATERIALDOC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgvMATERIALDOC_KeyPress);
            // 
            // MD_KEY
            // 
            this.MD_KEY.DataPropertyName = "MD_KEY";
            this.MD_KEY.HeaderText = "MD_KEY";
            this.MD_KEY.Name = "MD_KEY";
            this.MD_KEY.ReadOnly = true;
            // 
            // MD_TYPE
            // 
            this.MD_TYPE.DataPropertyName = "MD_TYPE";
            this.MD_TYPE.HeaderText = "MD_TYPE";
            this.MD_TYPE.Name = "MD_TYPE";
            this.MD_TYPE.ReadOnly = true;
            // 
            // MD_DATE
            // 
            this.MD_DATE.DataPropertyName = "MD_DATE";
            windowsFormsDataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MD_DATE.DefaultCellStyle = windowsFormsDataGridViewCellStyle8;
            this.MD_DATE.HeaderText = "MD_DATE";
            this.MD_DATE.Name = "MD_DATE";
            this.MD_DATE.ReadOnly = true;
            // 
            // MD_TEXT
            // 
            this.MD_TEXT.DataPropertyName = "MD_TEXT";
            this.MD_TEXT.HeaderText = "MD_TEXT";
            this.MD_TEXT.Name = "MD_TEXT";
            this.MD_TEXT.ReadOnly = true;
            // 
            // MD_STATUS
            // 
            this.MD_STATUS.DataPropertyName = "MD_STATUS";
            this.MD_STATUS.HeaderText = "MD_STATUS";
            this.MD_STATUS.Name = "MD_STATUS";
            this.MD_STATUS.ReadOnly = true;
            // 
            // tabControlFirst
            // 
            this.tabControlFirst.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlFirst.Controls.Add(this.tabPageAll);
            this.tabControlFirst.Controls.Add(this.tabPagePrepare);
            this.tabControlFirst.Controls.Add(this.tabPageExecute);
            this.tabControlFirst.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlFirst.Location = new System.Drawing.Point(2, 429);
            this.tabControlFirst.Name = "tabControlFirst";
            this.tabControlFirst.SelectedIndex = 0;
            this.tabControlFirst.ShowToolTips = true;
            this.tabControlFirst.Size = new System.Drawing.Size(1251, 22);
            this.tabControlFirst.TabIndex = 9;
            this.tabControlFirst.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlFirst_Selected);
            // 
            // tabPageAll
            // 
            this.tabPageAll.Controls.Add(this.label4);
            this.tabPageAll.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll.Name = "tabPageAll";
            this.tabPageAll.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll.Size = new System.Drawing.Size(1243, 0);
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
            // tabPagePrepare
            // 
            this.tabPagePrepare.Location = new System.Drawing.Point(4, 4);
            this.tabPagePrepare.Margin = new System.Windows.Forms.Padding(2);
            this.tabPagePrepare.Name = "tabPagePrepare";
            this.tabPagePrepare.Size = new System.Drawing.Size(1243, 0);
            this.tabPagePrepare.TabIndex = 1;
            this.tabPagePrepare.Text = "V pripravi";
            this.tabPagePrepare.UseVisualStyleBackColor = true;
            // 
            // tabPageExecute
            // 
            this.tabPageExecute.Location = new System.Drawing.Point(4, 4);
            this.tabPageExecute.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageExecute.Name = "tabPageExecute";
            this.tabPageExecute.Size = new System.Drawing.Size(1243, 0);
            this.tabPageExecute.TabIndex = 2;
            this.tabPageExecute.Text = "Izvršeno";
            this.tabPageExecute.UseVisualStyleBackColor = true;
            // 
            // tabPageData
            // 
            this.tabPageData.AutoScroll = true;
            this.tabPageData.Controls.Add(this.tableLayoutPanel1);
            this.tabPageData.Location = new System.Drawing.Point(4, 22);
            this.tabPageData.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageData.Size = new System.Drawing.Size(1255, 453);
            this.tabPageData.TabIndex = 1;
            this.tabPageData.Text = "Materiali razknjižbe";
            this.tabPageData.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mATERIALDOCLINEBindingNavigator, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1251, 449);
            this.tableLayoutPanel1.TabIndex = 91;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTotal);
            this.panel2.Controls.Add(this.lblTotalDesc);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.btnExecute);
            this.panel2.Controls.Add(this.lblMD_KEY);
            this.panel2.Controls.Add(this.lblMD_KEYValue);
            this.panel2.Controls.Add(this.textMD_TEXT);
            this.panel2.Controls.Add(this.textMD_DATE);
            this.panel2.Controls.Add(this.lblMO_TEXT);
            this.panel2.Controls.Add(this.lblDatum);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 2);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1247, 31);
            this.panel2.TabIndex = 0;
            this.panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseClick);
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.Location = new System.Drawing.Point(953, 7);
            this.lblTotal.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(80, 18);
            this.lblTotal.TabIndex = 108;
            this.lblTotal.Text = "x";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalDesc
            // 
            this.lblTotalDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalDesc.Location = new System.Drawing.Point(842, 7);
            this.lblTotalDesc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotalDesc.Name = "lblTotalDesc";
            this.lblTotalDesc.Size = new System.Drawing.Size(103, 18);
            this.lblTotalDesc.TabIndex = 107;
            this.lblTotalDesc.Text = "Vrednost razknjižbe:";
            this.lblTotalDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(1038, 5);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(136, 24);
            this.btnPrint.TabIndex = 83;
            this.btnPrint.Text = "Izpis razknjižbe";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Location = new System.Drawing.Point(1179, 5);
            this.btnExecute.Margin = new System.Windows.Forms.Padding(2);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(68, 24);
            this.btnExecute.TabIndex = 6;
            this.btnExecute.Text = "Razknjiži";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // lblMD_KEY
            // 
            this.lblMD_KEY.Location = new System.Drawing.Point(2, 7);
            this.lblMD_KEY.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_KEY.Name = "lblMD_KEY";
            this.lblMD_KEY.Size = new System.Drawing.Size(110, 18);
            this.lblMD_KEY.TabIndex = 0;
            this.lblMD_KEY.Text = "Št. razknjižbe:";
            this.lblMD_KEY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMD_KEYValue
            // 
            this.lblMD_KEYValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_KEY", true));
            this.lblMD_KEYValue.Location = new System.Drawing.Point(110, 7);
            this.lblMD_KEYValue.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_KEYValue.Name = "lblMD_KEYValue";
            this.lblMD_KEYValue.Size = new System.Drawing.Size(78, 18);
            this.lblMD_KEYValue.TabIndex = 1;
            this.lblMD_KEYValue.Text = "xxxx";
            this.lblMD_KEYValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textMD_TEXT
            // 
            this.textMD_TEXT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_TEXT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textMD_TEXT.Location = new System.Drawing.Point(411, 7);
            this.textMD_TEXT.Margin = new System.Windows.Forms.Padding(2);
            this.textMD_TEXT.Multiline = true;
            this.textMD_TEXT.Name = "textMD_TEXT";
            this.textMD_TEXT.Size = new System.Drawing.Size(281, 20);
            this.textMD_TEXT.TabIndex = 5;
            // 
            // textMD_DATE
            // 
            this.textMD_DATE.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_DATE", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.textMD_DATE.Location = new System.Drawing.Point(248, 7);
            this.textMD_DATE.Margin = new System.Windows.Forms.Padding(2);
            this.textMD_DATE.MaxLength = 10;
            this.textMD_DATE.MinimumSize = new System.Drawing.Size(100, 22);
            this.textMD_DATE.Name = "textMD_DATE";
            this.textMD_DATE.Size = new System.Drawing.Size(100, 20);
            this.textMD_DATE.TabIndex = 3;
            this.textMD_DATE.Enter += new System.EventHandler(this.textMD_DATE_Enter);
            this.textMD_DATE.Leave += new System.EventHandler(this.textMD_DATE_Leave);
            this.textMD_DATE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textMD_DATE_MouseDown);
            // 
            // lblMO_TEXT
            // 
            this.lblMO_TEXT.Location = new System.Drawing.Point(361, 7);
            this.lblMO_TEXT.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMO_TEXT.Name = "lblMO_TEXT";
            this.lblMO_TEXT.Size = new System.Drawing.Size(38, 18);
            this.lblMO_TEXT.TabIndex = 4;
            this.lblMO_TEXT.Text = "Tekst:";
            this.lblMO_TEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDatum
            // 
            this.lblDatum.AutoSize = true;
            this.lblDatum.Location = new System.Drawing.Point(204, 10);
            this.lblDatum.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Size = new System.Drawing.Size(41, 13);
            this.lblDatum.TabIndex = 2;
            this.lblDatum.Text = "Datum:";
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.dgvMATERIALDOCLINE);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(2, 37);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1247, 386);
            this.panel3.TabIndex = 1;
            // 
            // dgvMATERIALDOCLINE
            // 
            this.dgvMATERIALDOCLINE.AllowUserToDeleteRows = false;
            this.dgvMATERIALDOCLINE.AutoGenerateColumns = false;
            this.dgvMATERIALDOCLINE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATERIALDOCLINE.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MDL_IDX,
            this.MDL_MAT_KEY,
            this.MAT_KEY2,
            this.MAT_DESC,
            this.MDL_QTY,
            this.MDL_MAT_O_UN,
            this.MDL_PRICE,
            this.MDL_DISC1,
            this.MDL_DISC2,
            this.MDL_DISC3,
            this.MDL_DISC4,
            this.MDL_PRICE_DISC,
            this.MDL_VALUE,
            this.MST_QTY,
            this.MDL_ORDER_NR,
            this.MDL_DATE,
            this.MDL_KONTO});
            this.dgvMATERIALDOCLINE.DataSource = this.mATERIALDOCLINEBindingSource;
            this.dgvMATERIALDOCLINE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMATERIALDOCLINE.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMATERIALDOCLINE.Location = new System.Drawing.Point(0, 0);
            this.dgvMATERIALDOCLINE.Margin = new System.Windows.Forms.Padding(2);
            this.dgvMATERIALDOCLINE.Name = "dgvMATERIALDOCLINE";
            this.dgvMATERIALDOCLINE.RowTemplate.Height = 24;
            this.dgvMATERIALDOCLINE.Size = new System.Drawing.Size(1247, 386);
            this.dgvMATERIALDOCLINE.TabIndex = 0;
            this.dgvMATERIALDOCLINE.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
            this.dgvMATERIALDOCLINE.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMATERIALDOCLINE_CellFormatting);
            this.dgvMATERIALDOCLINE.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMATERIALDOCLINE_DataError);
            this.dgvMATERIALDOCLINE.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMATERIALDOCLINE_EditingControlShowing);
            this.dgvMATERIALDOCLINE.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgvMATERIALDOCLINE_RowPrePaint);
            this.dgvMATERIALDOCLINE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);
            this.dgvMATERIALDOCLINE.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMATERIALDOCLINE_MouseClick);
            // 
            // MDL_MAT_KEY
            // 
            this.MDL_MAT_KEY.DataPropertyName = "MDL_MAT_KEY";
            this.MDL_MAT_KEY.HeaderText = "MDL_MAT_KEY";
            this.MDL_MAT_KEY.Name = "MDL_MAT_KEY";
            // 
            // MAT_DESC
            // 
            this.MAT_DESC.DataPropertyName = "MAT_DESC";
            this.MAT_DESC.HeaderText = "MAT_DESC";
            this.MAT_DESC.Name = "MAT_DESC";
            this.MAT_DESC.ReadOnly = true;
            this.MAT_DESC.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MDL_QTY
            // 
            this.MDL_QTY.DataPropertyName = "MDL_QTY";
            windowsFormsDataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_QTY.DefaultCellStyle = windowsFormsDataGridViewCellStyle22;
            this.MDL_QTY.HeaderText = "MDL_QTY";
            this.MDL_QTY.Name = "MDL_QTY";
            // 
            // MDL_PRICE
            // 
            this.MDL_PRICE.DataPropertyName = "MDL_PRICE";
            windowsFormsDataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_PRICE.DefaultCellStyle = windowsFormsDataGridViewCellStyle23;
            this.MDL_PRICE.HeaderText = "MDL_PRICE";
            this.MDL_PRICE.Name = "MDL_PRICE";
            // 
            // MDL_DISC1
            // 
            this.MDL_DISC1.DataPropertyName = "MDL_DISC1";
            windowsFormsDataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_DISC1.DefaultCellStyle = windowsFormsDataGridViewCellStyle24;
            this.MDL_DISC1.HeaderText = "MDL_DISC1";
            this.MDL_DISC1.Name = "MDL_DISC1";
            // 
            // MDL_DISC2
            // 
            this.MDL_DISC2.DataPropertyName = "MDL_DISC2";
            windowsFormsDataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_DISC2.DefaultCellStyle = windowsFormsDataGridViewCellStyle25;
            this.MDL_DISC2.HeaderText = "MDL_DISC2";
            this.MDL_DISC2.Name = "MDL_DISC2";
            // 
            // MDL_DISC3
            // 
            this.MDL_DISC3.DataPropertyName = "MDL_DISC3";
            windowsFormsDataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_DISC3.DefaultCellStyle = windowsFormsDataGridViewCellStyle26;
            this.MDL_DISC3.HeaderText = "MDL_DISC3";
            this.MDL_DISC3.Name = "MDL_DISC3";
            // 
            // MDL_DISC4
            // 
            this.MDL_DISC4.DataPropertyName = "MDL_DISC4";
            windowsFormsDataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_DISC4.DefaultCellStyle = windowsFormsDataGridViewCellStyle27;
            this.MDL_DISC4.HeaderText = "MDL_DISC4";
            this.MDL_DISC4.Name = "MDL_DISC4";
            // 
            // MDL_IDX
            // 
            this.MDL_IDX.DataPropertyName = "MDL_IDX";
            windowsFormsDataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_IDX.DefaultCellStyle = windowsFormsDataGridViewCellStyle29;
            this.MDL_IDX.HeaderText = "MDL_IDX";
            this.MDL_IDX.Name = "MDL_IDX";
            this.MDL_IDX.ReadOnly = true;
            this.MDL_IDX.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MDL_ORDER_NR
            // 
            this.MDL_ORDER_NR.DataPropertyName = "MDL_ORDER_NR";
            this.MDL_ORDER_NR.HeaderText = "MDL_ORDER_NR";
            this.MDL_ORDER_NR.Name = "MDL_ORDER_NR";
            // 
            // MDL_PRICE_DISC
            // 
            this.MDL_PRICE_DISC.DataPropertyName = "MDL_PRICE_DISC";
            windowsFormsDataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_PRICE_DISC.DefaultCellStyle = windowsFormsDataGridViewCellStyle30;
            this.MDL_PRICE_DISC.HeaderText = "MDL_PRICE_DISC";
            this.MDL_PRICE_DISC.Name = "MDL_PRICE_DISC";
            this.MDL_PRICE_DISC.ReadOnly = true;
            this.MDL_PRICE_DISC.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MDL_VALUE
            // 
            this.MDL_VALUE.DataPropertyName = "MDL_VALUE";
            windowsFormsDataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_VALUE.DefaultCellStyle = windowsFormsDataGridViewCellStyle9;
            this.MDL_VALUE.HeaderText = "MDL_VALUE";
            this.MDL_VALUE.Name = "MDL_VALUE";
            this.MDL_VALUE.ReadOnly = true;
            this.MDL_VALUE.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MDL_MAT_O_UN
            // 
            this.MDL_MAT_O_UN.DataPropertyName = "MDL_MAT_O_UN";
            this.MDL_MAT_O_UN.HeaderText = "MDL_MAT_O_UN";
            this.MDL_MAT_O_UN.Name = "MDL_MAT_O_UN";
            this.MDL_MAT_O_UN.ReadOnly = true;
            this.MDL_MAT_O_UN.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MDL_DATE
            // 
            this.MDL_DATE.DataPropertyName = "MDL_DATE";
            this.MDL_DATE.HeaderText = "MDL_DATE";
            this.MDL_DATE.Name = "MDL_DATE";
            this.MDL_DATE.ReadOnly = true;
            this.MDL_DATE.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MDL_KONTO
            // 
            this.MDL_KONTO.DataPropertyName = "MDL_KONTO";
            this.MDL_KONTO.HeaderText = "MDL_KONTO";
            this.MDL_KONTO.Name = "MDL_KONTO";
            this.MDL_KONTO.ReadOnly = true;
            this.MDL_KONTO.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MAT_KEY2
            // 
            this.MAT_KEY2.DataPropertyName = "MAT_KEY2";
            this.MAT_KEY2.HeaderText = "MAT_KEY2";
            this.MAT_KEY2.Name = "MAT_KEY2";
            this.MAT_KEY2.ReadOnly = true;
            this.MAT_KEY2.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MST_QTY
            // 
            this.MST_QTY.DataPropertyName = "MST_QTY";
            windowsFormsDataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MST_QTY.DefaultCellStyle = windowsFormsDataGridViewCellStyle31;
            this.MST_QTY.HeaderText = "MST_QTY";
            this.MST_QTY.Name = "MST_QTY";
            this.MST_QTY.ReadOnly = true;
            this.MST_QTY.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // mATERIALDOCLINEBindingNavigator
            // 
            this.mATERIALDOCLINEBindingNavigator.AddNewItem = null;
            this.mATERIALDOCLINEBindingNavigator.BindingSource = this.mATERIALDOCLINEBindingSource;
            this.mATERIALDOCLINEBindingNavigator.CountItem = null;
            this.mATERIALDOCLINEBindingNavigator.DeleteItem = null;
            this.mATERIALDOCLINEBindingNavigator.Dock = System.Windows.Forms.DockStyle.None;
            this.mATERIALDOCLINEBindingNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mATERIALDOCLINEBindingNavigator.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mATERIALDOCLINEBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveLine,
            this.btnDeleteLine});
            this.mATERIALDOCLINEBindingNavigator.Location = new System.Drawing.Point(0, 425);
            this.mATERIALDOCLINEBindingNavigator.MoveFirstItem = null;
            this.mATERIALDOCLINEBindingNavigator.MoveLastItem = null;
            this.mATERIALDOCLINEBindingNavigator.MoveNextItem = null;
            this.mATERIALDOCLINEBindingNavigator.MovePreviousItem = null;
            this.mATERIALDOCLINEBindingNavigator.Name = "mATERIALDOCLINEBindingNavigator";
            this.mATERIALDOCLINEBindingNavigator.PositionItem = null;
            this.mATERIALDOCLINEBindingNavigator.Size = new System.Drawing.Size(49, 24);
            this.mATERIALDOCLINEBindingNavigator.TabIndex = 2;
            this.mATERIALDOCLINEBindingNavigator.Text = "bindingNavigator1";
            // 
            // btnSaveLine
            // 
            this.btnSaveLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveLine.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveLine.Image")));
            this.btnSaveLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveLine.Name = "btnSaveLine";
            this.btnSaveLine.Size = new System.Drawing.Size(23, 21);
            this.btnSaveLine.Text = "[Save]";
            this.btnSaveLine.Click += new System.EventHandler(this.btnSaveLine_Click);
            // 
            // btnDeleteLine
            // 
            this.btnDeleteLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteLine.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteLine.Image")));
            this.btnDeleteLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteLine.Name = "btnDeleteLine";
            this.btnDeleteLine.RightToLeftAutoMirrorImage = true;
            this.btnDeleteLine.Size = new System.Drawing.Size(23, 21);
            this.btnDeleteLine.Text = "[Delete]";
            this.btnDeleteLine.Click += new System.EventHandler(this.btnDeleteLine_Click);
            // 
            // report1
            // 
            this.report1.ReportResourceString = resources.GetString("report1.ReportResourceString");
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "MD_ID";
            this.dataGridViewTextBoxColumn3.HeaderText = "MD_ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "MD_DATE";
            windowsFormsDataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = windowsFormsDataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn7.HeaderText = "MD_DATE";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "MD_TEXT";
            this.dataGridViewTextBoxColumn8.HeaderText = "MD_TEXT";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "MAT_DESC";
            windowsFormsDataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = windowsFormsDataGridViewCellStyle32;
            this.dataGridViewTextBoxColumn10.HeaderText = "MAT_DESC";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "MDL_QTY";
            windowsFormsDataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = windowsFormsDataGridViewCellStyle33;
            this.dataGridViewTextBoxColumn11.HeaderText = "MDL_QTY";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Visible = false;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "MDL_PRICE";
            windowsFormsDataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = windowsFormsDataGridViewCellStyle34;
            this.dataGridViewTextBoxColumn12.HeaderText = "MDL_PRICE";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.DataPropertyName = "MDL_DATE";
            windowsFormsDataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn24.DefaultCellStyle = windowsFormsDataGridViewCellStyle35;
            this.dataGridViewTextBoxColumn24.HeaderText = "MDL_DATE";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.ReadOnly = true;
            // 
            // mATERIALDOCTableAdapter
            // 
            this.mATERIALDOCTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.MATERIALDOCLINETableAdapter = this.mATERIALDOCLINETableAdapter;
            this.tableAdapterManager.MATERIALDOCTableAdapter = this.mATERIALDOCTableAdapter;
            this.tableAdapterManager.MATORDERDETTableAdapter = null;
            this.tableAdapterManager.MATORDERTableAdapter = null;
            this.tableAdapterManager.MATSTOCKTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = MelbeMex.dsMaterialsTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // mATERIALDOCLINETableAdapter
            // 
            this.mATERIALDOCLINETableAdapter.ClearBeforeFill = true;
            // 
            // FormDebiting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1263, 503);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(1278, 324);
            this.Name = "FormDebiting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Razknjižba";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDebiting_FormClosing);
            this.Load += new System.EventHandler(this.FormDebiting_Load);
            this.Shown += new System.EventHandler(this.FormDebiting_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDebiting_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorMatOrder)).EndInit();
            this.bindingNavigatorMatOrder.ResumeLayout(false);
            this.bindingNavigatorMatOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCBindingNavigator)).EndInit();
            this.mATERIALDOCBindingNavigator.ResumeLayout(false);
            this.mATERIALDOCBindingNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMaterials)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMatWorkOrder.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATERIALDOC2)).EndInit();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.tabControl4.ResumeLayout(false);
            this.tabPageMatDelNalogaVPripravi.ResumeLayout(false);
            this.tabPageMatDelNalogaVPripravi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorMatDoc)).EndInit();
            this.bindingNavigatorMatDoc.ResumeLayout(false);
            this.bindingNavigatorMatDoc.PerformLayout();
            this.panel9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATERIALDOCLINE2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCLINEBindingSource)).EndInit();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorMatDocLine)).EndInit();
            this.bindingNavigatorMatDocLine.ResumeLayout(false);
            this.bindingNavigatorMatDocLine.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabPageSelect.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATERIALDOC)).EndInit();
            this.tabControlFirst.ResumeLayout(false);
            this.tabPageAll.ResumeLayout(false);
            this.tabPageAll.PerformLayout();
            this.tabPageData.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMATERIALDOCLINE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCLINEBindingNavigator)).EndInit();
            this.mATERIALDOCLINEBindingNavigator.ResumeLayout(false);
            this.mATERIALDOCLINEBindingNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.report1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
