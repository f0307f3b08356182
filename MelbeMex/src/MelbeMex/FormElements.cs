/*
 * Holds the state of a Windows Forms window for editing element records. The state has four
 * groups: the controls laid out over six tab-page fields, a typed DataSet1 with its
 * TableAdapterManager, and per-table adapter, binding source, navigator and grid fields for the
 * ELEMENTS, ELEMEXTRAMAT, ELEMCNC and ELEMACT tables. It also keeps a few flags and key
 * properties. Every member here is a field or auto-property, so the initial values written on them
 * are the only behaviour this part of the class fixes.
 */
namespace MelbeMex {
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using MelbeMex.DataSet1TableAdapters;
    using VelraLin;

    public partial class FormElements : System.Windows.Forms.Form {
        /// <summary>
        /// Starts false. It shares its suffix with the EEM_MAT_KEY grid column declared further
        /// down.
        /// </summary>
        private bool ErrorEEM_MAT_KEY = false;
        /// <summary>
        /// Starts false, like ErrorEEM_MAT_KEY, so a new form instance begins with neither flag
        /// raised.
        /// </summary>
        private bool skipClosePrompt = false;

        /// <summary>
        /// An auto-property with no initializer, so it is null until a caller assigns it, and any
        /// read before that gets null.
        /// </summary>
        public VelraLin.FormAndGridsSettings FormSettings { get; set; }
        /// <summary>
        /// The only flag here that defaults to true; the two private flags above default to false.
        /// </summary>
        public bool ShowDialogElement { get; set; } = true;
        /// <summary>
        /// Defaults to an empty string rather than null, so string members can be called on it
        /// before anything is assigned.
        /// </summary>
        public string ElKey { get; set; } = "";
        /// <summary>
        /// Kept separate from ElKey and initialized the same way, so the two values can differ once
        /// either is set.
        /// </summary>
        public string SelectedElKey { get; set; } = "";


        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageIzbor;
        private System.Windows.Forms.TabPage tabPageOsnMat;
        private System.Windows.Forms.TabPage tabPageMaterial;
        private System.Windows.Forms.TabPage tabPageLastSlika;
        private System.Windows.Forms.Label lblEL_DESC;
        private System.Windows.Forms.GroupBox gBoxNadmere;
        private System.Windows.Forms.Label lbl32MM;
        private System.Windows.Forms.Label lbl31MM;
        private System.Windows.Forms.Label lbl9MM;
        private System.Windows.Forms.Label lbl8MM;
        private System.Windows.Forms.Label lbl4MM;
        private System.Windows.Forms.Label lblEL_COR_OD_T;
        private System.Windows.Forms.Label lblEL_COR_OD_F;
        private System.Windows.Forms.Label lblEL_COR_OD_L;
        private System.Windows.Forms.Label lblEL_MEMO;
        private System.Windows.Forms.Label lblEL_DESCS;
        private System.Windows.Forms.Label lblEL_KEY2;
        private System.Windows.Forms.Label lblEL_DESC2;
        private System.Windows.Forms.ComboBox cmbEL_ART5;
        private System.Windows.Forms.ComboBox cmbEL_ART4;
        private System.Windows.Forms.ComboBox cmbEL_ART3;
        private System.Windows.Forms.ComboBox cmbEL_ART2;
        private System.Windows.Forms.ComboBox cmbEL_ART1;
        private System.Windows.Forms.Label lblEL_CNC_PROG4;
        private System.Windows.Forms.Label lblEL_CNC_PROG3;
        private System.Windows.Forms.Label lblEL_REMARK3;
        private System.Windows.Forms.Label lblEL_CNC_PROG2;
        private System.Windows.Forms.Label lblEL_CNC_PROG1;
        private System.Windows.Forms.Label lblEL_CNC;
        private System.Windows.Forms.Label lblEL_BOX2;
        private System.Windows.Forms.Label lblEL_BOX;
        private System.Windows.Forms.Label lblEL_REMARK2;
        private System.Windows.Forms.Label lblEL_REMARK;
        private System.Windows.Forms.Label lblEL_PLAN;
        private System.Windows.Forms.Label lblEL_ART5;
        private System.Windows.Forms.Label lblEL_ART4;
        private System.Windows.Forms.Label lblEL_ART3;
        private System.Windows.Forms.Label lblEL_ART2;
        private System.Windows.Forms.Label lblEL_ART1;
        private System.Windows.Forms.GroupBox gBoxPovrsine;
        private System.Windows.Forms.Label lblEL_SUR_B2;
        private System.Windows.Forms.Label lblEL_SUR_F2;
        private System.Windows.Forms.Label lblEL_VAR_B;
        private System.Windows.Forms.Label lblEL_VAR_F;
        private System.Windows.Forms.Label lblEL_SUR_B;
        private System.Windows.Forms.Label lblEL_SUR_F;
        private System.Windows.Forms.GroupBox gBoxRobMaterial;

