namespace MelbeMex
{
    partial class FormMaterialEditor
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the controls the form's code uses and places them plainly: the material grid
        /// with the detail grids beside it.
        /// </summary>
        public FormMaterialEditor()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataSet1 = new MelbeMex.DataSet1();
            this.mATERIALSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mATERIALSBindingNavigatorSaveItem = new System.Windows.Forms.ToolStripButton();
            this.dgvMaterialsEdit = new MelbeMex.PlanlesMasterGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mATCONTIBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mATCONTITableAdapter = new DataSet1TableAdapters.MATCONTITableAdapter();
            this.dgvMATCONTI = new MelbeMex.VellavikGridView();
            this.dataGridViewTextBoxColumn59 = new MelbeMex.VellavikDataGridViewTextBoxKeyColumn();
            this.dataGridViewTextBoxColumn60 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn61 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn62 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMATSUPP = new MelbeMex.VellavikGridView();
            this.MS_PRICE_CALC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MAT_IMAGE_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MAT_LAYER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MAT_GROUP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.mATERIALSTableAdapter = new MelbeMex.DataSet1TableAdapters.MATERIALSTableAdapter();
            this.mATSUPPTableAdapter = new MelbeMex.DataSet1TableAdapters.MATSUPPTableAdapter();
            this.SuspendLayout();
            var flowMain = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Top, Height = 180, AutoScroll = true, Name = "flowMain" };
            var gridsPanel = new System.Windows.Forms.TableLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, ColumnCount = 2, RowCount = 1, Name = "gridsPanel" };
            gridsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            gridsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mATERIALSBindingSource.DataSource = this.dataSet1;
            this.mATERIALSBindingSource.DataMember = "MATERIALS";
            this.mATERIALSBindingNavigatorSaveItem.Name = "mATERIALSBindingNavigatorSaveItem";
            this.mATERIALSBindingNavigatorSaveItem.Text = "mATERIALSBindingNavigatorSaveItem";
            this.dgvMaterialsEdit.Name = "dgvMaterialsEdit";
            this.dgvMaterialsEdit.Size = new System.Drawing.Size(900, 260);
            this.dgvMaterialsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            gridsPanel.Controls.Add(this.dgvMaterialsEdit);
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.HeaderText = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.HeaderText = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.HeaderText = "dataGridViewTextBoxColumn8";
            this.mATCONTIBindingSource.DataSource = this.dataSet1;
            this.mATCONTIBindingSource.DataMember = "MATCONTI";
            this.dgvMATCONTI.Name = "dgvMATCONTI";
            this.dgvMATCONTI.Size = new System.Drawing.Size(900, 260);
            this.dgvMATCONTI.Dock = System.Windows.Forms.DockStyle.Fill;
            gridsPanel.Controls.Add(this.dgvMATCONTI);
            this.dataGridViewTextBoxColumn59.Name = "dataGridViewTextBoxColumn59";
            this.dataGridViewTextBoxColumn59.HeaderText = "dataGridViewTextBoxColumn59";
            this.dataGridViewTextBoxColumn60.Name = "dataGridViewTextBoxColumn60";
            this.dataGridViewTextBoxColumn60.HeaderText = "dataGridViewTextBoxColumn60";
            this.dataGridViewTextBoxColumn61.Name = "dataGridViewTextBoxColumn61";
            this.dataGridViewTextBoxColumn61.HeaderText = "dataGridViewTextBoxColumn61";
            this.dataGridViewTextBoxColumn62.Name = "dataGridViewTextBoxColumn62";
            this.dataGridViewTextBoxColumn62.HeaderText = "dataGridViewTextBoxColumn62";
            this.dgvMATSUPP.Name = "dgvMATSUPP";
            this.dgvMATSUPP.Size = new System.Drawing.Size(900, 260);
            this.dgvMATSUPP.Dock = System.Windows.Forms.DockStyle.Fill;
            gridsPanel.Controls.Add(this.dgvMATSUPP);
            this.MS_PRICE_CALC.Name = "MS_PRICE_CALC";
            this.MS_PRICE_CALC.DataPropertyName = "MS_PRICE_CALC";
            this.MS_PRICE_CALC.HeaderText = "MS_PRICE_CALC";
            this.MAT_IMAGE_ID.Name = "MAT_IMAGE_ID";
            this.MAT_IMAGE_ID.DataPropertyName = "MAT_IMAGE_ID";
            this.MAT_IMAGE_ID.HeaderText = "MAT_IMAGE_ID";
            this.MAT_LAYER.Name = "MAT_LAYER";
            this.MAT_LAYER.DataPropertyName = "MAT_LAYER";
            this.MAT_LAYER.HeaderText = "MAT_LAYER";
            this.MAT_GROUP.Name = "MAT_GROUP";
            this.MAT_GROUP.DataPropertyName = "MAT_GROUP";
            this.MAT_GROUP.HeaderText = "MAT_GROUP";
            this.dgvMATSUPP.CellMouseClick += this.dgvMATSUPP_CellMouseClick;
            this.dgvMATSUPP.Scroll += this.dgvMATSUPP_Scroll;
            this.dgvMATSUPP.CellFormatting += this.dgvMATSUPP_CellFormatting;
            this.dgvMaterialsEdit.CellFormatting += this.dgvMaterialsEdit_CellFormatting;
            this.dgvMaterialsEdit.CellPainting += this.dgvMaterialsEdit_CellPainting;
            this.dgvMaterialsEdit.Scroll += this.dgvMaterialsEdit_Scroll;
            this.dgvMaterialsEdit.EditingControlShowing += this.dgvMaterialsEdit_EditingControlShowing;
            this.dgvMaterialsEdit.DragDrop += this.dgvMaterialsEdit_DragDrop;
            this.dgvMaterialsEdit.DragEnter += this.dgvMaterialsEdit_DragEnter;
            this.mATERIALSBindingSource.PositionChanged += this.mATERIALSBindingSource_PositionChanged;
            this.dgvMaterialsEdit.DataError += this.dgvMaterialsEdit_DataError;
            this.dgvMATCONTI.DataError += this.dgvMATCONTI_DataError;
            this.dgvMATCONTI.EditingControlShowing += this.dgvMATCONTI_EditingControlShowing;
            this.dgvMATCONTI.KeyDown += this.dgvMATCONTI_KeyDown;
            this.dgvMATCONTI.MouseClick += this.dgvMATCONTI_MouseClick;
            this.dgvMATCONTI.Scroll += this.dgvMATCONTI_Scroll;
            this.dgvMATSUPP.EditingControlShowing += this.dgvMATSUPP_EditingControlShowing;
            this.dgvMATSUPP.CellDoubleClick += this.dgvMATSUPP_CellDoubleClick;
            this.dgvMaterialsEdit.CellDoubleClick += this.dgvMaterialsEdit_CellDoubleClick;
            this.dgvMaterialsEdit.CellEnter += this.dgvMaterialsEdit_CellEnter;
            this.dgvMATSUPP.CellEnter += this.dgvMATSUPP_CellEnter;
            this.Controls.Add(gridsPanel);
            this.Controls.Add(flowMain);
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Name = "FormMaterialEditor";
            this.Text = "FormMaterialEditor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.ColorDialog colorDialog1;
        public MelbeMex.DataSet1TableAdapters.MATERIALSTableAdapter mATERIALSTableAdapter;
        public MelbeMex.DataSet1TableAdapters.MATSUPPTableAdapter mATSUPPTableAdapter;

        // Catalogue of the renderer's materials, read on first use
        private TalroNo.MPcatalogs mpCatalog;
    }
}
