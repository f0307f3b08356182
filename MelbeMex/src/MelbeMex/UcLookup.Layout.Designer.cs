#pragma warning disable 1591
#pragma warning disable 1573

namespace MelbeMex
{
    public partial class UcLookup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcLookup));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxMS_SUPP_NR = new System.Windows.Forms.TextBox();
            this.cmbEditMaterial = new System.Windows.Forms.ComboBox();
            this.lblFilterDesc2 = new System.Windows.Forms.Label();
            this.lblFilterDesc = new System.Windows.Forms.Label();
            this.lblFilterCust = new System.Windows.Forms.Label();
            this.lblFilterProject = new System.Windows.Forms.Label();
            this.lblFilterCode2 = new System.Windows.Forms.Label();
            this.lblFilterCode = new System.Windows.Forms.Label();
            this.txtFilterCust = new System.Windows.Forms.TextBox();
            this.txtFilterProject = new System.Windows.Forms.TextBox();
            this.txtFilterDesc2 = new System.Windows.Forms.TextBox();
            this.chbLevel3 = new System.Windows.Forms.CheckBox();
            this.chbLevel2 = new System.Windows.Forms.CheckBox();
            this.chbLevel1 = new System.Windows.Forms.CheckBox();
            this.chbTemporay = new System.Windows.Forms.CheckBox();
            this.txtFilterCode2 = new System.Windows.Forms.TextBox();
            this.btnNew = new System.Windows.Forms.Button();
            this.txtFilterDesc = new System.Windows.Forms.TextBox();
            this.txtFilterCode = new System.Windows.Forms.TextBox();
            this.labelData = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.tabControlFirst = new System.Windows.Forms.TabControl();
            this.tabPageAll5 = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.tabControlSecond = new System.Windows.Forms.TabControl();
            this.tabPageAll4 = new System.Windows.Forms.TabPage();
            this.tabControlThird = new System.Windows.Forms.TabControl();
            this.tabPageAll3 = new System.Windows.Forms.TabPage();
            this.tabControlFour = new System.Windows.Forms.TabControl();
            this.tabPageAll2 = new System.Windows.Forms.TabPage();
            this.tabControlFive = new System.Windows.Forms.TabControl();
            this.tabPageAll = new System.Windows.Forms.TabPage();
            this.BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.cboxDelete = new System.Windows.Forms.CheckBox();
            this.dataSet1 = new MelbeMex.DataSet1();
            this.tableAdapterManager = new MelbeMex.DataSet1TableAdapters.TableAdapterManager();
            this.lblMAT_MANUF_KEY_FILTER = new System.Windows.Forms.Label();
            this.txtMAT_MANUF_KEY = new System.Windows.Forms.TextBox();
            this.lblMS_SUPP_NR = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.labelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabControlFirst.SuspendLayout();
            this.tabPageAll5.SuspendLayout();
            this.tabControlSecond.SuspendLayout();
            this.tabControlThird.SuspendLayout();
            this.tabControlFour.SuspendLayout();
            this.tabControlFive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelData, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(900, 452);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblMS_SUPP_NR);
            this.groupBox1.Controls.Add(this.textBoxMS_SUPP_NR);
            this.groupBox1.Controls.Add(this.cmbEditMaterial);
            this.groupBox1.Controls.Add(this.lblFilterDesc2);
            this.groupBox1.Controls.Add(this.lblFilterDesc);
            this.groupBox1.Controls.Add(this.lblFilterCust);
            this.groupBox1.Controls.Add(this.lblFilterProject);
            this.groupBox1.Controls.Add(this.lblFilterCode2);
            this.groupBox1.Controls.Add(this.lblFilterCode);
            this.groupBox1.Controls.Add(this.txtFilterCust);
            this.groupBox1.Controls.Add(this.txtFilterProject);
            this.groupBox1.Controls.Add(this.txtFilterDesc2);
            this.groupBox1.Controls.Add(this.chbLevel3);
            this.groupBox1.Controls.Add(this.chbLevel2);
            this.groupBox1.Controls.Add(this.chbLevel1);
            this.groupBox1.Controls.Add(this.chbTemporay);
            this.groupBox1.Controls.Add(this.txtFilterCode2);
            this.groupBox1.Controls.Add(this.btnNew);
            this.groupBox1.Controls.Add(this.txtFilterDesc);
            this.groupBox1.Controls.Add(this.txtFilterCode);
            this.groupBox1.Controls.Add(this.cboxDelete);
            this.groupBox1.Controls.Add(this.lblMAT_MANUF_KEY_FILTER);
            this.groupBox1.Controls.Add(this.txtMAT_MANUF_KEY);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(896, 86);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Iskanje";
            // 
            // textBoxMS_SUPP_NR
            // 
            this.textBoxMS_SUPP_NR.Location = new System.Drawing.Point(380, 42);
            this.textBoxMS_SUPP_NR.Name = "textBoxMS_SUPP_NR";
            this.textBoxMS_SUPP_NR.Size = new System.Drawing.Size(100, 20);
            this.textBoxMS_SUPP_NR.TabIndex = 21;
            this.textBoxMS_SUPP_NR.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxMS_SUPP_NR_KeyUp);
            // 
            // cmbEditMaterial
            // 
            this.cmbEditMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEditMaterial.FormattingEnabled = true;
            this.cmbEditMaterial.Location = new System.Drawing.Point(269, 64);
            this.cmbEditMaterial.Name = "cmbEditMaterial";
            this.cmbEditMaterial.Size = new System.Drawing.Size(150, 21);
            this.cmbEditMaterial.TabIndex = 20;
            // 
            // lblFilterDesc2
            // 
            this.lblFilterDesc2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilterDesc2.AutoSize = true;
            this.lblFilterDesc2.Location = new System.Drawing.Point(736, 22);
            this.lblFilterDesc2.Name = "lblFilterDesc2";
            this.lblFilterDesc2.Size = new System.Drawing.Size(70, 13);
            this.lblFilterDesc2.TabIndex = 19;
            this.lblFilterDesc2.Text = "lblFilterDesc2";
            this.lblFilterDesc2.Visible = false;
            // 
            // lblFilterDesc
            // 
            this.lblFilterDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilterDesc.AutoSize = true;
            this.lblFilterDesc.Location = new System.Drawing.Point(567, 22);
            this.lblFilterDesc.Name = "lblFilterDesc";
            this.lblFilterDesc.Size = new System.Drawing.Size(64, 13);
            this.lblFilterDesc.TabIndex = 18;
            this.lblFilterDesc.Text = "lblFilterDesc";
            // 
            // lblFilterCust
            // 
            this.lblFilterCust.AutoSize = true;
            this.lblFilterCust.Location = new System.Drawing.Point(721, 67);
            this.lblFilterCust.Name = "lblFilterCust";
            this.lblFilterCust.Size = new System.Drawing.Size(60, 13);
            this.lblFilterCust.TabIndex = 17;
            this.lblFilterCust.Text = "lblFilterCust";
            this.lblFilterCust.Visible = false;
            // 
            // lblFilterProject
            // 
            this.lblFilterProject.AutoSize = true;
            this.lblFilterProject.Location = new System.Drawing.Point(577, 66);
            this.lblFilterProject.Name = "lblFilterProject";
            this.lblFilterProject.Size = new System.Drawing.Size(72, 13);
            this.lblFilterProject.TabIndex = 16;
            this.lblFilterProject.Text = "lblFilterProject";
            this.lblFilterProject.Visible = false;
            // 
            // lblFilterCode2
            // 
            this.lblFilterCode2.AutoSize = true;
            this.lblFilterCode2.Location = new System.Drawing.Point(266, 22);
            this.lblFilterCode2.Name = "lblFilterCode2";
            this.lblFilterCode2.Size = new System.Drawing.Size(70, 13);
            this.lblFilterCode2.TabIndex = 15;
            this.lblFilterCode2.Text = "lblFilterCode2";
            this.lblFilterCode2.Visible = false;
            // 
            // lblFilterCode
            // 
            this.lblFilterCode.AutoSize = true;
            this.lblFilterCode.Location = new System.Drawing.Point(12, 22);
            this.lblFilterCode.Name = "lblFilterCode";
            this.lblFilterCode.Size = new System.Drawing.Size(64, 13);
            this.lblFilterCode.TabIndex = 14;
            this.lblFilterCode.Text = "lblFilterCode";
            // 
            // txtFilterCust
            // 
            this.txtFilterCust.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFilterCust.Location = new System.Drawing.Point(794, 64);
            this.txtFilterCust.Name = "txtFilterCust";
            this.txtFilterCust.Size = new System.Drawing.Size(65, 20);
            this.txtFilterCust.TabIndex = 5;
            this.txtFilterCust.Visible = false;
            this.txtFilterCust.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilterCust_KeyUp);
            // 
            // txtFilterProject
            // 
            this.txtFilterProject.Location = new System.Drawing.Point(655, 64);
            this.txtFilterProject.Name = "txtFilterProject";
            this.txtFilterProject.Size = new System.Drawing.Size(65, 20);
            this.txtFilterProject.TabIndex = 4;
            this.txtFilterProject.Visible = false;
            this.txtFilterProject.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilterProject_KeyUp);
            // 
            // txtFilterDesc2
            // 
            this.txtFilterDesc2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilterDesc2.Location = new System.Drawing.Point(739, 42);
            this.txtFilterDesc2.Name = "txtFilterDesc2";
            this.txtFilterDesc2.Size = new System.Drawing.Size(150, 20);
            this.txtFilterDesc2.TabIndex = 7;
            this.txtFilterDesc2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilterDesc2_KeyUp);
            // 
            // chbLevel3
            // 
            this.chbLevel3.AutoSize = true;
            this.chbLevel3.Location = new System.Drawing.Point(196, 47);
            this.chbLevel3.Name = "chbLevel3";
            this.chbLevel3.Size = new System.Drawing.Size(57, 17);
            this.chbLevel3.TabIndex = 9;
            this.chbLevel3.Text = "Nivo 3";
            this.chbLevel3.UseVisualStyleBackColor = true;
            this.chbLevel3.CheckedChanged += new System.EventHandler(this.chbLevel3_CheckedChanged);
            // 
            // chbLevel2
            // 
            this.chbLevel2.AutoSize = true;
            this.chbLevel2.Location = new System.Drawing.Point(196, 27);
            this.chbLevel2.Name = "chbLevel2";
            this.chbLevel2.Size = new System.Drawing.Size(57, 17);
            this.chbLevel2.TabIndex = 8;
            this.chbLevel2.Text = "Nivo 2";
            this.chbLevel2.UseVisualStyleBackColor = true;
            this.chbLevel2.CheckedChanged += new System.EventHandler(this.chbLevel2_CheckedChanged);
            // 
            // chbLevel1
            // 
            this.chbLevel1.AutoSize = true;
            this.chbLevel1.Location = new System.Drawing.Point(196, 7);
            this.chbLevel1.Name = "chbLevel1";
            this.chbLevel1.Size = new System.Drawing.Size(57, 17);
            this.chbLevel1.TabIndex = 7;
            this.chbLevel1.Text = "Nivo 1";
            this.chbLevel1.UseVisualStyleBackColor = true;
            this.chbLevel1.CheckedChanged += new System.EventHandler(this.chbLevel1_CheckedChanged);
            // 
            // chbTemporay
            // 
            this.chbTemporay.AutoSize = true;
            this.chbTemporay.Location = new System.Drawing.Point(196, 67);
            this.chbTemporay.Name = "chbTemporay";
            this.chbTemporay.Size = new System.Drawing.Size(64, 17);
            this.chbTemporay.TabIndex = 6;
            this.chbTemporay.Text = "Začasni";
            this.chbTemporay.UseVisualStyleBackColor = true;
            this.chbTemporay.CheckedChanged += new System.EventHandler(this.chbTemporay_CheckedChanged);
            // 
            // txtFilterCode2
            // 
            this.txtFilterCode2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFilterCode2.Location = new System.Drawing.Point(269, 42);
            this.txtFilterCode2.Name = "txtFilterCode2";
            this.txtFilterCode2.Size = new System.Drawing.Size(150, 20);
            this.txtFilterCode2.TabIndex = 3;
            this.txtFilterCode2.Visible = false;
            this.txtFilterCode2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilterCode2_KeyUp);
            // 
            // btnNew
            // 
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.Location = new System.Drawing.Point(171, 41);
            this.btnNew.Margin = new System.Windows.Forms.Padding(2);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(20, 22);
            this.btnNew.TabIndex = 4;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Visible = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // txtFilterDesc
            // 
            this.txtFilterDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilterDesc.Location = new System.Drawing.Point(570, 42);
            this.txtFilterDesc.Name = "txtFilterDesc";
            this.txtFilterDesc.Size = new System.Drawing.Size(150, 20);
            this.txtFilterDesc.TabIndex = 6;
            this.txtFilterDesc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilterDesc_KeyUp);
            // 
            // txtFilterCode
            // 
            this.txtFilterCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFilterCode.Location = new System.Drawing.Point(15, 42);
            this.txtFilterCode.Name = "txtFilterCode";
            this.txtFilterCode.Size = new System.Drawing.Size(150, 20);
            this.txtFilterCode.TabIndex = 2;
            this.txtFilterCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilterCode_KeyUp);
            // 
            // labelData
            // 
            this.labelData.Controls.Add(this.dataGridView1);
            this.labelData.Controls.Add(this.tabControlFirst);
            this.labelData.Controls.Add(this.tabControlSecond);
            this.labelData.Controls.Add(this.tabControlThird);
            this.labelData.Controls.Add(this.tabControlFour);
            this.labelData.Controls.Add(this.tabControlFive);
            this.labelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelData.Location = new System.Drawing.Point(2, 90);
            this.labelData.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(896, 362);
            this.labelData.TabIndex = 2;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(896, 252);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.VirtualMode = true;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            // 
            // tabControlFirst
            // 
            this.tabControlFirst.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlFirst.Controls.Add(this.tabPageAll5);
            this.tabControlFirst.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlFirst.Location = new System.Drawing.Point(0, 252);
            this.tabControlFirst.Name = "tabControlFirst";
            this.tabControlFirst.SelectedIndex = 0;
            this.tabControlFirst.ShowToolTips = true;
            this.tabControlFirst.Size = new System.Drawing.Size(896, 22);
            this.tabControlFirst.TabIndex = 5;
            this.tabControlFirst.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlFirst_Selected);
            // 
            // tabPageAll5
            // 
            this.tabPageAll5.Controls.Add(this.label4);
            this.tabPageAll5.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll5.Name = "tabPageAll5";
            this.tabPageAll5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll5.Size = new System.Drawing.Size(888, 0);
            this.tabPageAll5.TabIndex = 0;
            this.tabPageAll5.Text = "Vsi";
            this.tabPageAll5.UseVisualStyleBackColor = true;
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
            this.tabControlSecond.Location = new System.Drawing.Point(0, 274);
            this.tabControlSecond.Name = "tabControlSecond";
            this.tabControlSecond.SelectedIndex = 0;
            this.tabControlSecond.ShowToolTips = true;
            this.tabControlSecond.Size = new System.Drawing.Size(896, 22);
            this.tabControlSecond.TabIndex = 6;
            this.tabControlSecond.Visible = false;
            this.tabControlSecond.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlSecond_Selected);
            // 
            // tabPageAll4
            // 
            this.tabPageAll4.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll4.Name = "tabPageAll4";
            this.tabPageAll4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll4.Size = new System.Drawing.Size(888, 0);
            this.tabPageAll4.TabIndex = 0;
            this.tabPageAll4.Text = "Vsi";
            this.tabPageAll4.UseVisualStyleBackColor = true;
            // 
            // tabControlThird
            // 
            this.tabControlThird.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlThird.Controls.Add(this.tabPageAll3);
            this.tabControlThird.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlThird.Location = new System.Drawing.Point(0, 296);
            this.tabControlThird.Name = "tabControlThird";
            this.tabControlThird.SelectedIndex = 0;
            this.tabControlThird.ShowToolTips = true;
            this.tabControlThird.Size = new System.Drawing.Size(896, 22);
            this.tabControlThird.TabIndex = 7;
            this.tabControlThird.Visible = false;
            this.tabControlThird.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlThird_Selected);
            // 
            // tabPageAll3
            // 
            this.tabPageAll3.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll3.Name = "tabPageAll3";
            this.tabPageAll3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll3.Size = new System.Drawing.Size(888, 0);
            this.tabPageAll3.TabIndex = 0;
            this.tabPageAll3.Text = "Vsi";
            this.tabPageAll3.UseVisualStyleBackColor = true;
            // 
            // tabControlFour
            // 
            this.tabControlFour.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlFour.Controls.Add(this.tabPageAll2);
            this.tabControlFour.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlFour.Location = new System.Drawing.Point(0, 318);
            this.tabControlFour.Name = "tabControlFour";
            this.tabControlFour.SelectedIndex = 0;
            this.tabControlFour.ShowToolTips = true;
            this.tabControlFour.Size = new System.Drawing.Size(896, 22);
            this.tabControlFour.TabIndex = 8;
            this.tabControlFour.Visible = false;
            this.tabControlFour.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlFour_Selected);
            // 
            // tabPageAll2
            // 
            this.tabPageAll2.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll2.Name = "tabPageAll2";
            this.tabPageAll2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll2.Size = new System.Drawing.Size(888, 0);
            this.tabPageAll2.TabIndex = 0;
            this.tabPageAll2.Text = "Vsi";
            this.tabPageAll2.UseVisualStyleBackColor = true;
            // 
            // tabControlFive
            // 
            this.tabControlFive.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlFive.Controls.Add(this.tabPageAll);
            this.tabControlFive.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlFive.Location = new System.Drawing.Point(0, 340);
            this.tabControlFive.Name = "tabControlFive";
            this.tabControlFive.SelectedIndex = 0;
            this.tabControlFive.ShowToolTips = true;
            this.tabControlFive.Size = new System.Drawing.Size(896, 22);
            this.tabControlFive.TabIndex = 9;
            this.tabControlFive.Visible = false;
            this.tabControlFive.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlFive_Selected);
            // 
            // tabPageAll
            // 
            this.tabPageAll.Location = new System.Drawing.Point(4, 4);
            this.tabPageAll.Name = "tabPageAll";
            this.tabPageAll.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll.Size = new System.Drawing.Size(888, 0);
            this.tabPageAll.TabIndex = 0;
            this.tabPageAll.Text = "Vsi";
            this.tabPageAll.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 891);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(443, 63);
            this.button1.TabIndex = 3;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // cboxDelete
            // 
            this.cboxDelete.AutoSize = true;
            this.cboxDelete.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cboxDelete.Location = new System.Drawing.Point(367, 66);
            this.cboxDelete.Name = "cboxDelete";
            this.cboxDelete.Size = new System.Drawing.Size(52, 17);
            this.cboxDelete.TabIndex = 23;
            this.cboxDelete.Text = "Izbriši";
            this.cboxDelete.UseVisualStyleBackColor = true;
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.ACTARTTableAdapter = null;
            this.tableAdapterManager.ACTIVITIESTableAdapter = null;
            this.tableAdapterManager.ACTTYPETableAdapter = null;
            this.tableAdapterManager.ADRESSTableAdapter = null;
            this.tableAdapterManager.ADVINVOICESTableAdapter = null;
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.COMPANYTableAdapter = null;
            this.tableAdapterManager.Connection = null;
            this.tableAdapterManager.COSTSTableAdapter = null;
            this.tableAdapterManager.COUNTRYCODESTableAdapter = null;
            this.tableAdapterManager.CRITERIATableAdapter = null;
            this.tableAdapterManager.CURRENCYTableAdapter = null;
            this.tableAdapterManager.CUSTCONTACTSTableAdapter = null;
            this.tableAdapterManager.CUSTOMERSTableAdapter = null;
            this.tableAdapterManager.DRILLTYPETableAdapter = null;
            this.tableAdapterManager.ELEMACTTableAdapter = null;
            this.tableAdapterManager.ELEMARTTableAdapter = null;
            this.tableAdapterManager.ELEMCNCTableAdapter = null;
            this.tableAdapterManager.ELEMENTSTableAdapter = null;
            this.tableAdapterManager.ELEMENTSUBSTTableAdapter = null;
            this.tableAdapterManager.ELEMEXTRAMATTableAdapter = null;
            this.tableAdapterManager.EXPORT_ITEMSTableAdapter = null;
            this.tableAdapterManager.EXPORTSTableAdapter = null;
            this.tableAdapterManager.HOLIDAYSTableAdapter = null;
            this.tableAdapterManager.IMAGESTableAdapter = null;
            this.tableAdapterManager.LISTACTIVITIESTableAdapter = null;
            this.tableAdapterManager.LISTELEMENTSTableAdapter = null;
            this.tableAdapterManager.LISTSTableAdapter = null;
            this.tableAdapterManager.LOGINTableAdapter = null;
            this.tableAdapterManager.MATACTTableAdapter = null;
            this.tableAdapterManager.MATARTTableAdapter = null;
            this.tableAdapterManager.MATCONTITableAdapter = null;
            this.tableAdapterManager.MATERIALSINTLTableAdapter = null;
            this.tableAdapterManager.MATERIALSTableAdapter = null;
            this.tableAdapterManager.MATERIALSUBSTTableAdapter = null;
            this.tableAdapterManager.MATHOLESTableAdapter = null;
            this.tableAdapterManager.MATKEYTableAdapter = null;
            this.tableAdapterManager.MATKTMKM3TableAdapter = null;
            this.tableAdapterManager.MATSUPPTableAdapter = null;
            this.tableAdapterManager.MELUABTableAdapter = null;
            this.tableAdapterManager.MELUDNTableAdapter = null;
            this.tableAdapterManager.MELUODPREMA2TableAdapter = null;
            this.tableAdapterManager.MELUSIFRANTTableAdapter = null;
            this.tableAdapterManager.MELUZNTableAdapter = null;
            this.tableAdapterManager.OPTIMIZER_LAYOUTSTableAdapter = null;
            this.tableAdapterManager.OPTIMIZER_PARTSTableAdapter = null;
            this.tableAdapterManager.ORACTIVITIESTableAdapter = null;
            this.tableAdapterManager.ORDERSDETTableAdapter = null;
            this.tableAdapterManager.ORDERSTableAdapter = null;
            this.tableAdapterManager.ORELEMACTTableAdapter = null;
            this.tableAdapterManager.ORELEMCNCTableAdapter = null;
            this.tableAdapterManager.ORELEMENTSTableAdapter = null;
            this.tableAdapterManager.ORELEMEXTRAMATTableAdapter = null;
            this.tableAdapterManager.ORMATERIALSTableAdapter = null;
            this.tableAdapterManager.ORPOSACTTableAdapter = null;
            this.tableAdapterManager.ORPOSITIONSTableAdapter = null;
            this.tableAdapterManager.ORPOSMATTableAdapter = null;
            this.tableAdapterManager.POSTNUMBERSTableAdapter = null;
            this.tableAdapterManager.PROJECTSTableAdapter = null;
            this.tableAdapterManager.ROOMMATRIXTableAdapter = null;
            this.tableAdapterManager.ROOMSTableAdapter = null;
            this.tableAdapterManager.ROUTERSGROUPSTableAdapter = null;
            this.tableAdapterManager.SCHDETAILTableAdapter = null;
            this.tableAdapterManager.SCHEDULESTableAdapter = null;
            this.tableAdapterManager.SUPPCONTACTSTableAdapter = null;
            this.tableAdapterManager.SUPPLIERSTableAdapter = null;
            this.tableAdapterManager.TEXTURESTableAdapter = null;
            this.tableAdapterManager.TICOACTTableAdapter = null;
            this.tableAdapterManager.TICOTERMINALSTableAdapter = null;
            this.tableAdapterManager.TIMESELEMENTSTableAdapter = null;
            this.tableAdapterManager.TIMESTableAdapter = null;
            this.tableAdapterManager.UNITSTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = MelbeMex.DataSet1TableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            this.tableAdapterManager.USERPARAMETERSTableAdapter = null;
            this.tableAdapterManager.WORKERSSCHEDULESTableAdapter = null;
            this.tableAdapterManager.WORKERSTableAdapter = null;
            this.tableAdapterManager.WORKGROUPTableAdapter = null;
            // 
            // lblMAT_MANUF_KEY_FILTER
            // 
            this.lblMAT_MANUF_KEY_FILTER.AutoSize = true;
            this.lblMAT_MANUF_KEY_FILTER.Location = new System.Drawing.Point(484, 22);
            this.lblMAT_MANUF_KEY_FILTER.Name = "lblMAT_MANUF_KEY_FILTER";
            this.lblMAT_MANUF_KEY_FILTER.Size = new System.Drawing.Size(111, 13);
            this.lblMAT_MANUF_KEY_FILTER.TabIndex = 25;
            this.lblMAT_MANUF_KEY_FILTER.Text = "lblMAT_MANUF_KEY_FILTER";
            this.lblMAT_MANUF_KEY_FILTER.Visible = false;
            // 
            // txtMAT_MANUF_KEY
            // 
            this.txtMAT_MANUF_KEY.Location = new System.Drawing.Point(486, 42);
            this.txtMAT_MANUF_KEY.Name = "txtMAT_MANUF_KEY";
            this.txtMAT_MANUF_KEY.Size = new System.Drawing.Size(100, 20);
            this.txtMAT_MANUF_KEY.TabIndex = 24;
            this.txtMAT_MANUF_KEY.Visible = false;
            this.txtMAT_MANUF_KEY.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMAT_MANUF_KEY_KeyUp);
            // 
            // lblMS_SUPP_NR
            // 
            this.lblMS_SUPP_NR.AutoSize = true;
            this.lblMS_SUPP_NR.Location = new System.Drawing.Point(378, 22);
            this.lblMS_SUPP_NR.Name = "lblMS_SUPP_NR";
            this.lblMS_SUPP_NR.Size = new System.Drawing.Size(90, 13);
            this.lblMS_SUPP_NR.TabIndex = 22;
            this.lblMS_SUPP_NR.Text = "lblMS_SUPP_NR";
            this.lblMS_SUPP_NR.Visible = false;
            // 
            // UcLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UcLookup";
            this.Size = new System.Drawing.Size(900, 452);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.labelData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabControlFirst.ResumeLayout(false);
            this.tabPageAll5.ResumeLayout(false);
            this.tabPageAll5.PerformLayout();
            this.tabControlSecond.ResumeLayout(false);
            this.tabControlThird.ResumeLayout(false);
            this.tabControlFour.ResumeLayout(false);
            this.tabControlFive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        internal System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelData;
        internal System.Windows.Forms.BindingSource BindingSource;
        private System.Windows.Forms.Label lblFilterDesc2;
        internal System.Windows.Forms.Label lblFilterDesc;
        private System.Windows.Forms.Label lblFilterCust;
        private System.Windows.Forms.Label lblFilterProject;
        private System.Windows.Forms.Label lblFilterCode2;
        private System.Windows.Forms.Label lblFilterCode;
        internal System.Windows.Forms.CheckBox chbLevel3;
        internal System.Windows.Forms.CheckBox chbLevel2;
        internal System.Windows.Forms.CheckBox chbLevel1;
        private System.Windows.Forms.CheckBox chbTemporay;
        internal System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPageAll4;
        private System.Windows.Forms.TabPage tabPageAll3;
        private System.Windows.Forms.TabPage tabPageAll2;
        private System.Windows.Forms.TabPage tabPageAll;
        internal System.Windows.Forms.ComboBox cmbEditMaterial;
        internal System.Windows.Forms.CheckBox cboxDelete;
        private DataSet1 dataSet1;
        private DataSet1TableAdapters.TableAdapterManager tableAdapterManager;
        private System.Windows.Forms.Label lblMAT_MANUF_KEY_FILTER;
        private System.Windows.Forms.TextBox txtMAT_MANUF_KEY;
        private System.Windows.Forms.Label lblMS_SUPP_NR;
    }
}