        private System.Windows.Forms.Label lblEL_ER_MAT;
        private System.Windows.Forms.Label lblEL_EL_MAT;
        private System.Windows.Forms.Label lblEL_EB_MAT;
        private System.Windows.Forms.Label lblEL_EF_MAT;
        private UcPictureBox Picture;

        private System.Windows.Forms.Label lblEL_KEY;
        private DataSet1 dataSet1;
        /// <summary>
        /// Public, together with eLEMENTSBindingNavigator, btnSave, eLEMENTSBindingSource,
        /// eLEMENTSTableAdapter, ucLookup1, textEL_DESC and the ELEMEXTRAMAT and ELEMCNC adapters,
        /// so code outside the class can reach these members directly. Changing their access
        /// changes what that code can touch.
        /// </summary>
        public MelbeMex.DataSet1TableAdapters.TableAdapterManager tableAdapterManager;
        public System.Windows.Forms.BindingNavigator eLEMENTSBindingNavigator;
        private System.Windows.Forms.ToolStripLabel CountItem;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnFirst;
        private System.Windows.Forms.ToolStripButton btnPrevious;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.ToolStripButton btnLast;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;

        public System.Windows.Forms.ToolStripButton btnSave;
        public System.Windows.Forms.BindingSource eLEMENTSBindingSource;
        public MelbeMex.DataSet1TableAdapters.ELEMENTSTableAdapter eLEMENTSTableAdapter;
        public UcLookup ucLookup1;
        private System.Windows.Forms.CheckBox chbEL_CNC;
        private System.Windows.Forms.TextBox textEL_CNC_PROG4;
        private System.Windows.Forms.TextBox textEL_CNC_PROG3;
        private System.Windows.Forms.TextBox textEL_CNC_PROG2;
        private System.Windows.Forms.TextBox textEL_CNC_PROG1;
        private System.Windows.Forms.TextBox textEL_BOX2;
        private System.Windows.Forms.TextBox textEL_BOX;
        private System.Windows.Forms.TextBox textEL_REMARK3;
        private System.Windows.Forms.TextBox textEL_REMARK2;
        private System.Windows.Forms.TextBox textEL_REMARK;
        private System.Windows.Forms.TextBox textEL_PLAN;
        private System.Windows.Forms.TextBox textEL_MEMO;
        private System.Windows.Forms.TextBox textEL_DESCS;
        private System.Windows.Forms.TextBox textEL_KEY2;
        private System.Windows.Forms.TextBox textEL_DESC2;
        public System.Windows.Forms.TextBox textEL_DESC;
        /// <summary>
        /// Unlike the plain TextBox fields around it, the element key field is a TextBoxButton, the
        /// same type used for the surface, variant, edge-material, material-key, MAC and
        /// picture-file fields.
        /// </summary>
        private TextBoxButton textEL_KEY;
        /// <summary>
        /// Five COR_OD boxes: LL, LR, WF, WB and T. The MON_OD set declared later has the first
        /// four but no T counterpart.
        /// </summary>
        private System.Windows.Forms.TextBox textEL_COR_OD_WB;
        private System.Windows.Forms.TextBox textEL_COR_OD_WF;
        private System.Windows.Forms.TextBox textEL_COR_OD_LR;
        private System.Windows.Forms.TextBox textEL_COR_OD_T;
        private System.Windows.Forms.TextBox textEL_COR_OD_LL;
        private TextBoxButton textEL_VAR_B;
        private TextBoxButton textEL_VAR_F;
        private TextBoxButton textEL_SUR_B2;
        private TextBoxButton textEL_SUR_B;
        private TextBoxButton textEL_SUR_F2;
        private TextBoxButton textEL_SUR_F;
        /// <summary>
        /// Edge fields follow a fixed pattern per prefix. Each of EF, EB, EL and ER gets a MAT
        /// TextBoxButton plus THK, RIB, LENP, BA and ET text boxes, a BA picture box and a CNC
        /// check box, eight controls per edge. Adding a field to one edge without the others breaks
        /// that symmetry.
        /// </summary>
        private System.Windows.Forms.TextBox textEL_ER_LENP;
        private System.Windows.Forms.TextBox textEL_EL_LENP;
        private System.Windows.Forms.TextBox textEL_ER_RIB;
        private System.Windows.Forms.TextBox textEL_EB_LENP;
        private System.Windows.Forms.TextBox textEL_ER_THK;
        private System.Windows.Forms.TextBox textEL_EL_RIB;
        private TextBoxButton textEL_ER_MAT;
        private TextBoxButton textEL_EB_MAT;
        private System.Windows.Forms.TextBox textEL_EL_THK;
        private System.Windows.Forms.TextBox textEL_EB_RIB;
        private TextBoxButton textEL_EL_MAT;


