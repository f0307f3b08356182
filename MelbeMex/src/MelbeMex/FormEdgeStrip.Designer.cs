namespace MelbeMex
{
    public partial class FormEdgeStrip
    {

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.textDecore = new System.Windows.Forms.TextBox();
            this.textEdgePrefix = new System.Windows.Forms.TextBox();
            this.lblEdgeThick = new System.Windows.Forms.Label();
            this.lblDecore = new System.Windows.Forms.Label();
            this.lblEdgePrefix = new System.Windows.Forms.Label();
            this.lblEdgeWidth = new System.Windows.Forms.Label();
            this.lblEdgeOverDimLen = new System.Windows.Forms.Label();
            this.btnGenerateEdge = new System.Windows.Forms.Button();
            this.lblEdge = new System.Windows.Forms.Label();
            this.lblPlate = new System.Windows.Forms.Label();
            this.lblPlatePrefix = new System.Windows.Forms.Label();
            this.lblPlateThk = new System.Windows.Forms.Label();
            this.textPlatePrefix = new System.Windows.Forms.TextBox();
            this.btnGeneratePlosce = new System.Windows.Forms.Button();
            this.lblUltrapasi = new System.Windows.Forms.Label();
            this.lblUltrapasiThk = new System.Windows.Forms.Label();
            this.lblUltrapasiPrefix = new System.Windows.Forms.Label();
            this.textUltrapasPrefix = new System.Windows.Forms.TextBox();
            this.btnGenerateUltrapas = new System.Windows.Forms.Button();
            this.textUltrapasThk = new System.Windows.Forms.TextBox();
            this.textEdgeOverDim = new System.Windows.Forms.TextBox();
            this.lblMAT_ART5 = new System.Windows.Forms.Label();
            this.lblMAT_ART4 = new System.Windows.Forms.Label();
            this.lblMAT_ART3 = new System.Windows.Forms.Label();
            this.lblMAT_ART2 = new System.Windows.Forms.Label();
            this.lblMAT_ART1 = new System.Windows.Forms.Label();
            this.cmbMAT_ART5 = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART4 = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART3 = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART2 = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART1 = new System.Windows.Forms.ComboBox();
            this.lblMAT_ART5Plosce = new System.Windows.Forms.Label();
            this.lblMAT_ART4Plosce = new System.Windows.Forms.Label();
            this.lblMAT_ART3Plosce = new System.Windows.Forms.Label();
            this.lblMAT_ART2Plosce = new System.Windows.Forms.Label();
            this.lblMAT_ART1Plosce = new System.Windows.Forms.Label();
            this.cmbMAT_ART5Plosce = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART4Plosce = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART3Plosce = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART2Plosce = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART1Plosce = new System.Windows.Forms.ComboBox();
            this.lblMAT_ART5Ultrapasi = new System.Windows.Forms.Label();
            this.lblMAT_ART4Ultrapasi = new System.Windows.Forms.Label();
            this.lblMAT_ART3Ultrapasi = new System.Windows.Forms.Label();
            this.lblMAT_ART2Ultrapasi = new System.Windows.Forms.Label();
            this.lblMAT_ART1Ultrapasi = new System.Windows.Forms.Label();
            this.cmbMAT_ART5Ultrapasi = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART4Ultrapasi = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART3Ultrapasi = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART2Ultrapasi = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART1Ultrapasi = new System.Windows.Forms.ComboBox();
            this.lblPlateLen = new System.Windows.Forms.Label();
            this.textPlateLen = new System.Windows.Forms.TextBox();
            this.lblPlateWid = new System.Windows.Forms.Label();
            this.textPlateWid = new System.Windows.Forms.TextBox();
            this.lblUltrapasiLen = new System.Windows.Forms.Label();
            this.textUltrapasiLen = new System.Windows.Forms.TextBox();
            this.lblUltrapasiWid = new System.Windows.Forms.Label();
            this.textUltrapasiWid = new System.Windows.Forms.TextBox();
            this.lblEdgeHypen = new System.Windows.Forms.Label();
            this.textEdgeHypen = new System.Windows.Forms.TextBox();
            this.dgvEdgeThick = new VellavikGridView();
            this.ColThk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOverDimEM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAct = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblUltrapasiOverDimWid = new System.Windows.Forms.Label();
            this.textUltrapasiOverDimWid = new System.Windows.Forms.TextBox();
            this.lblUltrapasiOverDimLen = new System.Windows.Forms.Label();
            this.textUltrapasiOverDimLen = new System.Windows.Forms.TextBox();
            this.lblPlateOverDimWid = new System.Windows.Forms.Label();
            this.textPlateOverDimWid = new System.Windows.Forms.TextBox();
            this.lblPlateOverdimLen = new System.Windows.Forms.Label();
            this.textPlateOverDimLen = new System.Windows.Forms.TextBox();
            this.dgvEdgeWidth = new VellavikGridView();
            this.dgvPlateThick = new VellavikGridView();
            this.ColPlateThk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEdgeWid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEdgeWidAct = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblDelovnePlosceWid = new System.Windows.Forms.Label();
            this.textDelovnePlosceWid = new System.Windows.Forms.TextBox();
            this.lblDelovnePlosceLen = new System.Windows.Forms.Label();
            this.textDelovnePlosceLen = new System.Windows.Forms.TextBox();
            this.lblMAT_ART5DelovnePlosce = new System.Windows.Forms.Label();
            this.lblMAT_ART4DelovnePlosce = new System.Windows.Forms.Label();
            this.lblMAT_ART3DelovnePlosce = new System.Windows.Forms.Label();
            this.lblMAT_ART2DelovnePlosce = new System.Windows.Forms.Label();
            this.lblMAT_ART1DelovnePlosce = new System.Windows.Forms.Label();
            this.cmbMAT_ART5DelovnePlosce = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART4DelovnePlosce = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART3DelovnePlosce = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART2DelovnePlosce = new System.Windows.Forms.ComboBox();
            this.cmbMAT_ART1DelovnePlosce = new System.Windows.Forms.ComboBox();
            this.btnGenerateDelovnePlosce = new System.Windows.Forms.Button();
            this.lblDelovnePloscePrefix = new System.Windows.Forms.Label();
            this.textDelovnePloscePrefix = new System.Windows.Forms.TextBox();
            this.lblDelovnePlosceThk = new System.Windows.Forms.Label();
            this.textDelovnePlosceThk = new System.Windows.Forms.TextBox();
            this.lblDelovnePlosce = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdgeThick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdgeWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlateThick)).BeginInit();
            this.SuspendLayout();
            // 
            // textDecore
            // 
            this.textDecore.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textDecore.Location = new System.Drawing.Point(11, 31);
            this.textDecore.Margin = new System.Windows.Forms.Padding(2);
            this.textDecore.Multiline = true;
            this.textDecore.Name = "textDecore";
            this.textDecore.Size = new System.Drawing.Size(179, 532);
            this.textDecore.TabIndex = 0;
            // 
            // textEdgePrefix
            // 
            this.textEdgePrefix.Location = new System.Drawing.Point(326, 186);
            this.textEdgePrefix.Margin = new System.Windows.Forms.Padding(2);
            this.textEdgePrefix.Name = "textEdgePrefix";
            this.textEdgePrefix.Size = new System.Drawing.Size(222, 20);
            this.textEdgePrefix.TabIndex = 2;
            // 
            // lblEdgeThick
            // 
            this.lblEdgeThick.AutoSize = true;
            this.lblEdgeThick.Location = new System.Drawing.Point(202, 34);
            this.lblEdgeThick.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEdgeThick.Name = "lblEdgeThick";
            this.lblEdgeThick.Size = new System.Drawing.Size(52, 13);
            this.lblEdgeThick.TabIndex = 9;
            this.lblEdgeThick.Text = "Debeline:";
            // 
            // lblDecore
            // 
            this.lblDecore.AutoSize = true;
            this.lblDecore.Location = new System.Drawing.Point(9, 7);
            this.lblDecore.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDecore.Name = "lblDecore";
            this.lblDecore.Size = new System.Drawing.Size(75, 13);
            this.lblDecore.TabIndex = 10;
            this.lblDecore.Text = "Šifre dekorjev:";
            // 
            // lblEdgePrefix
            // 
            this.lblEdgePrefix.AutoSize = true;
            this.lblEdgePrefix.Location = new System.Drawing.Point(202, 189);
            this.lblEdgePrefix.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEdgePrefix.Name = "lblEdgePrefix";
            this.lblEdgePrefix.Size = new System.Drawing.Size(36, 13);
            this.lblEdgePrefix.TabIndex = 11;
            this.lblEdgePrefix.Text = "Prefix:";
            // 
            // lblEdgeWidth
            // 
            this.lblEdgeWidth.AutoSize = true;
            this.lblEdgeWidth.Location = new System.Drawing.Point(202, 236);
            this.lblEdgeWidth.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEdgeWidth.Name = "lblEdgeWidth";
            this.lblEdgeWidth.Size = new System.Drawing.Size(36, 13);
            this.lblEdgeWidth.TabIndex = 12;
            this.lblEdgeWidth.Text = "Širina:";
            // 
            // lblEdgeOverDimLen
            // 
            this.lblEdgeOverDimLen.AutoSize = true;
            this.lblEdgeOverDimLen.Location = new System.Drawing.Point(202, 420);
            this.lblEdgeOverDimLen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEdgeOverDimLen.Name = "lblEdgeOverDimLen";
            this.lblEdgeOverDimLen.Size = new System.Drawing.Size(100, 13);
            this.lblEdgeOverDimLen.TabIndex = 13;
            this.lblEdgeOverDimLen.Text = "Nadmera po dolžini:";
            // 
            // btnGenerateEdge
            // 
            this.btnGenerateEdge.Location = new System.Drawing.Point(326, 579);
            this.btnGenerateEdge.Margin = new System.Windows.Forms.Padding(2);
            this.btnGenerateEdge.Name = "btnGenerateEdge";
            this.btnGenerateEdge.Size = new System.Drawing.Size(222, 37);
            this.btnGenerateEdge.TabIndex = 12;
            this.btnGenerateEdge.Text = "Generiraj robne trakove";
            this.btnGenerateEdge.UseVisualStyleBackColor = true;
            this.btnGenerateEdge.Click += new System.EventHandler(this.btnGenerateEdge_Click);
            // 
            // lblEdge
            // 
            this.lblEdge.AutoSize = true;
            this.lblEdge.Location = new System.Drawing.Point(202, 7);
            this.lblEdge.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEdge.Name = "lblEdge";
            this.lblEdge.Size = new System.Drawing.Size(70, 13);
            this.lblEdge.TabIndex = 20;
            this.lblEdge.Text = "Robni trakovi";
            // 
            // lblPlate
            // 
            this.lblPlate.AutoSize = true;
            this.lblPlate.Location = new System.Drawing.Point(567, 7);
            this.lblPlate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPlate.Name = "lblPlate";
            this.lblPlate.Size = new System.Drawing.Size(39, 13);
            this.lblPlate.TabIndex = 21;
            this.lblPlate.Text = "Plošče";
            // 
            // lblPlatePrefix
            // 
            this.lblPlatePrefix.AutoSize = true;
            this.lblPlatePrefix.Location = new System.Drawing.Point(567, 215);
            this.lblPlatePrefix.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPlatePrefix.Name = "lblPlatePrefix";
            this.lblPlatePrefix.Size = new System.Drawing.Size(36, 13);
            this.lblPlatePrefix.TabIndex = 25;
            this.lblPlatePrefix.Text = "Prefix:";
            // 
            // lblPlateThk
            // 
            this.lblPlateThk.AutoSize = true;
            this.lblPlateThk.Location = new System.Drawing.Point(567, 33);
            this.lblPlateThk.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPlateThk.Name = "lblPlateThk";
            this.lblPlateThk.Size = new System.Drawing.Size(52, 13);
            this.lblPlateThk.TabIndex = 24;
            this.lblPlateThk.Text = "Debeline:";
            // 
            // textPlatePrefix
            // 
            this.textPlatePrefix.Location = new System.Drawing.Point(689, 212);
            this.textPlatePrefix.Margin = new System.Windows.Forms.Padding(2);
            this.textPlatePrefix.Name = "textPlatePrefix";
            this.textPlatePrefix.Size = new System.Drawing.Size(179, 20);
            this.textPlatePrefix.TabIndex = 14;
            // 
            // btnGeneratePlosce
            // 
            this.btnGeneratePlosce.Location = new System.Drawing.Point(689, 579);
            this.btnGeneratePlosce.Margin = new System.Windows.Forms.Padding(2);
            this.btnGeneratePlosce.Name = "btnGeneratePlosce";
            this.btnGeneratePlosce.Size = new System.Drawing.Size(179, 37);
            this.btnGeneratePlosce.TabIndex = 24;
            this.btnGeneratePlosce.Text = "Generiraj plošče";
            this.btnGeneratePlosce.UseVisualStyleBackColor = true;
            this.btnGeneratePlosce.Click += new System.EventHandler(this.btnGeneratePlosce_Click);
            // 
            // lblUltrapasi
            // 
            this.lblUltrapasi.AutoSize = true;
            this.lblUltrapasi.Location = new System.Drawing.Point(925, 6);
            this.lblUltrapasi.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUltrapasi.Name = "lblUltrapasi";
            this.lblUltrapasi.Size = new System.Drawing.Size(48, 13);
            this.lblUltrapasi.TabIndex = 34;
            this.lblUltrapasi.Text = "Ultrapasi";
            // 
            // lblUltrapasiThk
            // 
            this.lblUltrapasiThk.AutoSize = true;
            this.lblUltrapasiThk.Location = new System.Drawing.Point(925, 33);
            this.lblUltrapasiThk.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUltrapasiThk.Name = "lblUltrapasiThk";
            this.lblUltrapasiThk.Size = new System.Drawing.Size(52, 13);
            this.lblUltrapasiThk.TabIndex = 36;
            this.lblUltrapasiThk.Text = "Debelina:";
            // 
            // lblUltrapasiPrefix
            // 
            this.lblUltrapasiPrefix.AutoSize = true;
            this.lblUltrapasiPrefix.Location = new System.Drawing.Point(925, 57);
            this.lblUltrapasiPrefix.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUltrapasiPrefix.Name = "lblUltrapasiPrefix";
            this.lblUltrapasiPrefix.Size = new System.Drawing.Size(36, 13);
            this.lblUltrapasiPrefix.TabIndex = 38;
            this.lblUltrapasiPrefix.Text = "Prefix:";
            // 
            // textUltrapasPrefix
            // 
            this.textUltrapasPrefix.Location = new System.Drawing.Point(1052, 55);
            this.textUltrapasPrefix.Margin = new System.Windows.Forms.Padding(2);
            this.textUltrapasPrefix.Name = "textUltrapasPrefix";
            this.textUltrapasPrefix.Size = new System.Drawing.Size(179, 20);
            this.textUltrapasPrefix.TabIndex = 26;
            // 
            // btnGenerateUltrapas
            // 
            this.btnGenerateUltrapas.Location = new System.Drawing.Point(1052, 579);
            this.btnGenerateUltrapas.Margin = new System.Windows.Forms.Padding(2);
            this.btnGenerateUltrapas.Name = "btnGenerateUltrapas";
            this.btnGenerateUltrapas.Size = new System.Drawing.Size(179, 37);
            this.btnGenerateUltrapas.TabIndex = 36;
            this.btnGenerateUltrapas.Text = "Generiraj ultrapase";
            this.btnGenerateUltrapas.UseVisualStyleBackColor = true;
            this.btnGenerateUltrapas.Click += new System.EventHandler(this.btnGenerateUltrapas_Click);
            // 
            // textUltrapasThk
            // 
            this.textUltrapasThk.Location = new System.Drawing.Point(1052, 31);
            this.textUltrapasThk.Margin = new System.Windows.Forms.Padding(2);
            this.textUltrapasThk.Name = "textUltrapasThk";
            this.textUltrapasThk.Size = new System.Drawing.Size(179, 20);
            this.textUltrapasThk.TabIndex = 25;
            // 
            // textEdgeOverDim
            // 
            this.textEdgeOverDim.Location = new System.Drawing.Point(326, 417);
            this.textEdgeOverDim.Margin = new System.Windows.Forms.Padding(2);
            this.textEdgeOverDim.Name = "textEdgeOverDim";
            this.textEdgeOverDim.Size = new System.Drawing.Size(222, 20);
            this.textEdgeOverDim.TabIndex = 5;
            // 
            // lblMAT_ART5
            // 
            this.lblMAT_ART5.AutoSize = true;
            this.lblMAT_ART5.Location = new System.Drawing.Point(202, 545);
            this.lblMAT_ART5.Name = "lblMAT_ART5";
            this.lblMAT_ART5.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART5.TabIndex = 62;
            this.lblMAT_ART5.Text = "Vrsta materiala 5:";
            // 
            // lblMAT_ART4
            // 
            this.lblMAT_ART4.AutoSize = true;
            this.lblMAT_ART4.Location = new System.Drawing.Point(202, 520);
            this.lblMAT_ART4.Name = "lblMAT_ART4";
            this.lblMAT_ART4.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART4.TabIndex = 61;
            this.lblMAT_ART4.Text = "Vrsta materiala 4:";
            // 
            // lblMAT_ART3
            // 
            this.lblMAT_ART3.AutoSize = true;
            this.lblMAT_ART3.Location = new System.Drawing.Point(202, 495);
            this.lblMAT_ART3.Name = "lblMAT_ART3";
            this.lblMAT_ART3.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART3.TabIndex = 60;
            this.lblMAT_ART3.Text = "Vrsta materiala 3:";
            // 
            // lblMAT_ART2
            // 
            this.lblMAT_ART2.AutoSize = true;
            this.lblMAT_ART2.Location = new System.Drawing.Point(202, 470);
            this.lblMAT_ART2.Name = "lblMAT_ART2";
            this.lblMAT_ART2.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART2.TabIndex = 59;
            this.lblMAT_ART2.Text = "Vrsta materiala 2:";
            // 
            // lblMAT_ART1
            // 
            this.lblMAT_ART1.AutoSize = true;
            this.lblMAT_ART1.Location = new System.Drawing.Point(202, 445);
            this.lblMAT_ART1.Name = "lblMAT_ART1";
            this.lblMAT_ART1.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART1.TabIndex = 58;
            this.lblMAT_ART1.Text = "Vrsta materiala 1:";
            // 
            // cmbMAT_ART5
            // 
            this.cmbMAT_ART5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART5.FormattingEnabled = true;
            this.cmbMAT_ART5.Location = new System.Drawing.Point(326, 542);
            this.cmbMAT_ART5.Name = "cmbMAT_ART5";
            this.cmbMAT_ART5.Size = new System.Drawing.Size(222, 21);
            this.cmbMAT_ART5.TabIndex = 11;
            // 
            // cmbMAT_ART4
            // 
            this.cmbMAT_ART4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART4.FormattingEnabled = true;
            this.cmbMAT_ART4.Location = new System.Drawing.Point(326, 517);
            this.cmbMAT_ART4.Name = "cmbMAT_ART4";
            this.cmbMAT_ART4.Size = new System.Drawing.Size(222, 21);
            this.cmbMAT_ART4.TabIndex = 10;
            // 
            // cmbMAT_ART3
            // 
            this.cmbMAT_ART3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART3.FormattingEnabled = true;
            this.cmbMAT_ART3.Location = new System.Drawing.Point(326, 492);
            this.cmbMAT_ART3.Name = "cmbMAT_ART3";
            this.cmbMAT_ART3.Size = new System.Drawing.Size(222, 21);
            this.cmbMAT_ART3.TabIndex = 9;
            // 
            // cmbMAT_ART2
            // 
            this.cmbMAT_ART2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART2.FormattingEnabled = true;
            this.cmbMAT_ART2.Location = new System.Drawing.Point(326, 467);
            this.cmbMAT_ART2.Name = "cmbMAT_ART2";
            this.cmbMAT_ART2.Size = new System.Drawing.Size(222, 21);
            this.cmbMAT_ART2.TabIndex = 8;
            // 
            // cmbMAT_ART1
            // 
            this.cmbMAT_ART1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART1.FormattingEnabled = true;
            this.cmbMAT_ART1.Location = new System.Drawing.Point(326, 442);
            this.cmbMAT_ART1.Name = "cmbMAT_ART1";
            this.cmbMAT_ART1.Size = new System.Drawing.Size(222, 21);
            this.cmbMAT_ART1.TabIndex = 7;
            // 
            // lblMAT_ART5Plosce
            // 
            this.lblMAT_ART5Plosce.AutoSize = true;
            this.lblMAT_ART5Plosce.Location = new System.Drawing.Point(567, 439);
            this.lblMAT_ART5Plosce.Name = "lblMAT_ART5Plosce";
            this.lblMAT_ART5Plosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART5Plosce.TabIndex = 72;
            this.lblMAT_ART5Plosce.Text = "Vrsta materiala 5:";
            // 
            // lblMAT_ART4Plosce
            // 
            this.lblMAT_ART4Plosce.AutoSize = true;
            this.lblMAT_ART4Plosce.Location = new System.Drawing.Point(567, 414);
            this.lblMAT_ART4Plosce.Name = "lblMAT_ART4Plosce";
            this.lblMAT_ART4Plosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART4Plosce.TabIndex = 71;
            this.lblMAT_ART4Plosce.Text = "Vrsta materiala 4:";
            // 
            // lblMAT_ART3Plosce
            // 
            this.lblMAT_ART3Plosce.AutoSize = true;
            this.lblMAT_ART3Plosce.Location = new System.Drawing.Point(567, 389);
            this.lblMAT_ART3Plosce.Name = "lblMAT_ART3Plosce";
            this.lblMAT_ART3Plosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART3Plosce.TabIndex = 70;
            this.lblMAT_ART3Plosce.Text = "Vrsta materiala 3:";
            // 
            // lblMAT_ART2Plosce
            // 
            this.lblMAT_ART2Plosce.AutoSize = true;
            this.lblMAT_ART2Plosce.Location = new System.Drawing.Point(567, 364);
            this.lblMAT_ART2Plosce.Name = "lblMAT_ART2Plosce";
            this.lblMAT_ART2Plosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART2Plosce.TabIndex = 69;
            this.lblMAT_ART2Plosce.Text = "Vrsta materiala 2:";
            // 
            // lblMAT_ART1Plosce
            // 
            this.lblMAT_ART1Plosce.AutoSize = true;
            this.lblMAT_ART1Plosce.Location = new System.Drawing.Point(567, 339);
            this.lblMAT_ART1Plosce.Name = "lblMAT_ART1Plosce";
            this.lblMAT_ART1Plosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART1Plosce.TabIndex = 68;
            this.lblMAT_ART1Plosce.Text = "Vrsta materiala 1:";
            // 
            // cmbMAT_ART5Plosce
            // 
            this.cmbMAT_ART5Plosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART5Plosce.FormattingEnabled = true;
            this.cmbMAT_ART5Plosce.Location = new System.Drawing.Point(689, 436);
            this.cmbMAT_ART5Plosce.Name = "cmbMAT_ART5Plosce";
            this.cmbMAT_ART5Plosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART5Plosce.TabIndex = 23;
            // 
            // cmbMAT_ART4Plosce
            // 
            this.cmbMAT_ART4Plosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART4Plosce.FormattingEnabled = true;
            this.cmbMAT_ART4Plosce.Location = new System.Drawing.Point(689, 411);
            this.cmbMAT_ART4Plosce.Name = "cmbMAT_ART4Plosce";
            this.cmbMAT_ART4Plosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART4Plosce.TabIndex = 22;
            // 
            // cmbMAT_ART3Plosce
            // 
            this.cmbMAT_ART3Plosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART3Plosce.FormattingEnabled = true;
            this.cmbMAT_ART3Plosce.Location = new System.Drawing.Point(689, 386);
            this.cmbMAT_ART3Plosce.Name = "cmbMAT_ART3Plosce";
            this.cmbMAT_ART3Plosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART3Plosce.TabIndex = 21;
            // 
            // cmbMAT_ART2Plosce
            // 
            this.cmbMAT_ART2Plosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART2Plosce.FormattingEnabled = true;
            this.cmbMAT_ART2Plosce.Location = new System.Drawing.Point(689, 361);
            this.cmbMAT_ART2Plosce.Name = "cmbMAT_ART2Plosce";
            this.cmbMAT_ART2Plosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART2Plosce.TabIndex = 20;
            // 
            // cmbMAT_ART1Plosce
            // 
            this.cmbMAT_ART1Plosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART1Plosce.FormattingEnabled = true;
            this.cmbMAT_ART1Plosce.Location = new System.Drawing.Point(689, 336);
            this.cmbMAT_ART1Plosce.Name = "cmbMAT_ART1Plosce";
            this.cmbMAT_ART1Plosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART1Plosce.TabIndex = 19;
            // 
            // lblMAT_ART5Ultrapasi
            // 
            this.lblMAT_ART5Ultrapasi.AutoSize = true;
            this.lblMAT_ART5Ultrapasi.Location = new System.Drawing.Point(925, 282);
            this.lblMAT_ART5Ultrapasi.Name = "lblMAT_ART5Ultrapasi";
            this.lblMAT_ART5Ultrapasi.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART5Ultrapasi.TabIndex = 82;
            this.lblMAT_ART5Ultrapasi.Text = "Vrsta materiala 5:";
            // 
            // lblMAT_ART4Ultrapasi
            // 
            this.lblMAT_ART4Ultrapasi.AutoSize = true;
            this.lblMAT_ART4Ultrapasi.Location = new System.Drawing.Point(925, 257);
            this.lblMAT_ART4Ultrapasi.Name = "lblMAT_ART4Ultrapasi";
            this.lblMAT_ART4Ultrapasi.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART4Ultrapasi.TabIndex = 81;
            this.lblMAT_ART4Ultrapasi.Text = "Vrsta materiala 4:";
            // 
            // lblMAT_ART3Ultrapasi
            // 
            this.lblMAT_ART3Ultrapasi.AutoSize = true;
            this.lblMAT_ART3Ultrapasi.Location = new System.Drawing.Point(925, 232);
            this.lblMAT_ART3Ultrapasi.Name = "lblMAT_ART3Ultrapasi";
            this.lblMAT_ART3Ultrapasi.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART3Ultrapasi.TabIndex = 80;
            this.lblMAT_ART3Ultrapasi.Text = "Vrsta materiala 3:";
            // 
            // lblMAT_ART2Ultrapasi
            // 
            this.lblMAT_ART2Ultrapasi.AutoSize = true;
            this.lblMAT_ART2Ultrapasi.Location = new System.Drawing.Point(925, 207);
            this.lblMAT_ART2Ultrapasi.Name = "lblMAT_ART2Ultrapasi";
            this.lblMAT_ART2Ultrapasi.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART2Ultrapasi.TabIndex = 79;
            this.lblMAT_ART2Ultrapasi.Text = "Vrsta materiala 2:";
            // 
            // lblMAT_ART1Ultrapasi
            // 
            this.lblMAT_ART1Ultrapasi.AutoSize = true;
            this.lblMAT_ART1Ultrapasi.Location = new System.Drawing.Point(925, 182);
            this.lblMAT_ART1Ultrapasi.Name = "lblMAT_ART1Ultrapasi";
            this.lblMAT_ART1Ultrapasi.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART1Ultrapasi.TabIndex = 78;
            this.lblMAT_ART1Ultrapasi.Text = "Vrsta materiala 1:";
            // 
            // cmbMAT_ART5Ultrapasi
            // 
            this.cmbMAT_ART5Ultrapasi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART5Ultrapasi.FormattingEnabled = true;
            this.cmbMAT_ART5Ultrapasi.Location = new System.Drawing.Point(1052, 279);
            this.cmbMAT_ART5Ultrapasi.Name = "cmbMAT_ART5Ultrapasi";
            this.cmbMAT_ART5Ultrapasi.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART5Ultrapasi.TabIndex = 35;
            // 
            // cmbMAT_ART4Ultrapasi
            // 
            this.cmbMAT_ART4Ultrapasi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART4Ultrapasi.FormattingEnabled = true;
            this.cmbMAT_ART4Ultrapasi.Location = new System.Drawing.Point(1052, 254);
            this.cmbMAT_ART4Ultrapasi.Name = "cmbMAT_ART4Ultrapasi";
            this.cmbMAT_ART4Ultrapasi.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART4Ultrapasi.TabIndex = 34;
            // 
            // cmbMAT_ART3Ultrapasi
            // 
            this.cmbMAT_ART3Ultrapasi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART3Ultrapasi.FormattingEnabled = true;
            this.cmbMAT_ART3Ultrapasi.Location = new System.Drawing.Point(1052, 229);
            this.cmbMAT_ART3Ultrapasi.Name = "cmbMAT_ART3Ultrapasi";
            this.cmbMAT_ART3Ultrapasi.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART3Ultrapasi.TabIndex = 33;
            // 
            // cmbMAT_ART2Ultrapasi
            // 
            this.cmbMAT_ART2Ultrapasi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART2Ultrapasi.FormattingEnabled = true;
            this.cmbMAT_ART2Ultrapasi.Location = new System.Drawing.Point(1052, 204);
            this.cmbMAT_ART2Ultrapasi.Name = "cmbMAT_ART2Ultrapasi";
            this.cmbMAT_ART2Ultrapasi.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART2Ultrapasi.TabIndex = 32;
            // 
            // cmbMAT_ART1Ultrapasi
            // 
            this.cmbMAT_ART1Ultrapasi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART1Ultrapasi.FormattingEnabled = true;
            this.cmbMAT_ART1Ultrapasi.Location = new System.Drawing.Point(1052, 179);
            this.cmbMAT_ART1Ultrapasi.Name = "cmbMAT_ART1Ultrapasi";
            this.cmbMAT_ART1Ultrapasi.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART1Ultrapasi.TabIndex = 31;
            // 
            // lblPlateLen
            // 
            this.lblPlateLen.AutoSize = true;
            this.lblPlateLen.Location = new System.Drawing.Point(567, 239);
            this.lblPlateLen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPlateLen.Name = "lblPlateLen";
            this.lblPlateLen.Size = new System.Drawing.Size(45, 13);
            this.lblPlateLen.TabIndex = 84;
            this.lblPlateLen.Text = "Dolžina:";
            // 
            // textPlateLen
            // 
            this.textPlateLen.Location = new System.Drawing.Point(689, 236);
            this.textPlateLen.Margin = new System.Windows.Forms.Padding(2);
            this.textPlateLen.Name = "textPlateLen";
            this.textPlateLen.Size = new System.Drawing.Size(179, 20);
            this.textPlateLen.TabIndex = 15;
            // 
            // lblPlateWid
            // 
            this.lblPlateWid.AutoSize = true;
            this.lblPlateWid.Location = new System.Drawing.Point(567, 263);
            this.lblPlateWid.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPlateWid.Name = "lblPlateWid";
            this.lblPlateWid.Size = new System.Drawing.Size(36, 13);
            this.lblPlateWid.TabIndex = 86;
            this.lblPlateWid.Text = "Širina:";
            // 
            // textPlateWid
            // 
            this.textPlateWid.Location = new System.Drawing.Point(689, 260);
            this.textPlateWid.Margin = new System.Windows.Forms.Padding(2);
            this.textPlateWid.Name = "textPlateWid";
            this.textPlateWid.Size = new System.Drawing.Size(179, 20);
            this.textPlateWid.TabIndex = 16;
            // 
            // lblUltrapasiLen
            // 
            this.lblUltrapasiLen.AutoSize = true;
            this.lblUltrapasiLen.Location = new System.Drawing.Point(925, 82);
            this.lblUltrapasiLen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUltrapasiLen.Name = "lblUltrapasiLen";
            this.lblUltrapasiLen.Size = new System.Drawing.Size(45, 13);
            this.lblUltrapasiLen.TabIndex = 88;
            this.lblUltrapasiLen.Text = "Dolžina:";
            // 
            // textUltrapasiLen
            // 
            this.textUltrapasiLen.Location = new System.Drawing.Point(1052, 79);
            this.textUltrapasiLen.Margin = new System.Windows.Forms.Padding(2);
            this.textUltrapasiLen.Name = "textUltrapasiLen";
            this.textUltrapasiLen.Size = new System.Drawing.Size(179, 20);
            this.textUltrapasiLen.TabIndex = 27;
            // 
            // lblUltrapasiWid
            // 
            this.lblUltrapasiWid.AutoSize = true;
            this.lblUltrapasiWid.Location = new System.Drawing.Point(925, 106);
            this.lblUltrapasiWid.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUltrapasiWid.Name = "lblUltrapasiWid";
            this.lblUltrapasiWid.Size = new System.Drawing.Size(36, 13);
            this.lblUltrapasiWid.TabIndex = 90;
            this.lblUltrapasiWid.Text = "Širina:";
            // 
            // textUltrapasiWid
            // 
            this.textUltrapasiWid.Location = new System.Drawing.Point(1052, 103);
            this.textUltrapasiWid.Margin = new System.Windows.Forms.Padding(2);
            this.textUltrapasiWid.Name = "textUltrapasiWid";
            this.textUltrapasiWid.Size = new System.Drawing.Size(179, 20);
            this.textUltrapasiWid.TabIndex = 28;
            // 
            // lblEdgeHypen
            // 
            this.lblEdgeHypen.AutoSize = true;
            this.lblEdgeHypen.Location = new System.Drawing.Point(202, 213);
            this.lblEdgeHypen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEdgeHypen.Name = "lblEdgeHypen";
            this.lblEdgeHypen.Size = new System.Drawing.Size(36, 13);
            this.lblEdgeHypen.TabIndex = 92;
            this.lblEdgeHypen.Text = "Vezaj:";
            // 
            // textEdgeHypen
            // 
            this.textEdgeHypen.Location = new System.Drawing.Point(326, 210);
            this.textEdgeHypen.Margin = new System.Windows.Forms.Padding(2);
            this.textEdgeHypen.Name = "textEdgeHypen";
            this.textEdgeHypen.Size = new System.Drawing.Size(222, 20);
            this.textEdgeHypen.TabIndex = 3;
            // 
            // dgvEdgeThick
            // 
            this.dgvEdgeThick.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEdgeThick.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColThk,
            this.ColOverDimEM,
            this.ColCol,
            this.ColAct});
            this.dgvEdgeThick.Location = new System.Drawing.Point(326, 31);
            this.dgvEdgeThick.Name = "dgvEdgeThick";
            this.dgvEdgeThick.Size = new System.Drawing.Size(222, 149);
            this.dgvEdgeThick.TabIndex = 1;
            this.dgvEdgeThick.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEdgeThick.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvEdgeThick.AllowUserToResizeRows = false;
            this.dgvEdgeThick.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColThk
            // 
            this.ColThk.DataPropertyName = "Thk";
            this.ColThk.HeaderText = "Deb.";
            this.ColThk.Name = "ColThk";
            this.ColThk.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // ColOverDimEM
            // 
            this.ColOverDimEM.DataPropertyName = "OverDimEM";
            this.ColOverDimEM.HeaderText = "Nadm.";
            this.ColOverDimEM.Name = "ColOverDimEM";
            this.ColOverDimEM.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // ColCol
            // 
            this.ColCol.DataPropertyName = "Col";
            this.ColCol.HeaderText = "Barva";
            this.ColCol.Name = "ColCol";
            this.ColCol.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // 
            // ColAct
            // 
            this.ColAct.DataPropertyName = "Act";
            this.ColAct.HeaderText = "Akt.";
            this.ColAct.Name = "ColAct";
            // 
            // lblUltrapasiOverDimWid
            // 
            this.lblUltrapasiOverDimWid.AutoSize = true;
            this.lblUltrapasiOverDimWid.Location = new System.Drawing.Point(925, 155);
            this.lblUltrapasiOverDimWid.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUltrapasiOverDimWid.Name = "lblUltrapasiOverDimWid";
            this.lblUltrapasiOverDimWid.Size = new System.Drawing.Size(80, 13);
            this.lblUltrapasiOverDimWid.TabIndex = 108;
            this.lblUltrapasiOverDimWid.Text = "Nadmera širina:";
            // 
            // textUltrapasiOverDimWid
            // 
            this.textUltrapasiOverDimWid.Location = new System.Drawing.Point(1052, 152);
            this.textUltrapasiOverDimWid.Margin = new System.Windows.Forms.Padding(2);
            this.textUltrapasiOverDimWid.Name = "textUltrapasiOverDimWid";
            this.textUltrapasiOverDimWid.Size = new System.Drawing.Size(179, 20);
            this.textUltrapasiOverDimWid.TabIndex = 30;
            // 
            // lblUltrapasiOverDimLen
            // 
            this.lblUltrapasiOverDimLen.AutoSize = true;
            this.lblUltrapasiOverDimLen.Location = new System.Drawing.Point(925, 131);
            this.lblUltrapasiOverDimLen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUltrapasiOverDimLen.Name = "lblUltrapasiOverDimLen";
            this.lblUltrapasiOverDimLen.Size = new System.Drawing.Size(89, 13);
            this.lblUltrapasiOverDimLen.TabIndex = 107;
            this.lblUltrapasiOverDimLen.Text = "Nadmera dolžina:";
            // 
            // textUltrapasiOverDimLen
            // 
            this.textUltrapasiOverDimLen.Location = new System.Drawing.Point(1052, 128);
            this.textUltrapasiOverDimLen.Margin = new System.Windows.Forms.Padding(2);
            this.textUltrapasiOverDimLen.Name = "textUltrapasiOverDimLen";
            this.textUltrapasiOverDimLen.Size = new System.Drawing.Size(179, 20);
            this.textUltrapasiOverDimLen.TabIndex = 29;
            // 
            // lblPlateOverDimWid
            // 
            this.lblPlateOverDimWid.AutoSize = true;
            this.lblPlateOverDimWid.Location = new System.Drawing.Point(567, 312);
            this.lblPlateOverDimWid.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPlateOverDimWid.Name = "lblPlateOverDimWid";
            this.lblPlateOverDimWid.Size = new System.Drawing.Size(80, 13);
            this.lblPlateOverDimWid.TabIndex = 106;
            this.lblPlateOverDimWid.Text = "Nadmera širina:";
            // 
            // textPlateOverDimWid
            // 
            this.textPlateOverDimWid.Location = new System.Drawing.Point(689, 309);
            this.textPlateOverDimWid.Margin = new System.Windows.Forms.Padding(2);
            this.textPlateOverDimWid.Name = "textPlateOverDimWid";
            this.textPlateOverDimWid.Size = new System.Drawing.Size(179, 20);
            this.textPlateOverDimWid.TabIndex = 18;
            // 
            // lblPlateOverdimLen
            // 
            this.lblPlateOverdimLen.AutoSize = true;
            this.lblPlateOverdimLen.Location = new System.Drawing.Point(567, 288);
            this.lblPlateOverdimLen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPlateOverdimLen.Name = "lblPlateOverdimLen";
            this.lblPlateOverdimLen.Size = new System.Drawing.Size(89, 13);
            this.lblPlateOverdimLen.TabIndex = 105;
            this.lblPlateOverdimLen.Text = "Nadmera dolžina:";
            // 
            // textPlateOverDimLen
            // 
            this.textPlateOverDimLen.Location = new System.Drawing.Point(689, 285);
            this.textPlateOverDimLen.Margin = new System.Windows.Forms.Padding(2);
            this.textPlateOverDimLen.Name = "textPlateOverDimLen";
            this.textPlateOverDimLen.Size = new System.Drawing.Size(179, 20);
            this.textPlateOverDimLen.TabIndex = 17;
            // 
            // dgvEdgeWidth
            // 
            this.dgvEdgeWidth.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEdgeWidth.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColEdgeWid,
            this.ColEdgeWidAct});
            this.dgvEdgeWidth.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvEdgeWidth.Location = new System.Drawing.Point(326, 236);
            this.dgvEdgeWidth.Name = "dgvEdgeWidth";
            this.dgvEdgeWidth.Size = new System.Drawing.Size(222, 175);
            this.dgvEdgeWidth.TabIndex = 109;
            this.dgvEdgeWidth.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEdgeWidth.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvEdgeWidth.AllowUserToResizeRows = false;
            this.dgvEdgeWidth.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dgvPlateThick
            // 
            this.dgvPlateThick.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlateThick.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPlateThk});
            this.dgvPlateThick.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvPlateThick.Location = new System.Drawing.Point(689, 31);
            this.dgvPlateThick.Name = "dgvPlateThick";
            this.dgvPlateThick.Size = new System.Drawing.Size(179, 175);
            this.dgvPlateThick.TabIndex = 110;
            this.dgvPlateThick.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPlateThick.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgvPlateThick.AllowUserToResizeRows = false;
            this.dgvPlateThick.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColPlateThk
            // 
            this.ColPlateThk.DataPropertyName = "PlateThk";
            this.ColPlateThk.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColPlateThk.HeaderText = "Debelina";
            this.ColPlateThk.Name = "ColPlateThk";
            // 
            // ColEdgeWid
            // 
            this.ColEdgeWid.DataPropertyName = "EdgeWid";
            this.ColEdgeWid.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColEdgeWid.HeaderText = "Širina";
            this.ColEdgeWid.Name = "ColEdgeWid";
            // 
            // ColEdgeWidAct
            // 
            this.ColEdgeWidAct.DataPropertyName = "EdgeWidAct";
            this.ColEdgeWidAct.HeaderText = "Akt.";
            this.ColEdgeWidAct.Name = "ColEdgeWidAct";
            // 
            // lblDelovnePlosceWid
            // 
            this.lblDelovnePlosceWid.AutoSize = true;
            this.lblDelovnePlosceWid.Location = new System.Drawing.Point(1273, 107);
            this.lblDelovnePlosceWid.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDelovnePlosceWid.Name = "lblDelovnePlosceWid";
            this.lblDelovnePlosceWid.Size = new System.Drawing.Size(36, 13);
            this.lblDelovnePlosceWid.TabIndex = 132;
            this.lblDelovnePlosceWid.Text = "Širina:";
            // 
            // textDelovnePlosceWid
            // 
            this.textDelovnePlosceWid.Location = new System.Drawing.Point(1400, 104);
            this.textDelovnePlosceWid.Margin = new System.Windows.Forms.Padding(2);
            this.textDelovnePlosceWid.Name = "textDelovnePlosceWid";
            this.textDelovnePlosceWid.Size = new System.Drawing.Size(179, 20);
            this.textDelovnePlosceWid.TabIndex = 114;
            // 
            // lblDelovnePlosceLen
            // 
            this.lblDelovnePlosceLen.AutoSize = true;
            this.lblDelovnePlosceLen.Location = new System.Drawing.Point(1273, 83);
            this.lblDelovnePlosceLen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDelovnePlosceLen.Name = "lblDelovnePlosceLen";
            this.lblDelovnePlosceLen.Size = new System.Drawing.Size(45, 13);
            this.lblDelovnePlosceLen.TabIndex = 131;
            this.lblDelovnePlosceLen.Text = "Dolžina:";
            // 
            // textDelovnePlosceLen
            // 
            this.textDelovnePlosceLen.Location = new System.Drawing.Point(1400, 80);
            this.textDelovnePlosceLen.Margin = new System.Windows.Forms.Padding(2);
            this.textDelovnePlosceLen.Name = "textDelovnePlosceLen";
            this.textDelovnePlosceLen.Size = new System.Drawing.Size(179, 20);
            this.textDelovnePlosceLen.TabIndex = 113;
            // 
            // lblMAT_ART5DelovnePlosce
            // 
            this.lblMAT_ART5DelovnePlosce.AutoSize = true;
            this.lblMAT_ART5DelovnePlosce.Location = new System.Drawing.Point(1273, 232);
            this.lblMAT_ART5DelovnePlosce.Name = "lblMAT_ART5DelovnePlosce";
            this.lblMAT_ART5DelovnePlosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART5DelovnePlosce.TabIndex = 130;
            this.lblMAT_ART5DelovnePlosce.Text = "Vrsta materiala 5:";
            // 
            // lblMAT_ART4DelovnePlosce
            // 
            this.lblMAT_ART4DelovnePlosce.AutoSize = true;
            this.lblMAT_ART4DelovnePlosce.Location = new System.Drawing.Point(1273, 207);
            this.lblMAT_ART4DelovnePlosce.Name = "lblMAT_ART4DelovnePlosce";
            this.lblMAT_ART4DelovnePlosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART4DelovnePlosce.TabIndex = 129;
            this.lblMAT_ART4DelovnePlosce.Text = "Vrsta materiala 4:";
            // 
            // lblMAT_ART3DelovnePlosce
            // 
            this.lblMAT_ART3DelovnePlosce.AutoSize = true;
            this.lblMAT_ART3DelovnePlosce.Location = new System.Drawing.Point(1273, 182);
            this.lblMAT_ART3DelovnePlosce.Name = "lblMAT_ART3DelovnePlosce";
            this.lblMAT_ART3DelovnePlosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART3DelovnePlosce.TabIndex = 128;
            this.lblMAT_ART3DelovnePlosce.Text = "Vrsta materiala 3:";
            // 
            // lblMAT_ART2DelovnePlosce
            // 
            this.lblMAT_ART2DelovnePlosce.AutoSize = true;
            this.lblMAT_ART2DelovnePlosce.Location = new System.Drawing.Point(1273, 155);
            this.lblMAT_ART2DelovnePlosce.Name = "lblMAT_ART2DelovnePlosce";
            this.lblMAT_ART2DelovnePlosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART2DelovnePlosce.TabIndex = 127;
            this.lblMAT_ART2DelovnePlosce.Text = "Vrsta materiala 2:";
            // 
            // lblMAT_ART1DelovnePlosce
            // 
            this.lblMAT_ART1DelovnePlosce.AutoSize = true;
            this.lblMAT_ART1DelovnePlosce.Location = new System.Drawing.Point(1273, 131);
            this.lblMAT_ART1DelovnePlosce.Name = "lblMAT_ART1DelovnePlosce";
            this.lblMAT_ART1DelovnePlosce.Size = new System.Drawing.Size(88, 13);
            this.lblMAT_ART1DelovnePlosce.TabIndex = 126;
            this.lblMAT_ART1DelovnePlosce.Text = "Vrsta materiala 1:";
            // 
            // cmbMAT_ART5DelovnePlosce
            // 
            this.cmbMAT_ART5DelovnePlosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART5DelovnePlosce.FormattingEnabled = true;
            this.cmbMAT_ART5DelovnePlosce.Location = new System.Drawing.Point(1400, 231);
            this.cmbMAT_ART5DelovnePlosce.Name = "cmbMAT_ART5DelovnePlosce";
            this.cmbMAT_ART5DelovnePlosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART5DelovnePlosce.TabIndex = 122;
            // 
            // cmbMAT_ART4DelovnePlosce
            // 
            this.cmbMAT_ART4DelovnePlosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART4DelovnePlosce.FormattingEnabled = true;
            this.cmbMAT_ART4DelovnePlosce.Location = new System.Drawing.Point(1400, 206);
            this.cmbMAT_ART4DelovnePlosce.Name = "cmbMAT_ART4DelovnePlosce";
            this.cmbMAT_ART4DelovnePlosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART4DelovnePlosce.TabIndex = 121;
            // 
            // cmbMAT_ART3DelovnePlosce
            // 
            this.cmbMAT_ART3DelovnePlosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART3DelovnePlosce.FormattingEnabled = true;
            this.cmbMAT_ART3DelovnePlosce.Location = new System.Drawing.Point(1400, 181);
            this.cmbMAT_ART3DelovnePlosce.Name = "cmbMAT_ART3DelovnePlosce";
            this.cmbMAT_ART3DelovnePlosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART3DelovnePlosce.TabIndex = 119;
            // 
            // cmbMAT_ART2DelovnePlosce
            // 
            this.cmbMAT_ART2DelovnePlosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART2DelovnePlosce.FormattingEnabled = true;
            this.cmbMAT_ART2DelovnePlosce.Location = new System.Drawing.Point(1400, 156);
            this.cmbMAT_ART2DelovnePlosce.Name = "cmbMAT_ART2DelovnePlosce";
            this.cmbMAT_ART2DelovnePlosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART2DelovnePlosce.TabIndex = 118;
            // 
            // cmbMAT_ART1DelovnePlosce
            // 
            this.cmbMAT_ART1DelovnePlosce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMAT_ART1DelovnePlosce.FormattingEnabled = true;
            this.cmbMAT_ART1DelovnePlosce.Location = new System.Drawing.Point(1400, 131);
            this.cmbMAT_ART1DelovnePlosce.Name = "cmbMAT_ART1DelovnePlosce";
            this.cmbMAT_ART1DelovnePlosce.Size = new System.Drawing.Size(179, 21);
            this.cmbMAT_ART1DelovnePlosce.TabIndex = 117;
            // 
            // btnGenerateDelovnePlosce
            // 
            this.btnGenerateDelovnePlosce.Location = new System.Drawing.Point(1400, 580);
            this.btnGenerateDelovnePlosce.Margin = new System.Windows.Forms.Padding(2);
            this.btnGenerateDelovnePlosce.Name = "btnGenerateDelovnePlosce";
            this.btnGenerateDelovnePlosce.Size = new System.Drawing.Size(179, 37);
            this.btnGenerateDelovnePlosce.TabIndex = 124;
            this.btnGenerateDelovnePlosce.Text = "Generiraj delovne plošče";
            this.btnGenerateDelovnePlosce.UseVisualStyleBackColor = true;
            this.btnGenerateDelovnePlosce.Click += new System.EventHandler(this.btnGenerateDelovnePlosce_Click);
            // 
            // lblDelovnePloscePrefix
            // 
            this.lblDelovnePloscePrefix.AutoSize = true;
            this.lblDelovnePloscePrefix.Location = new System.Drawing.Point(1273, 58);
            this.lblDelovnePloscePrefix.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDelovnePloscePrefix.Name = "lblDelovnePloscePrefix";
            this.lblDelovnePloscePrefix.Size = new System.Drawing.Size(36, 13);
            this.lblDelovnePloscePrefix.TabIndex = 125;
            this.lblDelovnePloscePrefix.Text = "Prefix:";
            // 
            // textDelovnePloscePrefix
            // 
            this.textDelovnePloscePrefix.Location = new System.Drawing.Point(1400, 56);
            this.textDelovnePloscePrefix.Margin = new System.Windows.Forms.Padding(2);
            this.textDelovnePloscePrefix.Name = "textDelovnePloscePrefix";
            this.textDelovnePloscePrefix.Size = new System.Drawing.Size(179, 20);
            this.textDelovnePloscePrefix.TabIndex = 112;
            // 
            // lblDelovnePlosceThk
            // 
            this.lblDelovnePlosceThk.AutoSize = true;
            this.lblDelovnePlosceThk.Location = new System.Drawing.Point(1273, 34);
            this.lblDelovnePlosceThk.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDelovnePlosceThk.Name = "lblDelovnePlosceThk";
            this.lblDelovnePlosceThk.Size = new System.Drawing.Size(52, 13);
            this.lblDelovnePlosceThk.TabIndex = 123;
            this.lblDelovnePlosceThk.Text = "Debelina:";
            // 
            // textDelovnePlosceThk
            // 
            this.textDelovnePlosceThk.Location = new System.Drawing.Point(1400, 32);
            this.textDelovnePlosceThk.Margin = new System.Windows.Forms.Padding(2);
            this.textDelovnePlosceThk.Name = "textDelovnePlosceThk";
            this.textDelovnePlosceThk.Size = new System.Drawing.Size(179, 20);
            this.textDelovnePlosceThk.TabIndex = 111;
            // 
            // lblDelovnePlosce
            // 
            this.lblDelovnePlosce.AutoSize = true;
            this.lblDelovnePlosce.Location = new System.Drawing.Point(1273, 7);
            this.lblDelovnePlosce.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDelovnePlosce.Name = "lblDelovnePlosce";
            this.lblDelovnePlosce.Size = new System.Drawing.Size(84, 13);
            this.lblDelovnePlosce.TabIndex = 120;
            this.lblDelovnePlosce.Text = " Delovne plošče";
            // 
            // FormEdgeStrip
            // 
            this.Controls.Add(this.dgvPlateThick);
            this.Controls.Add(this.dgvEdgeWidth);
            this.Controls.Add(this.lblUltrapasiOverDimWid);
            this.Controls.Add(this.textUltrapasiOverDimWid);
            this.Controls.Add(this.lblUltrapasiOverDimLen);
            this.Controls.Add(this.textUltrapasiOverDimLen);
            this.Controls.Add(this.lblPlateOverDimWid);
            this.Controls.Add(this.textPlateOverDimWid);
            this.Controls.Add(this.lblPlateOverdimLen);
            this.Controls.Add(this.textPlateOverDimLen);
            this.Controls.Add(this.dgvEdgeThick);
            this.Controls.Add(this.lblEdgeHypen);
            this.Controls.Add(this.textEdgeHypen);
            this.Controls.Add(this.lblUltrapasiWid);
            this.Controls.Add(this.textUltrapasiWid);
            this.Controls.Add(this.lblUltrapasiLen);
            this.Controls.Add(this.textUltrapasiLen);
            this.Controls.Add(this.lblPlateWid);
            this.Controls.Add(this.textPlateWid);
            this.Controls.Add(this.lblPlateLen);
            this.Controls.Add(this.textPlateLen);
            this.Controls.Add(this.lblMAT_ART5Ultrapasi);
            this.Controls.Add(this.lblMAT_ART4Ultrapasi);
            this.Controls.Add(this.lblMAT_ART3Ultrapasi);
            this.Controls.Add(this.lblMAT_ART2Ultrapasi);
            this.Controls.Add(this.lblMAT_ART1Ultrapasi);
            this.Controls.Add(this.cmbMAT_ART5Ultrapasi);
            this.Controls.Add(this.cmbMAT_ART4Ultrapasi);
            this.Controls.Add(this.cmbMAT_ART3Ultrapasi);
            this.Controls.Add(this.cmbMAT_ART2Ultrapasi);
            this.Controls.Add(this.cmbMAT_ART1Ultrapasi);
            this.Controls.Add(this.lblMAT_ART5Plosce);
            this.Controls.Add(this.lblMAT_ART4Plosce);
            this.Controls.Add(this.lblMAT_ART3Plosce);
            this.Controls.Add(this.lblMAT_ART2Plosce);
            this.Controls.Add(this.lblMAT_ART1Plosce);
            this.Controls.Add(this.cmbMAT_ART5Plosce);
            this.Controls.Add(this.cmbMAT_ART4Plosce);
            this.Controls.Add(this.cmbMAT_ART3Plosce);
            this.Controls.Add(this.cmbMAT_ART2Plosce);
            this.Controls.Add(this.cmbMAT_ART1Plosce);
            this.Controls.Add(this.lblMAT_ART5);
            this.Controls.Add(this.lblMAT_ART4);
            this.Controls.Add(this.lblMAT_ART3);
            this.Controls.Add(this.lblMAT_ART2);
            this.Controls.Add(this.lblMAT_ART1);
            this.Controls.Add(this.cmbMAT_ART5);
            this.Controls.Add(this.cmbMAT_ART4);
            this.Controls.Add(this.cmbMAT_ART3);
            this.Controls.Add(this.cmbMAT_ART2);
            this.Controls.Add(this.cmbMAT_ART1);
            this.Controls.Add(this.btnGenerateUltrapas);
            this.Controls.Add(this.lblUltrapasiPrefix);
            this.Controls.Add(this.textUltrapasPrefix);
            this.Controls.Add(this.lblUltrapasiThk);
            this.Controls.Add(this.textUltrapasThk);
            this.Controls.Add(this.lblUltrapasi);
            this.Controls.Add(this.btnGeneratePlosce);
            this.Controls.Add(this.lblPlatePrefix);
            this.Controls.Add(this.lblPlateThk);
            this.Controls.Add(this.textPlatePrefix);
            this.Controls.Add(this.lblPlate);
            this.Controls.Add(this.lblEdge);
            this.Controls.Add(this.btnGenerateEdge);
            this.Controls.Add(this.lblEdgeOverDimLen);
            this.Controls.Add(this.lblEdgeWidth);
            this.Controls.Add(this.lblEdgePrefix);
            this.Controls.Add(this.lblDecore);
            this.Controls.Add(this.lblEdgeThick);
            this.Controls.Add(this.textEdgeOverDim);
            this.Controls.Add(this.textEdgePrefix);
            this.Controls.Add(this.textDecore);
            this.Controls.Add(this.lblDelovnePlosceWid);
            this.Controls.Add(this.textDelovnePlosceWid);
            this.Controls.Add(this.lblDelovnePlosceLen);
            this.Controls.Add(this.textDelovnePlosceLen);
            this.Controls.Add(this.lblMAT_ART5DelovnePlosce);
            this.Controls.Add(this.lblMAT_ART4DelovnePlosce);
            this.Controls.Add(this.lblMAT_ART3DelovnePlosce);
            this.Controls.Add(this.lblMAT_ART2DelovnePlosce);
            this.Controls.Add(this.lblMAT_ART1DelovnePlosce);
            this.Controls.Add(this.cmbMAT_ART5DelovnePlosce);
            this.Controls.Add(this.cmbMAT_ART4DelovnePlosce);
            this.Controls.Add(this.cmbMAT_ART3DelovnePlosce);
            this.Controls.Add(this.cmbMAT_ART2DelovnePlosce);
            this.Controls.Add(this.cmbMAT_ART1DelovnePlosce);
            this.Controls.Add(this.btnGenerateDelovnePlosce);
            this.Controls.Add(this.lblDelovnePloscePrefix);
            this.Controls.Add(this.textDelovnePloscePrefix);
            this.Controls.Add(this.lblDelovnePlosceThk);
            this.Controls.Add(this.textDelovnePlosceThk);
            this.Controls.Add(this.lblDelovnePlosce);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1596, 628);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEdgeStrip";
            this.ShowIcon = false;
            this.Text = "Generator robnih trakov";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormEdgeStrip_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormEdgeStrip_KeyDown);
            this.Load += new System.EventHandler(this.FormEdgeStrip_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdgeThick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEdgeWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlateThick)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
