namespace MelbeMex
{
    partial class FormPrintWorkshop
    {
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintWorkshop));
            FastReport.Design.DesignerSettings designerSettings2 = new FastReport.Design.DesignerSettings();
            FastReport.Design.DesignerRestrictions designerRestrictions2 = new FastReport.Design.DesignerRestrictions();
            FastReport.Export.Email.EmailSettings emailSettings2 = new FastReport.Export.Email.EmailSettings();
            FastReport.PreviewSettings previewSettings2 = new FastReport.PreviewSettings();
            FastReport.ReportSettings reportSettings2 = new FastReport.ReportSettings();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.report1 = new FastReport.Report();
            this.btnPDF = new System.Windows.Forms.Button();
            this.environmentSettings1 = new FastReport.EnvironmentSettings();
            this.lBoxReports = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textLIST_DESC = new System.Windows.Forms.TextBox();
            this.btnSetupReport = new System.Windows.Forms.Button();
            this.btnDesigner = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblId = new System.Windows.Forms.Label();
            this.listBoxOrElementId = new PlanlesListView();
            this.lblMaterials = new System.Windows.Forms.Label();
            this.lblElements = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.listBoxElements = new PlanlesListView();
            this.listBoxMaterials = new PlanlesListView();
            this.listBoxPosition = new PlanlesListView();
            this.btnCSV = new System.Windows.Forms.Button();
            this.lblElementArt = new System.Windows.Forms.Label();
            this.listBoxElementArt = new PlanlesListView();
            ((System.ComponentModel.ISupportInitialize)(this.report1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(708, 401);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 25);
            this.btnPreview.TabIndex = 1;
            this.btnPreview.Text = "Predogled";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(789, 401);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Zapri";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // report1
            // 
            this.report1.ReportResourceString = resources.GetString("report1.ReportResourceString");
            // 
            // btnPDF
            // 
            this.btnPDF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPDF.Location = new System.Drawing.Point(656, 401);
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(46, 25);
            this.btnPDF.TabIndex = 3;
            this.btnPDF.Text = "PDF";
            this.btnPDF.UseVisualStyleBackColor = true;
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
            // 
            // environmentSettings1
            // 
            designerSettings2.ApplicationConnection = null;
            designerSettings2.DefaultFont = new System.Drawing.Font("Arial", 10F);
            designerSettings2.Icon = ((System.Drawing.Icon)(resources.GetObject("designerSettings2.Icon")));
            designerSettings2.Restrictions = designerRestrictions2;
            designerSettings2.Text = "";
            this.environmentSettings1.DesignerSettings = designerSettings2;
            emailSettings2.Address = "";
            emailSettings2.Host = "";
            emailSettings2.MessageTemplate = "";
            emailSettings2.Name = "";
            emailSettings2.Password = "";
            emailSettings2.UserName = "";
            this.environmentSettings1.EmailSettings = emailSettings2;
            previewSettings2.Icon = ((System.Drawing.Icon)(resources.GetObject("previewSettings2.Icon")));
            previewSettings2.Text = "";
            this.environmentSettings1.PreviewSettings = previewSettings2;
            this.environmentSettings1.ReportSettings = reportSettings2;
            this.environmentSettings1.UIStyle = (FastReport.Utils.UIStyle)10;
            // 
            // lBoxReports
            // 
            this.lBoxReports.ContextMenuStrip = this.contextMenuStrip1;
            this.lBoxReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lBoxReports.FormattingEnabled = true;
            this.lBoxReports.Location = new System.Drawing.Point(0, 0);
            this.lBoxReports.Name = "lBoxReports";
            this.lBoxReports.Size = new System.Drawing.Size(688, 226);
            this.lBoxReports.TabIndex = 4;
            this.lBoxReports.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lBoxReports_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(146, 48);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.moveUpToolStripMenuItem.Text = "Premakni gor";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.moveDownToolStripMenuItem.Text = "Premakni dol";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // textLIST_DESC
            // 
            this.textLIST_DESC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textLIST_DESC.Location = new System.Drawing.Point(0, 0);
            this.textLIST_DESC.Margin = new System.Windows.Forms.Padding(2);
            this.textLIST_DESC.Multiline = true;
            this.textLIST_DESC.Name = "textLIST_DESC";
            this.textLIST_DESC.ReadOnly = true;
            this.textLIST_DESC.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textLIST_DESC.Size = new System.Drawing.Size(688, 132);
            this.textLIST_DESC.TabIndex = 5;
            // 
            // btnSetupReport
            // 
            this.btnSetupReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSetupReport.Location = new System.Drawing.Point(8, 399);
            this.btnSetupReport.Name = "btnSetupReport";
            this.btnSetupReport.Size = new System.Drawing.Size(135, 25);
            this.btnSetupReport.TabIndex = 6;
            this.btnSetupReport.Text = "Nastavitev izpisa";
            this.btnSetupReport.UseVisualStyleBackColor = true;
            this.btnSetupReport.Click += new System.EventHandler(this.btnSetupReport_Click);
            // 
            // btnDesigner
            // 
            this.btnDesigner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDesigner.Location = new System.Drawing.Point(65, 410);
            this.btnDesigner.Name = "btnDesigner";
            this.btnDesigner.Size = new System.Drawing.Size(50, 23);
            this.btnDesigner.TabIndex = 0;
            this.btnDesigner.Text = "Oblikovalec poročil";
            this.btnDesigner.UseVisualStyleBackColor = true;
            this.btnDesigner.Visible = false;
            this.btnDesigner.Click += new System.EventHandler(this.btnDesigner_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(4, 6);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(869, 388);
            this.tabControl1.TabIndex = 15;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(2);
            this.tabPage1.Size = new System.Drawing.Size(692, 362);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Izpisi";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textLIST_DESC);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 228);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(688, 132);
            this.panel2.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lBoxReports);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(688, 226);
            this.panel1.TabIndex = 6;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblId);
            this.tabPage2.Controls.Add(this.listBoxOrElementId);
            this.tabPage2.Controls.Add(this.lblMaterials);
            this.tabPage2.Controls.Add(this.lblElements);
            this.tabPage2.Controls.Add(this.lblPosition);
            this.tabPage2.Controls.Add(this.listBoxElements);
            this.tabPage2.Controls.Add(this.listBoxMaterials);
            this.tabPage2.Controls.Add(this.listBoxPosition);
            this.tabPage2.Controls.Add(this.lblElementArt);
            this.tabPage2.Controls.Add(this.listBoxElementArt);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(2);
            this.tabPage2.Size = new System.Drawing.Size(861, 362);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Izbor";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(519, 7);
            this.lblId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(83, 13);
            this.lblId.TabIndex = 22;
            this.lblId.Text = "Tekoča številka";
            // 
            // listBoxOrElementId
            // 
            this.listBoxOrElementId.FullRowSelect = true;
            this.listBoxOrElementId.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listBoxOrElementId.HideSelection = false;
            this.listBoxOrElementId.Location = new System.Drawing.Point(520, 27);
            this.listBoxOrElementId.Name = "listBoxOrElementId";
            this.listBoxOrElementId.Size = new System.Drawing.Size(163, 319);
            this.listBoxOrElementId.TabIndex = 21;
            this.listBoxOrElementId.UseCompatibleStateImageBehavior = false;
            this.listBoxOrElementId.View = System.Windows.Forms.View.Details;
            // 
            // lblMaterials
            // 
            this.lblMaterials.AutoSize = true;
            this.lblMaterials.Location = new System.Drawing.Point(173, 7);
            this.lblMaterials.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMaterials.Name = "lblMaterials";
            this.lblMaterials.Size = new System.Drawing.Size(46, 13);
            this.lblMaterials.TabIndex = 20;
            this.lblMaterials.Text = "Materiali";
            // 
            // lblElements
            // 
            this.lblElements.AutoSize = true;
            this.lblElements.Location = new System.Drawing.Point(346, 7);
            this.lblElements.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblElements.Name = "lblElements";
            this.lblElements.Size = new System.Drawing.Size(47, 13);
            this.lblElements.TabIndex = 19;
            this.lblElements.Text = "Elementi";
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(4, 7);
            this.lblPosition.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(43, 13);
            this.lblPosition.TabIndex = 18;
            this.lblPosition.Text = "Pozicije";
            // 
            // listBoxElements
            // 
            this.listBoxElements.FullRowSelect = true;
            this.listBoxElements.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listBoxElements.HideSelection = false;
            this.listBoxElements.Location = new System.Drawing.Point(347, 27);
            this.listBoxElements.Name = "listBoxElements";
            this.listBoxElements.Size = new System.Drawing.Size(163, 319);
            this.listBoxElements.TabIndex = 17;
            this.listBoxElements.UseCompatibleStateImageBehavior = false;
            this.listBoxElements.View = System.Windows.Forms.View.Details;
            // 
            // listBoxMaterials
            // 
            this.listBoxMaterials.FullRowSelect = true;
            this.listBoxMaterials.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listBoxMaterials.HideSelection = false;
            this.listBoxMaterials.Location = new System.Drawing.Point(176, 27);
            this.listBoxMaterials.Name = "listBoxMaterials";
            this.listBoxMaterials.Size = new System.Drawing.Size(163, 319);
            this.listBoxMaterials.TabIndex = 16;
            this.listBoxMaterials.UseCompatibleStateImageBehavior = false;
            this.listBoxMaterials.View = System.Windows.Forms.View.Details;
            // 
            // listBoxPosition
            // 
            this.listBoxPosition.FullRowSelect = true;
            this.listBoxPosition.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listBoxPosition.HideSelection = false;
            this.listBoxPosition.Location = new System.Drawing.Point(5, 27);
            this.listBoxPosition.Name = "listBoxPosition";
            this.listBoxPosition.Size = new System.Drawing.Size(163, 319);
            this.listBoxPosition.TabIndex = 15;
            this.listBoxPosition.UseCompatibleStateImageBehavior = false;
            this.listBoxPosition.View = System.Windows.Forms.View.Details;
            // 
            // btnCSV
            // 
            this.btnCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCSV.Location = new System.Drawing.Point(605, 401);
            this.btnCSV.Name = "btnCSV";
            this.btnCSV.Size = new System.Drawing.Size(46, 25);
            this.btnCSV.TabIndex = 16;
            this.btnCSV.Text = "CSV";
            this.btnCSV.UseVisualStyleBackColor = true;
            this.btnCSV.Click += new System.EventHandler(this.btnCSV_Click);
            // 
            // lblElementArt
            // 
            this.lblElementArt.AutoSize = true;
            this.lblElementArt.Location = new System.Drawing.Point(691, 7);
            this.lblElementArt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblElementArt.Name = "lblElementArt";
            this.lblElementArt.Size = new System.Drawing.Size(83, 13);
            this.lblElementArt.TabIndex = 24;
            this.lblElementArt.Text = "Vrste elementov";
            // 
            // listBoxElementArt
            // 
            this.listBoxElementArt.FullRowSelect = true;
            this.listBoxElementArt.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listBoxElementArt.HideSelection = false;
            this.listBoxElementArt.Location = new System.Drawing.Point(692, 27);
            this.listBoxElementArt.Name = "listBoxElementArt";
            this.listBoxElementArt.Size = new System.Drawing.Size(163, 319);
            this.listBoxElementArt.TabIndex = 23;
            this.listBoxElementArt.UseCompatibleStateImageBehavior = false;
            this.listBoxElementArt.View = System.Windows.Forms.View.Details;
            // 
            // FormPrintWorkshop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(876, 436);
            this.Controls.Add(this.btnCSV);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSetupReport);
            this.Controls.Add(this.btnPDF);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnDesigner);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintWorkshop";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Izpisi";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPrintWorkshop_FormClosed);
            this.Load += new System.EventHandler(this.FormPrint_Load);
            this.Shown += new System.EventHandler(this.FormPrint_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.report1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnClose;
        public FastReport.Report report1;
        private System.Windows.Forms.Button btnPDF;
        private FastReport.EnvironmentSettings environmentSettings1;
        public System.Windows.Forms.ListBox lBoxReports;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        public System.Windows.Forms.TextBox textLIST_DESC;
        private System.Windows.Forms.Button btnSetupReport;
        private System.Windows.Forms.Button btnDesigner;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        public PlanlesListView listBoxElements;
        public PlanlesListView listBoxMaterials;
        public PlanlesListView listBoxPosition;
        private System.Windows.Forms.Label lblMaterials;
        private System.Windows.Forms.Label lblElements;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCSV;
        private System.Windows.Forms.Label lblId;
        public PlanlesListView listBoxOrElementId;
        private System.Windows.Forms.Label lblElementArt;
        public PlanlesListView listBoxElementArt;
    }
}