        private System.Windows.Forms.TextBox textEL_EF_LENP;
        private System.Windows.Forms.TextBox textEL_EB_THK;
        private System.Windows.Forms.TextBox textEL_EF_RIB;
        private System.Windows.Forms.TextBox textEL_EF_THK;
        private TextBoxButton textEL_EF_MAT;
        private System.Windows.Forms.ToolStripButton btnNew;
        
        private Label lblSifraToolStrip;
        private Label lblCodeToolStrip;
        private Label lblElementToolStrip;
        private Label lblNameToolStrip;
        
        private System.Windows.Forms.CheckBox chbEL_SAW;
        private System.Windows.Forms.CheckBox chbEL_USE_SB;
        private System.Windows.Forms.CheckBox chbEL_USE_SF;

        private System.Windows.Forms.Label lblEL_OVER_QTY;
        private System.Windows.Forms.TextBox textEL_OVER_QTY;
        private System.Windows.Forms.Label lblEL_LAYER;
        private System.Windows.Forms.Label lblEL_GROUP;
        private System.Windows.Forms.Label lblEL_DIFF_FAC;
        private System.Windows.Forms.TextBox textEL_DIFF_FAC;
        private System.Windows.Forms.GroupBox gBoxOsnMat;
        /// <summary>
        /// The two base-material rows mirror each other. Each has a KEY TextBoxButton and QTY and
        /// THK text boxes, declared here and at the THK fields further down.
        /// </summary>
        private TextBoxButton textEL_MAT2_KEY;
        private TextBoxButton textEL_MAT1_KEY;
        private System.Windows.Forms.TextBox textEL_MAT1_QTY;
        private System.Windows.Forms.Label lblEL_MAT1_QTY;
        private System.Windows.Forms.Label lblEL_MAT1_THK;
        private System.Windows.Forms.TextBox textEL_MAT2_QTY;
        /// <summary>
        /// One of two ToolTip components; each ToolTip keeps its own per-control text and its own
        /// delay settings, so a control's tip depends on which instance it was set on.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        
        private System.Windows.Forms.Label lblEL_EF_LENP;
        private System.Windows.Forms.Label lblEL_EF_THK;
        private System.Windows.Forms.Label lblEL_EF_RIB;
        private System.Windows.Forms.Label lblCncNastavitve;
        /// <summary>
        /// Across the edges, the BA text box and BA picture box sit beside each other for EF, EB,
        /// EL and ER.
        /// </summary>
        private System.Windows.Forms.Label lblPosebniMaterial;
        private System.Windows.Forms.TextBox textEL_ER_BA;
        private System.Windows.Forms.TextBox textEL_EL_BA;
        private System.Windows.Forms.TextBox textEL_EB_BA;
        private System.Windows.Forms.TextBox textEL_EF_BA;
        private System.Windows.Forms.PictureBox pictureBoxEL_EF_BA;
        private System.Windows.Forms.PictureBox pictureBoxEL_ER_BA;
        private System.Windows.Forms.PictureBox pictureBoxEL_EL_BA;
        private System.Windows.Forms.PictureBox pictureBoxEL_EB_BA;

