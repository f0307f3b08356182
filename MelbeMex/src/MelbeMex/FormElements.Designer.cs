using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Drawing.Imaging;
using MelbeMex;

namespace MelbeMex
{
    public partial class FormElements : Form
    {
        /// <summary>
        /// Designer-built layout: bindings use "0" as null value; detail grids follow ELEMENTS via
        /// relation members.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label eL_SAWLabel;
            System.Windows.Forms.Label eL_LIN_WIDLabel;
            System.Windows.Forms.Label eL_COLOURLabel;
            System.Windows.Forms.Label eL_PRODUCTION_TYPELabel;
            System.Windows.Forms.Label eL_CUSTOM10Label;
            System.Windows.Forms.Label eL_CUSTOM09Label;
            System.Windows.Forms.Label eL_CUSTOM08Label;
            System.Windows.Forms.Label eL_CUSTOM07Label;
            System.Windows.Forms.Label eL_CUSTOM06Label;
            System.Windows.Forms.Label eL_CUSTOM05Label;
            System.Windows.Forms.Label eL_CUSTOM04Label;
            System.Windows.Forms.Label eL_CUSTOM03Label;
            System.Windows.Forms.Label eL_CUSTOM02Label;
            System.Windows.Forms.Label eL_CUSTOM01Label;
            System.Windows.Forms.Label label41;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormElements));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageIzbor = new System.Windows.Forms.TabPage();
            this.ucLookup1 = new MelbeMex.UcLookup();
            this.tabPageOsnMat = new System.Windows.Forms.TabPage();
            this.textEL_BLOK_ELEM_ID = new System.Windows.Forms.TextBox();
            this.eLEMENTSBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet1 = new MelbeMex.DataSet1();
            this.textEL_BLOK_ID = new System.Windows.Forms.TextBox();
            this.lblEL_BLOK_ELEM_ID = new System.Windows.Forms.Label();
            this.lblEL_BLOK_ID = new System.Windows.Forms.Label();
            this.lblEL_DEF_TEXTURE = new System.Windows.Forms.Label();
            this.chbEL_DEF_TEXTURE = new System.Windows.Forms.CheckBox();
            this.chbEL_SAW = new System.Windows.Forms.CheckBox();
            this.chbEL_CNC = new System.Windows.Forms.CheckBox();
            this.textEL_CNC_PROG4 = new System.Windows.Forms.TextBox();
            this.textEL_CNC_PROG3 = new System.Windows.Forms.TextBox();
            this.textEL_CNC_PROG2 = new System.Windows.Forms.TextBox();
            this.textEL_CNC_PROG1 = new System.Windows.Forms.TextBox();
            this.textEL_BOX2 = new System.Windows.Forms.TextBox();
            this.textEL_BOX = new System.Windows.Forms.TextBox();
            this.textEL_REMARK3 = new System.Windows.Forms.TextBox();
            this.textEL_REMARK2 = new System.Windows.Forms.TextBox();
            this.textEL_REMARK = new System.Windows.Forms.TextBox();
            this.textEL_PLAN = new System.Windows.Forms.TextBox();
            this.textEL_MEMO = new System.Windows.Forms.TextBox();
            this.textEL_DESCS = new System.Windows.Forms.TextBox();
            this.textEL_KEY2 = new System.Windows.Forms.TextBox();
            this.textEL_DESC2 = new System.Windows.Forms.TextBox();
            this.textEL_DESC = new System.Windows.Forms.TextBox();
            this.cmbEL_ART5 = new System.Windows.Forms.ComboBox();
            this.cmbEL_ART4 = new System.Windows.Forms.ComboBox();
            this.cmbEL_ART3 = new System.Windows.Forms.ComboBox();
            this.cmbEL_ART2 = new System.Windows.Forms.ComboBox();
            this.cmbEL_ART1 = new System.Windows.Forms.ComboBox();
            this.lblEL_CNC_PROG4 = new System.Windows.Forms.Label();
            this.lblEL_CNC_PROG3 = new System.Windows.Forms.Label();
            this.lblEL_REMARK3 = new System.Windows.Forms.Label();
            this.lblEL_CNC_PROG2 = new System.Windows.Forms.Label();
            this.lblEL_CNC_PROG1 = new System.Windows.Forms.Label();
            this.lblEL_CNC = new System.Windows.Forms.Label();
            this.lblEL_BOX2 = new System.Windows.Forms.Label();
            this.lblEL_BOX = new System.Windows.Forms.Label();
            this.lblEL_REMARK2 = new System.Windows.Forms.Label();
            this.lblEL_REMARK = new System.Windows.Forms.Label();
            this.lblEL_PLAN = new System.Windows.Forms.Label();
            this.lblEL_ART5 = new System.Windows.Forms.Label();
            this.lblEL_ART4 = new System.Windows.Forms.Label();
            this.lblEL_ART3 = new System.Windows.Forms.Label();
            this.lblEL_ART2 = new System.Windows.Forms.Label();
            this.lblEL_ART1 = new System.Windows.Forms.Label();
            this.gBoxNadmere = new System.Windows.Forms.GroupBox();
            this.lblmm = new System.Windows.Forms.Label();
            this.lblm = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.eL_MON_OD_LLTextBox = new System.Windows.Forms.TextBox();
            this.eL_MON_OD_LRTextBox = new System.Windows.Forms.TextBox();
            this.eL_MON_OD_WFTextBox = new System.Windows.Forms.TextBox();
            this.eL_MON_OD_WBTextBox = new System.Windows.Forms.TextBox();
            this.lblMontaza = new System.Windows.Forms.Label();
            this.lblRazrez = new System.Windows.Forms.Label();
            this.textEL_COR_OD_WB = new System.Windows.Forms.TextBox();
            this.lbl32MM = new System.Windows.Forms.Label();
            this.textEL_COR_OD_WF = new System.Windows.Forms.TextBox();
            this.lbl31MM = new System.Windows.Forms.Label();
            this.textEL_COR_OD_LR = new System.Windows.Forms.TextBox();
            this.lbl9MM = new System.Windows.Forms.Label();
            this.textEL_COR_OD_T = new System.Windows.Forms.TextBox();
            this.lbl8MM = new System.Windows.Forms.Label();
            this.textEL_COR_OD_LL = new System.Windows.Forms.TextBox();
            this.lbl4MM = new System.Windows.Forms.Label();
            this.lblEL_COR_OD_T = new System.Windows.Forms.Label();
            this.lblEL_COR_OD_F = new System.Windows.Forms.Label();
            this.lblEL_COR_OD_L = new System.Windows.Forms.Label();
            this.lblEL_MEMO = new System.Windows.Forms.Label();
            this.lblEL_DESCS = new System.Windows.Forms.Label();
            this.lblEL_KEY2 = new System.Windows.Forms.Label();
            this.lblEL_DESC2 = new System.Windows.Forms.Label();
            this.lblEL_DESC = new System.Windows.Forms.Label();
            this.lblEL_KEY = new System.Windows.Forms.Label();
            this.textEL_KEY = new MelbeMex.TextBoxButton();
            this.tabPageMaterial = new System.Windows.Forms.TabPage();
            this.panelEdgeAll1 = new MelbeMex.PanelEdgeAll();
            this.bindingNavigatorELECNC = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnDeleteELEMCNC = new System.Windows.Forms.ToolStripButton();
            this.dgvELEMCNC = new VellavikGridView();
            this.EC_COMMAND = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EC_PARAM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EC_INPUT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EC_COMMENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EC_PP = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataPostprocesor = new System.Data.DataTable();
            this.eLEMCNCBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingNavigatorELEMEXTRAMAT = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnDeleteELEMEXTRAMAT = new System.Windows.Forms.ToolStripButton();
            this.dgvELEMEXTRAMAT = new VellavikGridView();
            this.EEM_MAT_KEY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MAT_DESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EEM_QTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EEM_MAT_W_UN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EEM_AUTO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EEM_BUILTIN = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataTable = new System.Data.DataTable();
            this.EEM_LAY = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataTable1 = new System.Data.DataTable();
            this.eLEMEXTRAMATBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblCncNastavitve = new System.Windows.Forms.Label();
            this.lblPosebniMaterial = new System.Windows.Forms.Label();
            this.gBoxOsnMat = new System.Windows.Forms.GroupBox();
            this.textEL_MAT2_KEY = new MelbeMex.TextBoxButton();
            this.textEL_MAT1_KEY = new MelbeMex.TextBoxButton();
            this.textEL_MAT1_QTY = new System.Windows.Forms.TextBox();
            this.textEL_MAT2_THK = new System.Windows.Forms.TextBox();
            this.textEL_MAT1_THK = new System.Windows.Forms.TextBox();
            this.lblEL_MAT1_QTY = new System.Windows.Forms.Label();
            this.lblEL_MAT1_THK = new System.Windows.Forms.Label();
            this.textEL_MAT2_QTY = new System.Windows.Forms.TextBox();
            this.gBoxPovrsine = new System.Windows.Forms.GroupBox();
            this.chbEL_USE_SB = new System.Windows.Forms.CheckBox();
            this.chbEL_USE_SF = new System.Windows.Forms.CheckBox();
            this.textEL_VAR_B = new MelbeMex.TextBoxButton();
            this.textEL_VAR_F = new MelbeMex.TextBoxButton();
            this.textEL_SUR_B2 = new MelbeMex.TextBoxButton();
            this.textEL_SUR_B = new MelbeMex.TextBoxButton();
            this.textEL_SUR_F2 = new MelbeMex.TextBoxButton();
            this.textEL_SUR_F = new MelbeMex.TextBoxButton();
            this.lblEL_SUR_B2 = new System.Windows.Forms.Label();
            this.lblEL_SUR_F2 = new System.Windows.Forms.Label();
            this.lblEL_VAR_B = new System.Windows.Forms.Label();
            this.lblEL_VAR_F = new System.Windows.Forms.Label();
            this.lblEL_SUR_B = new System.Windows.Forms.Label();
            this.lblEL_SUR_F = new System.Windows.Forms.Label();
            this.gBoxRobMaterial = new System.Windows.Forms.GroupBox();
            this.chbEL_ER_CNC = new System.Windows.Forms.CheckBox();
            this.chbEL_EL_CNC = new System.Windows.Forms.CheckBox();
            this.chbEL_EB_CNC = new System.Windows.Forms.CheckBox();
            this.chbEL_EF_CNC = new System.Windows.Forms.CheckBox();
            this.textEL_ER_ET = new System.Windows.Forms.TextBox();
            this.textEL_EL_ET = new System.Windows.Forms.TextBox();
            this.textEL_EB_ET = new System.Windows.Forms.TextBox();
            this.textEL_EF_ET = new System.Windows.Forms.TextBox();
            this.lbleL_EF_ET = new System.Windows.Forms.Label();
            this.pictureBoxEL_ER_BA = new System.Windows.Forms.PictureBox();
            this.pictureBoxEL_EL_BA = new System.Windows.Forms.PictureBox();
            this.pictureBoxEL_EB_BA = new System.Windows.Forms.PictureBox();
            this.pictureBoxEL_EF_BA = new System.Windows.Forms.PictureBox();
            this.textEL_ER_BA = new System.Windows.Forms.TextBox();
            this.textEL_EL_BA = new System.Windows.Forms.TextBox();
            this.textEL_EB_BA = new System.Windows.Forms.TextBox();
            this.textEL_EF_BA = new System.Windows.Forms.TextBox();
            this.lblEL_EF_LENP = new System.Windows.Forms.Label();
            this.lblEL_EF_THK = new System.Windows.Forms.Label();
            this.lblEL_EF_RIB = new System.Windows.Forms.Label();
            this.textEL_ER_LENP = new System.Windows.Forms.TextBox();
            this.textEL_EL_LENP = new System.Windows.Forms.TextBox();
            this.textEL_ER_RIB = new System.Windows.Forms.TextBox();
            this.textEL_EB_LENP = new System.Windows.Forms.TextBox();
            this.textEL_ER_THK = new System.Windows.Forms.TextBox();
            this.textEL_EL_RIB = new System.Windows.Forms.TextBox();
            this.textEL_ER_MAT = new MelbeMex.TextBoxButton();
            this.textEL_EB_MAT = new MelbeMex.TextBoxButton();
            this.textEL_EL_THK = new System.Windows.Forms.TextBox();
            this.textEL_EB_RIB = new System.Windows.Forms.TextBox();
            this.textEL_EL_MAT = new MelbeMex.TextBoxButton();
            this.textEL_EF_LENP = new System.Windows.Forms.TextBox();
            this.textEL_EB_THK = new System.Windows.Forms.TextBox();
            this.textEL_EF_RIB = new System.Windows.Forms.TextBox();
            this.textEL_EF_THK = new System.Windows.Forms.TextBox();
            this.textEL_EF_MAT = new MelbeMex.TextBoxButton();
            this.lblEL_ER_MAT = new System.Windows.Forms.Label();
            this.lblEL_EL_MAT = new System.Windows.Forms.Label();
            this.lblEL_EB_MAT = new System.Windows.Forms.Label();
            this.lblEL_EF_MAT = new System.Windows.Forms.Label();
            this.tabPageActivities = new System.Windows.Forms.TabPage();
            this.bindingNavigatorElemAct = new System.Windows.Forms.BindingNavigator(this.components);
            this.btnSaveElemAct = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteElemAct = new System.Windows.Forms.ToolStripButton();
            this.dgvELEMACT = new VellavikGridView();
            this.EAC_ACT_KEY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ACT_DESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EAC_DIFF_FAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EAC_LAY = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataTableElemAct = new System.Data.DataTable();
            this.eLEMACTBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabPageLastSlika = new System.Windows.Forms.TabPage();
            this.gBoxElPicFile = new System.Windows.Forms.GroupBox();
            this.pictureBoxElPicFile = new System.Windows.Forms.PictureBox();
            this.lblEL_PIC_FILE1 = new System.Windows.Forms.Label();
            this.lblEL_PIC_FILE2 = new System.Windows.Forms.Label();
            this.textEL_PIC_FILE2 = new MelbeMex.TextBoxButton();
            this.btnEL_LIN_WID = new System.Windows.Forms.Button();
            this.btnEL_LAYER = new System.Windows.Forms.Button();
            this.btnEL_GROUP = new System.Windows.Forms.Button();
            this.textEL_PIC_FILE = new MelbeMex.TextBoxButton();
            this.chbOE_CHANGESIDES = new System.Windows.Forms.CheckBox();
            this.lblEL_CHANGESIDES = new System.Windows.Forms.Label();
            this.lblEL_DIRLINE = new System.Windows.Forms.Label();
            this.chbOE_DIRLINE = new System.Windows.Forms.CheckBox();
            this.chbOE_MUL_WITH_POSQTY = new System.Windows.Forms.CheckBox();
            this.lblEL_MUL_WITH_POS_QTY = new System.Windows.Forms.Label();
            this.panelEL_COLOR = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textEL_MAC = new MelbeMex.TextBoxButton();
            this.lblEL_OVER_QTY = new System.Windows.Forms.Label();
            this.lblEL_LAYER = new System.Windows.Forms.Label();
            this.lblEL_GROUP = new System.Windows.Forms.Label();
            this.lblEL_DIFF_FAC = new System.Windows.Forms.Label();
            this.Picture = new MelbeMex.UcPictureBox();
            this.textEL_OVER_QTY = new System.Windows.Forms.TextBox();
            this.textEL_DIFF_FAC = new System.Windows.Forms.TextBox();
            this.tabPageDodPodatki = new System.Windows.Forms.TabPage();
            this.textEL_CUSTOM10 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM09 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM08 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM07 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM06 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM05 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM04 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM03 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM02 = new System.Windows.Forms.TextBox();
            this.textEL_CUSTOM01 = new System.Windows.Forms.TextBox();
            this.EAC_EL_KEY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNameToolStrip = new System.Windows.Forms.Label();
            this.lblElementToolStrip = new System.Windows.Forms.Label();
            this.lblCodeToolStrip = new System.Windows.Forms.Label();
            this.lblSifraToolStrip = new System.Windows.Forms.Label();
            this.eLEMENTSBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.CountItem = new System.Windows.Forms.ToolStripLabel();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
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
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.eLEMENTSTableAdapter = new MelbeMex.DataSet1TableAdapters.ELEMENTSTableAdapter();
            this.tableAdapterManager = new MelbeMex.DataSet1TableAdapters.TableAdapterManager();
            this.eLEMACTTableAdapter = new MelbeMex.DataSet1TableAdapters.ELEMACTTableAdapter();
            this.eLEMCNCTableAdapter = new MelbeMex.DataSet1TableAdapters.ELEMCNCTableAdapter();
            this.eLEMEXTRAMATTableAdapter = new MelbeMex.DataSet1TableAdapters.ELEMEXTRAMATTableAdapter();
            this.label40 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCncTemplate = new System.Windows.Forms.Button();
            this.textMAT_PIC_FILE = new MelbeMex.TextBoxButton();
            this.chbEL_MAT_OD = new System.Windows.Forms.CheckBox();
            this.picElTexture = new System.Windows.Forms.PictureBox();
            this.txtEL_NR = new System.Windows.Forms.TextBox();
            this.lblEL_NR = new System.Windows.Forms.Label();
            this.cmbEL_PRODUCTION_TYPE = new System.Windows.Forms.ComboBox();
            this.btnPasteELACT = new System.Windows.Forms.Button();
            this.btnCopyELACT = new System.Windows.Forms.Button();
            eL_SAWLabel = new System.Windows.Forms.Label();
            eL_LIN_WIDLabel = new System.Windows.Forms.Label();
            eL_COLOURLabel = new System.Windows.Forms.Label();
            eL_PRODUCTION_TYPELabel = new System.Windows.Forms.Label();
            eL_CUSTOM10Label = new System.Windows.Forms.Label();
            eL_CUSTOM09Label = new System.Windows.Forms.Label();
            eL_CUSTOM08Label = new System.Windows.Forms.Label();
            eL_CUSTOM07Label = new System.Windows.Forms.Label();
            eL_CUSTOM06Label = new System.Windows.Forms.Label();
            eL_CUSTOM05Label = new System.Windows.Forms.Label();
            eL_CUSTOM04Label = new System.Windows.Forms.Label();
            eL_CUSTOM03Label = new System.Windows.Forms.Label();
            eL_CUSTOM02Label = new System.Windows.Forms.Label();
            eL_CUSTOM01Label = new System.Windows.Forms.Label();
            label41 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageIzbor.SuspendLayout();
            this.tabPageOsnMat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMENTSBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            this.gBoxNadmere.SuspendLayout();
            this.tabPageMaterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorELECNC)).BeginInit();
            this.bindingNavigatorELECNC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvELEMCNC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPostprocesor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMCNCBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorELEMEXTRAMAT)).BeginInit();
            this.bindingNavigatorELEMEXTRAMAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvELEMEXTRAMAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMEXTRAMATBindingSource)).BeginInit();
            this.gBoxOsnMat.SuspendLayout();
            this.gBoxPovrsine.SuspendLayout();
            this.gBoxRobMaterial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEL_ER_BA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEL_EL_BA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEL_EB_BA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEL_EF_BA)).BeginInit();
            this.tabPageActivities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorElemAct)).BeginInit();
            this.bindingNavigatorElemAct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvELEMACT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableElemAct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMACTBindingSource)).BeginInit();
            this.tabPageLastSlika.SuspendLayout();
            this.gBoxElPicFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxElPicFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPageDodPodatki.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMENTSBindingNavigator)).BeginInit();
            this.eLEMENTSBindingNavigator.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picElTexture)).BeginInit();
            this.SuspendLayout();
            // 
            // eL_SAWLabel
            // 
            eL_SAWLabel.AutoSize = true;
            eL_SAWLabel.Location = new System.Drawing.Point(518, 316);
            eL_SAWLabel.Name = "lblEL_SAW";
            eL_SAWLabel.Size = new System.Drawing.Size(43, 13);
            eL_SAWLabel.TabIndex = 135;
            eL_SAWLabel.Text = "Razrez:";
            // 
            // eL_LIN_WIDLabel
            // 
            eL_LIN_WIDLabel.AutoSize = true;
            eL_LIN_WIDLabel.Location = new System.Drawing.Point(7, 160);
            eL_LIN_WIDLabel.Name = "lblEL_LIN_WID";
            eL_LIN_WIDLabel.Size = new System.Drawing.Size(57, 13);
            eL_LIN_WIDLabel.TabIndex = 147;
            eL_LIN_WIDLabel.Text = "Širina črte:";
            // 
            // eL_COLOURLabel
            // 
            eL_COLOURLabel.AutoSize = true;
            eL_COLOURLabel.Location = new System.Drawing.Point(7, 135);
            eL_COLOURLabel.Name = "lblEL_COLOUR";
            eL_COLOURLabel.Size = new System.Drawing.Size(35, 13);
            eL_COLOURLabel.TabIndex = 146;
            eL_COLOURLabel.Text = "Barva";
            // 
            // eL_PRODUCTION_TYPELabel
            // 
            eL_PRODUCTION_TYPELabel.AutoSize = true;
            eL_PRODUCTION_TYPELabel.Location = new System.Drawing.Point(518, 366);
            eL_PRODUCTION_TYPELabel.Name = "lblEL_PRODUCTION_TYPE";
            eL_PRODUCTION_TYPELabel.Size = new System.Drawing.Size(34, 13);
            eL_PRODUCTION_TYPELabel.TabIndex = 136;
            eL_PRODUCTION_TYPELabel.Text = "Tip proizvodnje:";
            // 
            // eL_CUSTOM10Label
            // 
            eL_CUSTOM10Label.AutoSize = true;
            eL_CUSTOM10Label.Location = new System.Drawing.Point(8, 237);
            eL_CUSTOM10Label.Name = "lblEL_CUSTOM10";
            eL_CUSTOM10Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM10Label.TabIndex = 38;
            eL_CUSTOM10Label.Text = "Dodatni 10:";
            // 
            // eL_CUSTOM09Label
            // 
            eL_CUSTOM09Label.AutoSize = true;
            eL_CUSTOM09Label.Location = new System.Drawing.Point(8, 212);
            eL_CUSTOM09Label.Name = "lblEL_CUSTOM09";
            eL_CUSTOM09Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM09Label.TabIndex = 36;
            eL_CUSTOM09Label.Text = "Dodatni 09:";
            // 
            // eL_CUSTOM08Label
            // 
            eL_CUSTOM08Label.AutoSize = true;
            eL_CUSTOM08Label.Location = new System.Drawing.Point(8, 187);
            eL_CUSTOM08Label.Name = "lblEL_CUSTOM08";
            eL_CUSTOM08Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM08Label.TabIndex = 34;
            eL_CUSTOM08Label.Text = "Dodatni 08:";
            // 
            // eL_CUSTOM07Label
            // 
            eL_CUSTOM07Label.AutoSize = true;
            eL_CUSTOM07Label.Location = new System.Drawing.Point(8, 162);
            eL_CUSTOM07Label.Name = "lblEL_CUSTOM07";
            eL_CUSTOM07Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM07Label.TabIndex = 32;
            eL_CUSTOM07Label.Text = "Dodatni 07:";
            // 
            // eL_CUSTOM06Label
            // 
            eL_CUSTOM06Label.AutoSize = true;
            eL_CUSTOM06Label.Location = new System.Drawing.Point(8, 137);
            eL_CUSTOM06Label.Name = "lblEL_CUSTOM06";
            eL_CUSTOM06Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM06Label.TabIndex = 30;
            eL_CUSTOM06Label.Text = "Dodatni 06:";
            // 
            // eL_CUSTOM05Label
            // 
            eL_CUSTOM05Label.AutoSize = true;
            eL_CUSTOM05Label.Location = new System.Drawing.Point(8, 112);
            eL_CUSTOM05Label.Name = "lblEL_CUSTOM05";
            eL_CUSTOM05Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM05Label.TabIndex = 28;
            eL_CUSTOM05Label.Text = "Dodatni 05:";
            // 
            // eL_CUSTOM04Label
            // 
            eL_CUSTOM04Label.AutoSize = true;
            eL_CUSTOM04Label.Location = new System.Drawing.Point(8, 87);
            eL_CUSTOM04Label.Name = "lblEL_CUSTOM04";
            eL_CUSTOM04Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM04Label.TabIndex = 26;
            eL_CUSTOM04Label.Text = "Dodatni 04:";
            // 
            // eL_CUSTOM03Label
            // 
            eL_CUSTOM03Label.AutoSize = true;
            eL_CUSTOM03Label.Location = new System.Drawing.Point(8, 62);
            eL_CUSTOM03Label.Name = "lblEL_CUSTOM03";
            eL_CUSTOM03Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM03Label.TabIndex = 24;
            eL_CUSTOM03Label.Text = "Dodatni 03:";
            // 
            // eL_CUSTOM02Label
            // 
            eL_CUSTOM02Label.AutoSize = true;
            eL_CUSTOM02Label.Location = new System.Drawing.Point(7, 37);
            eL_CUSTOM02Label.Name = "lblEL_CUSTOM02";
            eL_CUSTOM02Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM02Label.TabIndex = 22;
            eL_CUSTOM02Label.Text = "Dodatni 02:";
            // 
            // eL_CUSTOM01Label
            // 
            eL_CUSTOM01Label.AutoSize = true;
            eL_CUSTOM01Label.Location = new System.Drawing.Point(7, 12);
            eL_CUSTOM01Label.Name = "lblEL_CUSTOM01";
            eL_CUSTOM01Label.Size = new System.Drawing.Size(62, 13);
            eL_CUSTOM01Label.TabIndex = 20;
            eL_CUSTOM01Label.Text = "Dodatni 01:";
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Location = new System.Drawing.Point(7, 402);
            label41.Name = "lblEL_MAC";
            label41.Size = new System.Drawing.Size(86, 13);
            label41.TabIndex = 1507;
            label41.Text = "Makro elementa:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(281, 108);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 17);
            this.label3.TabIndex = 142;
            this.label3.Text = "mm";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageIzbor);
            this.tabControl1.Controls.Add(this.tabPageOsnMat);
            this.tabControl1.Controls.Add(this.tabPageMaterial);
            this.tabControl1.Controls.Add(this.tabPageActivities);
            this.tabControl1.Controls.Add(this.tabPageLastSlika);
            this.tabControl1.Controls.Add(this.tabPageDodPodatki);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 39);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(914, 802);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageIzbor
            // 
            this.tabPageIzbor.Controls.Add(this.ucLookup1);
            this.tabPageIzbor.Location = new System.Drawing.Point(4, 22);
            this.tabPageIzbor.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageIzbor.Name = "tabPageIzbor";
            this.tabPageIzbor.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageIzbor.Size = new System.Drawing.Size(906, 776);
            this.tabPageIzbor.TabIndex = 0;
            this.tabPageIzbor.Text = "Izbor";
            this.tabPageIzbor.UseVisualStyleBackColor = true;
            // 
            // ucLookup1
            // 
            this.ucLookup1.DisableCloseSelected = false;
            this.ucLookup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLookup1.Location = new System.Drawing.Point(2, 2);
            this.ucLookup1.Margin = new System.Windows.Forms.Padding(2);
            this.ucLookup1.Name = "ucLookup1";
            this.ucLookup1.SetLookupTypes = MelbeMex.LookupTypes.None;
            this.ucLookup1.Size = new System.Drawing.Size(902, 772);
            this.ucLookup1.SuppKey = null;
            this.ucLookup1.TabIndex = 0;
            // 
            // tabPageOsnMat
            // 
            this.tabPageOsnMat.AutoScroll = true;
            this.tabPageOsnMat.Controls.Add(this.cmbEL_PRODUCTION_TYPE);
            this.tabPageOsnMat.Controls.Add(this.textEL_BLOK_ELEM_ID);
            this.tabPageOsnMat.Controls.Add(this.textEL_BLOK_ID);
            this.tabPageOsnMat.Controls.Add(this.lblEL_BLOK_ELEM_ID);
            this.tabPageOsnMat.Controls.Add(this.lblEL_BLOK_ID);
            this.tabPageOsnMat.Controls.Add(this.lblEL_DEF_TEXTURE);
            this.tabPageOsnMat.Controls.Add(this.chbEL_DEF_TEXTURE);
            this.tabPageOsnMat.Controls.Add(eL_PRODUCTION_TYPELabel);
            this.tabPageOsnMat.Controls.Add(eL_SAWLabel);
            this.tabPageOsnMat.Controls.Add(this.chbEL_SAW);
            this.tabPageOsnMat.Controls.Add(this.chbEL_CNC);
            this.tabPageOsnMat.Controls.Add(this.textEL_CNC_PROG4);
            this.tabPageOsnMat.Controls.Add(this.textEL_CNC_PROG3);
            this.tabPageOsnMat.Controls.Add(this.textEL_CNC_PROG2);
            this.tabPageOsnMat.Controls.Add(this.textEL_CNC_PROG1);
            this.tabPageOsnMat.Controls.Add(this.textEL_BOX2);
            this.tabPageOsnMat.Controls.Add(this.textEL_BOX);
            this.tabPageOsnMat.Controls.Add(this.textEL_REMARK3);
            this.tabPageOsnMat.Controls.Add(this.textEL_REMARK2);
            this.tabPageOsnMat.Controls.Add(this.textEL_REMARK);
            this.tabPageOsnMat.Controls.Add(this.textEL_PLAN);
            this.tabPageOsnMat.Controls.Add(this.textEL_MEMO);
            this.tabPageOsnMat.Controls.Add(this.textEL_DESCS);
            this.tabPageOsnMat.Controls.Add(this.textEL_KEY2);
            this.tabPageOsnMat.Controls.Add(this.textEL_DESC2);
            this.tabPageOsnMat.Controls.Add(this.textEL_DESC);
            this.tabPageOsnMat.Controls.Add(this.cmbEL_ART5);
            this.tabPageOsnMat.Controls.Add(this.cmbEL_ART4);
            this.tabPageOsnMat.Controls.Add(this.cmbEL_ART3);
            this.tabPageOsnMat.Controls.Add(this.cmbEL_ART2);
            this.tabPageOsnMat.Controls.Add(this.cmbEL_ART1);
            this.tabPageOsnMat.Controls.Add(this.lblEL_CNC_PROG4);
            this.tabPageOsnMat.Controls.Add(this.lblEL_CNC_PROG3);
            this.tabPageOsnMat.Controls.Add(this.lblEL_REMARK3);
            this.tabPageOsnMat.Controls.Add(this.lblEL_CNC_PROG2);
            this.tabPageOsnMat.Controls.Add(this.lblEL_CNC_PROG1);
            this.tabPageOsnMat.Controls.Add(this.lblEL_CNC);
            this.tabPageOsnMat.Controls.Add(this.lblEL_BOX2);
            this.tabPageOsnMat.Controls.Add(this.lblEL_BOX);
            this.tabPageOsnMat.Controls.Add(this.lblEL_REMARK2);
            this.tabPageOsnMat.Controls.Add(this.lblEL_REMARK);
            this.tabPageOsnMat.Controls.Add(this.lblEL_PLAN);
            this.tabPageOsnMat.Controls.Add(this.lblEL_ART5);
            this.tabPageOsnMat.Controls.Add(this.lblEL_ART4);
            this.tabPageOsnMat.Controls.Add(this.lblEL_ART3);
            this.tabPageOsnMat.Controls.Add(this.lblEL_ART2);
            this.tabPageOsnMat.Controls.Add(this.lblEL_ART1);
            this.tabPageOsnMat.Controls.Add(this.gBoxNadmere);
            this.tabPageOsnMat.Controls.Add(this.lblEL_MEMO);
            this.tabPageOsnMat.Controls.Add(this.lblEL_DESCS);
            this.tabPageOsnMat.Controls.Add(this.lblEL_KEY2);
            this.tabPageOsnMat.Controls.Add(this.lblEL_DESC2);
            this.tabPageOsnMat.Controls.Add(this.lblEL_DESC);
            this.tabPageOsnMat.Controls.Add(this.lblEL_KEY);
            this.tabPageOsnMat.Controls.Add(this.textEL_KEY);
            this.tabPageOsnMat.Controls.Add(this.chbEL_MAT_OD);
            this.tabPageOsnMat.Location = new System.Drawing.Point(4, 22);
            this.tabPageOsnMat.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageOsnMat.Name = "tabPageOsnMat";
            this.tabPageOsnMat.Padding = new System.Windows.Forms.Padding(2);
            this.tabPageOsnMat.Size = new System.Drawing.Size(906, 691);
            this.tabPageOsnMat.TabIndex = 1;
            this.tabPageOsnMat.Text = "Osnovni podatki";
            this.tabPageOsnMat.UseVisualStyleBackColor = true;
            // 
            // textEL_BLOK_ELEM_ID
            // 
            this.textEL_BLOK_ELEM_ID.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_BLOK_ELEM_ID", true));
            this.textEL_BLOK_ELEM_ID.Location = new System.Drawing.Point(641, 513);
            this.textEL_BLOK_ELEM_ID.MaxLength = 5;
            this.textEL_BLOK_ELEM_ID.Name = "textEL_BLOK_ELEM_ID";
            this.textEL_BLOK_ELEM_ID.Size = new System.Drawing.Size(146, 20);
            this.textEL_BLOK_ELEM_ID.TabIndex = 27;
            // 
            // eLEMENTSBindingSource
            // 
            this.eLEMENTSBindingSource.DataMember = "ELEMENTS";
            this.eLEMENTSBindingSource.DataSource = this.dataSet1;
            this.eLEMENTSBindingSource.PositionChanged += new System.EventHandler(this.eLEMENTSBindingSource_PositionChanged);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "DataSet1";
            this.dataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // textEL_BLOK_ID
            // 
            this.textEL_BLOK_ID.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_BLOK_ID", true));
            this.textEL_BLOK_ID.Location = new System.Drawing.Point(641, 488);
            this.textEL_BLOK_ID.MaxLength = 5;
            this.textEL_BLOK_ID.Name = "textEL_BLOK_ID";
            this.textEL_BLOK_ID.Size = new System.Drawing.Size(146, 20);
            this.textEL_BLOK_ID.TabIndex = 26;
            // 
            // lblEL_BLOK_ELEM_ID
            // 
            this.lblEL_BLOK_ELEM_ID.AutoSize = true;
            this.lblEL_BLOK_ELEM_ID.Location = new System.Drawing.Point(518, 516);
            this.lblEL_BLOK_ELEM_ID.Name = "lblEL_BLOK_ELEM_ID";
            this.lblEL_BLOK_ELEM_ID.Size = new System.Drawing.Size(75, 13);
            this.lblEL_BLOK_ELEM_ID.TabIndex = 143;
            this.lblEL_BLOK_ELEM_ID.Text = "ID elem.bloka:";
            // 
            // lblEL_BLOK_ID
            // 
            this.lblEL_BLOK_ID.AutoSize = true;
            this.lblEL_BLOK_ID.Location = new System.Drawing.Point(518, 491);
            this.lblEL_BLOK_ID.Name = "lblEL_BLOK_ID";
            this.lblEL_BLOK_ID.Size = new System.Drawing.Size(50, 13);
            this.lblEL_BLOK_ID.TabIndex = 142;
            this.lblEL_BLOK_ID.Text = "ID bloka:";
            // 
            // lblEL_DEF_TEXTURE
            // 
            this.lblEL_DEF_TEXTURE.AutoSize = true;
            this.lblEL_DEF_TEXTURE.Location = new System.Drawing.Point(518, 341);
            this.lblEL_DEF_TEXTURE.Name = "lblEL_DEF_TEXTURE";
            this.lblEL_DEF_TEXTURE.Size = new System.Drawing.Size(106, 13);
            this.lblEL_DEF_TEXTURE.TabIndex = 139;
            this.lblEL_DEF_TEXTURE.Text = "Izračun MR teksture:";
            // 
            // chbEL_DEF_TEXTURE
            // 
            this.chbEL_DEF_TEXTURE.AutoSize = true;
            this.chbEL_DEF_TEXTURE.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_DEF_TEXTURE", true));
            this.chbEL_DEF_TEXTURE.Location = new System.Drawing.Point(641, 338);
            this.chbEL_DEF_TEXTURE.Name = "chbEL_DEF_TEXTURE";
            this.chbEL_DEF_TEXTURE.Size = new System.Drawing.Size(15, 14);
            this.chbEL_DEF_TEXTURE.TabIndex = 20;
            this.chbEL_DEF_TEXTURE.UseVisualStyleBackColor = true;
            // 
            // chbEL_SAW
            // 
            this.chbEL_SAW.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_SAW", true));
            this.chbEL_SAW.Location = new System.Drawing.Point(641, 313);
            this.chbEL_SAW.Name = "chbEL_SAW";
            this.chbEL_SAW.Size = new System.Drawing.Size(18, 18);
            this.chbEL_SAW.TabIndex = 19;
            this.chbEL_SAW.UseVisualStyleBackColor = true;
            // 
            // chbEL_CNC
            // 
            this.chbEL_CNC.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_CNC", true));
            this.chbEL_CNC.Location = new System.Drawing.Point(641, 288);
            this.chbEL_CNC.Name = "chbEL_CNC";
            this.chbEL_CNC.Size = new System.Drawing.Size(22, 18);
            this.chbEL_CNC.TabIndex = 18;
            this.chbEL_CNC.UseVisualStyleBackColor = true;
            // 
            // textEL_CNC_PROG4
            // 
            this.textEL_CNC_PROG4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CNC_PROG4", true));
            this.textEL_CNC_PROG4.Location = new System.Drawing.Point(641, 463);
            this.textEL_CNC_PROG4.Name = "textEL_CNC_PROG4";
            this.textEL_CNC_PROG4.Size = new System.Drawing.Size(146, 20);
            this.textEL_CNC_PROG4.TabIndex = 25;
            this.textEL_CNC_PROG4.MaxLength = 60;
            // 
            // textEL_CNC_PROG3
            // 
            this.textEL_CNC_PROG3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CNC_PROG3", true));
            this.textEL_CNC_PROG3.Location = new System.Drawing.Point(641, 438);
            this.textEL_CNC_PROG3.Name = "textEL_CNC_PROG3";
            this.textEL_CNC_PROG3.Size = new System.Drawing.Size(146, 20);
            this.textEL_CNC_PROG3.TabIndex = 24;
            this.textEL_CNC_PROG3.MaxLength = 60;
            // 
            // textEL_CNC_PROG2
            // 
            this.textEL_CNC_PROG2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CNC_PROG2", true));
            this.textEL_CNC_PROG2.Location = new System.Drawing.Point(641, 413);
            this.textEL_CNC_PROG2.Name = "textEL_CNC_PROG2";
            this.textEL_CNC_PROG2.Size = new System.Drawing.Size(146, 20);
            this.textEL_CNC_PROG2.TabIndex = 23;
            this.textEL_CNC_PROG2.MaxLength = 60;
            // 
            // textEL_CNC_PROG1
            // 
            this.textEL_CNC_PROG1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CNC_PROG1", true));
            this.textEL_CNC_PROG1.Location = new System.Drawing.Point(641, 388);
            this.textEL_CNC_PROG1.Name = "textEL_CNC_PROG1";
            this.textEL_CNC_PROG1.Size = new System.Drawing.Size(146, 20);
            this.textEL_CNC_PROG1.TabIndex = 22;
            this.textEL_CNC_PROG1.MaxLength = 60;
            // 
            // textEL_BOX2
            // 
            this.textEL_BOX2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_BOX2", true));
            this.textEL_BOX2.Location = new System.Drawing.Point(641, 263);
            this.textEL_BOX2.Name = "textEL_BOX2";
            this.textEL_BOX2.Size = new System.Drawing.Size(146, 20);
            this.textEL_BOX2.TabIndex = 17;
            // 
            // textEL_BOX
            // 
            this.textEL_BOX.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_BOX", true));
            this.textEL_BOX.Location = new System.Drawing.Point(641, 238);
            this.textEL_BOX.Name = "textEL_BOX";
            this.textEL_BOX.Size = new System.Drawing.Size(146, 20);
            this.textEL_BOX.TabIndex = 16;
            // 
            // textEL_REMARK3
            // 
            this.textEL_REMARK3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_REMARK3", true));
            this.textEL_REMARK3.Location = new System.Drawing.Point(641, 213);
            this.textEL_REMARK3.Name = "textEL_REMARK3";
            this.textEL_REMARK3.Size = new System.Drawing.Size(146, 20);
            this.textEL_REMARK3.TabIndex = 15;
            // 
            // textEL_REMARK2
            // 
            this.textEL_REMARK2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_REMARK2", true));
            this.textEL_REMARK2.Location = new System.Drawing.Point(641, 188);
            this.textEL_REMARK2.Name = "textEL_REMARK2";
            this.textEL_REMARK2.Size = new System.Drawing.Size(146, 20);
            this.textEL_REMARK2.TabIndex = 14;
            // 
            // textEL_REMARK
            // 
            this.textEL_REMARK.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_REMARK", true));
            this.textEL_REMARK.Location = new System.Drawing.Point(641, 163);
            this.textEL_REMARK.Name = "textEL_REMARK";
            this.textEL_REMARK.Size = new System.Drawing.Size(146, 20);
            this.textEL_REMARK.TabIndex = 13;
            // 
            // textEL_PLAN
            // 
            this.textEL_PLAN.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_PLAN", true));
            this.textEL_PLAN.Location = new System.Drawing.Point(641, 138);
            this.textEL_PLAN.Name = "textEL_PLAN";
            this.textEL_PLAN.Size = new System.Drawing.Size(146, 20);
            this.textEL_PLAN.TabIndex = 12;
            // 
            // textEL_MEMO
            // 
            this.textEL_MEMO.Location = new System.Drawing.Point(136, 138);
            this.textEL_MEMO.Multiline = true;
            this.textEL_MEMO.Name = "textEL_MEMO";
            this.textEL_MEMO.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textEL_MEMO.Size = new System.Drawing.Size(361, 133);
            this.textEL_MEMO.TabIndex = 5;
            // 
            // textEL_DESCS
            // 
            this.textEL_DESCS.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_DESCS", true));
            this.textEL_DESCS.Location = new System.Drawing.Point(136, 113);
            this.textEL_DESCS.Name = "textEL_DESCS";
            this.textEL_DESCS.Size = new System.Drawing.Size(180, 20);
            this.textEL_DESCS.TabIndex = 4;
            // 
            // textEL_KEY2
            // 
            this.textEL_KEY2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_KEY2", true));
            this.textEL_KEY2.Location = new System.Drawing.Point(136, 88);
            this.textEL_KEY2.Name = "textEL_KEY2";
            this.textEL_KEY2.Size = new System.Drawing.Size(180, 20);
            this.textEL_KEY2.TabIndex = 3;
            // 
            // textEL_DESC2
            // 
            this.textEL_DESC2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_DESC2", true));
            this.textEL_DESC2.Location = new System.Drawing.Point(136, 63);
            this.textEL_DESC2.Name = "textEL_DESC2";
            this.textEL_DESC2.Size = new System.Drawing.Size(361, 20);
            this.textEL_DESC2.TabIndex = 2;
            // 
            // textEL_DESC
            // 
            this.textEL_DESC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_DESC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textEL_DESC.Location = new System.Drawing.Point(136, 38);
            this.textEL_DESC.Name = "textEL_DESC";
            this.textEL_DESC.Size = new System.Drawing.Size(361, 20);
            this.textEL_DESC.TabIndex = 1;
            // 
            // cmbEL_ART5
            // 
            this.cmbEL_ART5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEL_ART5.FormattingEnabled = true;
            this.cmbEL_ART5.Location = new System.Drawing.Point(641, 113);
            this.cmbEL_ART5.Name = "cmbEL_ART5";
            this.cmbEL_ART5.Size = new System.Drawing.Size(146, 21);
            this.cmbEL_ART5.TabIndex = 11;
            this.cmbEL_ART5.DropDown += new System.EventHandler(this.eL_ART5ComboBox_DropDown);
            this.cmbEL_ART5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbEL_ART5_KeyDown);
            // 
            // cmbEL_ART4
            // 
            this.cmbEL_ART4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEL_ART4.FormattingEnabled = true;
            this.cmbEL_ART4.Location = new System.Drawing.Point(641, 88);
            this.cmbEL_ART4.Name = "cmbEL_ART4";
            this.cmbEL_ART4.Size = new System.Drawing.Size(146, 21);
            this.cmbEL_ART4.TabIndex = 10;
            this.cmbEL_ART4.DropDown += new System.EventHandler(this.eL_ART4ComboBox_DropDown);
            this.cmbEL_ART4.DropDownClosed += new System.EventHandler(this.eL_ART4ComboBox_DropDownClosed);
            this.cmbEL_ART4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbEL_ART4_KeyDown);
            // 
            // cmbEL_ART3
            // 
            this.cmbEL_ART3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEL_ART3.FormattingEnabled = true;
            this.cmbEL_ART3.Location = new System.Drawing.Point(641, 63);
            this.cmbEL_ART3.Name = "cmbEL_ART3";
            this.cmbEL_ART3.Size = new System.Drawing.Size(146, 21);
            this.cmbEL_ART3.TabIndex = 9;
            this.cmbEL_ART3.DropDown += new System.EventHandler(this.eL_ART3ComboBox_DropDown);
            this.cmbEL_ART3.DropDownClosed += new System.EventHandler(this.eL_ART3ComboBox_DropDownClosed);
            this.cmbEL_ART3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbEL_ART3_KeyDown);
            // 
            // cmbEL_ART2
            // 
            this.cmbEL_ART2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEL_ART2.FormattingEnabled = true;
            this.cmbEL_ART2.Location = new System.Drawing.Point(641, 38);
            this.cmbEL_ART2.Name = "cmbEL_ART2";
            this.cmbEL_ART2.Size = new System.Drawing.Size(146, 21);
            this.cmbEL_ART2.TabIndex = 8;
            this.cmbEL_ART2.DropDown += new System.EventHandler(this.eL_ART2ComboBox_DropDown);
            this.cmbEL_ART2.DropDownClosed += new System.EventHandler(this.eL_ART2ComboBox_DropDownClosed);
            this.cmbEL_ART2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbEL_ART2_KeyDown);
            // 
            // cmbEL_ART1
            // 
            this.cmbEL_ART1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEL_ART1.FormattingEnabled = true;
            this.cmbEL_ART1.Location = new System.Drawing.Point(641, 13);
            this.cmbEL_ART1.Name = "cmbEL_ART1";
            this.cmbEL_ART1.Size = new System.Drawing.Size(146, 21);
            this.cmbEL_ART1.TabIndex = 7;
            this.cmbEL_ART1.DropDown += new System.EventHandler(this.eL_ART1ComboBox_DropDown);
            this.cmbEL_ART1.DropDownClosed += new System.EventHandler(this.eL_ART1ComboBox_DropDownClosed);
            this.cmbEL_ART1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbEL_ART1_KeyDown);
            // 
            // lblEL_CNC_PROG4
            // 
            this.lblEL_CNC_PROG4.AutoSize = true;
            this.lblEL_CNC_PROG4.Location = new System.Drawing.Point(518, 466);
            this.lblEL_CNC_PROG4.Name = "lblEL_CNC_PROG4";
            this.lblEL_CNC_PROG4.Size = new System.Drawing.Size(82, 13);
            this.lblEL_CNC_PROG4.TabIndex = 134;
            this.lblEL_CNC_PROG4.Text = "CNC program 4:";
            // 
            // lblEL_CNC_PROG3
            // 
            this.lblEL_CNC_PROG3.AutoSize = true;
            this.lblEL_CNC_PROG3.Location = new System.Drawing.Point(518, 441);
            this.lblEL_CNC_PROG3.Name = "lblEL_CNC_PROG3";
            this.lblEL_CNC_PROG3.Size = new System.Drawing.Size(82, 13);
            this.lblEL_CNC_PROG3.TabIndex = 133;
            this.lblEL_CNC_PROG3.Text = "CNC program 3:";
            // 
            // lblEL_REMARK3
            // 
            this.lblEL_REMARK3.AutoSize = true;
            this.lblEL_REMARK3.Location = new System.Drawing.Point(518, 216);
            this.lblEL_REMARK3.Name = "lblEL_REMARK3";
            this.lblEL_REMARK3.Size = new System.Drawing.Size(59, 13);
            this.lblEL_REMARK3.TabIndex = 132;
            this.lblEL_REMARK3.Text = "Opomba 3:";
            // 
            // lblEL_CNC_PROG2
            // 
            this.lblEL_CNC_PROG2.AutoSize = true;
            this.lblEL_CNC_PROG2.Location = new System.Drawing.Point(518, 416);
            this.lblEL_CNC_PROG2.Name = "lblEL_CNC_PROG2";
            this.lblEL_CNC_PROG2.Size = new System.Drawing.Size(82, 13);
            this.lblEL_CNC_PROG2.TabIndex = 128;
            this.lblEL_CNC_PROG2.Text = "CNC program 2:";
            // 
            // lblEL_CNC_PROG1
            // 
            this.lblEL_CNC_PROG1.AutoSize = true;
            this.lblEL_CNC_PROG1.Location = new System.Drawing.Point(518, 391);
            this.lblEL_CNC_PROG1.Name = "lblEL_CNC_PROG1";
            this.lblEL_CNC_PROG1.Size = new System.Drawing.Size(73, 13);
            this.lblEL_CNC_PROG1.TabIndex = 127;
            this.lblEL_CNC_PROG1.Text = "CNC program:";
            // 
            // lblEL_CNC
            // 
            this.lblEL_CNC.AutoSize = true;
            this.lblEL_CNC.Location = new System.Drawing.Point(518, 291);
            this.lblEL_CNC.Name = "lblEL_CNC";
            this.lblEL_CNC.Size = new System.Drawing.Size(54, 13);
            this.lblEL_CNC.TabIndex = 126;
            this.lblEL_CNC.Text = "CNC stroj:";
            // 
            // lblEL_BOX2
            // 
            this.lblEL_BOX2.AutoSize = true;
            this.lblEL_BOX2.Location = new System.Drawing.Point(518, 266);
            this.lblEL_BOX2.Name = "lblEL_BOX2";
            this.lblEL_BOX2.Size = new System.Drawing.Size(50, 13);
            this.lblEL_BOX2.TabIndex = 125;
            this.lblEL_BOX2.Text = "Karton 2:";
            // 
            // lblEL_BOX
            // 
            this.lblEL_BOX.AutoSize = true;
            this.lblEL_BOX.Location = new System.Drawing.Point(518, 241);
            this.lblEL_BOX.Name = "lblEL_BOX";
            this.lblEL_BOX.Size = new System.Drawing.Size(41, 13);
            this.lblEL_BOX.TabIndex = 124;
            this.lblEL_BOX.Text = "Karton:";
            // 
            // lblEL_REMARK2
            // 
            this.lblEL_REMARK2.AutoSize = true;
            this.lblEL_REMARK2.Location = new System.Drawing.Point(518, 191);
            this.lblEL_REMARK2.Name = "lblEL_REMARK2";
            this.lblEL_REMARK2.Size = new System.Drawing.Size(59, 13);
            this.lblEL_REMARK2.TabIndex = 123;
            this.lblEL_REMARK2.Text = "Opomba 2:";
            // 
            // lblEL_REMARK
            // 
            this.lblEL_REMARK.AutoSize = true;
            this.lblEL_REMARK.Location = new System.Drawing.Point(518, 166);
            this.lblEL_REMARK.Name = "lblEL_REMARK";
            this.lblEL_REMARK.Size = new System.Drawing.Size(50, 13);
            this.lblEL_REMARK.TabIndex = 122;
            this.lblEL_REMARK.Text = "Opomba:";
            // 
            // lblEL_PLAN
            // 
            this.lblEL_PLAN.AutoSize = true;
            this.lblEL_PLAN.Location = new System.Drawing.Point(518, 141);
            this.lblEL_PLAN.Name = "lblEL_PLAN";
            this.lblEL_PLAN.Size = new System.Drawing.Size(36, 13);
            this.lblEL_PLAN.TabIndex = 121;
            this.lblEL_PLAN.Text = "Načrt:";
            // 
            // lblEL_ART5
            // 
            this.lblEL_ART5.AutoSize = true;
            this.lblEL_ART5.Location = new System.Drawing.Point(518, 116);
            this.lblEL_ART5.Name = "lblEL_ART5";
            this.lblEL_ART5.Size = new System.Drawing.Size(89, 13);
            this.lblEL_ART5.TabIndex = 120;
            this.lblEL_ART5.Text = "Vrsta elementa 5:";
            // 
            // lblEL_ART4
            // 
            this.lblEL_ART4.AutoSize = true;
            this.lblEL_ART4.Location = new System.Drawing.Point(518, 91);
            this.lblEL_ART4.Name = "lblEL_ART4";
            this.lblEL_ART4.Size = new System.Drawing.Size(89, 13);
            this.lblEL_ART4.TabIndex = 119;
            this.lblEL_ART4.Text = "Vrsta elementa 4:";
            // 
            // lblEL_ART3
            // 
            this.lblEL_ART3.AutoSize = true;
            this.lblEL_ART3.Location = new System.Drawing.Point(518, 66);
            this.lblEL_ART3.Name = "lblEL_ART3";
            this.lblEL_ART3.Size = new System.Drawing.Size(91, 13);
            this.lblEL_ART3.TabIndex = 118;
            this.lblEL_ART3.Text = "Vrsta elememta 3:";
            // 
            // lblEL_ART2
            // 
            this.lblEL_ART2.AutoSize = true;
            this.lblEL_ART2.Location = new System.Drawing.Point(518, 41);
            this.lblEL_ART2.Name = "lblEL_ART2";
            this.lblEL_ART2.Size = new System.Drawing.Size(89, 13);
            this.lblEL_ART2.TabIndex = 117;
            this.lblEL_ART2.Text = "Vrsta elementa 2:";
            // 
            // lblEL_ART1
            // 
            this.lblEL_ART1.AutoSize = true;
            this.lblEL_ART1.Location = new System.Drawing.Point(518, 16);
            this.lblEL_ART1.Name = "lblEL_ART1";
            this.lblEL_ART1.Size = new System.Drawing.Size(89, 13);
            this.lblEL_ART1.TabIndex = 116;
            this.lblEL_ART1.Text = "Vrsta elementa 1:";
            // 
            // gBoxNadmere
            // 
            this.gBoxNadmere.Controls.Add(this.lblmm);
            this.gBoxNadmere.Controls.Add(this.lblm);
            this.gBoxNadmere.Controls.Add(this.label2);
            this.gBoxNadmere.Controls.Add(this.label1);
            this.gBoxNadmere.Controls.Add(this.eL_MON_OD_LLTextBox);
            this.gBoxNadmere.Controls.Add(this.eL_MON_OD_LRTextBox);
            this.gBoxNadmere.Controls.Add(this.eL_MON_OD_WFTextBox);
            this.gBoxNadmere.Controls.Add(this.eL_MON_OD_WBTextBox);
            this.gBoxNadmere.Controls.Add(this.lblMontaza);
            this.gBoxNadmere.Controls.Add(this.lblRazrez);
            this.gBoxNadmere.Controls.Add(this.textEL_COR_OD_WB);
            this.gBoxNadmere.Controls.Add(this.lbl32MM);
            this.gBoxNadmere.Controls.Add(this.textEL_COR_OD_WF);
            this.gBoxNadmere.Controls.Add(this.lbl31MM);
            this.gBoxNadmere.Controls.Add(this.textEL_COR_OD_LR);
            this.gBoxNadmere.Controls.Add(this.lbl9MM);
            this.gBoxNadmere.Controls.Add(this.textEL_COR_OD_T);
            this.gBoxNadmere.Controls.Add(this.lbl8MM);
            this.gBoxNadmere.Controls.Add(this.textEL_COR_OD_LL);
            this.gBoxNadmere.Controls.Add(this.lbl4MM);
            this.gBoxNadmere.Controls.Add(this.lblEL_COR_OD_T);
            this.gBoxNadmere.Controls.Add(this.lblEL_COR_OD_F);
            this.gBoxNadmere.Controls.Add(this.lblEL_COR_OD_L);
            this.gBoxNadmere.Location = new System.Drawing.Point(136, 282);
            this.gBoxNadmere.Name = "gBoxNadmere";
            this.gBoxNadmere.Size = new System.Drawing.Size(238, 156);
            this.gBoxNadmere.TabIndex = 6;
            this.gBoxNadmere.TabStop = false;
            this.gBoxNadmere.Text = "Nadmere";
            // 
            // lblmm
            // 
            this.lblmm.AutoSize = true;
            this.lblmm.Location = new System.Drawing.Point(197, 106);
            this.lblmm.Name = "lblmm";
            this.lblmm.Size = new System.Drawing.Size(23, 13);
            this.lblmm.TabIndex = 143;
            this.lblmm.Text = "mm";
            // 
            // lblm
            // 
            this.lblm.AutoSize = true;
            this.lblm.Location = new System.Drawing.Point(197, 81);
            this.lblm.Name = "lblm";
            this.lblm.Size = new System.Drawing.Size(23, 13);
            this.lblm.TabIndex = 142;
            this.lblm.Text = "mm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(197, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 141;
            this.label2.Text = "mm";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(197, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "mm";
            // 
            // eL_MON_OD_LLTextBox
            // 
            this.eL_MON_OD_LLTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MON_OD_LL", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.eL_MON_OD_LLTextBox.Location = new System.Drawing.Point(149, 28);
            this.eL_MON_OD_LLTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.eL_MON_OD_LLTextBox.Name = "eL_MON_OD_LLTextBox";
            this.eL_MON_OD_LLTextBox.Size = new System.Drawing.Size(44, 20);
            this.eL_MON_OD_LLTextBox.TabIndex = 1;
            this.eL_MON_OD_LLTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // eL_MON_OD_LRTextBox
            // 
            this.eL_MON_OD_LRTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MON_OD_LR", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.eL_MON_OD_LRTextBox.Location = new System.Drawing.Point(149, 53);
            this.eL_MON_OD_LRTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.eL_MON_OD_LRTextBox.Name = "eL_MON_OD_LRTextBox";
            this.eL_MON_OD_LRTextBox.Size = new System.Drawing.Size(44, 20);
            this.eL_MON_OD_LRTextBox.TabIndex = 3;
            this.eL_MON_OD_LRTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // eL_MON_OD_WFTextBox
            // 
            this.eL_MON_OD_WFTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MON_OD_WF", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.eL_MON_OD_WFTextBox.Location = new System.Drawing.Point(149, 78);
            this.eL_MON_OD_WFTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.eL_MON_OD_WFTextBox.Name = "eL_MON_OD_WFTextBox";
            this.eL_MON_OD_WFTextBox.Size = new System.Drawing.Size(44, 20);
            this.eL_MON_OD_WFTextBox.TabIndex = 5;
            this.eL_MON_OD_WFTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // eL_MON_OD_WBTextBox
            // 
            this.eL_MON_OD_WBTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MON_OD_WB", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.eL_MON_OD_WBTextBox.Location = new System.Drawing.Point(149, 103);
            this.eL_MON_OD_WBTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.eL_MON_OD_WBTextBox.Name = "eL_MON_OD_WBTextBox";
            this.eL_MON_OD_WBTextBox.Size = new System.Drawing.Size(44, 20);
            this.eL_MON_OD_WBTextBox.TabIndex = 7;
            this.eL_MON_OD_WBTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMontaza
            // 
            this.lblMontaza.AutoSize = true;
            this.lblMontaza.Location = new System.Drawing.Point(149, 11);
            this.lblMontaza.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMontaza.Name = "lblMontaza";
            this.lblMontaza.Size = new System.Drawing.Size(51, 13);
            this.lblMontaza.TabIndex = 62;
            this.lblMontaza.Text = "Montaža:";
            // 
            // lblRazrez
            // 
            this.lblRazrez.AutoSize = true;
            this.lblRazrez.Location = new System.Drawing.Point(71, 11);
            this.lblRazrez.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRazrez.Name = "lblRazrez";
            this.lblRazrez.Size = new System.Drawing.Size(43, 13);
            this.lblRazrez.TabIndex = 61;
            this.lblRazrez.Text = "Razrez:";
            // 
            // textEL_COR_OD_WB
            // 
            this.textEL_COR_OD_WB.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_COR_OD_WB", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_COR_OD_WB.Location = new System.Drawing.Point(71, 103);
            this.textEL_COR_OD_WB.Name = "textEL_COR_OD_WB";
            this.textEL_COR_OD_WB.Size = new System.Drawing.Size(44, 20);
            this.textEL_COR_OD_WB.TabIndex = 6;
            this.textEL_COR_OD_WB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl32MM
            // 
            this.lbl32MM.AutoSize = true;
            this.lbl32MM.Location = new System.Drawing.Point(119, 106);
            this.lbl32MM.Name = "lbl32MM";
            this.lbl32MM.Size = new System.Drawing.Size(23, 13);
            this.lbl32MM.TabIndex = 50;
            this.lbl32MM.Text = "mm";
            // 
            // textEL_COR_OD_WF
            // 
            this.textEL_COR_OD_WF.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_COR_OD_WF", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_COR_OD_WF.Location = new System.Drawing.Point(71, 78);
            this.textEL_COR_OD_WF.Name = "textEL_COR_OD_WF";
            this.textEL_COR_OD_WF.Size = new System.Drawing.Size(44, 20);
            this.textEL_COR_OD_WF.TabIndex = 4;
            this.textEL_COR_OD_WF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl31MM
            // 
            this.lbl31MM.AutoSize = true;
            this.lbl31MM.Location = new System.Drawing.Point(119, 56);
            this.lbl31MM.Name = "lbl31MM";
            this.lbl31MM.Size = new System.Drawing.Size(23, 13);
            this.lbl31MM.TabIndex = 48;
            this.lbl31MM.Text = "mm";
            // 
            // textEL_COR_OD_LR
            // 
            this.textEL_COR_OD_LR.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_COR_OD_LR", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_COR_OD_LR.Location = new System.Drawing.Point(71, 53);
            this.textEL_COR_OD_LR.Name = "textEL_COR_OD_LR";
            this.textEL_COR_OD_LR.Size = new System.Drawing.Size(44, 20);
            this.textEL_COR_OD_LR.TabIndex = 2;
            this.textEL_COR_OD_LR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl9MM
            // 
            this.lbl9MM.AutoSize = true;
            this.lbl9MM.Location = new System.Drawing.Point(119, 131);
            this.lbl9MM.Name = "lbl9MM";
            this.lbl9MM.Size = new System.Drawing.Size(23, 13);
            this.lbl9MM.TabIndex = 9;
            this.lbl9MM.Text = "mm";
            // 
            // textEL_COR_OD_T
            // 
            this.textEL_COR_OD_T.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_COR_OD_T", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_COR_OD_T.Location = new System.Drawing.Point(71, 128);
            this.textEL_COR_OD_T.Name = "textEL_COR_OD_T";
            this.textEL_COR_OD_T.Size = new System.Drawing.Size(44, 20);
            this.textEL_COR_OD_T.TabIndex = 8;
            this.textEL_COR_OD_T.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl8MM
            // 
            this.lbl8MM.AutoSize = true;
            this.lbl8MM.Location = new System.Drawing.Point(119, 81);
            this.lbl8MM.Name = "lbl8MM";
            this.lbl8MM.Size = new System.Drawing.Size(23, 13);
            this.lbl8MM.TabIndex = 45;
            this.lbl8MM.Text = "mm";
            // 
            // textEL_COR_OD_LL
            // 
            this.textEL_COR_OD_LL.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_COR_OD_LL", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_COR_OD_LL.Location = new System.Drawing.Point(71, 28);
            this.textEL_COR_OD_LL.Name = "textEL_COR_OD_LL";
            this.textEL_COR_OD_LL.Size = new System.Drawing.Size(44, 20);
            this.textEL_COR_OD_LL.TabIndex = 0;
            this.textEL_COR_OD_LL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbl4MM
            // 
            this.lbl4MM.AutoSize = true;
            this.lbl4MM.Location = new System.Drawing.Point(119, 31);
            this.lbl4MM.Name = "lbl4MM";
            this.lbl4MM.Size = new System.Drawing.Size(23, 13);
            this.lbl4MM.TabIndex = 44;
            this.lbl4MM.Text = "mm";
            // 
            // lblEL_COR_OD_T
            // 
            this.lblEL_COR_OD_T.AutoSize = true;
            this.lblEL_COR_OD_T.Location = new System.Drawing.Point(14, 131);
            this.lblEL_COR_OD_T.Name = "lblEL_COR_OD_T";
            this.lblEL_COR_OD_T.Size = new System.Drawing.Size(52, 13);
            this.lblEL_COR_OD_T.TabIndex = 40;
            this.lblEL_COR_OD_T.Text = "Debelina:";
            // 
            // lblEL_COR_OD_F
            // 
            this.lblEL_COR_OD_F.AutoSize = true;
            this.lblEL_COR_OD_F.Location = new System.Drawing.Point(14, 81);
            this.lblEL_COR_OD_F.Name = "lblEL_COR_OD_F";
            this.lblEL_COR_OD_F.Size = new System.Drawing.Size(36, 13);
            this.lblEL_COR_OD_F.TabIndex = 39;
            this.lblEL_COR_OD_F.Text = "Širina:";
            // 
            // lblEL_COR_OD_L
            // 
            this.lblEL_COR_OD_L.AutoSize = true;
            this.lblEL_COR_OD_L.Location = new System.Drawing.Point(14, 31);
            this.lblEL_COR_OD_L.Name = "lblEL_COR_OD_L";
            this.lblEL_COR_OD_L.Size = new System.Drawing.Size(45, 13);
            this.lblEL_COR_OD_L.TabIndex = 38;
            this.lblEL_COR_OD_L.Text = "Dolžina:";
            // 
            // lblEL_MEMO
            // 
            this.lblEL_MEMO.AutoSize = true;
            this.lblEL_MEMO.Location = new System.Drawing.Point(9, 138);
            this.lblEL_MEMO.Name = "lblEL_MEMO";
            this.lblEL_MEMO.Size = new System.Drawing.Size(83, 13);
            this.lblEL_MEMO.TabIndex = 96;
            this.lblEL_MEMO.Text = "Tekst elementa:";
            // 
            // lblEL_DESCS
            // 
            this.lblEL_DESCS.AutoSize = true;
            this.lblEL_DESCS.Location = new System.Drawing.Point(9, 116);
            this.lblEL_DESCS.Name = "lblEL_DESCS";
            this.lblEL_DESCS.Size = new System.Drawing.Size(63, 13);
            this.lblEL_DESCS.TabIndex = 95;
            this.lblEL_DESCS.Text = "Kratek opis:";
            // 
            // lblEL_KEY2
            // 
            this.lblEL_KEY2.AutoSize = true;
            this.lblEL_KEY2.Location = new System.Drawing.Point(9, 91);
            this.lblEL_KEY2.Name = "lblEL_KEY2";
            this.lblEL_KEY2.Size = new System.Drawing.Size(86, 13);
            this.lblEL_KEY2.TabIndex = 94;
            this.lblEL_KEY2.Text = "Šifra elementa 2:";
            // 
            // lblEL_DESC2
            // 
            this.lblEL_DESC2.AutoSize = true;
            this.lblEL_DESC2.Location = new System.Drawing.Point(9, 66);
            this.lblEL_DESC2.Name = "lblEL_DESC2";
            this.lblEL_DESC2.Size = new System.Drawing.Size(86, 13);
            this.lblEL_DESC2.TabIndex = 93;
            this.lblEL_DESC2.Text = "Opis elementa 2:";
            // 
            // lblEL_DESC
            // 
            this.lblEL_DESC.AutoSize = true;
            this.lblEL_DESC.Location = new System.Drawing.Point(9, 41);
            this.lblEL_DESC.Name = "lblEL_DESC";
            this.lblEL_DESC.Size = new System.Drawing.Size(77, 13);
            this.lblEL_DESC.TabIndex = 90;
            this.lblEL_DESC.Text = "Opis elementa:";
            // 
            // lblEL_KEY
            // 
            this.lblEL_KEY.AutoSize = true;
            this.lblEL_KEY.Location = new System.Drawing.Point(9, 16);
            this.lblEL_KEY.Name = "lblEL_KEY";
            this.lblEL_KEY.Size = new System.Drawing.Size(77, 13);
            this.lblEL_KEY.TabIndex = 89;
            this.lblEL_KEY.Text = "Šifra elementa:";
            // 
            // textEL_KEY
            // 
            this.textEL_KEY.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_KEY.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            this.textEL_KEY.Button.Location = new System.Drawing.Point(343, 0);
            this.textEL_KEY.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_KEY.Button.Name = "btn";
            this.textEL_KEY.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_KEY.Button.TabIndex = 0;
            this.textEL_KEY.Button.TabStop = false;
            this.textEL_KEY.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_KEY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_KEY", true));
            this.textEL_KEY.Location = new System.Drawing.Point(136, 13);
            this.textEL_KEY.Name = "textEL_KEY";
            this.textEL_KEY.ReadOnly = true;
            this.textEL_KEY.RightMargin = 20;
            this.textEL_KEY.Size = new System.Drawing.Size(361, 20);
            this.textEL_KEY.TabIndex = 0;
            // 
            // tabPageMaterial
            // 
            this.tabPageMaterial.AutoScroll = true;
            this.tabPageMaterial.Controls.Add(this.panelEdgeAll1);
            this.tabPageMaterial.Controls.Add(this.bindingNavigatorELECNC);
            this.tabPageMaterial.Controls.Add(this.dgvELEMCNC);
            this.tabPageMaterial.Controls.Add(this.bindingNavigatorELEMEXTRAMAT);
            this.tabPageMaterial.Controls.Add(this.dgvELEMEXTRAMAT);
            this.tabPageMaterial.Controls.Add(this.lblCncNastavitve);
            this.tabPageMaterial.Controls.Add(this.lblPosebniMaterial);
            this.tabPageMaterial.Controls.Add(this.gBoxOsnMat);
            this.tabPageMaterial.Controls.Add(this.gBoxPovrsine);
            this.tabPageMaterial.Controls.Add(this.gBoxRobMaterial);
            this.tabPageMaterial.Controls.Add(this.picElTexture);
            this.tabPageMaterial.Controls.Add(this.btnCncTemplate);
            this.tabPageMaterial.Location = new System.Drawing.Point(4, 22);
            this.tabPageMaterial.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageMaterial.Name = "tabPageMaterial";
            this.tabPageMaterial.Size = new System.Drawing.Size(906, 776);
            this.tabPageMaterial.TabIndex = 2;
            this.tabPageMaterial.Text = "Materiali";
            this.tabPageMaterial.UseVisualStyleBackColor = true;
            // 
            // panelEdgeAll1
            // 
            this.panelEdgeAll1.Location = new System.Drawing.Point(326, 159);
            this.panelEdgeAll1.Name = "panelEdgeAll1";
            this.panelEdgeAll1.Size = new System.Drawing.Size(270, 154);
            this.panelEdgeAll1.TabIndex = 114;
            // 
            // bindingNavigatorELECNC
            // 
            this.bindingNavigatorELECNC.AddNewItem = null;
            this.bindingNavigatorELECNC.CountItem = null;
            this.bindingNavigatorELECNC.DeleteItem = null;
            this.bindingNavigatorELECNC.Dock = System.Windows.Forms.DockStyle.None;
            this.bindingNavigatorELECNC.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigatorELECNC.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.bindingNavigatorELECNC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDeleteELEMCNC});
            this.bindingNavigatorELECNC.Location = new System.Drawing.Point(6, 745);
            this.bindingNavigatorELECNC.MoveFirstItem = null;
            this.bindingNavigatorELECNC.MoveLastItem = null;
            this.bindingNavigatorELECNC.MoveNextItem = null;
            this.bindingNavigatorELECNC.MovePreviousItem = null;
            this.bindingNavigatorELECNC.Name = "bindingNavigatorELECNC";
            this.bindingNavigatorELECNC.PositionItem = null;
            this.bindingNavigatorELECNC.Size = new System.Drawing.Size(26, 25);
            this.bindingNavigatorELECNC.TabIndex = 84;
            // 
            // btnDeleteELEMCNC
            // 
            this.btnDeleteELEMCNC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteELEMCNC.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteELEMCNC.Image")));
            this.btnDeleteELEMCNC.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteELEMCNC.Name = "btnDeleteELEMCNC";
            this.btnDeleteELEMCNC.RightToLeftAutoMirrorImage = true;
            this.btnDeleteELEMCNC.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteELEMCNC.Text = "[Delete]";
            this.btnDeleteELEMCNC.Click += new System.EventHandler(this.btnDeleteELEMCNC_Click);
            // 
            // dgvELEMCNC
            // 
            this.dgvELEMCNC.AllowUserToDeleteRows = false;
            this.dgvELEMCNC.AutoGenerateColumns = false;
            this.dgvELEMCNC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvELEMCNC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EC_COMMAND,
            this.EC_PARAM,
            this.EC_INPUT,
            this.EC_COMMENT,
            this.EC_PP});
            this.dgvELEMCNC.DataSource = this.eLEMCNCBindingSource;
            this.dgvELEMCNC.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvELEMCNC.Location = new System.Drawing.Point(6, 561);
            this.dgvELEMCNC.Margin = new System.Windows.Forms.Padding(2);
            this.dgvELEMCNC.Name = "dgvELEMCNC";
            this.dgvELEMCNC.RowTemplate.Height = 24;
            this.dgvELEMCNC.Size = new System.Drawing.Size(881, 180);
            this.dgvELEMCNC.TabIndex = 113;
            this.dgvELEMCNC.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvELEMCNC_DataError);
            this.dgvELEMCNC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvELEMCNC_KeyDown);
            this.dgvELEMCNC.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvELEMCNC_EditingControlShowing);
            this.dgvELEMCNC.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvELEMCNC_MouseClick);
            // 
            // EC_COMMAND
            // 
            this.EC_COMMAND.DataPropertyName = "EC_COMMAND";
            this.EC_COMMAND.HeaderText = "EC_COMMAND";
            this.EC_COMMAND.Name = "EC_COMMAND";
            // 
            // EC_PARAM
            // 
            this.EC_PARAM.DataPropertyName = "EC_PARAM";
            this.EC_PARAM.HeaderText = "EC_PARAM";
            this.EC_PARAM.Name = "EC_PARAM";
            // 
            // EC_INPUT
            // 
            this.EC_INPUT.DataPropertyName = "EC_INPUT";
            this.EC_INPUT.HeaderText = "EC_INPUT";
            this.EC_INPUT.Name = "EC_INPUT";
            // 
            // EC_COMMENT
            // 
            this.EC_COMMENT.DataPropertyName = "EC_COMMENT";
            this.EC_COMMENT.HeaderText = "EC_COMMENT";
            this.EC_COMMENT.Name = "EC_COMMENT";
            // 
            // EC_PP
            // 
            this.EC_PP.DataPropertyName = "EC_PP";
            this.EC_PP.DataSource = this.dataPostprocesor;
            this.EC_PP.HeaderText = "EC_PP";
            this.EC_PP.Name = "EC_PP";
            this.EC_PP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EC_PP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // eLEMCNCBindingSource
            // 
            this.eLEMCNCBindingSource.DataMember = "FK_ELEMENTS_ELEMCNC";
            this.eLEMCNCBindingSource.DataSource = this.eLEMENTSBindingSource;
            // 
            // bindingNavigatorELEMEXTRAMAT
            // 
            this.bindingNavigatorELEMEXTRAMAT.AddNewItem = null;
            this.bindingNavigatorELEMEXTRAMAT.CountItem = null;
            this.bindingNavigatorELEMEXTRAMAT.DeleteItem = null;
            this.bindingNavigatorELEMEXTRAMAT.Dock = System.Windows.Forms.DockStyle.None;
            this.bindingNavigatorELEMEXTRAMAT.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigatorELEMEXTRAMAT.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.bindingNavigatorELEMEXTRAMAT.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDeleteELEMEXTRAMAT});
            this.bindingNavigatorELEMEXTRAMAT.Location = new System.Drawing.Point(6, 512);
            this.bindingNavigatorELEMEXTRAMAT.MoveFirstItem = null;
            this.bindingNavigatorELEMEXTRAMAT.MoveLastItem = null;
            this.bindingNavigatorELEMEXTRAMAT.MoveNextItem = null;
            this.bindingNavigatorELEMEXTRAMAT.MovePreviousItem = null;
            this.bindingNavigatorELEMEXTRAMAT.Name = "bindingNavigatorELEMEXTRAMAT";
            this.bindingNavigatorELEMEXTRAMAT.PositionItem = null;
            this.bindingNavigatorELEMEXTRAMAT.Size = new System.Drawing.Size(26, 25);
            this.bindingNavigatorELEMEXTRAMAT.TabIndex = 83;
            // 
            // btnDeleteELEMEXTRAMAT
            // 
            this.btnDeleteELEMEXTRAMAT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteELEMEXTRAMAT.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteELEMEXTRAMAT.Image")));
            this.btnDeleteELEMEXTRAMAT.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteELEMEXTRAMAT.Name = "btnDeleteELEMEXTRAMAT";
            this.btnDeleteELEMEXTRAMAT.RightToLeftAutoMirrorImage = true;
            this.btnDeleteELEMEXTRAMAT.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteELEMEXTRAMAT.Text = "[Delete]";
            this.btnDeleteELEMEXTRAMAT.Click += new System.EventHandler(this.btnDeleteELEMEXTRAMAT_Click);
            // 
            // dgvELEMEXTRAMAT
            // 
            this.dgvELEMEXTRAMAT.AllowUserToDeleteRows = false;
            this.dgvELEMEXTRAMAT.AutoGenerateColumns = false;
            this.dgvELEMEXTRAMAT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvELEMEXTRAMAT.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EEM_MAT_KEY,
            this.MAT_DESC,
            this.EEM_QTY,
            this.EEM_MAT_W_UN,
            this.EEM_AUTO,
            this.EEM_BUILTIN,
            this.EEM_LAY});
            this.dgvELEMEXTRAMAT.DataSource = this.eLEMEXTRAMATBindingSource;
            this.dgvELEMEXTRAMAT.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvELEMEXTRAMAT.Location = new System.Drawing.Point(6, 327);
            this.dgvELEMEXTRAMAT.Margin = new System.Windows.Forms.Padding(2);
            this.dgvELEMEXTRAMAT.Name = "dgvELEMEXTRAMAT";
            this.dgvELEMEXTRAMAT.RowTemplate.Height = 24;
            this.dgvELEMEXTRAMAT.Size = new System.Drawing.Size(881, 180);
            this.dgvELEMEXTRAMAT.TabIndex = 112;
            this.dgvELEMEXTRAMAT.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvELEMEXTRAMAT_CellDoubleClick);
            this.dgvELEMEXTRAMAT.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvELEMEXTRAMAT_CellEndEdit);
            this.dgvELEMEXTRAMAT.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvELEMEXTRAMAT_CellFormatting);
            this.dgvELEMEXTRAMAT.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvELEMEXTRAMAT_DataError);
            this.dgvELEMEXTRAMAT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvELEMEXTRAMAT_KeyDown);
            this.dgvELEMEXTRAMAT.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvELEMEXTRAMAT_EditingControlShowing);
            this.dgvELEMEXTRAMAT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvELEMEXTRAMAT_MouseClick);
            this.dgvELEMEXTRAMAT.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvELEMEXTRAMAT_CellPainting);
            // 
            // EEM_MAT_KEY
            // 
            this.EEM_MAT_KEY.DataPropertyName = "EEM_MAT_KEY";
            this.EEM_MAT_KEY.HeaderText = "EEM_MAT_KEY";
            this.EEM_MAT_KEY.Name = "EEM_MAT_KEY";
            // 
            // MAT_DESC
            // 
            this.MAT_DESC.DataPropertyName = "MAT_DESC";
            this.MAT_DESC.HeaderText = "MAT_DESC";
            this.MAT_DESC.Name = "MAT_DESC";
            this.MAT_DESC.ReadOnly = true;
            // 
            // EEM_QTY
            // 
            this.EEM_QTY.DataPropertyName = "EEM_QTY";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.EEM_QTY.DefaultCellStyle = dataGridViewCellStyle1;
            this.EEM_QTY.HeaderText = "EEM_QTY";
            this.EEM_QTY.Name = "EEM_QTY";
            // 
            // EEM_MAT_W_UN
            // 
            this.EEM_MAT_W_UN.DataPropertyName = "EEM_MAT_W_UN";
            this.EEM_MAT_W_UN.HeaderText = "EEM_MAT_W_UN";
            this.EEM_MAT_W_UN.Name = "EEM_MAT_W_UN";
            this.EEM_MAT_W_UN.ReadOnly = true;
            // 
            // EEM_AUTO
            // 
            this.EEM_AUTO.DataPropertyName = "EEM_AUTO";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.EEM_AUTO.DefaultCellStyle = dataGridViewCellStyle2;
            this.EEM_AUTO.HeaderText = "EEM_AUTO";
            this.EEM_AUTO.Name = "EEM_AUTO";
            // 
            // EEM_BUILTIN
            // 
            this.EEM_BUILTIN.DataPropertyName = "EEM_BUILTIN";
            this.EEM_BUILTIN.DataSource = this.dataTable;
            this.EEM_BUILTIN.HeaderText = "EEM_BUILTIN";
            this.EEM_BUILTIN.Name = "EEM_BUILTIN";
            this.EEM_BUILTIN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EEM_BUILTIN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.EEM_BUILTIN.FlatStyle = FlatStyle.Flat;
            // 
            // EEM_LAY
            // 
            this.EEM_LAY.DataPropertyName = "EEM_LAY";
            this.EEM_LAY.DataSource = this.dataTable1;
            this.EEM_LAY.HeaderText = "EEM_LAY";
            this.EEM_LAY.Name = "EEM_LAY";
            this.EEM_LAY.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EEM_LAY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // eLEMEXTRAMATBindingSource
            // 
            this.eLEMEXTRAMATBindingSource.DataMember = "FK_ELEMENTS_ELEMEXTRAMAT";
            this.eLEMEXTRAMATBindingSource.DataSource = this.eLEMENTSBindingSource;
            // 
            // lblCncNastavitve
            // 
            this.lblCncNastavitve.AutoSize = true;
            this.lblCncNastavitve.Location = new System.Drawing.Point(6, 543);
            this.lblCncNastavitve.Name = "lblCncNastavitve";
            this.lblCncNastavitve.Size = new System.Drawing.Size(81, 13);
            this.lblCncNastavitve.TabIndex = 82;
            this.lblCncNastavitve.Text = "Cnc nastavitve:";
            // 
            // lblPosebniMaterial
            // 
            this.lblPosebniMaterial.AutoSize = true;
            this.lblPosebniMaterial.Location = new System.Drawing.Point(6, 309);
            this.lblPosebniMaterial.Name = "lblPosebniMaterial";
            this.lblPosebniMaterial.Size = new System.Drawing.Size(89, 13);
            this.lblPosebniMaterial.TabIndex = 81;
            this.lblPosebniMaterial.Text = "Posebni materiali:";
            // 
            // gBoxOsnMat
            // 
            this.gBoxOsnMat.Controls.Add(this.textEL_MAT2_KEY);
            this.gBoxOsnMat.Controls.Add(this.textEL_MAT1_KEY);
            this.gBoxOsnMat.Controls.Add(this.textEL_MAT1_QTY);
            this.gBoxOsnMat.Controls.Add(this.textEL_MAT2_THK);
            this.gBoxOsnMat.Controls.Add(this.textEL_MAT1_THK);
            this.gBoxOsnMat.Controls.Add(this.lblEL_MAT1_QTY);
            this.gBoxOsnMat.Controls.Add(this.lblEL_MAT1_THK);
            this.gBoxOsnMat.Controls.Add(this.textEL_MAT2_QTY);
            this.gBoxOsnMat.Location = new System.Drawing.Point(6, 8);
            this.gBoxOsnMat.Name = "gBoxOsnMat";
            this.gBoxOsnMat.Size = new System.Drawing.Size(314, 92);
            this.gBoxOsnMat.TabIndex = 80;
            this.gBoxOsnMat.TabStop = false;
            this.gBoxOsnMat.Text = "Osnovni material";
            // 
            // textEL_MAT2_KEY
            // 
            this.textEL_MAT2_KEY.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_MAT2_KEY.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image1")));
            this.textEL_MAT2_KEY.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_MAT2_KEY.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_MAT2_KEY.Button.Name = "btn";
            this.textEL_MAT2_KEY.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_MAT2_KEY.Button.TabIndex = 0;
            this.textEL_MAT2_KEY.Button.TabStop = false;
            this.textEL_MAT2_KEY.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_MAT2_KEY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MAT2_KEY", true));
            this.textEL_MAT2_KEY.Location = new System.Drawing.Point(47, 58);
            this.textEL_MAT2_KEY.Name = "textEL_MAT2_KEY";
            this.textEL_MAT2_KEY.RightMargin = 20;
            this.textEL_MAT2_KEY.Size = new System.Drawing.Size(169, 20);
            this.textEL_MAT2_KEY.TabIndex = 81;
            this.textEL_MAT2_KEY.Leave += new System.EventHandler(this.textEL_MAT2_KEY_Leave);
            this.textEL_MAT2_KEY.Validated += textBox_Validated;
            // 
            // textEL_MAT1_KEY
            // 
            this.textEL_MAT1_KEY.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_MAT1_KEY.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image2")));
            this.textEL_MAT1_KEY.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_MAT1_KEY.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_MAT1_KEY.Button.Name = "btn";
            this.textEL_MAT1_KEY.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_MAT1_KEY.Button.TabIndex = 0;
            this.textEL_MAT1_KEY.Button.TabStop = false;
            this.textEL_MAT1_KEY.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_MAT1_KEY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MAT1_KEY", true));
            this.textEL_MAT1_KEY.Location = new System.Drawing.Point(47, 33);
            this.textEL_MAT1_KEY.Name = "textEL_MAT1_KEY";
            this.textEL_MAT1_KEY.RightMargin = 20;
            this.textEL_MAT1_KEY.Size = new System.Drawing.Size(169, 20);
            this.textEL_MAT1_KEY.TabIndex = 78;
            this.textEL_MAT1_KEY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eL_MAT1_KEYTextBox_KeyDown);
            this.textEL_MAT1_KEY.Leave += new System.EventHandler(this.textEL_MAT1_KEY_Leave);
            this.textEL_MAT1_KEY.Validated += textBox_Validated;
            // 
            // textEL_MAT1_QTY
            // 
            this.textEL_MAT1_QTY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MAT1_QTY", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "N0"));
            this.textEL_MAT1_QTY.Location = new System.Drawing.Point(222, 33);
            this.textEL_MAT1_QTY.Name = "textEL_MAT1_QTY";
            this.textEL_MAT1_QTY.Size = new System.Drawing.Size(34, 20);
            this.textEL_MAT1_QTY.TabIndex = 79;
            this.textEL_MAT1_QTY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_MAT2_THK
            // 
            this.textEL_MAT2_THK.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MAT2_THK", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_MAT2_THK.Location = new System.Drawing.Point(262, 58);
            this.textEL_MAT2_THK.Name = "textEL_MAT2_THK";
            this.textEL_MAT2_THK.Size = new System.Drawing.Size(34, 20);
            this.textEL_MAT2_THK.TabIndex = 83;
            this.textEL_MAT2_THK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_MAT1_THK
            // 
            this.textEL_MAT1_THK.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MAT1_THK", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_MAT1_THK.Location = new System.Drawing.Point(262, 33);
            this.textEL_MAT1_THK.Name = "textEL_MAT1_THK";
            this.textEL_MAT1_THK.Size = new System.Drawing.Size(34, 20);
            this.textEL_MAT1_THK.TabIndex = 80;
            this.textEL_MAT1_THK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEL_MAT1_QTY
            // 
            this.lblEL_MAT1_QTY.AutoSize = true;
            this.lblEL_MAT1_QTY.Location = new System.Drawing.Point(219, 17);
            this.lblEL_MAT1_QTY.Name = "lblEL_MAT1_QTY";
            this.lblEL_MAT1_QTY.Size = new System.Drawing.Size(28, 13);
            this.lblEL_MAT1_QTY.TabIndex = 76;
            this.lblEL_MAT1_QTY.Text = "Kol.:";
            // 
            // lblEL_MAT1_THK
            // 
            this.lblEL_MAT1_THK.AutoSize = true;
            this.lblEL_MAT1_THK.Location = new System.Drawing.Point(259, 17);
            this.lblEL_MAT1_THK.Name = "lblEL_MAT1_THK";
            this.lblEL_MAT1_THK.Size = new System.Drawing.Size(33, 13);
            this.lblEL_MAT1_THK.TabIndex = 77;
            this.lblEL_MAT1_THK.Text = "Deb.:";
            // 
            // textEL_MAT2_QTY
            // 
            this.textEL_MAT2_QTY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MAT2_QTY", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "N0"));
            this.textEL_MAT2_QTY.Location = new System.Drawing.Point(222, 58);
            this.textEL_MAT2_QTY.Name = "textEL_MAT2_QTY";
            this.textEL_MAT2_QTY.Size = new System.Drawing.Size(34, 20);
            this.textEL_MAT2_QTY.TabIndex = 82;
            this.textEL_MAT2_QTY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // gBoxPovrsine
            // 
            this.gBoxPovrsine.Controls.Add(this.chbEL_USE_SB);
            this.gBoxPovrsine.Controls.Add(this.chbEL_USE_SF);
            this.gBoxPovrsine.Controls.Add(this.textEL_VAR_B);
            this.gBoxPovrsine.Controls.Add(this.textEL_VAR_F);
            this.gBoxPovrsine.Controls.Add(this.textEL_SUR_B2);
            this.gBoxPovrsine.Controls.Add(this.textEL_SUR_B);
            this.gBoxPovrsine.Controls.Add(this.textEL_SUR_F2);
            this.gBoxPovrsine.Controls.Add(this.textEL_SUR_F);
            this.gBoxPovrsine.Controls.Add(this.lblEL_SUR_B2);
            this.gBoxPovrsine.Controls.Add(this.lblEL_SUR_F2);
            this.gBoxPovrsine.Controls.Add(this.lblEL_VAR_B);
            this.gBoxPovrsine.Controls.Add(this.lblEL_VAR_F);
            this.gBoxPovrsine.Controls.Add(this.lblEL_SUR_B);
            this.gBoxPovrsine.Controls.Add(this.lblEL_SUR_F);
            this.gBoxPovrsine.Location = new System.Drawing.Point(6, 106);
            this.gBoxPovrsine.Name = "gBoxPovrsine";
            this.gBoxPovrsine.Size = new System.Drawing.Size(314, 198);
            this.gBoxPovrsine.TabIndex = 85;
            this.gBoxPovrsine.TabStop = false;
            this.gBoxPovrsine.Text = "Površine";
            // 
            // chbEL_USE_SB
            // 
            this.chbEL_USE_SB.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_USE_SB", true));
            this.chbEL_USE_SB.Location = new System.Drawing.Point(222, 57);
            this.chbEL_USE_SB.Name = "chbEL_USE_SB";
            this.chbEL_USE_SB.Size = new System.Drawing.Size(16, 18);
            this.chbEL_USE_SB.TabIndex = 113;
            this.chbEL_USE_SB.UseVisualStyleBackColor = true;
            // 
            // chbEL_USE_SF
            // 
            this.chbEL_USE_SF.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_USE_SF", true));
            this.chbEL_USE_SF.Location = new System.Drawing.Point(222, 32);
            this.chbEL_USE_SF.Name = "chbEL_USE_SF";
            this.chbEL_USE_SF.Size = new System.Drawing.Size(16, 18);
            this.chbEL_USE_SF.TabIndex = 112;
            this.chbEL_USE_SF.UseVisualStyleBackColor = true;
            // 
            // textEL_VAR_B
            // 
            this.textEL_VAR_B.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_VAR_B.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image3")));
            this.textEL_VAR_B.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_VAR_B.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_VAR_B.Button.Name = "btn";
            this.textEL_VAR_B.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_VAR_B.Button.TabIndex = 0;
            this.textEL_VAR_B.Button.TabStop = false;
            this.textEL_VAR_B.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_VAR_B.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_VAR_B", true));
            this.textEL_VAR_B.Location = new System.Drawing.Point(47, 106);
            this.textEL_VAR_B.Name = "textEL_VAR_B";
            this.textEL_VAR_B.RightMargin = 20;
            this.textEL_VAR_B.Size = new System.Drawing.Size(169, 20);
            this.textEL_VAR_B.TabIndex = 111;
            // 
            // textEL_VAR_F
            // 
            this.textEL_VAR_F.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_VAR_F.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image4")));
            this.textEL_VAR_F.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_VAR_F.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_VAR_F.Button.Name = "btn";
            this.textEL_VAR_F.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_VAR_F.Button.TabIndex = 0;
            this.textEL_VAR_F.Button.TabStop = false;
            this.textEL_VAR_F.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_VAR_F.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_VAR_F", true));
            this.textEL_VAR_F.Location = new System.Drawing.Point(47, 81);
            this.textEL_VAR_F.Name = "textEL_VAR_F";
            this.textEL_VAR_F.RightMargin = 20;
            this.textEL_VAR_F.Size = new System.Drawing.Size(169, 20);
            this.textEL_VAR_F.TabIndex = 110;
            this.textEL_VAR_F.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eL_VAR_FTextBox_KeyDown);
            // 
            // textEL_SUR_B2
            // 
            this.textEL_SUR_B2.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_SUR_B2.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image5")));
            this.textEL_SUR_B2.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_SUR_B2.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_SUR_B2.Button.Name = "btn";
            this.textEL_SUR_B2.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_SUR_B2.Button.TabIndex = 0;
            this.textEL_SUR_B2.Button.TabStop = false;
            this.textEL_SUR_B2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_SUR_B2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_SUR_B2", true));
            this.textEL_SUR_B2.Location = new System.Drawing.Point(47, 157);
            this.textEL_SUR_B2.Name = "textEL_SUR_B2";
            this.textEL_SUR_B2.RightMargin = 20;
            this.textEL_SUR_B2.Size = new System.Drawing.Size(169, 20);
            this.textEL_SUR_B2.TabIndex = 115;
            // 
            // textEL_SUR_B
            // 
            this.textEL_SUR_B.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_SUR_B.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image6")));
            this.textEL_SUR_B.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_SUR_B.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_SUR_B.Button.Name = "btn";
            this.textEL_SUR_B.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_SUR_B.Button.TabIndex = 0;
            this.textEL_SUR_B.Button.TabStop = false;
            this.textEL_SUR_B.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_SUR_B.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_SUR_B", true));
            this.textEL_SUR_B.Location = new System.Drawing.Point(47, 56);
            this.textEL_SUR_B.Name = "textEL_SUR_B";
            this.textEL_SUR_B.RightMargin = 20;
            this.textEL_SUR_B.Size = new System.Drawing.Size(169, 20);
            this.textEL_SUR_B.TabIndex = 109;
            // 
            // textEL_SUR_F2
            // 
            this.textEL_SUR_F2.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_SUR_F2.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image7")));
            this.textEL_SUR_F2.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_SUR_F2.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_SUR_F2.Button.Name = "btn";
            this.textEL_SUR_F2.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_SUR_F2.Button.TabIndex = 0;
            this.textEL_SUR_F2.Button.TabStop = false;
            this.textEL_SUR_F2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_SUR_F2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_SUR_F2", true));
            this.textEL_SUR_F2.Location = new System.Drawing.Point(47, 132);
            this.textEL_SUR_F2.Name = "textEL_SUR_F2";
            this.textEL_SUR_F2.RightMargin = 20;
            this.textEL_SUR_F2.Size = new System.Drawing.Size(169, 20);
            this.textEL_SUR_F2.TabIndex = 114;
            this.textEL_SUR_F2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eL_SUR_F2TextBox_KeyDown);
            // 
            // textEL_SUR_F
            // 
            this.textEL_SUR_F.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_SUR_F.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image8")));
            this.textEL_SUR_F.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_SUR_F.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_SUR_F.Button.Name = "btn";
            this.textEL_SUR_F.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_SUR_F.Button.TabIndex = 0;
            this.textEL_SUR_F.Button.TabStop = false;
            this.textEL_SUR_F.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_SUR_F.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_SUR_F", true));
            this.textEL_SUR_F.Location = new System.Drawing.Point(47, 31);
            this.textEL_SUR_F.Name = "textEL_SUR_F";
            this.textEL_SUR_F.RightMargin = 20;
            this.textEL_SUR_F.Size = new System.Drawing.Size(169, 20);
            this.textEL_SUR_F.TabIndex = 108;
            this.textEL_SUR_F.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eL_SUR_FTextBox_KeyDown);
            // 
            // lblEL_SUR_B2
            // 
            this.lblEL_SUR_B2.AutoSize = true;
            this.lblEL_SUR_B2.Location = new System.Drawing.Point(8, 160);
            this.lblEL_SUR_B2.Name = "lblEL_SUR_B2";
            this.lblEL_SUR_B2.Size = new System.Drawing.Size(33, 13);
            this.lblEL_SUR_B2.TabIndex = 15;
            this.lblEL_SUR_B2.Text = "PZ 2:";
            // 
            // lblEL_SUR_F2
            // 
            this.lblEL_SUR_F2.AutoSize = true;
            this.lblEL_SUR_F2.Location = new System.Drawing.Point(8, 135);
            this.lblEL_SUR_F2.Name = "lblEL_SUR_F2";
            this.lblEL_SUR_F2.Size = new System.Drawing.Size(33, 13);
            this.lblEL_SUR_F2.TabIndex = 13;
            this.lblEL_SUR_F2.Text = "PS 2:";
            // 
            // lblEL_VAR_B
            // 
            this.lblEL_VAR_B.AutoSize = true;
            this.lblEL_VAR_B.Location = new System.Drawing.Point(18, 109);
            this.lblEL_VAR_B.Name = "lblEL_VAR_B";
            this.lblEL_VAR_B.Size = new System.Drawing.Size(23, 13);
            this.lblEL_VAR_B.TabIndex = 11;
            this.lblEL_VAR_B.Text = "LZ:";
            // 
            // lblEL_VAR_F
            // 
            this.lblEL_VAR_F.AutoSize = true;
            this.lblEL_VAR_F.Location = new System.Drawing.Point(18, 84);
            this.lblEL_VAR_F.Name = "lblEL_VAR_F";
            this.lblEL_VAR_F.Size = new System.Drawing.Size(23, 13);
            this.lblEL_VAR_F.TabIndex = 9;
            this.lblEL_VAR_F.Text = "LS:";
            // 
            // lblEL_SUR_B
            // 
            this.lblEL_SUR_B.AutoSize = true;
            this.lblEL_SUR_B.Location = new System.Drawing.Point(18, 59);
            this.lblEL_SUR_B.Name = "lblEL_SUR_B";
            this.lblEL_SUR_B.Size = new System.Drawing.Size(24, 13);
            this.lblEL_SUR_B.TabIndex = 7;
            this.lblEL_SUR_B.Text = "PZ:";
            // 
            // lblEL_SUR_F
            // 
            this.lblEL_SUR_F.AutoSize = true;
            this.lblEL_SUR_F.Location = new System.Drawing.Point(18, 34);
            this.lblEL_SUR_F.Name = "lblEL_SUR_F";
            this.lblEL_SUR_F.Size = new System.Drawing.Size(24, 13);
            this.lblEL_SUR_F.TabIndex = 5;
            this.lblEL_SUR_F.Text = "PS:";
            // 
            // gBoxRobMaterial
            // 
            this.gBoxRobMaterial.Controls.Add(this.chbEL_ER_CNC);
            this.gBoxRobMaterial.Controls.Add(this.chbEL_EL_CNC);
            this.gBoxRobMaterial.Controls.Add(this.chbEL_EB_CNC);
            this.gBoxRobMaterial.Controls.Add(this.chbEL_EF_CNC);
            this.gBoxRobMaterial.Controls.Add(this.textEL_ER_ET);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EL_ET);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EB_ET);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EF_ET);
            this.gBoxRobMaterial.Controls.Add(this.lbleL_EF_ET);
            this.gBoxRobMaterial.Controls.Add(this.pictureBoxEL_ER_BA);
            this.gBoxRobMaterial.Controls.Add(this.pictureBoxEL_EL_BA);
            this.gBoxRobMaterial.Controls.Add(this.pictureBoxEL_EB_BA);
            this.gBoxRobMaterial.Controls.Add(this.pictureBoxEL_EF_BA);
            this.gBoxRobMaterial.Controls.Add(this.textEL_ER_BA);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EL_BA);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EB_BA);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EF_BA);
            this.gBoxRobMaterial.Controls.Add(this.lblEL_EF_LENP);
            this.gBoxRobMaterial.Controls.Add(this.lblEL_EF_THK);
            this.gBoxRobMaterial.Controls.Add(this.lblEL_EF_RIB);
            this.gBoxRobMaterial.Controls.Add(this.textEL_ER_LENP);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EL_LENP);
            this.gBoxRobMaterial.Controls.Add(this.textEL_ER_RIB);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EB_LENP);
            this.gBoxRobMaterial.Controls.Add(this.textEL_ER_THK);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EL_RIB);
            this.gBoxRobMaterial.Controls.Add(this.textEL_ER_MAT);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EB_MAT);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EL_THK);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EB_RIB);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EL_MAT);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EF_LENP);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EB_THK);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EF_RIB);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EF_THK);
            this.gBoxRobMaterial.Controls.Add(this.textEL_EF_MAT);
            this.gBoxRobMaterial.Controls.Add(this.lblEL_ER_MAT);
            this.gBoxRobMaterial.Controls.Add(this.lblEL_EL_MAT);
            this.gBoxRobMaterial.Controls.Add(this.lblEL_EB_MAT);
            this.gBoxRobMaterial.Controls.Add(this.lblEL_EF_MAT);
            this.gBoxRobMaterial.Location = new System.Drawing.Point(326, 8);
            this.gBoxRobMaterial.Name = "gBoxRobMaterial";
            this.gBoxRobMaterial.Size = new System.Drawing.Size(424, 144);
            this.gBoxRobMaterial.TabIndex = 84;
            this.gBoxRobMaterial.TabStop = false;
            this.gBoxRobMaterial.Text = "Robni materiali";
            // 
            // chbEL_ER_CNC
            // 
            this.chbEL_ER_CNC.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_ER_CNC", true));
            this.chbEL_ER_CNC.Location = new System.Drawing.Point(354, 110);
            this.chbEL_ER_CNC.Name = "chbEL_ER_CNC";
            this.chbEL_ER_CNC.Size = new System.Drawing.Size(16, 18);
            this.chbEL_ER_CNC.TabIndex = 106;
            this.chbEL_ER_CNC.UseVisualStyleBackColor = true;
            // 
            // chbEL_EL_CNC
            // 
            this.chbEL_EL_CNC.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_EL_CNC", true));
            this.chbEL_EL_CNC.Location = new System.Drawing.Point(354, 85);
            this.chbEL_EL_CNC.Name = "chbEL_EL_CNC";
            this.chbEL_EL_CNC.Size = new System.Drawing.Size(16, 18);
            this.chbEL_EL_CNC.TabIndex = 100;
            this.chbEL_EL_CNC.UseVisualStyleBackColor = true;
            // 
            // chbEL_EB_CNC
            // 
            this.chbEL_EB_CNC.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_EB_CNC", true));
            this.chbEL_EB_CNC.Location = new System.Drawing.Point(354, 60);
            this.chbEL_EB_CNC.Name = "chbEL_EB_CNC";
            this.chbEL_EB_CNC.Size = new System.Drawing.Size(16, 18);
            this.chbEL_EB_CNC.TabIndex = 94;
            this.chbEL_EB_CNC.UseVisualStyleBackColor = true;
            // 
            // chbEL_EF_CNC
            // 
            this.chbEL_EF_CNC.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_EF_CNC", true));
            this.chbEL_EF_CNC.Location = new System.Drawing.Point(354, 35);
            this.chbEL_EF_CNC.Name = "chbEL_EF_CNC";
            this.chbEL_EF_CNC.Size = new System.Drawing.Size(16, 18);
            this.chbEL_EF_CNC.TabIndex = 88;
            this.chbEL_EF_CNC.UseVisualStyleBackColor = true;
            // 
            // textEL_ER_ET
            // 
            this.textEL_ER_ET.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_ER_ET", true));
            this.textEL_ER_ET.Location = new System.Drawing.Point(373, 109);
            this.textEL_ER_ET.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_ER_ET.Name = "textEL_ER_ET";
            this.textEL_ER_ET.Size = new System.Drawing.Size(34, 20);
            this.textEL_ER_ET.TabIndex = 107;
            // 
            // textEL_EL_ET
            // 
            this.textEL_EL_ET.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EL_ET", true));
            this.textEL_EL_ET.Location = new System.Drawing.Point(373, 84);
            this.textEL_EL_ET.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EL_ET.Name = "textEL_EL_ET";
            this.textEL_EL_ET.Size = new System.Drawing.Size(34, 20);
            this.textEL_EL_ET.TabIndex = 101;
            // 
            // textEL_EB_ET
            // 
            this.textEL_EB_ET.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EB_ET", true));
            this.textEL_EB_ET.Location = new System.Drawing.Point(373, 59);
            this.textEL_EB_ET.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EB_ET.Name = "textEL_EB_ET";
            this.textEL_EB_ET.Size = new System.Drawing.Size(34, 20);
            this.textEL_EB_ET.TabIndex = 95;
            // 
            // textEL_EF_ET
            // 
            this.textEL_EF_ET.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EF_ET", true));
            this.textEL_EF_ET.Location = new System.Drawing.Point(373, 34);
            this.textEL_EF_ET.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EF_ET.Name = "textEL_EF_ET";
            this.textEL_EF_ET.Size = new System.Drawing.Size(34, 20);
            this.textEL_EF_ET.TabIndex = 89;
            // 
            // lbleL_EF_ET
            // 
            this.lbleL_EF_ET.AutoSize = true;
            this.lbleL_EF_ET.Location = new System.Drawing.Point(370, 12);
            this.lbleL_EF_ET.Name = "lbleL_EF_ET";
            this.lbleL_EF_ET.Size = new System.Drawing.Size(33, 13);
            this.lbleL_EF_ET.TabIndex = 103;
            this.lbleL_EF_ET.Text = "Obd.:";
            // 
            // pictureBoxEL_ER_BA
            // 
            this.pictureBoxEL_ER_BA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxEL_ER_BA.Location = new System.Drawing.Point(332, 110);
            this.pictureBoxEL_ER_BA.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxEL_ER_BA.Name = "pictureBoxEL_ER_BA";
            this.pictureBoxEL_ER_BA.Size = new System.Drawing.Size(16, 18);
            this.pictureBoxEL_ER_BA.TabIndex = 102;
            this.pictureBoxEL_ER_BA.TabStop = false;
            this.pictureBoxEL_ER_BA.Click += new System.EventHandler(this.pictureBoxEL_ER_BA_Click);
            // 
            // pictureBoxEL_EL_BA
            // 
            this.pictureBoxEL_EL_BA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxEL_EL_BA.Location = new System.Drawing.Point(332, 85);
            this.pictureBoxEL_EL_BA.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxEL_EL_BA.Name = "pictureBoxEL_EL_BA";
            this.pictureBoxEL_EL_BA.Size = new System.Drawing.Size(16, 18);
            this.pictureBoxEL_EL_BA.TabIndex = 101;
            this.pictureBoxEL_EL_BA.TabStop = false;
            this.pictureBoxEL_EL_BA.Click += new System.EventHandler(this.pictureBoxEL_EL_BA_Click);
            // 
            // pictureBoxEL_EB_BA
            // 
            this.pictureBoxEL_EB_BA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxEL_EB_BA.Location = new System.Drawing.Point(332, 60);
            this.pictureBoxEL_EB_BA.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxEL_EB_BA.Name = "pictureBoxEL_EB_BA";
            this.pictureBoxEL_EB_BA.Size = new System.Drawing.Size(16, 18);
            this.pictureBoxEL_EB_BA.TabIndex = 100;
            this.pictureBoxEL_EB_BA.TabStop = false;
            this.pictureBoxEL_EB_BA.Click += new System.EventHandler(this.pictureBoxEL_EB_BA_Click);
            // 
            // pictureBoxEL_EF_BA
            // 
            this.pictureBoxEL_EF_BA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxEL_EF_BA.Location = new System.Drawing.Point(332, 35);
            this.pictureBoxEL_EF_BA.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBoxEL_EF_BA.Name = "pictureBoxEL_EF_BA";
            this.pictureBoxEL_EF_BA.Size = new System.Drawing.Size(16, 18);
            this.pictureBoxEL_EF_BA.TabIndex = 99;
            this.pictureBoxEL_EF_BA.TabStop = false;
            this.pictureBoxEL_EF_BA.Click += new System.EventHandler(this.pictureBoxEL_EF_BA_Click);
            // 
            // textEL_ER_BA
            // 
            this.textEL_ER_BA.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_ER_BA", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "N0"));
            this.textEL_ER_BA.Location = new System.Drawing.Point(410, 109);
            this.textEL_ER_BA.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_ER_BA.Name = "textEL_ER_BA";
            this.textEL_ER_BA.Size = new System.Drawing.Size(10, 20);
            this.textEL_ER_BA.TabIndex = 98;
            this.textEL_ER_BA.Visible = false;
            // 
            // textEL_EL_BA
            // 
            this.textEL_EL_BA.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EL_BA", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "N0"));
            this.textEL_EL_BA.Location = new System.Drawing.Point(410, 84);
            this.textEL_EL_BA.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EL_BA.Name = "textEL_EL_BA";
            this.textEL_EL_BA.Size = new System.Drawing.Size(10, 20);
            this.textEL_EL_BA.TabIndex = 97;
            this.textEL_EL_BA.Visible = false;
            // 
            // textEL_EB_BA
            // 
            this.textEL_EB_BA.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EB_BA", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "N0"));
            this.textEL_EB_BA.Location = new System.Drawing.Point(410, 59);
            this.textEL_EB_BA.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EB_BA.Name = "textEL_EB_BA";
            this.textEL_EB_BA.Size = new System.Drawing.Size(10, 20);
            this.textEL_EB_BA.TabIndex = 96;
            this.textEL_EB_BA.Visible = false;
            // 
            // textEL_EF_BA
            // 
            this.textEL_EF_BA.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EF_BA", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "N0"));
            this.textEL_EF_BA.Location = new System.Drawing.Point(410, 34);
            this.textEL_EF_BA.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EF_BA.Name = "textEL_EF_BA";
            this.textEL_EF_BA.Size = new System.Drawing.Size(10, 20);
            this.textEL_EF_BA.TabIndex = 95;
            this.textEL_EF_BA.Visible = false;
            // 
            // lblEL_EF_LENP
            // 
            this.lblEL_EF_LENP.AutoSize = true;
            this.lblEL_EF_LENP.Location = new System.Drawing.Point(290, 12);
            this.lblEL_EF_LENP.Name = "lblEL_EF_LENP";
            this.lblEL_EF_LENP.Size = new System.Drawing.Size(35, 13);
            this.lblEL_EF_LENP.TabIndex = 94;
            this.lblEL_EF_LENP.Text = "Dol.+:";
            // 
            // lblEL_EF_THK
            // 
            this.lblEL_EF_THK.AutoSize = true;
            this.lblEL_EF_THK.Location = new System.Drawing.Point(210, 12);
            this.lblEL_EF_THK.Name = "lblEL_EF_THK";
            this.lblEL_EF_THK.Size = new System.Drawing.Size(33, 13);
            this.lblEL_EF_THK.TabIndex = 92;
            this.lblEL_EF_THK.Text = "Deb.:";
            // 
            // lblEL_EF_RIB
            // 
            this.lblEL_EF_RIB.AutoSize = true;
            this.lblEL_EF_RIB.Location = new System.Drawing.Point(250, 12);
            this.lblEL_EF_RIB.Name = "lblEL_EF_RIB";
            this.lblEL_EF_RIB.Size = new System.Drawing.Size(32, 13);
            this.lblEL_EF_RIB.TabIndex = 93;
            this.lblEL_EF_RIB.Text = "Pero:";
            // 
            // textEL_ER_LENP
            // 
            this.textEL_ER_LENP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_ER_LENP", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_ER_LENP.Location = new System.Drawing.Point(293, 109);
            this.textEL_ER_LENP.Name = "textEL_ER_LENP";
            this.textEL_ER_LENP.Size = new System.Drawing.Size(34, 20);
            this.textEL_ER_LENP.TabIndex = 105;
            this.textEL_ER_LENP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EL_LENP
            // 
            this.textEL_EL_LENP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EL_LENP", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EL_LENP.Location = new System.Drawing.Point(293, 84);
            this.textEL_EL_LENP.Name = "textEL_EL_LENP";
            this.textEL_EL_LENP.Size = new System.Drawing.Size(34, 20);
            this.textEL_EL_LENP.TabIndex = 99;
            this.textEL_EL_LENP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_ER_RIB
            // 
            this.textEL_ER_RIB.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_ER_RIB", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_ER_RIB.Location = new System.Drawing.Point(253, 109);
            this.textEL_ER_RIB.Name = "textEL_ER_RIB";
            this.textEL_ER_RIB.Size = new System.Drawing.Size(34, 20);
            this.textEL_ER_RIB.TabIndex = 104;
            this.textEL_ER_RIB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EB_LENP
            // 
            this.textEL_EB_LENP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EB_LENP", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EB_LENP.Location = new System.Drawing.Point(293, 59);
            this.textEL_EB_LENP.Name = "textEL_EB_LENP";
            this.textEL_EB_LENP.Size = new System.Drawing.Size(34, 20);
            this.textEL_EB_LENP.TabIndex = 93;
            this.textEL_EB_LENP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_ER_THK
            // 
            this.textEL_ER_THK.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_ER_THK", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_ER_THK.Location = new System.Drawing.Point(213, 109);
            this.textEL_ER_THK.Name = "textEL_ER_THK";
            this.textEL_ER_THK.Size = new System.Drawing.Size(34, 20);
            this.textEL_ER_THK.TabIndex = 103;
            this.textEL_ER_THK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EL_RIB
            // 
            this.textEL_EL_RIB.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EL_RIB", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EL_RIB.Location = new System.Drawing.Point(253, 84);
            this.textEL_EL_RIB.Name = "textEL_EL_RIB";
            this.textEL_EL_RIB.Size = new System.Drawing.Size(34, 20);
            this.textEL_EL_RIB.TabIndex = 98;
            this.textEL_EL_RIB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_ER_MAT
            // 
            this.textEL_ER_MAT.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_ER_MAT.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image9")));
            this.textEL_ER_MAT.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_ER_MAT.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_ER_MAT.Button.Name = "btn";
            this.textEL_ER_MAT.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_ER_MAT.Button.TabIndex = 0;
            this.textEL_ER_MAT.Button.TabStop = false;
            this.textEL_ER_MAT.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_ER_MAT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_ER_MAT", true));
            this.textEL_ER_MAT.Location = new System.Drawing.Point(38, 109);
            this.textEL_ER_MAT.Name = "textEL_ER_MAT";
            this.textEL_ER_MAT.RightMargin = 20;
            this.textEL_ER_MAT.Size = new System.Drawing.Size(169, 20);
            this.textEL_ER_MAT.TabIndex = 102;
            this.textEL_ER_MAT.Leave += new System.EventHandler(this.textEL_ER_MAT_Leave);
            this.textEL_ER_MAT.Validated += textBox_Validated;
            // 
            // textEL_EB_MAT
            // 
            this.textEL_EB_MAT.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_EB_MAT.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image10")));
            this.textEL_EB_MAT.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_EB_MAT.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EB_MAT.Button.Name = "btn";
            this.textEL_EB_MAT.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_EB_MAT.Button.TabIndex = 0;
            this.textEL_EB_MAT.Button.TabStop = false;
            this.textEL_EB_MAT.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_EB_MAT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EB_MAT", true));
            this.textEL_EB_MAT.Location = new System.Drawing.Point(38, 59);
            this.textEL_EB_MAT.Name = "textEL_EB_MAT";
            this.textEL_EB_MAT.RightMargin = 20;
            this.textEL_EB_MAT.Size = new System.Drawing.Size(169, 20);
            this.textEL_EB_MAT.TabIndex = 90;
            this.textEL_EB_MAT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eL_EB_MATTextBox_KeyDown);
            this.textEL_EB_MAT.Leave += new System.EventHandler(this.textEL_EB_MAT_Leave);
            this.textEL_EB_MAT.Validated += textBox_Validated;
            // 
            // textEL_EL_THK
            // 
            this.textEL_EL_THK.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EL_THK", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EL_THK.Location = new System.Drawing.Point(213, 84);
            this.textEL_EL_THK.Name = "textEL_EL_THK";
            this.textEL_EL_THK.Size = new System.Drawing.Size(34, 20);
            this.textEL_EL_THK.TabIndex = 97;
            this.textEL_EL_THK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EB_RIB
            // 
            this.textEL_EB_RIB.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EB_RIB", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EB_RIB.Location = new System.Drawing.Point(253, 59);
            this.textEL_EB_RIB.Name = "textEL_EB_RIB";
            this.textEL_EB_RIB.Size = new System.Drawing.Size(34, 20);
            this.textEL_EB_RIB.TabIndex = 92;
            this.textEL_EB_RIB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EL_MAT
            // 
            this.textEL_EL_MAT.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_EL_MAT.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image11")));
            this.textEL_EL_MAT.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_EL_MAT.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EL_MAT.Button.Name = "btn";
            this.textEL_EL_MAT.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_EL_MAT.Button.TabIndex = 0;
            this.textEL_EL_MAT.Button.TabStop = false;
            this.textEL_EL_MAT.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_EL_MAT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EL_MAT", true));
            this.textEL_EL_MAT.Location = new System.Drawing.Point(38, 84);
            this.textEL_EL_MAT.Name = "textEL_EL_MAT";
            this.textEL_EL_MAT.RightMargin = 20;
            this.textEL_EL_MAT.Size = new System.Drawing.Size(169, 20);
            this.textEL_EL_MAT.TabIndex = 96;
            this.textEL_EL_MAT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eL_EL_MATTextBox_KeyDown);
            this.textEL_EL_MAT.Leave += new System.EventHandler(this.textEL_EL_MAT_Leave);
            this.textEL_EL_MAT.Validated += textBox_Validated;
            // 
            // textEL_EF_LENP
            // 
            this.textEL_EF_LENP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EF_LENP", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EF_LENP.Location = new System.Drawing.Point(293, 34);
            this.textEL_EF_LENP.Name = "textEL_EF_LENP";
            this.textEL_EF_LENP.Size = new System.Drawing.Size(34, 20);
            this.textEL_EF_LENP.TabIndex = 87;
            this.textEL_EF_LENP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EB_THK
            // 
            this.textEL_EB_THK.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EB_THK", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EB_THK.Location = new System.Drawing.Point(213, 59);
            this.textEL_EB_THK.Name = "textEL_EB_THK";
            this.textEL_EB_THK.Size = new System.Drawing.Size(34, 20);
            this.textEL_EB_THK.TabIndex = 91;
            this.textEL_EB_THK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EF_RIB
            // 
            this.textEL_EF_RIB.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EF_RIB", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EF_RIB.Location = new System.Drawing.Point(253, 34);
            this.textEL_EF_RIB.Name = "textEL_EF_RIB";
            this.textEL_EF_RIB.Size = new System.Drawing.Size(34, 20);
            this.textEL_EF_RIB.TabIndex = 86;
            this.textEL_EF_RIB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EF_THK
            // 
            this.textEL_EF_THK.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EF_THK", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.#"));
            this.textEL_EF_THK.Location = new System.Drawing.Point(213, 34);
            this.textEL_EF_THK.Name = "textEL_EF_THK";
            this.textEL_EF_THK.Size = new System.Drawing.Size(34, 20);
            this.textEL_EF_THK.TabIndex = 85;
            this.textEL_EF_THK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_EF_MAT
            // 
            this.textEL_EF_MAT.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_EF_MAT.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image12")));
            this.textEL_EF_MAT.Button.Location = new System.Drawing.Point(151, 0);
            this.textEL_EF_MAT.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_EF_MAT.Button.Name = "btn";
            this.textEL_EF_MAT.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_EF_MAT.Button.TabIndex = 0;
            this.textEL_EF_MAT.Button.TabStop = false;
            this.textEL_EF_MAT.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEL_EF_MAT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_EF_MAT", true));
            this.textEL_EF_MAT.Location = new System.Drawing.Point(38, 34);
            this.textEL_EF_MAT.Name = "textEL_EF_MAT";
            this.textEL_EF_MAT.RightMargin = 20;
            this.textEL_EF_MAT.Size = new System.Drawing.Size(169, 20);
            this.textEL_EF_MAT.TabIndex = 84;
            this.textEL_EF_MAT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.eL_EF_MATTextBox_KeyDown);
            this.textEL_EF_MAT.Leave += new System.EventHandler(this.textEL_EF_MAT_Leave);
            this.textEL_EF_MAT.Validated += textBox_Validated;
            // 
            // lblEL_ER_MAT
            // 
            this.lblEL_ER_MAT.AutoSize = true;
            this.lblEL_ER_MAT.Location = new System.Drawing.Point(8, 112);
            this.lblEL_ER_MAT.Name = "lblEL_ER_MAT";
            this.lblEL_ER_MAT.Size = new System.Drawing.Size(26, 13);
            this.lblEL_ER_MAT.TabIndex = 3;
            this.lblEL_ER_MAT.Text = "RD:";
            // 
            // lblEL_EL_MAT
            // 
            this.lblEL_EL_MAT.AutoSize = true;
            this.lblEL_EL_MAT.Location = new System.Drawing.Point(8, 87);
            this.lblEL_EL_MAT.Name = "lblEL_EL_MAT";
            this.lblEL_EL_MAT.Size = new System.Drawing.Size(24, 13);
            this.lblEL_EL_MAT.TabIndex = 2;
            this.lblEL_EL_MAT.Text = "RL:";
            // 
            // lblEL_EB_MAT
            // 
            this.lblEL_EB_MAT.AutoSize = true;
            this.lblEL_EB_MAT.Location = new System.Drawing.Point(8, 62);
            this.lblEL_EB_MAT.Name = "lblEL_EB_MAT";
            this.lblEL_EB_MAT.Size = new System.Drawing.Size(25, 13);
            this.lblEL_EB_MAT.TabIndex = 1;
            this.lblEL_EB_MAT.Text = "RZ:";
            // 
            // lblEL_EF_MAT
            // 
            this.lblEL_EF_MAT.AutoSize = true;
            this.lblEL_EF_MAT.Location = new System.Drawing.Point(8, 37);
            this.lblEL_EF_MAT.Name = "lblEL_EF_MAT";
            this.lblEL_EF_MAT.Size = new System.Drawing.Size(25, 13);
            this.lblEL_EF_MAT.TabIndex = 0;
            this.lblEL_EF_MAT.Text = "RS:";
            // 
            // tabPageActivities
            // 
            this.tabPageActivities.Controls.Add(this.btnPasteELACT);
            this.tabPageActivities.Controls.Add(this.btnCopyELACT);
            this.tabPageActivities.Controls.Add(this.bindingNavigatorElemAct);
            this.tabPageActivities.Controls.Add(this.dgvELEMACT);
            this.tabPageActivities.Location = new System.Drawing.Point(4, 22);
            this.tabPageActivities.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageActivities.Name = "tabPageActivities";
            this.tabPageActivities.Size = new System.Drawing.Size(906, 691);
            this.tabPageActivities.TabIndex = 5;
            this.tabPageActivities.Text = "Dejavnosti";
            this.tabPageActivities.UseVisualStyleBackColor = true;
            // 
            // bindingNavigatorElemAct
            // 
            this.bindingNavigatorElemAct.AddNewItem = null;
            this.bindingNavigatorElemAct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bindingNavigatorElemAct.CountItem = null;
            this.bindingNavigatorElemAct.CountItemFormat = "od {0}";
            this.bindingNavigatorElemAct.DeleteItem = null;
            this.bindingNavigatorElemAct.Dock = System.Windows.Forms.DockStyle.None;
            this.bindingNavigatorElemAct.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bindingNavigatorElemAct.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.bindingNavigatorElemAct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveElemAct,
            this.btnDeleteElemAct});
            this.bindingNavigatorElemAct.Location = new System.Drawing.Point(4, 662);
            this.bindingNavigatorElemAct.MoveFirstItem = null;
            this.bindingNavigatorElemAct.MoveLastItem = null;
            this.bindingNavigatorElemAct.MoveNextItem = null;
            this.bindingNavigatorElemAct.MovePreviousItem = null;
            this.bindingNavigatorElemAct.Name = "bindingNavigatorElemAct";
            this.bindingNavigatorElemAct.PositionItem = null;
            this.bindingNavigatorElemAct.Size = new System.Drawing.Size(49, 25);
            this.bindingNavigatorElemAct.TabIndex = 8;
            this.bindingNavigatorElemAct.Text = "bindingNavigator2";
            // 
            // btnSaveElemAct
            // 
            this.btnSaveElemAct.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveElemAct.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveElemAct.Image")));
            this.btnSaveElemAct.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveElemAct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveElemAct.Name = "btnSaveElemAct";
            this.btnSaveElemAct.Size = new System.Drawing.Size(23, 22);
            this.btnSaveElemAct.Text = "[Save]";
            this.btnSaveElemAct.Click += new System.EventHandler(this.btnSaveElemAct_Click);
            // 
            // btnDeleteElemAct
            // 
            this.btnDeleteElemAct.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteElemAct.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteElemAct.Image")));
            this.btnDeleteElemAct.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteElemAct.Margin = new System.Windows.Forms.Padding(0);
            this.btnDeleteElemAct.Name = "btnDeleteElemAct";
            this.btnDeleteElemAct.Size = new System.Drawing.Size(23, 25);
            this.btnDeleteElemAct.Text = "[Delete]";
            this.btnDeleteElemAct.Click += new System.EventHandler(this.btnDeleteElemAct_Click);
            // 
            // dgvELEMACT
            // 
            this.dgvELEMACT.AllowUserToDeleteRows = false;
            this.dgvELEMACT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvELEMACT.AutoGenerateColumns = false;
            this.dgvELEMACT.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvELEMACT.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EAC_ACT_KEY,
            this.ACT_DESC,
            this.EAC_DIFF_FAC,
            this.EAC_LAY});
            this.dgvELEMACT.DataSource = this.eLEMACTBindingSource;
            this.dgvELEMACT.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvELEMACT.Location = new System.Drawing.Point(2, 2);
            this.dgvELEMACT.Margin = new System.Windows.Forms.Padding(2);
            this.dgvELEMACT.Name = "dgvELEMACT";
            this.dgvELEMACT.RowTemplate.Height = 24;
            this.dgvELEMACT.Size = new System.Drawing.Size(489, 658);
            this.dgvELEMACT.TabIndex = 0;
            this.dgvELEMACT.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvELEMACT_CellDoubleClick);
            this.dgvELEMACT.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvELEMACT_CellEndEdit);
            this.dgvELEMACT.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvELEMACT_DataError);
            this.dgvELEMACT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvELEMACT_KeyDown);
            this.dgvELEMACT.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvELEMACT_EditingControlShowing);
            this.dgvELEMACT.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvELEMACT_MouseClick);
            // 
            // EAC_ACT_KEY
            // 
            this.EAC_ACT_KEY.DataPropertyName = "EAC_ACT_KEY";
            this.EAC_ACT_KEY.HeaderText = "EAC_ACT_KEY";
            this.EAC_ACT_KEY.Name = "EAC_ACT_KEY";
            // 
            // ACT_DESC
            // 
            this.ACT_DESC.DataPropertyName = "ACT_DESC";
            this.ACT_DESC.HeaderText = "ACT_DESC";
            this.ACT_DESC.Name = "ACT_DESC";
            this.ACT_DESC.ReadOnly = true;
            // 
            // EAC_DIFF_FAC
            // 
            this.EAC_DIFF_FAC.DataPropertyName = "EAC_DIFF_FAC";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.EAC_DIFF_FAC.DefaultCellStyle = dataGridViewCellStyle3;
            this.EAC_DIFF_FAC.HeaderText = "EAC_DIFF_FAC";
            this.EAC_DIFF_FAC.Name = "EAC_DIFF_FAC";
            // 
            // EAC_LAY
            // 
            this.EAC_LAY.DataPropertyName = "EAC_LAY";
            this.EAC_LAY.DataSource = this.dataTableElemAct;
            this.EAC_LAY.HeaderText = "EAC_LAY";
            this.EAC_LAY.Name = "EAC_LAY";
            this.EAC_LAY.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.EAC_LAY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // eLEMACTBindingSource
            // 
            this.eLEMACTBindingSource.DataSource = this.eLEMENTSBindingSource;
            this.eLEMACTBindingSource.DataMember = "ELEMENTS_ELEMACT";
            // 
            // tabPageLastSlika
            // 
            this.tabPageLastSlika.Controls.Add(this.gBoxElPicFile);
            this.tabPageLastSlika.Controls.Add(this.lblEL_PIC_FILE1);
            this.tabPageLastSlika.Controls.Add(this.lblEL_PIC_FILE2);
            this.tabPageLastSlika.Controls.Add(this.txtEL_NR);
            this.tabPageLastSlika.Controls.Add(this.lblEL_NR);
            this.tabPageLastSlika.Controls.Add(this.btnEL_LIN_WID);
            this.tabPageLastSlika.Controls.Add(this.btnEL_LAYER);
            this.tabPageLastSlika.Controls.Add(this.btnEL_GROUP);
            this.tabPageLastSlika.Controls.Add(this.textEL_PIC_FILE);
            this.tabPageLastSlika.Controls.Add(this.chbOE_CHANGESIDES);
            this.tabPageLastSlika.Controls.Add(this.lblEL_CHANGESIDES);
            this.tabPageLastSlika.Controls.Add(this.lblEL_DIRLINE);
            this.tabPageLastSlika.Controls.Add(this.chbOE_DIRLINE);
            this.tabPageLastSlika.Controls.Add(this.chbOE_MUL_WITH_POSQTY);
            this.tabPageLastSlika.Controls.Add(this.lblEL_MUL_WITH_POS_QTY);
            this.tabPageLastSlika.Controls.Add(this.panelEL_COLOR);
            this.tabPageLastSlika.Controls.Add(this.pictureBox1);
            this.tabPageLastSlika.Controls.Add(label41);
            this.tabPageLastSlika.Controls.Add(this.textEL_MAC);
            this.tabPageLastSlika.Controls.Add(this.lblEL_OVER_QTY);
            this.tabPageLastSlika.Controls.Add(eL_LIN_WIDLabel);
            this.tabPageLastSlika.Controls.Add(eL_COLOURLabel);
            this.tabPageLastSlika.Controls.Add(this.lblEL_LAYER);
            this.tabPageLastSlika.Controls.Add(this.lblEL_GROUP);
            this.tabPageLastSlika.Controls.Add(this.lblEL_DIFF_FAC);
            this.tabPageLastSlika.Controls.Add(this.textEL_OVER_QTY);
            this.tabPageLastSlika.Controls.Add(this.textEL_DIFF_FAC);
            this.tabPageLastSlika.Controls.Add(this.textEL_PIC_FILE2);
            this.tabPageLastSlika.Controls.Add(this.Picture);
            this.tabPageLastSlika.Location = new System.Drawing.Point(4, 22);
            this.tabPageLastSlika.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageLastSlika.Name = "tabPageLastSlika";
            this.tabPageLastSlika.Size = new System.Drawing.Size(906, 776);
            this.tabPageLastSlika.TabIndex = 3;
            this.tabPageLastSlika.Text = "Lastnosti / Slika";
            this.tabPageLastSlika.UseVisualStyleBackColor = true;
            // 
            // gBoxElPicFile
            // 
            this.gBoxElPicFile.Controls.Add(this.pictureBoxElPicFile);
            this.gBoxElPicFile.Location = new System.Drawing.Point(556, 7);
            this.gBoxElPicFile.Name = "gBoxElPicFile";
            this.gBoxElPicFile.Size = new System.Drawing.Size(282, 334);
            this.gBoxElPicFile.TabIndex = 5;
            this.gBoxElPicFile.TabStop = false;
            this.gBoxElPicFile.Text = "Slika";
            // 
            // pictureBoxElPicFile
            // 
            this.pictureBoxElPicFile.Location = new System.Drawing.Point(6, 19);
            this.pictureBoxElPicFile.Name = "pictureBoxElPicFile";
            this.pictureBoxElPicFile.Size = new System.Drawing.Size(270, 278);
            this.pictureBoxElPicFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxElPicFile.TabIndex = 2;
            this.pictureBoxElPicFile.TabStop = false;
            // 
            // lblEL_PIC_FILE1
            // 
            this.lblEL_PIC_FILE1.AutoSize = true;
            this.lblEL_PIC_FILE1.Location = new System.Drawing.Point(7, 350);
            this.lblEL_PIC_FILE1.Name = "lblEL_PIC_FILE1";
            this.lblEL_PIC_FILE1.Size = new System.Drawing.Size(42, 13);
            this.lblEL_PIC_FILE1.TabIndex = 1523;
            this.lblEL_PIC_FILE1.Text = "Slika 1:";
            // 
            // lblEL_PIC_FILE2
            // 
            this.lblEL_PIC_FILE2.AutoSize = true;
            this.lblEL_PIC_FILE2.Location = new System.Drawing.Point(7, 377);
            this.lblEL_PIC_FILE2.Name = "lblEL_PIC_FILE2";
            this.lblEL_PIC_FILE2.Size = new System.Drawing.Size(42, 13);
            this.lblEL_PIC_FILE2.TabIndex = 1521;
            this.lblEL_PIC_FILE2.Text = "Slika 2:";
            // 
            // textEL_PIC_FILE2
            // 
            this.textEL_PIC_FILE2.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_PIC_FILE2.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image15")));
            this.textEL_PIC_FILE2.Button.Location = new System.Drawing.Point(720, 0);
            this.textEL_PIC_FILE2.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_PIC_FILE2.Button.Name = "btn";
            this.textEL_PIC_FILE2.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_PIC_FILE2.Button.TabIndex = 0;
            this.textEL_PIC_FILE2.Button.TabStop = false;
            this.textEL_PIC_FILE2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_PIC_FILE2", true));
            this.textEL_PIC_FILE2.Location = new System.Drawing.Point(100, 374);
            this.textEL_PIC_FILE2.Name = "textEL_PIC_FILE2";
            this.textEL_PIC_FILE2.RightMargin = 20;
            this.textEL_PIC_FILE2.Size = new System.Drawing.Size(738, 20);
            this.textEL_PIC_FILE2.TabIndex = 1517;
            // 
            // btnEL_LIN_WID
            // 
            this.btnEL_LIN_WID.Location = new System.Drawing.Point(176, 157);
            this.btnEL_LIN_WID.Name = "btnEL_LIN_WID";
            this.btnEL_LIN_WID.Size = new System.Drawing.Size(62, 20);
            this.btnEL_LIN_WID.TabIndex = 1505;
            this.btnEL_LIN_WID.Text = "###";
            this.btnEL_LIN_WID.UseVisualStyleBackColor = true;
            this.btnEL_LIN_WID.Click += new System.EventHandler(this.btnEL_LIN_WID_Click);
            // 
            // btnEL_LAYER
            // 
            this.btnEL_LAYER.Location = new System.Drawing.Point(176, 107);
            this.btnEL_LAYER.Name = "btnEL_LAYER";
            this.btnEL_LAYER.Size = new System.Drawing.Size(62, 20);
            this.btnEL_LAYER.TabIndex = 1503;
            this.btnEL_LAYER.Text = "###";
            this.btnEL_LAYER.UseVisualStyleBackColor = true;
            this.btnEL_LAYER.Click += new System.EventHandler(this.btnEL_LAYER_Click);
            // 
            // btnEL_GROUP
            // 
            this.btnEL_GROUP.Location = new System.Drawing.Point(176, 82);
            this.btnEL_GROUP.Name = "btnEL_GROUP";
            this.btnEL_GROUP.Size = new System.Drawing.Size(62, 20);
            this.btnEL_GROUP.TabIndex = 1502;
            this.btnEL_GROUP.Text = "###";
            this.btnEL_GROUP.UseVisualStyleBackColor = true;
            this.btnEL_GROUP.Click += new System.EventHandler(this.btnEL_GROUP_Click);
            // 
            // textEL_PIC_FILE
            // 
            this.textEL_PIC_FILE.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_PIC_FILE.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image13")));
            this.textEL_PIC_FILE.Button.Location = new System.Drawing.Point(720, 0);
            this.textEL_PIC_FILE.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_PIC_FILE.Button.Name = "btn";
            this.textEL_PIC_FILE.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_PIC_FILE.Button.TabIndex = 0;
            this.textEL_PIC_FILE.Button.TabStop = false;
            this.textEL_PIC_FILE.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_PIC_FILE", true));
            this.textEL_PIC_FILE.Location = new System.Drawing.Point(100, 347);
            this.textEL_PIC_FILE.Name = "textEL_PIC_FILE";
            this.textEL_PIC_FILE.RightMargin = 20;
            this.textEL_PIC_FILE.Size = new System.Drawing.Size(738, 20);
            this.textEL_PIC_FILE.TabIndex = 1516;
            // 
            // chbOE_CHANGESIDES
            // 
            this.chbOE_CHANGESIDES.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_CHANGESIDES", true));
            this.chbOE_CHANGESIDES.Location = new System.Drawing.Point(176, 209);
            this.chbOE_CHANGESIDES.Margin = new System.Windows.Forms.Padding(2);
            this.chbOE_CHANGESIDES.Name = "chbOE_CHANGESIDES";
            this.chbOE_CHANGESIDES.Size = new System.Drawing.Size(16, 18);
            this.chbOE_CHANGESIDES.TabIndex = 1515;
            this.chbOE_CHANGESIDES.UseVisualStyleBackColor = true;
            // 
            // lblEL_CHANGESIDES
            // 
            this.lblEL_CHANGESIDES.Location = new System.Drawing.Point(7, 210);
            this.lblEL_CHANGESIDES.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEL_CHANGESIDES.Name = "lblEL_CHANGESIDES";
            this.lblEL_CHANGESIDES.Size = new System.Drawing.Size(151, 33);
            this.lblEL_CHANGESIDES.TabIndex = 1514;
            this.lblEL_CHANGESIDES.Text = "Obrni vrstni red dvo. obdelave:";
            // 
            // lblEL_DIRLINE
            // 
            this.lblEL_DIRLINE.AutoSize = true;
            this.lblEL_DIRLINE.Location = new System.Drawing.Point(7, 231);
            this.lblEL_DIRLINE.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEL_DIRLINE.Name = "lblEL_DIRLINE";
            this.lblEL_DIRLINE.Size = new System.Drawing.Size(113, 13);
            this.lblEL_DIRLINE.TabIndex = 1513;
            this.lblEL_DIRLINE.Text = "Prikazuj smerno črtico:";
            this.lblEL_DIRLINE.Visible = false;
            // 
            // chbOE_DIRLINE
            // 
            this.chbOE_DIRLINE.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_DIRLINE", true));
            this.chbOE_DIRLINE.Location = new System.Drawing.Point(176, 238);
            this.chbOE_DIRLINE.Margin = new System.Windows.Forms.Padding(2);
            this.chbOE_DIRLINE.Name = "chbOE_DIRLINE";
            this.chbOE_DIRLINE.Size = new System.Drawing.Size(16, 18);
            this.chbOE_DIRLINE.TabIndex = 1511;
            this.chbOE_DIRLINE.UseVisualStyleBackColor = true;
            this.chbOE_DIRLINE.Visible = false;
            // 
            // chbOE_MUL_WITH_POSQTY
            // 
            this.chbOE_MUL_WITH_POSQTY.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_MUL_WITH_POS_QTY", true));
            this.chbOE_MUL_WITH_POSQTY.Location = new System.Drawing.Point(176, 184);
            this.chbOE_MUL_WITH_POSQTY.Margin = new System.Windows.Forms.Padding(2);
            this.chbOE_MUL_WITH_POSQTY.Name = "chbOE_MUL_WITH_POSQTY";
            this.chbOE_MUL_WITH_POSQTY.Size = new System.Drawing.Size(16, 18);
            this.chbOE_MUL_WITH_POSQTY.TabIndex = 1510;
            this.chbOE_MUL_WITH_POSQTY.UseVisualStyleBackColor = true;
            // 
            // lblEL_MUL_WITH_POS_QTY
            // 
            this.lblEL_MUL_WITH_POS_QTY.AutoSize = true;
            this.lblEL_MUL_WITH_POS_QTY.Location = new System.Drawing.Point(7, 185);
            this.lblEL_MUL_WITH_POS_QTY.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblEL_MUL_WITH_POS_QTY.Name = "lblEL_MUL_WITH_POS_QTY";
            this.lblEL_MUL_WITH_POS_QTY.Size = new System.Drawing.Size(117, 13);
            this.lblEL_MUL_WITH_POS_QTY.TabIndex = 1512;
            this.lblEL_MUL_WITH_POS_QTY.Text = "Množi s količino pozicij:";
            // 
            // panelEL_COLOR
            // 
            this.panelEL_COLOR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEL_COLOR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelEL_COLOR.Location = new System.Drawing.Point(176, 132);
            this.panelEL_COLOR.Margin = new System.Windows.Forms.Padding(2);
            this.panelEL_COLOR.Name = "panelEL_COLOR";
            this.panelEL_COLOR.Size = new System.Drawing.Size(62, 20);
            this.panelEL_COLOR.TabIndex = 1504;
            this.panelEL_COLOR.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelEL_COLOR_MouseClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(300, 424);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(294, 253);
            this.pictureBox1.TabIndex = 1508;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // textEL_MAC
            // 
            this.textEL_MAC.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textEL_MAC.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image14")));
            this.textEL_MAC.Button.Location = new System.Drawing.Point(720, 0);
            this.textEL_MAC.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textEL_MAC.Button.Name = "btn";
            this.textEL_MAC.Button.Size = new System.Drawing.Size(14, 16);
            this.textEL_MAC.Button.TabIndex = 0;
            this.textEL_MAC.Button.TabStop = false;
            this.textEL_MAC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_MAC", true));
            this.textEL_MAC.Location = new System.Drawing.Point(100, 400);
            this.textEL_MAC.Name = "textEL_MAC";
            this.textEL_MAC.RightMargin = 20;
            this.textEL_MAC.Size = new System.Drawing.Size(738, 20);
            this.textEL_MAC.TabIndex = 1518;
            this.textEL_MAC.TextChanged += new System.EventHandler(this.textEL_MAC_TextChanged);
            // 
            // lblEL_OVER_QTY
            // 
            this.lblEL_OVER_QTY.AutoSize = true;
            this.lblEL_OVER_QTY.Location = new System.Drawing.Point(7, 35);
            this.lblEL_OVER_QTY.Name = "lblEL_OVER_QTY";
            this.lblEL_OVER_QTY.Size = new System.Drawing.Size(93, 13);
            this.lblEL_OVER_QTY.TabIndex = 149;
            this.lblEL_OVER_QTY.Text = "Presežek količine:";
            // 
            // lblEL_LAYER
            // 
            this.lblEL_LAYER.AutoSize = true;
            this.lblEL_LAYER.Location = new System.Drawing.Point(7, 110);
            this.lblEL_LAYER.Name = "lblEL_LAYER";
            this.lblEL_LAYER.Size = new System.Drawing.Size(33, 13);
            this.lblEL_LAYER.TabIndex = 145;
            this.lblEL_LAYER.Text = "Plast:";
            // 
            // lblEL_GROUP
            // 
            this.lblEL_GROUP.AutoSize = true;
            this.lblEL_GROUP.Location = new System.Drawing.Point(7, 85);
            this.lblEL_GROUP.Name = "lblEL_GROUP";
            this.lblEL_GROUP.Size = new System.Drawing.Size(39, 13);
            this.lblEL_GROUP.TabIndex = 144;
            this.lblEL_GROUP.Text = "Grupa:";
            // 
            // lblEL_DIFF_FAC
            // 
            this.lblEL_DIFF_FAC.AutoSize = true;
            this.lblEL_DIFF_FAC.Location = new System.Drawing.Point(7, 60);
            this.lblEL_DIFF_FAC.Name = "lblEL_DIFF_FAC";
            this.lblEL_DIFF_FAC.Size = new System.Drawing.Size(91, 13);
            this.lblEL_DIFF_FAC.TabIndex = 143;
            this.lblEL_DIFF_FAC.Text = "Faktor težavnosti:";
            // 
            // Picture
            // 
            this.Picture.pictureBox1.DataBindings.Add(new System.Windows.Forms.Binding("Image", this.eLEMENTSBindingSource, "EL_PIC", true));
            this.Picture.Location = new System.Drawing.Point(257, 7);
            this.Picture.Name = "Picture";
            this.Picture.Size = new System.Drawing.Size(288, 334);
            this.Picture.TabIndex = 2;
            this.Picture.TabStop = false;
            // 
            // textEL_OVER_QTY
            // 
            this.textEL_OVER_QTY.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_OVER_QTY", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0"));
            this.textEL_OVER_QTY.Location = new System.Drawing.Point(176, 32);
            this.textEL_OVER_QTY.Name = "textEL_OVER_QTY";
            this.textEL_OVER_QTY.Size = new System.Drawing.Size(62, 20);
            this.textEL_OVER_QTY.TabIndex = 1500;
            this.textEL_OVER_QTY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textEL_DIFF_FAC
            // 
            this.textEL_DIFF_FAC.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_DIFF_FAC", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "0", "0.##"));
            this.textEL_DIFF_FAC.Location = new System.Drawing.Point(176, 57);
            this.textEL_DIFF_FAC.Name = "textEL_DIFF_FAC";
            this.textEL_DIFF_FAC.Size = new System.Drawing.Size(62, 20);
            this.textEL_DIFF_FAC.TabIndex = 1501;
            this.textEL_DIFF_FAC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tabPageDodPodatki
            // 
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM10Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM10);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM09Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM09);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM08Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM08);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM07Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM07);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM06Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM06);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM05Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM05);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM04Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM04);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM03Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM03);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM02Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM02);
            this.tabPageDodPodatki.Controls.Add(eL_CUSTOM01Label);
            this.tabPageDodPodatki.Controls.Add(this.textEL_CUSTOM01);
            this.tabPageDodPodatki.Location = new System.Drawing.Point(4, 22);
            this.tabPageDodPodatki.Margin = new System.Windows.Forms.Padding(2);
            this.tabPageDodPodatki.Name = "tabPageDodPodatki";
            this.tabPageDodPodatki.Size = new System.Drawing.Size(906, 776);
            this.tabPageDodPodatki.TabIndex = 4;
            this.tabPageDodPodatki.Text = "Dodatni podatki";
            this.tabPageDodPodatki.UseVisualStyleBackColor = true;
            // 
            // textEL_CUSTOM10
            // 
            this.textEL_CUSTOM10.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM10", true));
            this.textEL_CUSTOM10.Location = new System.Drawing.Point(130, 234);
            this.textEL_CUSTOM10.Name = "textEL_CUSTOM10";
            this.textEL_CUSTOM10.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM10.TabIndex = 39;
            // 
            // textEL_CUSTOM09
            // 
            this.textEL_CUSTOM09.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM09", true));
            this.textEL_CUSTOM09.Location = new System.Drawing.Point(130, 209);
            this.textEL_CUSTOM09.Name = "textEL_CUSTOM09";
            this.textEL_CUSTOM09.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM09.TabIndex = 37;
            // 
            // textEL_CUSTOM08
            // 
            this.textEL_CUSTOM08.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM08", true));
            this.textEL_CUSTOM08.Location = new System.Drawing.Point(130, 184);
            this.textEL_CUSTOM08.Name = "textEL_CUSTOM08";
            this.textEL_CUSTOM08.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM08.TabIndex = 35;
            // 
            // textEL_CUSTOM07
            // 
            this.textEL_CUSTOM07.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM07", true));
            this.textEL_CUSTOM07.Location = new System.Drawing.Point(130, 159);
            this.textEL_CUSTOM07.Name = "textEL_CUSTOM07";
            this.textEL_CUSTOM07.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM07.TabIndex = 33;
            // 
            // textEL_CUSTOM06
            // 
            this.textEL_CUSTOM06.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM06", true));
            this.textEL_CUSTOM06.Location = new System.Drawing.Point(130, 134);
            this.textEL_CUSTOM06.Name = "textEL_CUSTOM06";
            this.textEL_CUSTOM06.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM06.TabIndex = 31;
            // 
            // textEL_CUSTOM05
            // 
            this.textEL_CUSTOM05.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM05", true));
            this.textEL_CUSTOM05.Location = new System.Drawing.Point(130, 109);
            this.textEL_CUSTOM05.Name = "textEL_CUSTOM05";
            this.textEL_CUSTOM05.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM05.TabIndex = 29;
            // 
            // textEL_CUSTOM04
            // 
            this.textEL_CUSTOM04.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM04", true));
            this.textEL_CUSTOM04.Location = new System.Drawing.Point(130, 84);
            this.textEL_CUSTOM04.Name = "textEL_CUSTOM04";
            this.textEL_CUSTOM04.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM04.TabIndex = 27;
            // 
            // textEL_CUSTOM03
            // 
            this.textEL_CUSTOM03.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM03", true));
            this.textEL_CUSTOM03.Location = new System.Drawing.Point(130, 59);
            this.textEL_CUSTOM03.Name = "textEL_CUSTOM03";
            this.textEL_CUSTOM03.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM03.TabIndex = 25;
            // 
            // textEL_CUSTOM02
            // 
            this.textEL_CUSTOM02.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM02", true));
            this.textEL_CUSTOM02.Location = new System.Drawing.Point(130, 34);
            this.textEL_CUSTOM02.Name = "textEL_CUSTOM02";
            this.textEL_CUSTOM02.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM02.TabIndex = 23;
            // 
            // textEL_CUSTOM01
            // 
            this.textEL_CUSTOM01.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_CUSTOM01", true));
            this.textEL_CUSTOM01.Location = new System.Drawing.Point(130, 9);
            this.textEL_CUSTOM01.Name = "textEL_CUSTOM01";
            this.textEL_CUSTOM01.Size = new System.Drawing.Size(430, 20);
            this.textEL_CUSTOM01.TabIndex = 21;
            // 
            // EAC_EL_KEY
            // 
            this.EAC_EL_KEY.DataPropertyName = "EAC_EL_KEY";
            this.EAC_EL_KEY.HeaderText = "EAC_EL_KEY";
            this.EAC_EL_KEY.Name = "EAC_EL_KEY";
            this.EAC_EL_KEY.ReadOnly = true;
            this.EAC_EL_KEY.Visible = false;
            // 
            // lblNameToolStrip
            // 
            this.lblNameToolStrip.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_DESC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblNameToolStrip.Location = new System.Drawing.Point(314, 7);
            this.lblNameToolStrip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNameToolStrip.Name = "lblNameToolStrip";
            this.lblNameToolStrip.Size = new System.Drawing.Size(511, 14);
            this.lblNameToolStrip.TabIndex = 6;
            this.lblNameToolStrip.Text = "xxx";
            this.lblNameToolStrip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblElementToolStrip
            // 
            this.lblElementToolStrip.Location = new System.Drawing.Point(258, 7);
            this.lblElementToolStrip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblElementToolStrip.Name = "lblElementToolStrip";
            this.lblElementToolStrip.Size = new System.Drawing.Size(52, 14);
            this.lblElementToolStrip.TabIndex = 5;
            this.lblElementToolStrip.Text = "Element:";
            this.lblElementToolStrip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCodeToolStrip
            // 
            this.lblCodeToolStrip.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_KEY", true));
            this.lblCodeToolStrip.Location = new System.Drawing.Point(80, 7);
            this.lblCodeToolStrip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCodeToolStrip.Name = "lblCodeToolStrip";
            this.lblCodeToolStrip.Size = new System.Drawing.Size(173, 14);
            this.lblCodeToolStrip.TabIndex = 4;
            this.lblCodeToolStrip.Text = "xxx";
            this.lblCodeToolStrip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSifraToolStrip
            // 
            this.lblSifraToolStrip.Location = new System.Drawing.Point(2, 7);
            this.lblSifraToolStrip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSifraToolStrip.Name = "lblSifraToolStrip";
            this.lblSifraToolStrip.Size = new System.Drawing.Size(77, 14);
            this.lblSifraToolStrip.TabIndex = 1;
            this.lblSifraToolStrip.Text = "Šifra: ";
            this.lblSifraToolStrip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eLEMENTSBindingNavigator
            // 
            this.eLEMENTSBindingNavigator.AddNewItem = null;
            this.eLEMENTSBindingNavigator.CountItem = this.CountItem;
            this.eLEMENTSBindingNavigator.DeleteItem = null;
            this.eLEMENTSBindingNavigator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.eLEMENTSBindingNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.eLEMENTSBindingNavigator.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.eLEMENTSBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnCopy,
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
            this.eLEMENTSBindingNavigator.Location = new System.Drawing.Point(0, 841);
            this.eLEMENTSBindingNavigator.MoveFirstItem = null;
            this.eLEMENTSBindingNavigator.MoveLastItem = null;
            this.eLEMENTSBindingNavigator.MoveNextItem = null;
            this.eLEMENTSBindingNavigator.MovePreviousItem = null;
            this.eLEMENTSBindingNavigator.Name = "eLEMENTSBindingNavigator";
            this.eLEMENTSBindingNavigator.PositionItem = this.PositionItem;
            this.eLEMENTSBindingNavigator.Size = new System.Drawing.Size(914, 25);
            this.eLEMENTSBindingNavigator.TabIndex = 4;
            this.eLEMENTSBindingNavigator.Text = "bindingNavigator1";
            // 
            // CountItem
            // 
            this.CountItem.Name = "CountItem";
            this.CountItem.Size = new System.Drawing.Size(35, 22);
            this.CountItem.Text = "of {0}";
            this.CountItem.ToolTipText = "[TotalRecord]";
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.Text = "[NewRecord]";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(23, 22);
            this.btnCopy.Text = "[Copy]";
            this.btnCopy.Click += new System.EventHandler(this.btnCopyToolStrip_Click);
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
            // eLEMENTSTableAdapter
            // 
            this.eLEMENTSTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.ACTTYPETableAdapter = null;
            this.tableAdapterManager.ACTIVITIESTableAdapter = null;
            this.tableAdapterManager.ADRESSTableAdapter = null;
            this.tableAdapterManager.ADVINVOICESTableAdapter = null;
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.COMPANYTableAdapter = null;
            this.tableAdapterManager.COSTSTableAdapter = null;
            this.tableAdapterManager.COUNTRYCODESTableAdapter = null;
            this.tableAdapterManager.CRITERIATableAdapter = null;
            this.tableAdapterManager.CURRENCYTableAdapter = null;
            this.tableAdapterManager.CUSTCONTACTSTableAdapter = null;
            this.tableAdapterManager.CUSTOMERSTableAdapter = null;
            this.tableAdapterManager.DRILLTYPETableAdapter = null;
            this.tableAdapterManager.ELEMACTTableAdapter = this.eLEMACTTableAdapter;
            this.tableAdapterManager.ELEMARTTableAdapter = null;
            this.tableAdapterManager.ELEMCNCTableAdapter = this.eLEMCNCTableAdapter;
            this.tableAdapterManager.ELEMENTSTableAdapter = this.eLEMENTSTableAdapter;
            this.tableAdapterManager.ELEMEXTRAMATTableAdapter = this.eLEMEXTRAMATTableAdapter;
            this.tableAdapterManager.EXPORT_ITEMSTableAdapter = null;
            this.tableAdapterManager.EXPORTSTableAdapter = null;
            this.tableAdapterManager.LISTACTIVITIESTableAdapter = null;
            this.tableAdapterManager.LISTELEMENTSTableAdapter = null;
            this.tableAdapterManager.LISTSTableAdapter = null;
            this.tableAdapterManager.LOGINTableAdapter = null;
            this.tableAdapterManager.MATACTTableAdapter = null;
            this.tableAdapterManager.MATARTTableAdapter = null;
            this.tableAdapterManager.MATCONTITableAdapter = null;
            this.tableAdapterManager.MATERIALSTableAdapter = null;
            this.tableAdapterManager.MATHOLESTableAdapter = null;
            this.tableAdapterManager.MATKEYTableAdapter = null;
            this.tableAdapterManager.MATKTMKM3TableAdapter = null;
            this.tableAdapterManager.MATSUPPTableAdapter = null;
            this.tableAdapterManager.MELUABTableAdapter = null;
            this.tableAdapterManager.MELUDNTableAdapter = null;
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
            // eLEMACTTableAdapter
            // 
            this.eLEMACTTableAdapter.ClearBeforeFill = true;
            // 
            // eLEMCNCTableAdapter
            // 
            this.eLEMCNCTableAdapter.ClearBeforeFill = true;
            // 
            // eLEMEXTRAMATTableAdapter
            // 
            this.eLEMEXTRAMATTableAdapter.ClearBeforeFill = true;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label40.Location = new System.Drawing.Point(3, 0);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(53, 30);
            this.label40.TabIndex = 1;
            this.label40.Text = "Šifra: ";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblNameToolStrip);
            this.panel1.Controls.Add(this.lblElementToolStrip);
            this.panel1.Controls.Add(this.lblSifraToolStrip);
            this.panel1.Controls.Add(this.lblCodeToolStrip);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(914, 39);
            this.panel1.TabIndex = 5;
            // 
            // btnCncTemplate
            // 
            this.btnCncTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCncTemplate.Location = new System.Drawing.Point(780, 745);
            this.btnCncTemplate.Name = "btnCncTemplate";
            this.btnCncTemplate.Size = new System.Drawing.Size(108, 23);
            this.btnCncTemplate.TabIndex = 187;
            this.btnCncTemplate.Text = "[Templates]";
            this.btnCncTemplate.UseVisualStyleBackColor = true;
            // 
            // textMAT_PIC_FILE
            // 
            this.textMAT_PIC_FILE.Button.Dock = System.Windows.Forms.DockStyle.Right;
            this.textMAT_PIC_FILE.Button.Image = ((System.Drawing.Image)(resources.GetObject("resource.Image15")));
            this.textMAT_PIC_FILE.Button.Location = new System.Drawing.Point(264, 0);
            this.textMAT_PIC_FILE.Button.Margin = new System.Windows.Forms.Padding(2);
            this.textMAT_PIC_FILE.Button.Name = "btn";
            this.textMAT_PIC_FILE.Button.Size = new System.Drawing.Size(14, 16);
            this.textMAT_PIC_FILE.Button.TabIndex = 0;
            this.textMAT_PIC_FILE.Button.TabStop = false;
            this.textMAT_PIC_FILE.Location = new System.Drawing.Point(257, 351);
            this.textMAT_PIC_FILE.Name = "textMAT_PIC_FILE";
            this.textMAT_PIC_FILE.RightMargin = 20;
            this.textMAT_PIC_FILE.Size = new System.Drawing.Size(282, 20);
            this.textMAT_PIC_FILE.TabIndex = 1516;
            // 
            // chbEL_MAT_OD
            // 
            this.chbEL_MAT_OD.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.eLEMENTSBindingSource, "EL_MAT_OD", true));
            this.chbEL_MAT_OD.Location = new System.Drawing.Point(136, 442);
            this.chbEL_MAT_OD.Name = "chbEL_MAT_OD";
            this.chbEL_MAT_OD.Size = new System.Drawing.Size(18, 18);
            this.chbEL_MAT_OD.TabIndex = 144;
            this.chbEL_MAT_OD.UseVisualStyleBackColor = true;
            this.chbEL_MAT_OD.Text = "Nadmera iz materiala";
            this.chbEL_MAT_OD.AutoSize = true;
            // 
            // picElTexture
            // 
            this.picElTexture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picElTexture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picElTexture.Location = new System.Drawing.Point(600, 238);
            this.picElTexture.Name = "picElTexture";
            this.picElTexture.Size = new System.Drawing.Size(91, 49);
            this.picElTexture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picElTexture.TabIndex = 181;
            this.picElTexture.TabStop = false;
            // 
            // txtEL_NR
            // 
            this.txtEL_NR.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.eLEMENTSBindingSource, "EL_NR", true));
            this.txtEL_NR.Location = new System.Drawing.Point(176, 7);
            this.txtEL_NR.Name = "txtEL_NR";
            this.txtEL_NR.Size = new System.Drawing.Size(62, 20);
            this.txtEL_NR.TabIndex = 1499;
            this.txtEL_NR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEL_NR
            // 
            this.lblEL_NR.AutoSize = true;
            this.lblEL_NR.Location = new System.Drawing.Point(7, 10);
            this.lblEL_NR.Margin = new System.Windows.Forms.Padding(0);
            this.lblEL_NR.Name = "lblEL_NR";
            this.lblEL_NR.Size = new System.Drawing.Size(91, 13);
            this.lblEL_NR.TabIndex = 1522;
            this.lblEL_NR.Text = "Številka elementa";
            this.lblEL_NR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbEL_PRODUCTION_TYPE
            // 
            this.cmbEL_PRODUCTION_TYPE.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEL_PRODUCTION_TYPE.FormattingEnabled = true;
            this.cmbEL_PRODUCTION_TYPE.Location = new System.Drawing.Point(641, 362);
            this.cmbEL_PRODUCTION_TYPE.Name = "cmbEL_PRODUCTION_TYPE";
            this.cmbEL_PRODUCTION_TYPE.Size = new System.Drawing.Size(146, 21);
            this.cmbEL_PRODUCTION_TYPE.TabIndex = 21;
            // 
            // btnPasteELACT
            // 
            this.btnPasteELACT.Image = global::MelbeMex.Properties.Resources.PasteTable_16x;
            this.btnPasteELACT.Location = new System.Drawing.Point(496, 33);
            this.btnPasteELACT.Name = "btnPasteELACT";
            this.btnPasteELACT.Size = new System.Drawing.Size(25, 25);
            this.btnPasteELACT.TabIndex = 1515;
            this.btnPasteELACT.UseVisualStyleBackColor = true;
            // 
            // btnCopyELACT
            // 
            this.btnCopyELACT.Image = global::MelbeMex.Properties.Resources.CopyToClipboard_16x;
            this.btnCopyELACT.Location = new System.Drawing.Point(496, 2);
            this.btnCopyELACT.Name = "btnCopyELACT";
            this.btnCopyELACT.Size = new System.Drawing.Size(25, 25);
            this.btnCopyELACT.TabIndex = 1514;
            this.btnCopyELACT.UseVisualStyleBackColor = true;
            // 
            // FormElements
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(914, 866);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.eLEMENTSBindingNavigator);
            this.DoubleBuffered = true;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(930, 905);
            this.Name = "FormElements";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Elementi";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormElements_FormClosing);
            this.Shown += new System.EventHandler(this.FormElements_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormElements_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabPageIzbor.ResumeLayout(false);
            this.tabPageOsnMat.ResumeLayout(false);
            this.tabPageOsnMat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMENTSBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            this.gBoxNadmere.ResumeLayout(false);
            this.gBoxNadmere.PerformLayout();
            this.tabPageMaterial.ResumeLayout(false);
            this.tabPageMaterial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorELECNC)).EndInit();
            this.bindingNavigatorELECNC.ResumeLayout(false);
            this.bindingNavigatorELECNC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvELEMCNC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataPostprocesor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMCNCBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorELEMEXTRAMAT)).EndInit();
            this.bindingNavigatorELEMEXTRAMAT.ResumeLayout(false);
            this.bindingNavigatorELEMEXTRAMAT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvELEMEXTRAMAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMEXTRAMATBindingSource)).EndInit();
            this.gBoxOsnMat.ResumeLayout(false);
            this.gBoxOsnMat.PerformLayout();
            this.gBoxPovrsine.ResumeLayout(false);
            this.gBoxPovrsine.PerformLayout();
            this.gBoxRobMaterial.ResumeLayout(false);
            this.gBoxRobMaterial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEL_ER_BA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEL_EL_BA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEL_EB_BA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEL_EF_BA)).EndInit();
            this.tabPageActivities.ResumeLayout(false);
            this.tabPageActivities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigatorElemAct)).EndInit();
            this.bindingNavigatorElemAct.ResumeLayout(false);
            this.bindingNavigatorElemAct.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvELEMACT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTableElemAct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMACTBindingSource)).EndInit();
            this.tabPageLastSlika.ResumeLayout(false);
            this.tabPageLastSlika.PerformLayout();
            this.gBoxElPicFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxElPicFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPageDodPodatki.ResumeLayout(false);
            this.tabPageDodPodatki.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eLEMENTSBindingNavigator)).EndInit();
            this.eLEMENTSBindingNavigator.ResumeLayout(false);
            this.eLEMENTSBindingNavigator.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
