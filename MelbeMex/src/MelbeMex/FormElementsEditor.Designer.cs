namespace MelbeMex
{
    partial class FormElementsEditor
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the controls the form's code uses and places them plainly: the filter boxes and
        /// tab controls flowing along the top, the element and extra material grids below.
        /// </summary>
        public FormElementsEditor()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvElementsEdit = new MelbeMex.PlanlesMasterGridView();
            this.listBox = new System.Windows.Forms.ListBox();
            this.textBox = new System.Windows.Forms.TextBox();
            this.eLEMENTSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvELEMEXTRAMAT = new MelbeMex.VellavikGridView();
            this.dgvELEMCNC = new MelbeMex.VellavikGridView();
            this.tabControlSecond = new System.Windows.Forms.TabControl();
            this.tabControlThird = new System.Windows.Forms.TabControl();
            this.tabControlFour = new System.Windows.Forms.TabControl();
            this.txtFilterDesc = new System.Windows.Forms.TextBox();
            this.tabControlFive = new System.Windows.Forms.TabControl();
            this.txtFilterCode2 = new System.Windows.Forms.TextBox();
            this.txtFilterDesc2 = new System.Windows.Forms.TextBox();
            this.tabControlFirst = new System.Windows.Forms.TabControl();
            this.txtFilterCode = new System.Windows.Forms.TextBox();
            this.eLEMENTSTableAdapter = new MelbeMex.DataSet1TableAdapters.ELEMENTSTableAdapter();
            this.eLEMEXTRAMATBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eLEMENTSBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.eLEMCNCBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eLEMCNCTableAdapter = new MelbeMex.DataSet1TableAdapters.ELEMCNCTableAdapter();
            this.eLEMEXTRAMATTableAdapter = new MelbeMex.DataSet1TableAdapters.ELEMEXTRAMATTableAdapter();
            this.dataSet1 = new MelbeMex.DataSet1();
            this.eLEMENTSBindingNavigatorSaveItem = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            var flowMain = new System.Windows.Forms.FlowLayoutPanel { Dock = System.Windows.Forms.DockStyle.Top, Height = 180, AutoScroll = true, Name = "flowMain" };
            var gridsPanel = new System.Windows.Forms.TableLayoutPanel { Dock = System.Windows.Forms.DockStyle.Fill, ColumnCount = 1, RowCount = 1, Name = "gridsPanel" };
            gridsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dgvElementsEdit.Name = "dgvElementsEdit";
            this.dgvElementsEdit.Size = new System.Drawing.Size(900, 260);
            this.dgvElementsEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            gridsPanel.Controls.Add(this.dgvElementsEdit);
            this.listBox.Name = "listBox";
            flowMain.Controls.Add(this.listBox);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(150, 20);
            flowMain.Controls.Add(this.textBox);
            this.eLEMENTSBindingSource.DataSource = this.dataSet1;
            this.eLEMENTSBindingSource.DataMember = "ELEMENTS";
            this.dgvELEMEXTRAMAT.Name = "dgvELEMEXTRAMAT";
            this.dgvELEMEXTRAMAT.Size = new System.Drawing.Size(900, 260);
            this.dgvELEMEXTRAMAT.Dock = System.Windows.Forms.DockStyle.Fill;
            gridsPanel.Controls.Add(this.dgvELEMEXTRAMAT);
            this.dgvELEMCNC.Name = "dgvELEMCNC";
            this.dgvELEMCNC.Size = new System.Drawing.Size(900, 260);
            this.dgvELEMCNC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSecond.Name = "tabControlSecond";
            this.tabControlSecond.Size = new System.Drawing.Size(300, 200);
            this.tabControlSecond.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlThird.Name = "tabControlThird";
            this.tabControlThird.Size = new System.Drawing.Size(300, 200);
            flowMain.Controls.Add(this.tabControlThird);
            this.tabControlFour.Name = "tabControlFour";
            this.tabControlFour.Size = new System.Drawing.Size(300, 200);
            flowMain.Controls.Add(this.tabControlFour);
            this.txtFilterDesc.Name = "txtFilterDesc";
            this.txtFilterDesc.Size = new System.Drawing.Size(150, 20);
            flowMain.Controls.Add(this.txtFilterDesc);
            this.tabControlFive.Name = "tabControlFive";
            this.tabControlFive.Size = new System.Drawing.Size(300, 200);
            flowMain.Controls.Add(this.tabControlFive);
            this.txtFilterCode2.Name = "txtFilterCode2";
            this.txtFilterCode2.Size = new System.Drawing.Size(150, 20);
            flowMain.Controls.Add(this.txtFilterCode2);
            this.txtFilterDesc2.Name = "txtFilterDesc2";
            this.txtFilterDesc2.Size = new System.Drawing.Size(150, 20);
            flowMain.Controls.Add(this.txtFilterDesc2);
            this.tabControlFirst.Name = "tabControlFirst";
            this.tabControlFirst.Size = new System.Drawing.Size(300, 200);
            flowMain.Controls.Add(this.tabControlFirst);
            this.txtFilterCode.Name = "txtFilterCode";
            this.txtFilterCode.Size = new System.Drawing.Size(150, 20);
            flowMain.Controls.Add(this.txtFilterCode);
            this.eLEMEXTRAMATBindingSource.DataSource = this.dataSet1;
            this.eLEMEXTRAMATBindingSource.DataMember = "ELEMEXTRAMAT";
            this.eLEMENTSBindingNavigator.Dock = System.Windows.Forms.DockStyle.Top;
            this.eLEMENTSBindingNavigator.Name = "eLEMENTSBindingNavigator";
            this.eLEMENTSBindingNavigator.BindingSource = this.eLEMENTSBindingSource;
            this.eLEMCNCBindingSource.DataSource = this.dataSet1;
            this.eLEMCNCBindingSource.DataMember = "ELEMCNC";
            this.eLEMENTSBindingNavigatorSaveItem.Name = "eLEMENTSBindingNavigatorSaveItem";
            this.eLEMENTSBindingNavigatorSaveItem.Text = "eLEMENTSBindingNavigatorSaveItem";
            this.eLEMENTSBindingNavigator.Items.Add(this.eLEMENTSBindingNavigatorSaveItem);
            this.txtFilterCode.KeyUp += this.txtFilterCode_KeyUp;
            this.txtFilterDesc.KeyUp += this.txtFilterDesc_KeyUp;
            this.txtFilterCode2.KeyUp += this.txtFilterCode2_KeyUp;
            this.txtFilterDesc2.KeyUp += this.txtFilterDesc2_KeyUp;
            this.dgvELEMEXTRAMAT.CellDoubleClick += this.dgvELEMEXTRAMAT_CellDoubleClick;
            this.dgvELEMEXTRAMAT.CellEndEdit += this.dgvELEMEXTRAMAT_CellEndEdit;
            this.eLEMENTSBindingSource.PositionChanged += this.eLEMENTSBindingSource_PositionChanged;
            this.dgvElementsEdit.CellEnter += this.dgvElementsEdit_CellEnter;
            this.dgvElementsEdit.CellMouseClick += this.dgvElementsEdit_CellMouseClick;
            this.dgvElementsEdit.CellDoubleClick += this.dgvElementsEdit_CellDoubleClick;
            this.dgvElementsEdit.CellFormatting += this.dgvElementsEdit_CellFormatting;
            this.dgvElementsEdit.DataError += this.dgvElementsEdit_DataError;
            this.dgvElementsEdit.CellPainting += this.dgvElementsEdit_CellPainting;
            this.dgvElementsEdit.Scroll += this.dgvElementsEdit_Scroll;
            this.dgvElementsEdit.EditingControlShowing += this.dgvElementsEdit_EditingControlShowing;
            this.tabControlFirst.Selected += this.tabControlFirst_Selected;
            this.tabControlSecond.Selected += this.tabControlSecond_Selected;
            this.tabControlThird.Selected += this.tabControlThird_Selected;
            this.tabControlFour.Selected += this.tabControlFour_Selected;
            this.tabControlFive.Selected += this.tabControlFive_Selected;
            this.Controls.Add(this.tabControlSecond);
            this.Controls.Add(gridsPanel);
            this.Controls.Add(flowMain);
            this.Controls.Add(this.eLEMENTSBindingNavigator);
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Name = "FormElementsEditor";
            this.Text = "FormElementsEditor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal MelbeMex.PlanlesMasterGridView dgvElementsEdit;
        internal System.Windows.Forms.ListBox listBox;
        internal System.Windows.Forms.TextBox textBox;
        internal System.Windows.Forms.BindingSource eLEMENTSBindingSource;
        internal MelbeMex.VellavikGridView dgvELEMEXTRAMAT;
        internal MelbeMex.VellavikGridView dgvELEMCNC;
        internal System.Windows.Forms.TabControl tabControlSecond;
        internal System.Windows.Forms.TabControl tabControlThird;
        internal System.Windows.Forms.TabControl tabControlFour;
        internal System.Windows.Forms.TextBox txtFilterDesc;
        internal System.Windows.Forms.TabControl tabControlFive;
        internal System.Windows.Forms.TextBox txtFilterCode2;
        internal System.Windows.Forms.TextBox txtFilterDesc2;
        internal System.Windows.Forms.TabControl tabControlFirst;
        internal System.Windows.Forms.TextBox txtFilterCode;
        internal MelbeMex.DataSet1TableAdapters.ELEMENTSTableAdapter eLEMENTSTableAdapter;
        internal System.Windows.Forms.BindingSource eLEMEXTRAMATBindingSource;
        internal System.Windows.Forms.BindingNavigator eLEMENTSBindingNavigator;
        internal System.Windows.Forms.BindingSource eLEMCNCBindingSource;
        internal MelbeMex.DataSet1TableAdapters.ELEMCNCTableAdapter eLEMCNCTableAdapter;
        internal MelbeMex.DataSet1TableAdapters.ELEMEXTRAMATTableAdapter eLEMEXTRAMATTableAdapter;
        internal MelbeMex.DataSet1 dataSet1;
        internal System.Windows.Forms.ToolStripButton eLEMENTSBindingNavigatorSaveItem;

        // Filter of the element list that the search boxes add to
        private string eELEMENTSBindingSourceFilter = string.Empty;
        // Row found by the key search
        private int rowId;
        // Set when an extra material key does not exist
        private bool ErrorEEM_MAT_KEY;
        // Descriptions of the element types and production types by id, for the grid
        private System.Collections.Generic.Dictionary<int, string> ElemArt = new System.Collections.Generic.Dictionary<int, string>();
        private System.Collections.Generic.Dictionary<int, string> ProductionType = new System.Collections.Generic.Dictionary<int, string>();
    }
}
