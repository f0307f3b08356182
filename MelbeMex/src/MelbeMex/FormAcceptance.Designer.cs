namespace MelbeMex
{
    public partial class FormAcceptance
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAcceptance));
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.mATERIALDOCBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.mATERIALDOCBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsMaterials = new dsMaterials();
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
            this.btnPrintAcceptance = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSelect = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.textMD_TEXTSearch = new System.Windows.Forms.TextBox();
            this.textMD_KEY = new System.Windows.Forms.TextBox();
            this.dgvMATERIALDOC = new System.Windows.Forms.DataGridView();
            this.MD_KEY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_TYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_TEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_SUPP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SUPP_NAME1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_DELIVERY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_DEL_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_STATUS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_DOFA_NR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_DOFA_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MD_COSTS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlFirst = new System.Windows.Forms.TabControl();
            this.tabPageAll = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPagePrepare = new System.Windows.Forms.TabPage();
            this.tabPageExecute = new System.Windows.Forms.TabPage();
            this.tabPageLikvidirano = new System.Windows.Forms.TabPage();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblTotalDesc = new System.Windows.Forms.Label();
            this.textMD_DATE = new MelbeMex.TextBoxDate();
            this.textMD_DEL_DATE = new MelbeMex.TextBoxDate();
            this.textMD_DOFA_DATE = new MelbeMex.TextBoxDate();
            this.lblCompanyCurrency = new System.Windows.Forms.Label();
            this.lblMD_DATE = new System.Windows.Forms.Label();
            this.btnLikvFak = new System.Windows.Forms.Button();
            this.textMD_COSTS = new MelbeMex.DecimalTextBox();
            this.lblMD_COSTS = new System.Windows.Forms.Label();
            this.lblMD_DOFA_DATE = new System.Windows.Forms.Label();
            this.textMD_DOFA_NR = new System.Windows.Forms.TextBox();
            this.lblMD_DOFA_NR = new System.Windows.Forms.Label();
            this.lblMD_DEL_DATE = new System.Windows.Forms.Label();
            this.textMD_DELIVERY = new System.Windows.Forms.TextBox();
            this.lblMD_DELIVERY = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblSuppName = new System.Windows.Forms.Label();
            this.btnExecute = new System.Windows.Forms.Button();
            this.lblMD_SUPP = new System.Windows.Forms.Label();
            this.lblMD_KEYValue = new System.Windows.Forms.Label();
            this.lblMD_KEY = new System.Windows.Forms.Label();
            this.textMD_SUPP = new MelbeMex.TextBoxButton();
            this.textMD_TEXT = new System.Windows.Forms.TextBox();
            this.lblMO_TEXT = new System.Windows.Forms.Label();
            this.textMD_KEYValue = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvMATERIALDOCLINE = new MelbeMex.VellavikGridView();
            this.MDL_MAT_SUPP_NR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_MAT_KEY = new MelbeMex.VellavikDataGridViewTextBoxKeyColumn();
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
            this.MDL_DATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_KONTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MAT_DESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MDL_MAT_O_UN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MAT_KEY2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATERIALDOCLINEBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mATERIALDOCLINEBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnSaveLine = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteLine = new System.Windows.Forms.ToolStripButton();
            this.lbl = new System.Windows.Forms.Label();
            this.report1 = new FastReport.Report();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.mATERIALDOCTableAdapter = new MelbeMex.dsMaterialsTableAdapters.MATERIALDOCTableAdapter();
            this.tableAdapterManager = new MelbeMex.dsMaterialsTableAdapters.TableAdapterManager();
            this.mATERIALDOCLINETableAdapter = new MelbeMex.dsMaterialsTableAdapters.MATERIALDOCLINETableAdapter();
            this.btnImport = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCBindingNavigator)).BeginInit();
            this.mATERIALDOCBindingNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMaterials)).BeginInit();
            this.tabControl1.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCLINEBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCLINEBindingNavigator)).BeginInit();
            this.mATERIALDOCLINEBindingNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.report1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mATERIALDOCBindingNavigator);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 404);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1069, 24);
            this.panel1.TabIndex = 0;
            // 
            // mATERIALDOCBindingNavigator
            // 
            this.mATERIALDOCBindingNavigator.AddNewItem = null;
            this.mATERIALDOCBindingNavigator.BindingSource = this.mATERIALDOCBindingSource;
            this.mATERIALDOCBindingNavigator.CountItem = this.CountItem;
            this.mATERIALDOCBindingNavigator.DeleteItem = null;
            this.mATERIALDOCBindingNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.btnPrintAcceptance});
            this.mATERIALDOCBindingNavigator.Location = new System.Drawing.Point(0, 0);
            this.mATERIALDOCBindingNavigator.MoveFirstItem = null;
            this.mATERIALDOCBindingNavigator.MoveLastItem = null;
            this.mATERIALDOCBindingNavigator.MoveNextItem = null;
            this.mATERIALDOCBindingNavigator.MovePreviousItem = null;
            this.mATERIALDOCBindingNavigator.Name = "mATERIALDOCBindingNavigator";
            this.mATERIALDOCBindingNavigator.PositionItem = this.PositionItem;
            this.mATERIALDOCBindingNavigator.Size = new System.Drawing.Size(1069, 24);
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
            // btnPrintAcceptance
            // 
            this.btnPrintAcceptance.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrintAcceptance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPrintAcceptance.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintAcceptance.Image")));
            this.btnPrintAcceptance.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrintAcceptance.Name = "btnPrintAcceptance";
            this.btnPrintAcceptance.Size = new System.Drawing.Size(95, 21);
            this.btnPrintAcceptance.Text = "Izpis prevzemov";
            this.btnPrintAcceptance.Click += new System.EventHandler(this.btnPrintAcceptance_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageSelect);
            this.tabControl1.Controls.Add(this.tabPageData);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1069, 404);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageSelect
            // 
            this.tabPageSelect.Controls.Add(this.tabControl2);
            this.tabPageSelect.Controls.Add(this.panel4);
            this.tabPageSelect.Controls.Add(this.tabControlFirst);
            this.tabPageSelect.Location = new System.Drawing.Point(4, 22);
            this.tabPageSelect.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPageSelect.Name = "tabPageSelect";
            this.tabPageSelect.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPageSelect.Size = new System.Drawing.Size(1061, 378);
            this.tabPageSelect.TabIndex = 0;
            this.tabPageSelect.Text = "Izbor";
            this.tabPageSelect.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl2.Location = new System.Drawing.Point(2, 332);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.ShowToolTips = true;
            this.tabControl2.Size = new System.Drawing.Size(1057, 22);
            this.tabControl2.TabIndex = 11;
            this.tabControl2.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl2_Selected);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.progressBar1);
            this.panel4.Controls.Add(this.textMD_TEXTSearch);
            this.panel4.Controls.Add(this.textMD_KEY);
            this.panel4.Controls.Add(this.dgvMATERIALDOC);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(2, 2);
            this.panel4.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1057, 352);
            this.panel4.TabIndex = 10;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(0, 23);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1057, 5);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 94;
            // 
            // textMD_TEXTSearch
            // 
            this.textMD_TEXTSearch.Location = new System.Drawing.Point(376, 3);
            this.textMD_TEXTSearch.Name = "textMD_TEXTSearch";
            this.textMD_TEXTSearch.Size = new System.Drawing.Size(162, 20);
            this.textMD_TEXTSearch.TabIndex = 4;
            this.textMD_TEXTSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textMD_TEXTSearch_KeyUp);
            // 
            // textMD_KEY
            // 
            this.textMD_KEY.Location = new System.Drawing.Point(0, 3);
            this.textMD_KEY.Name = "textMD_KEY";
            this.textMD_KEY.Size = new System.Drawing.Size(162, 20);
            this.textMD_KEY.TabIndex = 0;
            this.textMD_KEY.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textMD_KEY_KeyUp);
            // 
            // dgvMATERIALDOC
            // 
            this.dgvMATERIALDOC.AllowUserToAddRows = false;
            this.dgvMATERIALDOC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMATERIALDOC.AutoGenerateColumns = false;
            this.dgvMATERIALDOC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATERIALDOC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MD_TYPE,
            this.MD_KEY,
            this.MD_DATE,
            this.MD_SUPP,
            this.SUPP_NAME1,
            this.MD_TEXT,
            this.MD_DELIVERY,
            this.MD_DEL_DATE,
            this.MD_DOFA_NR,
            this.MD_DOFA_DATE,
            this.MD_COSTS,
            this.MD_STATUS});
            this.dgvMATERIALDOC.DataSource = this.mATERIALDOCBindingSource;
            this.dgvMATERIALDOC.Location = new System.Drawing.Point(0, 28);
            this.dgvMATERIALDOC.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.dgvMATERIALDOC.Name = "dgvMATERIALDOC";
            this.dgvMATERIALDOC.ReadOnly = true;
            this.dgvMATERIALDOC.RowTemplate.Height = 24;
            this.dgvMATERIALDOC.Size = new System.Drawing.Size(1057, 301);
            this.dgvMATERIALDOC.TabIndex = 1;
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MD_DATE.DefaultCellStyle = dataGridViewCellStyle1;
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
            // MD_SUPP
            // 
            this.MD_SUPP.DataPropertyName = "MD_SUPP";
            this.MD_SUPP.HeaderText = "MD_SUPP";
            this.MD_SUPP.Name = "MD_SUPP";
            this.MD_SUPP.ReadOnly = true;
            // 
            // SUPP_NAME1
            // 
            this.SUPP_NAME1.DataPropertyName = "SUPP_NAME1";
            this.SUPP_NAME1.HeaderText = "SUPP_NAME1";
            this.SUPP_NAME1.Name = "SUPP_NAME1";
            this.SUPP_NAME1.ReadOnly = true;
            // 
            // MD_DELIVERY
            // 
            this.MD_DELIVERY.DataPropertyName = "MD_DELIVERY";
            this.MD_DELIVERY.HeaderText = "MD_DELIVERY";
            this.MD_DELIVERY.Name = "MD_DELIVERY";
            this.MD_DELIVERY.ReadOnly = true;
            // 
            // MD_DEL_DATE
            // 
            this.MD_DEL_DATE.DataPropertyName = "MD_DEL_DATE";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MD_DEL_DATE.DefaultCellStyle = dataGridViewCellStyle2;
            this.MD_DEL_DATE.HeaderText = "MD_DEL_DATE";
            this.MD_DEL_DATE.Name = "MD_DEL_DATE";
            this.MD_DEL_DATE.ReadOnly = true;
            // 
            // MD_STATUS
            // 
            this.MD_STATUS.DataPropertyName = "MD_STATUS";
            this.MD_STATUS.HeaderText = "MD_STATUS";
            this.MD_STATUS.Name = "MD_STATUS";
            this.MD_STATUS.ReadOnly = true;
            // 
            // MD_DOFA_NR
            // 
            this.MD_DOFA_NR.DataPropertyName = "MD_DOFA_NR";
            this.MD_DOFA_NR.HeaderText = "MD_DOFA_NR ";
            this.MD_DOFA_NR.Name = "MD_DOFA_NR";
            this.MD_DOFA_NR.ReadOnly = true;
            // 
            // MD_DOFA_DATE
            // 
            this.MD_DOFA_DATE.DataPropertyName = "MD_DOFA_DATE";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MD_DOFA_DATE.DefaultCellStyle = dataGridViewCellStyle3;
            this.MD_DOFA_DATE.HeaderText = "MD_DOFA_DATE";
            this.MD_DOFA_DATE.Name = "MD_DOFA_DATE";
            this.MD_DOFA_DATE.ReadOnly = true;
            // 
            // MD_COSTS
            // 
            this.MD_COSTS.DataPropertyName = "MD_COSTS";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MD_COSTS.DefaultCellStyle = dataGridViewCellStyle4;
            this.MD_COSTS.HeaderText = "MD_COSTS";
            this.MD_COSTS.Name = "MD_COSTS";
            this.MD_COSTS.ReadOnly = true;
            // 
            // tabControlFirst
            // 
            this.tabControlFirst.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlFirst.Controls.Add(this.tabPageAll);
            this.tabControlFirst.Controls.Add(this.tabPagePrepare);
            this.tabControlFirst.Controls.Add(this.tabPageExecute);
            this.tabControlFirst.Controls.Add(this.tabPageLikvidirano);
            this.tabControlFirst.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlFirst.Location = new System.Drawing.Point(2, 354);
            this.tabControlFirst.Name = "tabControlFirst";
            this.tabControlFirst.SelectedIndex = 0;
            this.tabControlFirst.ShowToolTips = true;
            this.tabControlFirst.Size = new System.Drawing.Size(1057, 22);
            this.tabControlFirst.TabIndex = 9;
            this.tabControlFirst.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlFirst_Selected);
            // 
            // tabPageAll
            // 
            this.tabPageAll.Controls.Add(this.label4);
            this.tabPageAll.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll.Name = "tabPageAll";
            this.tabPageAll.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tabPageAll.Size = new System.Drawing.Size(1049, 0);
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
            this.tabPagePrepare.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPagePrepare.Name = "tabPagePrepare";
            this.tabPagePrepare.Size = new System.Drawing.Size(1049, 0);
            this.tabPagePrepare.TabIndex = 1;
            this.tabPagePrepare.Text = "V pripravi";
            this.tabPagePrepare.UseVisualStyleBackColor = true;
            // 
            // tabPageExecute
            // 
            this.tabPageExecute.Location = new System.Drawing.Point(4, 4);
            this.tabPageExecute.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPageExecute.Name = "tabPageExecute";
            this.tabPageExecute.Size = new System.Drawing.Size(1049, 0);
            this.tabPageExecute.TabIndex = 2;
            this.tabPageExecute.Text = "Izvršeno";
            this.tabPageExecute.UseVisualStyleBackColor = true;
            // 
            // tabPageLikvidirano
            // 
            this.tabPageLikvidirano.Location = new System.Drawing.Point(4, 4);
            this.tabPageLikvidirano.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPageLikvidirano.Name = "tabPageLikvidirano";
            this.tabPageLikvidirano.Size = new System.Drawing.Size(1049, 0);
            this.tabPageLikvidirano.TabIndex = 3;
            this.tabPageLikvidirano.Text = "Likvidirano";
            this.tabPageLikvidirano.UseVisualStyleBackColor = true;
            // 
            // tabPageData
            // 
            this.tabPageData.AutoScroll = true;
            this.tabPageData.Controls.Add(this.tableLayoutPanel1);
            this.tabPageData.Location = new System.Drawing.Point(4, 22);
            this.tabPageData.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPageData.Size = new System.Drawing.Size(1061, 378);
            this.tabPageData.TabIndex = 1;
            this.tabPageData.Text = "Podatki";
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
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 156F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1057, 374);
            this.tableLayoutPanel1.TabIndex = 91;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnImport);
            this.panel2.Controls.Add(this.lblTotal);
            this.panel2.Controls.Add(this.lblTotalDesc);
            this.panel2.Controls.Add(this.textMD_DATE);
            this.panel2.Controls.Add(this.textMD_DEL_DATE);
            this.panel2.Controls.Add(this.textMD_DOFA_DATE);
            this.panel2.Controls.Add(this.lblCompanyCurrency);
            this.panel2.Controls.Add(this.lblMD_DATE);
            this.panel2.Controls.Add(this.btnLikvFak);
            this.panel2.Controls.Add(this.textMD_COSTS);
            this.panel2.Controls.Add(this.lblMD_COSTS);
            this.panel2.Controls.Add(this.lblMD_DOFA_DATE);
            this.panel2.Controls.Add(this.textMD_DOFA_NR);
            this.panel2.Controls.Add(this.lblMD_DOFA_NR);
            this.panel2.Controls.Add(this.lblMD_DEL_DATE);
            this.panel2.Controls.Add(this.textMD_DELIVERY);
            this.panel2.Controls.Add(this.lblMD_DELIVERY);
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.lblSuppName);
            this.panel2.Controls.Add(this.btnExecute);
            this.panel2.Controls.Add(this.lblMD_SUPP);
            this.panel2.Controls.Add(this.lblMD_KEYValue);
            this.panel2.Controls.Add(this.lblMD_KEY);
            this.panel2.Controls.Add(this.textMD_SUPP);
            this.panel2.Controls.Add(this.textMD_TEXT);
            this.panel2.Controls.Add(this.lblMO_TEXT);
            this.panel2.Controls.Add(this.textMD_KEYValue);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 2);
            this.panel2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1053, 152);
            this.panel2.TabIndex = 0;
            this.panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseClick);
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(834, 36);
            this.lblTotal.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(12, 13);
            this.lblTotal.TabIndex = 106;
            this.lblTotal.Text = "x";
            // 
            // lblTotalDesc
            // 
            this.lblTotalDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalDesc.AutoSize = true;
            this.lblTotalDesc.Location = new System.Drawing.Point(727, 36);
            this.lblTotalDesc.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.lblTotalDesc.Name = "lblTotalDesc";
            this.lblTotalDesc.Size = new System.Drawing.Size(101, 13);
            this.lblTotalDesc.TabIndex = 105;
            this.lblTotalDesc.Text = "Vrednost prevzema:";
            // 
            // textMD_DATE
            // 
            this.textMD_DATE.Location = new System.Drawing.Point(104, 103);
            this.textMD_DATE.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_DATE.MaxLength = 10;
            this.textMD_DATE.MinimumSize = new System.Drawing.Size(76, 22);
            this.textMD_DATE.Name = "textMD_DATE";
            this.textMD_DATE.Size = new System.Drawing.Size(109, 20);
            this.textMD_DATE.TabIndex = 3;
            this.textMD_DATE.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textMD_DATE_MouseDoubleClick);
            this.textMD_DATE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textMD_DATE_MouseDown);
            // 
            // textMD_DEL_DATE
            // 
            this.textMD_DEL_DATE.Location = new System.Drawing.Point(104, 80);
            this.textMD_DEL_DATE.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_DEL_DATE.MaxLength = 10;
            this.textMD_DEL_DATE.MinimumSize = new System.Drawing.Size(76, 22);
            this.textMD_DEL_DATE.Name = "textMD_DEL_DATE";
            this.textMD_DEL_DATE.Size = new System.Drawing.Size(109, 20);
            this.textMD_DEL_DATE.TabIndex = 2;
            this.textMD_DEL_DATE.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textMD_DEL_DATE_MouseDoubleClick);
            this.textMD_DEL_DATE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textMD_DEL_DATE_MouseDown);
            // 
            // textMD_DOFA_DATE
            // 
            this.textMD_DOFA_DATE.Location = new System.Drawing.Point(528, 80);
            this.textMD_DOFA_DATE.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_DOFA_DATE.MaxLength = 10;
            this.textMD_DOFA_DATE.MinimumSize = new System.Drawing.Size(66, 22);
            this.textMD_DOFA_DATE.Name = "textMD_DOFA_DATE";
            this.textMD_DOFA_DATE.Size = new System.Drawing.Size(109, 20);
            this.textMD_DOFA_DATE.TabIndex = 6;
            this.textMD_DOFA_DATE.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textMD_DOFA_DATE_MouseDoubleClick);
            this.textMD_DOFA_DATE.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textMD_DOFA_DATE_MouseDown);
            // 
            // lblCompanyCurrency
            // 
            this.lblCompanyCurrency.AutoSize = true;
            this.lblCompanyCurrency.Location = new System.Drawing.Point(640, 106);
            this.lblCompanyCurrency.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCompanyCurrency.Name = "lblCompanyCurrency";
            this.lblCompanyCurrency.Size = new System.Drawing.Size(22, 13);
            this.lblCompanyCurrency.TabIndex = 104;
            this.lblCompanyCurrency.Text = "xxx";
            // 
            // lblMD_DATE
            // 
            this.lblMD_DATE.AutoSize = true;
            this.lblMD_DATE.Location = new System.Drawing.Point(2, 106);
            this.lblMD_DATE.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_DATE.Name = "lblMD_DATE";
            this.lblMD_DATE.Size = new System.Drawing.Size(90, 13);
            this.lblMD_DATE.TabIndex = 101;
            this.lblMD_DATE.Text = "Datum prevzema:";
            // 
            // btnLikvFak
            // 
            this.btnLikvFak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLikvFak.Location = new System.Drawing.Point(921, 4);
            this.btnLikvFak.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnLikvFak.Name = "btnLikvFak";
            this.btnLikvFak.Size = new System.Drawing.Size(124, 24);
            this.btnLikvFak.TabIndex = 10;
            this.btnLikvFak.Text = "Likvidiraj fakturo";
            this.btnLikvFak.UseVisualStyleBackColor = true;
            this.btnLikvFak.Click += new System.EventHandler(this.btnLikvFak_Click);
            // 
            // textMD_COSTS
            // 
            this.textMD_COSTS.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_COSTS", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "N2"));
            this.textMD_COSTS.Location = new System.Drawing.Point(528, 103);
            this.textMD_COSTS.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_COSTS.Multiline = true;
            this.textMD_COSTS.Name = "textMD_COSTS";
            this.textMD_COSTS.Size = new System.Drawing.Size(109, 20);
            this.textMD_COSTS.TabIndex = 7;
            this.textMD_COSTS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textMD_COSTS.TextChanged += new System.EventHandler(this.textMD_COSTS_TextChanged);
            this.textMD_COSTS.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textMD_COSTS_MouseDoubleClick);
            // 
            // lblMD_COSTS
            // 
            this.lblMD_COSTS.AutoSize = true;
            this.lblMD_COSTS.Location = new System.Drawing.Point(393, 106);
            this.lblMD_COSTS.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_COSTS.Name = "lblMD_COSTS";
            this.lblMD_COSTS.Size = new System.Drawing.Size(78, 13);
            this.lblMD_COSTS.TabIndex = 91;
            this.lblMD_COSTS.Text = "Odvisni stroški:";
            // 
            // lblMD_DOFA_DATE
            // 
            this.lblMD_DOFA_DATE.AutoSize = true;
            this.lblMD_DOFA_DATE.Location = new System.Drawing.Point(393, 82);
            this.lblMD_DOFA_DATE.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_DOFA_DATE.Name = "lblMD_DOFA_DATE";
            this.lblMD_DOFA_DATE.Size = new System.Drawing.Size(124, 13);
            this.lblMD_DOFA_DATE.TabIndex = 89;
            this.lblMD_DOFA_DATE.Text = "Datum prejetega računa:";
            // 
            // textMD_DOFA_NR
            // 
            this.textMD_DOFA_NR.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_DOFA_NR", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textMD_DOFA_NR.Location = new System.Drawing.Point(528, 56);
            this.textMD_DOFA_NR.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_DOFA_NR.Name = "textMD_DOFA_NR";
            this.textMD_DOFA_NR.Size = new System.Drawing.Size(109, 20);
            this.textMD_DOFA_NR.TabIndex = 5;
            this.textMD_DOFA_NR.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textMD_DOFA_NR_MouseDoubleClick);
            // 
            // lblMD_DOFA_NR
            // 
            this.lblMD_DOFA_NR.AutoSize = true;
            this.lblMD_DOFA_NR.Location = new System.Drawing.Point(393, 58);
            this.lblMD_DOFA_NR.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_DOFA_NR.Name = "lblMD_DOFA_NR";
            this.lblMD_DOFA_NR.Size = new System.Drawing.Size(69, 13);
            this.lblMD_DOFA_NR.TabIndex = 87;
            this.lblMD_DOFA_NR.Text = "Prejeti račun:";
            // 
            // lblMD_DEL_DATE
            // 
            this.lblMD_DEL_DATE.AutoSize = true;
            this.lblMD_DEL_DATE.Location = new System.Drawing.Point(2, 82);
            this.lblMD_DEL_DATE.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_DEL_DATE.Name = "lblMD_DEL_DATE";
            this.lblMD_DEL_DATE.Size = new System.Drawing.Size(94, 13);
            this.lblMD_DEL_DATE.TabIndex = 85;
            this.lblMD_DEL_DATE.Text = "Datum dobavnice:";
            // 
            // textMD_DELIVERY
            // 
            this.textMD_DELIVERY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_DELIVERY", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textMD_DELIVERY.Location = new System.Drawing.Point(104, 56);
            this.textMD_DELIVERY.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_DELIVERY.Name = "textMD_DELIVERY";
            this.textMD_DELIVERY.Size = new System.Drawing.Size(109, 20);
            this.textMD_DELIVERY.TabIndex = 1;
            this.textMD_DELIVERY.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textMD_DELIVERY_MouseDoubleClick);
            this.textMD_DELIVERY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textMD_DELIVERY_KeyDown);
            // 
            // lblMD_DELIVERY
            // 
            this.lblMD_DELIVERY.AutoSize = true;
            this.lblMD_DELIVERY.Location = new System.Drawing.Point(2, 58);
            this.lblMD_DELIVERY.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_DELIVERY.Name = "lblMD_DELIVERY";
            this.lblMD_DELIVERY.Size = new System.Drawing.Size(76, 13);
            this.lblMD_DELIVERY.TabIndex = 83;
            this.lblMD_DELIVERY.Text = "Št. dobavnice:";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(727, 4);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(105, 24);
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "Izpis prevzemnice";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // lblSuppName
            // 
            this.lblSuppName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "SUPP_NAME1", true));
            this.lblSuppName.Location = new System.Drawing.Point(217, 32);
            this.lblSuppName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSuppName.Name = "lblSuppName";
            this.lblSuppName.Size = new System.Drawing.Size(176, 18);
            this.lblSuppName.TabIndex = 81;
            this.lblSuppName.Text = "xxx";
            this.lblSuppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Location = new System.Drawing.Point(836, 4);
            this.btnExecute.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(82, 24);
            this.btnExecute.TabIndex = 9;
            this.btnExecute.Text = "Prevzemi";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // lblMD_SUPP
            // 
            this.lblMD_SUPP.AutoSize = true;
            this.lblMD_SUPP.Location = new System.Drawing.Point(2, 35);
            this.lblMD_SUPP.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_SUPP.Name = "lblMD_SUPP";
            this.lblMD_SUPP.Size = new System.Drawing.Size(57, 13);
            this.lblMD_SUPP.TabIndex = 1;
            this.lblMD_SUPP.Text = "Dobavitelj:";
            // 
            // lblMD_KEYValue
            // 
            this.lblMD_KEYValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_KEY", true));
            this.lblMD_KEYValue.Location = new System.Drawing.Point(104, 7);
            this.lblMD_KEYValue.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.lblMD_KEYValue.Name = "lblMD_KEYValue";
            this.lblMD_KEYValue.Size = new System.Drawing.Size(109, 18);
            this.lblMD_KEYValue.TabIndex = 0;
            this.lblMD_KEYValue.Text = "xxxx";
            this.lblMD_KEYValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMD_KEYValue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblMD_KEYValue_MouseDoubleClick);
            // 
            // lblMD_KEY
            // 
            this.lblMD_KEY.Location = new System.Drawing.Point(2, 7);
            this.lblMD_KEY.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMD_KEY.Name = "lblMD_KEY";
            this.lblMD_KEY.Size = new System.Drawing.Size(98, 18);
            this.lblMD_KEY.TabIndex = 80;
            this.lblMD_KEY.Text = "Št. prevzemnice:";
            this.lblMD_KEY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textMD_SUPP
            // 
            this.textMD_SUPP.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textMD_SUPP.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this.textMD_SUPP.Button.Location = new System.Drawing.Point(91, 0);
            this.textMD_SUPP.Button.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_SUPP.Button.Name = "btn";
            this.textMD_SUPP.Button.Size = new System.Drawing.Size(14, 16);
            this.textMD_SUPP.Button.TabIndex = 0;
            this.textMD_SUPP.Button.TabStop = false;
            this.textMD_SUPP.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textMD_SUPP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_SUPP", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textMD_SUPP.Location = new System.Drawing.Point(104, 32);
            this.textMD_SUPP.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_SUPP.Name = "textMD_SUPP";
            this.textMD_SUPP.RightMargin = 20;
            this.textMD_SUPP.Size = new System.Drawing.Size(109, 20);
            this.textMD_SUPP.TabIndex = 0;
            // 
            // textMD_TEXT
            // 
            this.textMD_TEXT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_TEXT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textMD_TEXT.Location = new System.Drawing.Point(104, 127);
            this.textMD_TEXT.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.textMD_TEXT.Name = "textMD_TEXT";
            this.textMD_TEXT.Size = new System.Drawing.Size(533, 20);
            this.textMD_TEXT.TabIndex = 4;
            this.textMD_TEXT.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textMD_TEXT_MouseDoubleClick);
            // 
            // lblMO_TEXT
            // 
            this.lblMO_TEXT.AutoSize = true;
            this.lblMO_TEXT.Location = new System.Drawing.Point(2, 129);
            this.lblMO_TEXT.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMO_TEXT.Name = "lblMO_TEXT";
            this.lblMO_TEXT.Size = new System.Drawing.Size(37, 13);
            this.lblMO_TEXT.TabIndex = 5;
            this.lblMO_TEXT.Text = "Tekst:";
            // 
            // textMD_KEYValue
            // 
            this.textMD_KEYValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.mATERIALDOCBindingSource, "MD_KEY", true));
            this.textMD_KEYValue.Location = new System.Drawing.Point(104, 7);
            this.textMD_KEYValue.Name = "textMD_KEYValue";
            this.textMD_KEYValue.Size = new System.Drawing.Size(109, 20);
            this.textMD_KEYValue.TabIndex = 107;
            this.textMD_KEYValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textMD_KEYValue_KeyDown);
            this.textMD_KEYValue.Leave += new System.EventHandler(this.textMD_KEYValue_Leave);
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.dgvMATERIALDOCLINE);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(2, 158);
            this.panel3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1053, 190);
            this.panel3.TabIndex = 1;
            // 
            // dgvMATERIALDOCLINE
            // 
            this.dgvMATERIALDOCLINE.AllowUserToDeleteRows = false;
            this.dgvMATERIALDOCLINE.AutoGenerateColumns = false;
            this.dgvMATERIALDOCLINE.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMATERIALDOCLINE.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MDL_IDX,
            this.MDL_MAT_SUPP_NR,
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
            this.MDL_ORDER_NR,
            this.MDL_DATE,
            this.MDL_KONTO});
            this.dgvMATERIALDOCLINE.DataSource = this.mATERIALDOCLINEBindingSource;
            this.dgvMATERIALDOCLINE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMATERIALDOCLINE.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMATERIALDOCLINE.Location = new System.Drawing.Point(0, 0);
            this.dgvMATERIALDOCLINE.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.dgvMATERIALDOCLINE.Name = "dgvMATERIALDOCLINE";
            this.dgvMATERIALDOCLINE.RowTemplate.Height = 24;
            this.dgvMATERIALDOCLINE.Size = new System.Drawing.Size(1053, 190);
            this.dgvMATERIALDOCLINE.TabIndex = 0;
            this.dgvMATERIALDOCLINE.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMATERIALDOCLINE_CellDoubleClick);
            this.dgvMATERIALDOCLINE.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMATERIALDOCLINE_CellFormatting);
            this.dgvMATERIALDOCLINE.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvMATERIALDOCLINE_DataError);
            this.dgvMATERIALDOCLINE.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMATERIALDOCLINE_EditingControlShowing);
            this.dgvMATERIALDOCLINE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMATERIALDOCLINE_KeyDown);
            this.dgvMATERIALDOCLINE.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvMATERIALDOCLINE_MouseClick);
            this.dgvMATERIALDOCLINE.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvMATERIALDOCLINE_MouseDoubleClick);
            // 
            // MDL_MAT_SUPP_NR
            // 
            this.MDL_MAT_SUPP_NR.DataPropertyName = "MDL_MAT_SUPP_NR";
            this.MDL_MAT_SUPP_NR.HeaderText = "MDL_MAT_SUPP_NR";
            this.MDL_MAT_SUPP_NR.Name = "MDL_MAT_SUPP_NR";
            // 
            // MDL_MAT_KEY
            // 
            this.MDL_MAT_KEY.DataPropertyName = "MDL_MAT_KEY";
            this.MDL_MAT_KEY.HeaderText = "MDL_MAT_KEY";
            this.MDL_MAT_KEY.Name = "MDL_MAT_KEY";
            // 
            // MDL_QTY
            // 
            this.MDL_QTY.DataPropertyName = "MDL_QTY";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_QTY.DefaultCellStyle = dataGridViewCellStyle5;
            this.MDL_QTY.HeaderText = "MDL_QTY";
            this.MDL_QTY.Name = "MDL_QTY";
            // 
            // MDL_PRICE
            // 
            this.MDL_PRICE.DataPropertyName = "MDL_PRICE";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_PRICE.DefaultCellStyle = dataGridViewCellStyle6;
            this.MDL_PRICE.HeaderText = "MDL_PRICE";
            this.MDL_PRICE.Name = "MDL_PRICE";
            // 
            // MDL_DISC1
            // 
            this.MDL_DISC1.DataPropertyName = "MDL_DISC1";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_DISC1.DefaultCellStyle = dataGridViewCellStyle7;
            this.MDL_DISC1.HeaderText = "MDL_DISC1";
            this.MDL_DISC1.Name = "MDL_DISC1";
            // 
            // MDL_DISC2
            // 
            this.MDL_DISC2.DataPropertyName = "MDL_DISC2";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_DISC2.DefaultCellStyle = dataGridViewCellStyle8;
            this.MDL_DISC2.HeaderText = "MDL_DISC2";
            this.MDL_DISC2.Name = "MDL_DISC2";
            // 
            // MDL_DISC3
            // 
            this.MDL_DISC3.DataPropertyName = "MDL_DISC3";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_DISC3.DefaultCellStyle = dataGridViewCellStyle9;
            this.MDL_DISC3.HeaderText = "MDL_DISC3";
            this.MDL_DISC3.Name = "MDL_DISC3";
            // 
            // MDL_DISC4
            // 
            this.MDL_DISC4.DataPropertyName = "MDL_DISC4";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_DISC4.DefaultCellStyle = dataGridViewCellStyle10;
            this.MDL_DISC4.HeaderText = "MDL_DISC4";
            this.MDL_DISC4.Name = "MDL_DISC4";
            // 
            // MDL_IDX
            // 
            this.MDL_IDX.DataPropertyName = "MDL_IDX";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.LightGray;
            this.MDL_IDX.DefaultCellStyle = dataGridViewCellStyle11;
            this.MDL_IDX.HeaderText = "MDL_IDX";
            this.MDL_IDX.Name = "MDL_IDX";
            this.MDL_IDX.ReadOnly = true;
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
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_PRICE_DISC.DefaultCellStyle = dataGridViewCellStyle12;
            this.MDL_PRICE_DISC.HeaderText = "MDL_PRICE_DISC";
            this.MDL_PRICE_DISC.Name = "MDL_PRICE_DISC";
            this.MDL_PRICE_DISC.ReadOnly = true;
            this.MDL_PRICE_DISC.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MDL_VALUE
            // 
            this.MDL_VALUE.DataPropertyName = "MDL_VALUE";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MDL_VALUE.DefaultCellStyle = dataGridViewCellStyle13;
            this.MDL_VALUE.HeaderText = "MDL_VALUE";
            this.MDL_VALUE.Name = "MDL_VALUE";
            this.MDL_VALUE.ReadOnly = true;
            this.MDL_VALUE.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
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
            // MAT_DESC
            // 
            this.MAT_DESC.DataPropertyName = "MAT_DESC";
            this.MAT_DESC.HeaderText = "MAT_DESC";
            this.MAT_DESC.Name = "MAT_DESC";
            this.MAT_DESC.ReadOnly = true;
            this.MAT_DESC.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MDL_MAT_O_UN
            // 
            this.MDL_MAT_O_UN.DataPropertyName = "MDL_MAT_O_UN";
            this.MDL_MAT_O_UN.HeaderText = "MDL_MAT_O_UN";
            this.MDL_MAT_O_UN.Name = "MDL_MAT_O_UN";
            this.MDL_MAT_O_UN.ReadOnly = true;
            this.MDL_MAT_O_UN.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // MAT_KEY2
            // 
            this.MAT_KEY2.DataPropertyName = "MAT_KEY2";
            this.MAT_KEY2.HeaderText = "MAT_KEY2";
            this.MAT_KEY2.Name = "MAT_KEY2";
            this.MAT_KEY2.ReadOnly = true;
            this.MAT_KEY2.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            // 
            // mATERIALDOCLINEBindingSource
            // 
            this.mATERIALDOCLINEBindingSource.DataMember = "FK_MATERIALDOCLINE";
            this.mATERIALDOCLINEBindingSource.DataSource = this.mATERIALDOCBindingSource;
            // 
            // mATERIALDOCLINEBindingNavigator
            // 
            this.mATERIALDOCLINEBindingNavigator.AddNewItem = null;
            this.mATERIALDOCLINEBindingNavigator.BindingSource = this.mATERIALDOCLINEBindingSource;
            this.mATERIALDOCLINEBindingNavigator.CountItem = null;
            this.mATERIALDOCLINEBindingNavigator.DeleteItem = null;
            this.mATERIALDOCLINEBindingNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mATERIALDOCLINEBindingNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mATERIALDOCLINEBindingNavigator.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mATERIALDOCLINEBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveLine,
            this.btnDeleteLine});
            this.mATERIALDOCLINEBindingNavigator.Location = new System.Drawing.Point(0, 350);
            this.mATERIALDOCLINEBindingNavigator.MoveFirstItem = null;
            this.mATERIALDOCLINEBindingNavigator.MoveLastItem = null;
            this.mATERIALDOCLINEBindingNavigator.MoveNextItem = null;
            this.mATERIALDOCLINEBindingNavigator.MovePreviousItem = null;
            this.mATERIALDOCLINEBindingNavigator.Name = "mATERIALDOCLINEBindingNavigator";
            this.mATERIALDOCLINEBindingNavigator.PositionItem = null;
            this.mATERIALDOCLINEBindingNavigator.Size = new System.Drawing.Size(1057, 24);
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
            // lbl
            // 
            this.lbl.Location = new System.Drawing.Point(237, 9);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(146, 22);
            this.lbl.TabIndex = 90;
            this.lbl.Text = "Št. prevzemnice:";
            this.lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // report1
            // 
            this.report1.ReportResourceString = resources.GetString("report1.ReportResourceString");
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
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(218, 55);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 108;
            this.btnImport.Text = "Uvozi";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // FormAcceptance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1069, 428);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MinimumSize = new System.Drawing.Size(828, 426);
            this.Name = "FormAcceptance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Prevzemnica";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAcceptance_FormClosing);
            this.Load += new System.EventHandler(this.FormAcceptance_Load);
            this.Shown += new System.EventHandler(this.FormAcceptance_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAcceptance_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCBindingNavigator)).EndInit();
            this.mATERIALDOCBindingNavigator.ResumeLayout(false);
            this.mATERIALDOCBindingNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMaterials)).EndInit();
            this.tabControl1.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCLINEBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALDOCLINEBindingNavigator)).EndInit();
            this.mATERIALDOCLINEBindingNavigator.ResumeLayout(false);
            this.mATERIALDOCLINEBindingNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.report1)).EndInit();
            this.ResumeLayout(false);
        }

        // Controls and components that InitializeComponent creates
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.BindingNavigator mATERIALDOCBindingNavigator;
        private System.Windows.Forms.BindingSource mATERIALDOCBindingSource;
        private dsMaterials dsMaterials;
        private System.Windows.Forms.ToolStripLabel CountItem;
        private System.Windows.Forms.ToolStripButton btnNewToolStrip;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnFirst;
        private System.Windows.Forms.ToolStripButton btnPrevious;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox PositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnLast;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton btnCloseUnits;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.ToolStripButton btnPrintAcceptance;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageSelect;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TextBox textMD_TEXTSearch;
        private System.Windows.Forms.TextBox textMD_KEY;
        private System.Windows.Forms.DataGridView dgvMATERIALDOC;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_TYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_DATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_TEXT;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_SUPP;
        private System.Windows.Forms.DataGridViewTextBoxColumn SUPP_NAME1;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_DELIVERY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_DEL_DATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_STATUS;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_DOFA_NR;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_DOFA_DATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MD_COSTS;
        private System.Windows.Forms.TabControl tabControlFirst;
        private System.Windows.Forms.TabPage tabPageAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPagePrepare;
        private System.Windows.Forms.TabPage tabPageExecute;
        private System.Windows.Forms.TabPage tabPageLikvidirano;
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblTotalDesc;
        private MelbeMex.TextBoxDate textMD_DATE;
        private MelbeMex.TextBoxDate textMD_DEL_DATE;
        private MelbeMex.TextBoxDate textMD_DOFA_DATE;
        private System.Windows.Forms.Label lblCompanyCurrency;
        private System.Windows.Forms.Label lblMD_DATE;
        private System.Windows.Forms.Button btnLikvFak;
        private MelbeMex.DecimalTextBox textMD_COSTS;
        private System.Windows.Forms.Label lblMD_COSTS;
        private System.Windows.Forms.Label lblMD_DOFA_DATE;
        private System.Windows.Forms.TextBox textMD_DOFA_NR;
        private System.Windows.Forms.Label lblMD_DOFA_NR;
        private System.Windows.Forms.Label lblMD_DEL_DATE;
        private System.Windows.Forms.TextBox textMD_DELIVERY;
        private System.Windows.Forms.Label lblMD_DELIVERY;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblSuppName;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Label lblMD_SUPP;
        private System.Windows.Forms.Label lblMD_KEYValue;
        private System.Windows.Forms.Label lblMD_KEY;
        private MelbeMex.TextBoxButton textMD_SUPP;
        private System.Windows.Forms.TextBox textMD_TEXT;
        private System.Windows.Forms.Label lblMO_TEXT;
        private System.Windows.Forms.TextBox textMD_KEYValue;
        private System.Windows.Forms.Panel panel3;
        private MelbeMex.VellavikGridView dgvMATERIALDOCLINE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_MAT_SUPP_NR;
        private MelbeMex.VellavikDataGridViewTextBoxKeyColumn MDL_MAT_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_QTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_PRICE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DISC1;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DISC2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DISC3;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DISC4;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_IDX;
        private MelbeMex.VellavikDataGridViewTextBoxKeyColumn MDL_ORDER_NR;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_PRICE_DISC;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_VALUE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_DATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_KONTO;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAT_DESC;
        private System.Windows.Forms.DataGridViewTextBoxColumn MDL_MAT_O_UN;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAT_KEY2;
        private System.Windows.Forms.BindingSource mATERIALDOCLINEBindingSource;
        private System.Windows.Forms.BindingNavigator mATERIALDOCLINEBindingNavigator;
        private System.Windows.Forms.ToolStripButton btnSaveLine;
        private System.Windows.Forms.ToolStripButton btnDeleteLine;
        private System.Windows.Forms.Label lbl;
        private FastReport.Report report1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private MelbeMex.dsMaterialsTableAdapters.MATERIALDOCTableAdapter mATERIALDOCTableAdapter;
        private MelbeMex.dsMaterialsTableAdapters.TableAdapterManager tableAdapterManager;
        private MelbeMex.dsMaterialsTableAdapters.MATERIALDOCLINETableAdapter mATERIALDOCLINETableAdapter;
        private System.Windows.Forms.Button btnImport;
    }
}
