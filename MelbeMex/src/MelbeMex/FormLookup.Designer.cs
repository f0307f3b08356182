namespace MelbeMex
{
    partial class FormLookup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DataSet1 dataSet1;
        private System.Windows.Forms.BindingSource mATERIALSBindingSource;
        private MelbeMex.DataSet1TableAdapters.MATERIALSTableAdapter mATERIALSTableAdapter;
        private System.Windows.Forms.BindingSource cUSTOMERSBindingSource;
        private MelbeMex.DataSet1TableAdapters.CUSTOMERSTableAdapter cUSTOMERSTableAdapter;
        private System.Windows.Forms.BindingSource WorkersBindingSource;
        private MelbeMex.DataSet1TableAdapters.WORKERSTableAdapter workersTableAdapter;
        private MelbeMex.DataSet1TableAdapters.ELEMENTSTableAdapter eLEMENTSTableAdapter;
        private System.Windows.Forms.BindingSource eLEMENTSBindingSource;
        private MelbeMex.DataSet1TableAdapters.SUPPLIERSTableAdapter sUPPLIERSTableAdapter;
        private System.Windows.Forms.BindingSource sUPPLIERSBindingSource;
        private MelbeMex.DataSet1TableAdapters.ORDERSTableAdapter oRDERSTableAdapter;
        private System.Windows.Forms.BindingSource oRDERSBindingSource;
        private MelbeMex.DataSet1TableAdapters.ORPOSITIONSTableAdapter oRPOSITIONSTableAdapter;
        private System.Windows.Forms.BindingSource oRPOSITIONSBindingSource;
        private MelbeMex.DataSet1TableAdapters.ACTIVITIESTableAdapter aCTIVITIESTableAdapter;
        private System.Windows.Forms.BindingSource aCTIVITIESBindingSource;
        private MelbeMex.DataSet1TableAdapters.CURRENCYTableAdapter cURRENCYTableAdapter;
        private System.Windows.Forms.BindingSource cURRENCYBindingSource;
        private MelbeMex.DataSet1TableAdapters.UNITSTableAdapter uNITSTableAdapter;
        private System.Windows.Forms.BindingSource uNITSBindingSource;
        private MelbeMex.DataSet1TableAdapters.POSTNUMBERSTableAdapter pOSTNUMBERSTableAdapter;
        private System.Windows.Forms.BindingSource pOSTNUMBERSBindingSource;
        private MelbeMex.DataSet1TableAdapters.COUNTRYCODESTableAdapter cOUNTRYCODESTableAdapter;
        private System.Windows.Forms.BindingSource cOUNTRYCODESBindingSource;
        private MelbeMex.DataSet1TableAdapters.MATSUPPTableAdapter mATSUPPTableAdapter;
        private System.Windows.Forms.BindingSource mATSUPPBindingSource;
        private MelbeMex.DataSet1TableAdapters.LISTSTableAdapter lISTSTableAdapter;
        private System.Windows.Forms.BindingSource lISTSBindingSource;
        public MelbeMex.DataSet1TableAdapters.EXPORTSTableAdapter eXPORTSTableAdapter;
        public System.Windows.Forms.BindingSource eXPORTSBindingSource;

        public UcLookup ucLookup1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox PositionItem;
        private System.Windows.Forms.ToolStripLabel CountItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        public System.Windows.Forms.BindingNavigator bindingNavigator1;
        private System.Windows.Forms.ToolStripButton btnInsert;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (formElementArt != null)
                    formElementArt.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLookup));
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.PositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.CountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigator1 = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnInsert = new System.Windows.Forms.ToolStripButton();
            this.ucLookup1 = new MelbeMex.UcLookup();
            this.dataSet1 = new MelbeMex.DataSet1();
            this.mATERIALSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mATERIALSTableAdapter = new MelbeMex.DataSet1TableAdapters.MATERIALSTableAdapter();
            this.cUSTOMERSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cUSTOMERSTableAdapter = new MelbeMex.DataSet1TableAdapters.CUSTOMERSTableAdapter();
            this.WorkersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.workersTableAdapter = new MelbeMex.DataSet1TableAdapters.WORKERSTableAdapter();
            this.eLEMENTSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eLEMENTSTableAdapter = new MelbeMex.DataSet1TableAdapters.ELEMENTSTableAdapter();
            this.sUPPLIERSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sUPPLIERSTableAdapter = new MelbeMex.DataSet1TableAdapters.SUPPLIERSTableAdapter();
            this.oRDERSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.oRDERSTableAdapter = new MelbeMex.DataSet1TableAdapters.ORDERSTableAdapter();
            this.oRPOSITIONSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.oRPOSITIONSTableAdapter = new MelbeMex.DataSet1TableAdapters.ORPOSITIONSTableAdapter();
            this.aCTIVITIESBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.aCTIVITIESTableAdapter = new MelbeMex.DataSet1TableAdapters.ACTIVITIESTableAdapter();
            this.cURRENCYBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cURRENCYTableAdapter = new MelbeMex.DataSet1TableAdapters.CURRENCYTableAdapter();
            this.uNITSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.uNITSTableAdapter = new MelbeMex.DataSet1TableAdapters.UNITSTableAdapter();
            this.pOSTNUMBERSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pOSTNUMBERSTableAdapter = new MelbeMex.DataSet1TableAdapters.POSTNUMBERSTableAdapter();
            this.cOUNTRYCODESBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cOUNTRYCODESTableAdapter = new MelbeMex.DataSet1TableAdapters.COUNTRYCODESTableAdapter();
            this.mATSUPPBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mATSUPPTableAdapter = new MelbeMex.DataSet1TableAdapters.MATSUPPTableAdapter();
            this.lISTSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lISTSTableAdapter = new MelbeMex.DataSet1TableAdapters.LISTSTableAdapter();
            this.eXPORTSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eXPORTSTableAdapter = new MelbeMex.DataSet1TableAdapters.EXPORTSTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cUSTOMERSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkersBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMENTSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sUPPLIERSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oRDERSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oRPOSITIONSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCTIVITIESBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cURRENCYBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uNITSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOSTNUMBERSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cOUNTRYCODESBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATSUPPBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lISTSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eXPORTSBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "[First]";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "[Previous]";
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
            this.PositionItem.Size = new System.Drawing.Size(29, 23);
            this.PositionItem.Text = "0";
            this.PositionItem.ToolTipText = "[CurrentRecord]";
            // 
            // CountItem
            // 
            this.CountItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CountItem.Name = "CountItem";
            this.CountItem.Size = new System.Drawing.Size(35, 22);
            this.CountItem.Text = "of {0}";
            this.CountItem.ToolTipText = "[TotalRecord]";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "[Next]";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "[Last]";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.CountItem = this.CountItem;
            this.bindingNavigator1.DeleteItem = null;
            this.bindingNavigator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bindingNavigator1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigator1.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.bindingNavigator1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.PositionItem,
            this.CountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.btnInsert});
            this.bindingNavigator1.Location = new System.Drawing.Point(0, 433);
            this.bindingNavigator1.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bindingNavigator1.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bindingNavigator1.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = this.PositionItem;
            this.bindingNavigator1.Size = new System.Drawing.Size(842, 25);
            this.bindingNavigator1.TabIndex = 0;
            this.bindingNavigator1.Text = "bindingNavigator1";
            // 
            // btnInsert
            // 
            this.btnInsert.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert.Image")));
            this.btnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(39, 22);
            this.btnInsert.Text = "Vnesi";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // ucLookup1
            // 
            this.ucLookup1.DisableCloseSelected = false;
            this.ucLookup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLookup1.Location = new System.Drawing.Point(0, 0);
            this.ucLookup1.Margin = new System.Windows.Forms.Padding(2);
            this.ucLookup1.Name = "ucLookup1";
            this.ucLookup1.SetLookupTypes = LookupTypes.None;
            this.ucLookup1.Size = new System.Drawing.Size(842, 433);
            this.ucLookup1.TabIndex = 1;
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // mATERIALSBindingSource
            // 
            this.mATERIALSBindingSource.DataMember = "MATERIALS";
            this.mATERIALSBindingSource.DataSource = this.dataSet1;
            // 
            // mATERIALSTableAdapter
            // 
            this.mATERIALSTableAdapter.ClearBeforeFill = true;
            // 
            // cUSTOMERSBindingSource
            // 
            this.cUSTOMERSBindingSource.DataMember = "CUSTOMERS";
            this.cUSTOMERSBindingSource.DataSource = this.dataSet1;
            // 
            // cUSTOMERSTableAdapter
            // 
            this.cUSTOMERSTableAdapter.ClearBeforeFill = true;
            // 
            // WorkersBindingSource
            // 
            this.WorkersBindingSource.DataMember = "WORKERS";
            this.WorkersBindingSource.DataSource = this.dataSet1;
            // 
            // workersTableAdapter
            // 
            this.workersTableAdapter.ClearBeforeFill = true;
            // 
            // eLEMENTSBindingSource
            // 
            this.eLEMENTSBindingSource.DataMember = "ELEMENTS";
            this.eLEMENTSBindingSource.DataSource = this.dataSet1;
            // 
            // eLEMENTSTableAdapter
            // 
            this.eLEMENTSTableAdapter.ClearBeforeFill = true;
            // 
            // sUPPLIERSBindingSource
            // 
            this.sUPPLIERSBindingSource.DataMember = "SUPPLIERS";
            this.sUPPLIERSBindingSource.DataSource = this.dataSet1;
            // 
            // sUPPLIERSTableAdapter
            // 
            this.sUPPLIERSTableAdapter.ClearBeforeFill = true;
            // 
            // oRDERSBindingSource
            // 
            this.oRDERSBindingSource.DataMember = "ORDERS";
            this.oRDERSBindingSource.DataSource = this.dataSet1;
            // 
            // oRDERSTableAdapter
            // 
            this.oRDERSTableAdapter.ClearBeforeFill = true;
            // 
            // oRPOSITIONSBindingSource
            // 
            this.oRPOSITIONSBindingSource.DataMember = "ORPOSITIONS";
            this.oRPOSITIONSBindingSource.DataSource = this.dataSet1;
            // 
            // oRPOSITIONSTableAdapter
            // 
            this.oRPOSITIONSTableAdapter.ClearBeforeFill = true;
            // 
            // aCTIVITIESBindingSource
            // 
            this.aCTIVITIESBindingSource.DataMember = "ACTIVITIES";
            this.aCTIVITIESBindingSource.DataSource = this.dataSet1;
            // 
            // aCTIVITIESTableAdapter
            // 
            this.aCTIVITIESTableAdapter.ClearBeforeFill = true;
            // 
            // cURRENCYBindingSource
            // 
            this.cURRENCYBindingSource.DataMember = "CURRENCY";
            this.cURRENCYBindingSource.DataSource = this.dataSet1;
            // 
            // cURRENCYTableAdapter
            // 
            this.cURRENCYTableAdapter.ClearBeforeFill = true;
            // 
            // uNITSBindingSource
            // 
            this.uNITSBindingSource.DataMember = "UNITS";
            this.uNITSBindingSource.DataSource = this.dataSet1;
            // 
            // uNITSTableAdapter
            // 
            this.uNITSTableAdapter.ClearBeforeFill = true;
            // 
            // pOSTNUMBERSBindingSource
            // 
            this.pOSTNUMBERSBindingSource.DataMember = "POSTNUMBERS";
            this.pOSTNUMBERSBindingSource.DataSource = this.dataSet1;
            // 
            // pOSTNUMBERSTableAdapter
            // 
            this.pOSTNUMBERSTableAdapter.ClearBeforeFill = true;
            // 
            // cOUNTRYCODESBindingSource
            // 
            this.cOUNTRYCODESBindingSource.DataMember = "COUNTRYCODES";
            this.cOUNTRYCODESBindingSource.DataSource = this.dataSet1;
            // 
            // cOUNTRYCODESTableAdapter
            // 
            this.cOUNTRYCODESTableAdapter.ClearBeforeFill = true;
            // 
            // mATSUPPBindingSource
            // 
            this.mATSUPPBindingSource.DataMember = "MATSUPP";
            this.mATSUPPBindingSource.DataSource = this.dataSet1;
            // 
            // mATSUPPTableAdapter
            // 
            this.mATSUPPTableAdapter.ClearBeforeFill = true;
            // 
            // lISTSBindingSource
            // 
            this.lISTSBindingSource.DataMember = "LISTS";
            this.lISTSBindingSource.DataSource = this.dataSet1;
            // 
            // lISTSTableAdapter
            // 
            this.lISTSTableAdapter.ClearBeforeFill = true;
            // 
            // eXPORTSBindingSource
            // 
            this.eXPORTSBindingSource.DataMember = "EXPORTS";
            this.eXPORTSBindingSource.DataSource = this.dataSet1;
            // 
            // eXPORTSTableAdapter
            // 
            this.eXPORTSTableAdapter.ClearBeforeFill = true;
            // 
            // FormLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(842, 458);
            this.Controls.Add(this.ucLookup1);
            this.Controls.Add(this.bindingNavigator1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(700, 497);
            this.Name = "FormLookup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyPreview = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLookup_FormClosed);
            this.Load += new System.EventHandler(this.FormLookup_Load);
            this.Shown += new System.EventHandler(this.FormLookup_Shown);
            this.Move += new System.EventHandler(this.FormLookup_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLookup_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormLookup_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATERIALSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cUSTOMERSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkersBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMENTSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sUPPLIERSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oRDERSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oRPOSITIONSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCTIVITIESBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cURRENCYBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uNITSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOSTNUMBERSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cOUNTRYCODESBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mATSUPPBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lISTSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eXPORTSBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