        private System.Windows.Forms.TextBox textEL_ER_ET;
        private System.Windows.Forms.TextBox textEL_EL_ET;
        private System.Windows.Forms.TextBox textEL_EB_ET;
        private System.Windows.Forms.TextBox textEL_EF_ET;
        private System.Windows.Forms.Label lbleL_EF_ET;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The ELEMEXTRAMAT table has its own binding source, navigator with a delete button, grid
        /// and public adapter, separate from the ELEMENTS binding source.
        /// </summary>
        private System.Windows.Forms.BindingSource eLEMEXTRAMATBindingSource;
        private System.Windows.Forms.BindingNavigator bindingNavigatorELEMEXTRAMAT;
        private System.Windows.Forms.ToolStripButton btnDeleteELEMEXTRAMAT;
        private VellavikGridView dgvELEMEXTRAMAT;
        /// <summary>
        /// Seven grid columns for ELEMEXTRAMAT: key, quantity, auto, builtin, description, width
        /// unit and layer. Two of them, EEM_BUILTIN and EEM_LAY, are combo-box columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn EEM_MAT_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn EEM_QTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn EEM_AUTO;
        /// <summary>
        /// In a DataGridViewComboBoxColumn, a cell value missing from the column's item list raises
        /// the grid's DataError event instead of showing, so the items must cover every value the
        /// data can hold.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn EEM_BUILTIN;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAT_DESC;
        private System.Windows.Forms.DataGridViewTextBoxColumn EEM_MAT_W_UN;
        private System.Windows.Forms.DataGridViewComboBoxColumn EEM_LAY;
        public MelbeMex.DataSet1TableAdapters.ELEMEXTRAMATTableAdapter eLEMEXTRAMATTableAdapter;
        /// <summary>
        /// ELEMCNC follows the same layout as ELEMEXTRAMAT: a binding source, a public adapter, a
        /// navigator with a delete button and a grid.
        /// </summary>
        private System.Windows.Forms.BindingSource eLEMCNCBindingSource;
        public MelbeMex.DataSet1TableAdapters.ELEMCNCTableAdapter eLEMCNCTableAdapter;
        /// <summary>
        /// Five ELEMCNC columns; EC_PP is the only combo-box column among them, so the same
        /// DataError rule applies to its values.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn EC_COMMENT;
        private System.Windows.Forms.DataGridViewTextBoxColumn EC_INPUT;
        private System.Windows.Forms.DataGridViewTextBoxColumn EC_PARAM;
        private System.Windows.Forms.DataGridViewTextBoxColumn EC_COMMAND;
        private System.Windows.Forms.DataGridViewComboBoxColumn EC_PP;
        private System.Windows.Forms.BindingNavigator bindingNavigatorELECNC;
        private System.Windows.Forms.ToolStripButton btnDeleteELEMCNC;
        private VellavikGridView dgvELEMCNC;

        private System.Windows.Forms.ToolStripButton btnCloseUnits;
        private System.Windows.Forms.ToolStripButton btnOK;

        /// <summary>
        /// These four DataTable fields have no initializer and are null until assigned, so any read
        /// of their rows must come after that assignment.
        /// </summary>
        private System.Data.DataTable dataTable;
        private System.Data.DataTable dataTable1;
        private System.Data.DataTable dataTableElemAct;
        private System.Data.DataTable dataPostprocesor;
        private System.Windows.Forms.TextBox textEL_MAT2_THK;
        private System.Windows.Forms.TextBox textEL_MAT1_THK;
        private System.Windows.Forms.Label lblMontaza;
        private System.Windows.Forms.Label lblRazrez;
        /// <summary>
        /// The four MON_OD boxes use the LL, LR, WF and WB suffixes of the COR_OD boxes above.
        /// </summary>
        private System.Windows.Forms.TextBox eL_MON_OD_LLTextBox;
        private System.Windows.Forms.TextBox eL_MON_OD_LRTextBox;
        private System.Windows.Forms.TextBox eL_MON_OD_WFTextBox;
        private System.Windows.Forms.TextBox eL_MON_OD_WBTextBox;
        private System.Windows.Forms.Label lblmm;
        private System.Windows.Forms.Label lblm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.TabPage tabPageDodPodatki;
        /// <summary>
        /// Ten free custom text boxes, numbered 01 to 10, placed on the tabPageDodPodatki page
        /// field declared just above.
        /// </summary>
        private System.Windows.Forms.TextBox textEL_CUSTOM10;
        private System.Windows.Forms.TextBox textEL_CUSTOM09;
        private System.Windows.Forms.TextBox textEL_CUSTOM08;
        private System.Windows.Forms.TextBox textEL_CUSTOM07;
        private System.Windows.Forms.TextBox textEL_CUSTOM06;
        private System.Windows.Forms.TextBox textEL_CUSTOM05;
        private System.Windows.Forms.TextBox textEL_CUSTOM04;
        private System.Windows.Forms.TextBox textEL_CUSTOM03;
        private System.Windows.Forms.TextBox textEL_CUSTOM02;
        private System.Windows.Forms.TextBox textEL_CUSTOM01;
        private TextBoxButton textEL_MAC;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripTextBox PositionItem;
        /// <summary>
        /// BackgroundWorker runs its DoWork handler on a thread-pool thread, so that handler must
        /// not touch these controls directly. ProgressChanged and RunWorkerCompleted are raised on
        /// the UI thread when the worker is started from it.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.TabPage tabPageActivities;
        /// <summary>
        /// ELEMACT gets a binding source, adapter, grid and navigator. Its navigator has both a
        /// delete and a save button, unlike the two navigators above, which declare only a delete
        /// button.
        /// </summary>
        private System.Windows.Forms.BindingSource eLEMACTBindingSource;
        /// <summary>
        /// The only table adapter field declared private; the ELEMENTS, ELEMEXTRAMAT and ELEMCNC
        /// adapters are public.
        /// </summary>
        private MelbeMex.DataSet1TableAdapters.ELEMACTTableAdapter eLEMACTTableAdapter;
        private VellavikGridView dgvELEMACT;
        /// <summary>
        /// Five ELEMACT columns, with EAC_LAY as the combo-box column and ACT_DESC as a text
        /// column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn EAC_EL_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn EAC_ACT_KEY;
        private System.Windows.Forms.DataGridViewComboBoxColumn EAC_LAY;
        private System.Windows.Forms.DataGridViewTextBoxColumn EAC_DIFF_FAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACT_DESC;
        private System.Windows.Forms.BindingNavigator bindingNavigatorElemAct;
        private System.Windows.Forms.ToolStripButton btnDeleteElemAct;
        private System.Windows.Forms.ToolStripButton btnSaveElemAct;
        private PictureBox pictureBox1;
        private Panel panelEL_COLOR;
        /// <summary>
        /// A single ColorDialog instance keeps its Color between ShowDialog calls, so it reopens on
        /// the last chosen colour unless Color is set before showing it.
        /// </summary>
        private ColorDialog colorDialog1;
        private System.Windows.Forms.CheckBox chbOE_CHANGESIDES;
        private Label lblEL_CHANGESIDES;
        private Label lblEL_DIRLINE;
        private CheckBox chbOE_DIRLINE;
        private CheckBox chbOE_MUL_WITH_POSQTY;
        private Label lblEL_MUL_WITH_POS_QTY;
        private Label lblEL_DEF_TEXTURE;
        private CheckBox chbEL_DEF_TEXTURE;
        /// <summary>
        /// Per-edge CNC check boxes in ER, EL, EB, EF order, separate from the overall chbEL_CNC
        /// box declared earlier.
        /// </summary>
        private System.Windows.Forms.CheckBox chbEL_ER_CNC;
        private System.Windows.Forms.CheckBox chbEL_EL_CNC;
        private System.Windows.Forms.CheckBox chbEL_EB_CNC;
        private System.Windows.Forms.CheckBox chbEL_EF_CNC;
        private ToolTip toolTip2;
        private PanelEdgeAll panelEdgeAll1;
        private TextBox textEL_BLOK_ELEM_ID;
        private TextBox textEL_BLOK_ID;
        private Label lblEL_BLOK_ELEM_ID;
        private Label lblEL_BLOK_ID;
        private TextBoxButton textEL_PIC_FILE;
        private TextBoxButton textMAT_PIC_FILE;
        private Button btnEL_LIN_WID;
        private Button btnEL_LAYER;
        private Button btnEL_GROUP;
        /// <summary>
        /// The paste and copy buttons for element activities are plain Buttons, declared apart from
        /// the ELEMACT navigator's tool-strip buttons.
        /// </summary>
        private Button btnPasteELACT;
        private Button btnCopyELACT;
        private ComboBox cmbEL_PRODUCTION_TYPE;
        /// <summary>
        /// A second picture-file field; both it and textEL_PIC_FILE are TextBoxButtons, with
        /// lblEL_PIC_FILE1 and lblEL_PIC_FILE2 declared below.
        /// </summary>
        private TextBoxButton textEL_PIC_FILE2;
        private Label lblEL_NR;
        private TextBox txtEL_NR;
        private GroupBox gBoxElPicFile;
        private PictureBox pictureBoxElPicFile;
        private Label lblEL_PIC_FILE2;
        private Label lblEL_PIC_FILE1;
        private PictureBox picElTexture;
        private Button btnCncTemplate;
        private CheckBox chbEL_MAT_OD;
    }
}
