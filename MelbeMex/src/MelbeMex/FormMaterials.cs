/*
 * Declares the fields of a form for editing material records. They include text boxes, combo boxes
 * and check boxes spread over several tab pages, and a binding source and navigator over the
 * materials table. Child binding sources with table adapters cover supplier, component, activity
 * and contact rows. Alongside these are grids for hole data, picture boxes, color and file
 * dialogs, two background workers and a set of rectangle shapes. Only field declarations appear,
 * with no constructor or method, so every reference field holds null and every bool field false
 * until something assigns it. Several data fields are public, so other classes can reach the
 * adapters, binding sources, navigator and save button directly.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ElvoRix.MTpro;

namespace MelbeMex
{
    public partial class FormMaterials : System.Windows.Forms.Form
    {
        /// <summary>
        /// Declared without an initializer, so it holds null until assigned; reading any member
        /// through it before then throws NullReferenceException.
        /// </summary>
        private SettingsCompany settingsCompany;

        /// <summary>
        /// Public fields with no property wrapper, so other forms can set them before the form is
        /// shown.
        /// </summary>
        public bool showCopyMaterial;
        /// <summary>
        /// Both flags are bool fields with no initializer, so they start false. A plain field
        /// raises no event when it is written, so the form sees a new value only when it next reads
        /// the field.
        /// </summary>
        public bool showDialogMaterial;

        /// <summary>
        /// These private flags also start false, and only code of this class can change them.
        /// </summary>
        private bool skipClosePrompt;
        private bool holesTabOpened;

        /// <summary>
        /// Each helper field below has its own class and is null until an instance is assigned.
        /// Nothing in these declarations links one helper to another, so each is set up on its own.
        /// </summary>
        private MaterialConnectorKey materialConnectorKey;
        private MaterialConnector materialConnector;
        private MaterialHinge materialHinge;
        private MaterialMountingPlate materialMountingPlate;
        private MaterialDrawer materialDrawer;
        /// <summary>
        /// A ListBox kept as a field is drawn only once it belongs to a parent's Controls
        /// collection. Until then it stays off screen even with Visible true.
        /// </summary>
        private ListBox listBox;
        private MaterialLock materialLock;
        private MaterialLeg materialLeg;
        private MaterialLift materialLift;
        private MaterialInterior materialInterior;
        private MaterialSlidingDoor materialSlidingDoor;
        /// <summary>
        /// ListBox.SelectedIndex is -1 whenever nothing is selected, including when the list is
        /// empty, so code using it as an index must handle -1.
        /// </summary>
        private ListBox listBoxSlidingDoorSprem;

        /// <summary>
        /// Designer-created components such as tool tips, binding sources and table adapters are
        /// added to this container so that disposing it disposes them too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each table of a typed DataSet keeps a RowState per row. A table adapter's Update sends
        /// Added, Modified and Deleted rows to the database and by default accepts them afterwards,
        /// so they become Unchanged and are not sent again.
        /// </summary>
        private DataSet1 dataSet1;
        /// <summary>
        /// The manager's UpdateAll orders inserts, updates and deletes across the related tables of
        /// DataSet1 so parent rows are written before child rows and deleted after them. Calling
        /// each table adapter's Update separately bypasses that order.
        /// </summary>
        public DataSet1TableAdapters.TableAdapterManager tableAdapterManager;
        /// <summary>
        /// Unlike most adapters here, this one is private, so only this class can fill or update
        /// the table it serves.
        /// </summary>
        private DataSet1TableAdapters.MATARTTableAdapter mATARTTableAdapter;

        /// <summary>
        /// Public, so other classes can reach the navigator and the buttons it enables or disables
        /// from the binding source's position and count.
        /// </summary>
        public BindingNavigator mATERIALSBindingNavigator;
        /// <summary>
        /// The navigator fills this label with the item count of its binding source, so it follows
        /// the list after every add or remove.
        /// </summary>
        private ToolStripLabel CountItem;

        /// <summary>
        /// If this button is the navigator's DeleteItem, a click calls RemoveCurrent on the
        /// navigator's binding source at once, with no confirmation step. The navigator disables
        /// that item while the list is empty.
        /// </summary>
        private ToolStripButton btnDelete;
        /// <summary>
        /// As MoveFirstItem and MovePreviousItem, these two are disabled by the navigator while the
        /// position is on the first row. MoveNextItem and MoveLastItem are likewise disabled on the
        /// last row.
        /// </summary>
        private ToolStripButton btnFirst;
        private ToolStripButton btnPrevious;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton btnNext;
        private ToolStripButton btnLast;
        /// <summary>
        /// Public, so another class can change its Enabled state or call PerformClick, which raises
        /// the same Click event as a user click.
        /// </summary>
        public ToolStripButton btnSave;
        /// <summary>
        /// Public, so code outside the form can call its Fill or Update directly. An Update made
        /// this way writes only this adapter's table, outside the manager's ordering.
        /// </summary>
        public DataSet1TableAdapters.MATERIALSTableAdapter mATERIALSTableAdapter;
        /// <summary>
        /// Rows removed through the navigator's delete button leave this binding source at once but
        /// stay in the DataSet as deleted rows. They reach the database only when a table adapter
        /// or the manager runs Update.
        /// </summary>
        public BindingSource mATERIALSBindingSource;

        /// <summary>
        /// ToolStripItem.PerformClick raises Click only while the item is enabled and available, so
        /// disabling this button also stops code-driven clicks from running its handler.
        /// </summary>
        private ToolStripButton btnCopy;

        /// <summary>
        /// TabPage.Visible does not hide a tab header. A page appears or disappears only when it is
        /// added to or removed from its TabControl's TabPages collection.
        /// </summary>
        private TabPage tabPageDobCene;
        private Label lblMAT_W_PRICE;
        private Label lblCenaDelaDesc;


        // ------------ < NADMERE > -----------
        private TabPage tabPageNadmere;

        /// <summary>
        /// Controls inside a GroupBox follow its Enabled state. Disabling the group box makes every
        /// child report Enabled false while the child's own stored value is kept for when the group
        /// is enabled again.
        /// </summary>
        private GroupBox gBoxNadMateriala;
        private GroupBox gBoxNadmere;
        private Label lblNadmeraZaRobnoFurnirkoZRezkarjem;
        private Label lbl5MM;
        private Label label3;
        private Label lbl20MM;
        private Label lblMAT_BM_T;
        private Label lblMAT_BM_W;
        private Label lblMAT_BM_L;
        private Label lblNalimki;
        private Label lblOsMatPovrsine;
        // ------------ < /NADMERE >-------------



        // ------------ < PICTURE > -----------
        private GroupBox gBoxPicture;
        /// <summary>
        /// Replacing PictureBox.Image does not dispose the previous image, so the caller has to
        /// release an image it no longer uses.
        /// </summary>
        private PictureBox Picture;
        private Button btnDeletePicture;
        private Button btnOpenPicture;
        // ------------ < /PICTURE >-------------


        // ------------ < OSN PODATKI > -----------
        private TabPage tabPageOsnPodatki;
        /// <summary>
        /// A Button raises Click for a mouse click, for Enter or Space while it has focus, and for
        /// PerformClick, but not while it is disabled.
        /// </summary>
        private Button btnMatKey;
        private Label lblMAT_DATE;
        private Label lblMAT_O_UN;
        private Label lblMAT_W_UN;
        private Label lblMAT_ART5;
        private Label lblMAT_ART4;
        private Label lblMAT_ART3;
        private Label lblMAT_ART2;
        private Label lblMAT_ART1;
        private Label lblMAT_MEMO;
        private Label lblMAT_WEIGHT;
        private Label lblMAT_COL;
        private Label lblMAT_THICK;
        private Label lblMAT_DESCS;
        private Label lblMAT_KEY2;
        private Label lblMAT_DESC2;
        private Label lblMAT_DESC;
        private Label lblMAT_KEY;
        private TextBox textMAT_MEMO;
        private TextBox txtMAT_DATE;
        private TextBox textMAT_DESCS;
        private TextBox textMAT_DESC2;
        /// <summary>
        /// Public, so other forms can read or set the description text directly. Setting Text from
        /// code raises TextChanged just as typing does.
        /// </summary>
        public TextBox textMAT_DESC;
        private TextBox textMAT_KEY2;
        private TextBoxButton textMAT_KEY;
        private TextBox textMAT_THICK;
        private TextBox textMAT_WEIGHT;
        /// <summary>
        /// With the default DropDown style, a ComboBox accepts typed text that matches none of its
        /// items, so Text can differ from SelectedItem. Only the DropDownList style limits input to
        /// listed items.
        /// </summary>
        private ComboBox cmbMAT_O_UN;
        private ComboBox cmbMAT_W_UN;
        private ComboBox cmbMAT_ART5;
        private ComboBox cmbMAT_ART4;
        private ComboBox cmbMAT_ART3;
        private ComboBox cmbMAT_ART2;
        private ComboBox cmbMAT_ART1;
        /// <summary>
        /// With ThreeState false, a CheckBox has just checked and unchecked states, so Checked is a
        /// plain bool with no third value.
        /// </summary>
        private CheckBox chbMAT_ROT;
        // ------------ < /OsN PODATKI >-------------



        // ------------ < IZBIRA > --------------
        private TabPage tabPageIzbor;
        /// <summary>
        /// Public, so other forms can reach this control and its members directly.
        /// </summary>
        public UcLookup ucLookup1;
        // ------------ < /IZBIRA >--------------



        // ------------ < TABCONTROL > --------------
        private TabControl tabControlMaterials;
        private TextBoxButton textMS_SUPP_KEY;
        private TextBox textMS_DATE;
        private TextBox textMS_MAT_DESC;
        /// <summary>
        /// DecimalTextBox fields hold the supplier price figures, while the extra discounts further
        /// down use plain TextBox fields. The two kinds do not share input handling.
        /// </summary>
        private DecimalTextBox textMS_DISCOUNT;
        private DecimalTextBox textMS_PRICE;
        private DecimalTextBox textMS_PRICE_DISC;
        private TextBox textMS_SUPP_NR;
        private Label lblMS_PRICE_DISC_WU;
        private Label lblMS_DATE;
        private Label lblMS_PRICE;
        private Label lbl13Proc;
        /// <summary>
        /// Declared as a Label despite its txt prefix, so it shows a value but never takes user
        /// input.
        /// </summary>
        private Label txtMS_PRICE_DISC_WU;
        private Label lblMS_PRICE_Desc;
        private Label lblMS_DISCOUNT;
        private Label lblMS_PRICE_DISC_Desc;
        private Label lblMS_MAT_DESC;
        private Label lblMS_SUPP_NR;
        private Label lblMS_SUPP_KEY;
        /// <summary>
        /// The extra discount fields are plain TextBoxes, so Text is an empty string rather than
        /// null when blank and may hold any characters. decimal.Parse throws FormatException on
        /// such text, while decimal.TryParse returns false instead.
        /// </summary>
        private TextBox textMS_DISCOUNT4;
        private Label lbl38Proc;
        private Label lblMS_DISCOUNT4;
        private TextBox textMS_DISCOUNT3;
        private Label lbl36Proc;
        private Label lblMS_DISCOUNT3;
        private TextBox textMS_DISCOUNT2;
        private Label lbl4Proc;
        private Label lblMS_DISCOUNT2;
        // ------------ < /TABCONTROL > -------------


        // ------------ < IZVRTINE > --------------
        private TabPage tabPageIzvrtine;
        private TabPage tabPageActivities;
        private Label lblVrstaIzvrtine;
        /// <summary>
        /// SelectedIndexChanged fires for a user pick and also when code sets SelectedIndex or
        /// SelectedItem, including a change to -1.
        /// </summary>
        private ComboBox cmbMatDrill;
        // ------------ < /IZVRTINE > -------------


        private Panel panelDowel;
        private Panel panelHandleProfile;
        // ------------ < IZVRTINE connectors /> -------------
        private DecimalTextBox txtDowelDepHor;
        private DecimalTextBox txtDowelDepVer;
        private DecimalTextBox txtDowelDia;
        private Label lblDowelDepHor;
        private Label lblDowelDepVer;
        private Label lblDowelDia;
        private Panel panelVezniki;
        private VellavikGridView dgvConnector2;
        private VellavikGridView dgvConnector1;
        // ------------ < /IZVRTINE connectors /> -------------
        private Panel panelHandle;
        private Label lblHandleDep;
        private Label lblHandleDia;
        private Label lblHandleRaster;
        private Label lblHandleHolesQty;
        private DecimalTextBox txtHandleDep;
        private DecimalTextBox txtHandleDia;
        private TextBox txtHandleRaster;
        /// <summary>
        /// NumericUpDown.Value is a decimal kept between Minimum and Maximum. Setting it in code to
        /// a value outside that range throws ArgumentOutOfRangeException, while typed input is
        /// clamped.
        /// </summary>
        private NumericUpDown txtHandleHolesQty;
        private Label lblHandleRotate;
        private Label lblHandleMacro;
        private TextBoxButton txtHandleMacro;
        private CheckBox chbHandleRotate;
        private Panel panelLeg;
        private Label lblLegMacro;
        private TextBoxButton txtLegMacro;
        private Label lblLegHoles;
        private VellavikGridView dgvLegHoles;
        private Label lblMaterialToolStrip;
        private Label lblNameToolStrip;
        private Label lblCodeToolStrip;

        /// <summary>
        /// OpenFileDialog.FileName is meaningful only after ShowDialog returns DialogResult.OK.
        /// </summary>
        private OpenFileDialog openFileDialog2;
        private Label lblLegHeight;
        private GroupBox gboxLegMacroRotate;
        /// <summary>
        /// When these four radio buttons share one parent, such as a group box, and AutoCheck is
        /// true, checking one unchecks the others. All four can still be unchecked at the same
        /// time.
        /// </summary>
        private RadioButton rbLegRotate180;
        private RadioButton rbLegRotate90;
        private RadioButton rbLegNoRotate;
        private RadioButton rbLegFrontRotate180;
        private Panel panelMountingPlate;
        private VellavikGridView dgvMountingPlate;
        private Panel panelSilencer;
        private Label lblSilencerDia;
        private DecimalTextBox txtSilencerDep;
        private Label lblSilencerDep;
        private NumericTextBox txtSilencerQty;
        private Label lblSilencerQty;
        private DecimalTextBox txtSilencerRaster;
        private Label lblSilencerRaster;
        private TextBoxButton txtSilencerMacro;
        private Label lblSilencerMacro;
        private ComboBox cmbSilencerType;
        private Label lblSilencerType;
        private DecimalTextBox txtSilencerOffD;
        private Label lblSilencerOffD;
        private DecimalTextBox txtSilencerDia;
        private TextBoxButton txtMakroVezniki;
        private Label lalebMacVezniki;
        private TextBoxButton txtMountingPlateMacro;
        private Label lblMountingPlateMacro;
        private Panel panelInteriorHoles;
        private VellavikGridView dgvInteriorHoles;
        private Label lblMaterialInteriorHolesQtyPerPcs;
        private NumericTextBox txtMaterialInteriorHolesQtyPerPcs;
        private Panel panelFrontFixing;
        private DecimalTextBox txtFrontFixingDep;
        private DecimalTextBox txtFrontFixingDia;
        private Label lblFrontFixingDep;
        private Label lblFrontFixingDia;
        private Panel panelLift;
        private VellavikGridView dgvLiftHoles;
        private CheckBox chbLiftFromDoorEdge;
        private Panel panelLock;
        private CheckBox chbLockFromDoorEdge;
        private VellavikGridView dgvLockHoles;
        private Label lblLockPripiraElemKey;
        private Label lblLockBarElemKey;
        private TextBoxButton txtLockPripiraElemKey;
        private TextBoxButton txtLockBarElemKey;
        /// <summary>
        /// A CheckBox raises CheckedChanged whenever Checked changes, whether from a click or from
        /// code.
        /// </summary>
        private CheckBox checkBox1;
        private Label label64;
        private Panel panelVodila;
        private DecimalTextBox txtMaterialDrawerHeight;
        private DecimalTextBox txtMaterialDrawerMinMinOffsetBot;
        private DecimalTextBox txtMaterialDrawerMinOffsetTop;
        private Label lblMaterialDrawerHeight;
        private Label lblMaterialDrawerOffsetBot;
        private Label lblMaterialDrawerMinOffsetTop;
        private CheckBox chbMaterialDrawerInsideDrawer;
        private TextBoxButton txtMaterialDrawerMtsxElement;
        /// <summary>
        /// This is the only public VellavikGridView field here, so code outside the form can reach
        /// its rows and columns.
        /// </summary>
        public VellavikGridView dgvDrawerVariables;
        private Label lblDrawerVariables;
        private VellavikGridView dgvDrawerFrontHoles;
        private Label lblDrawerFrontHoles;
        private VellavikGridView dgvDrawerAvailableLen;
        private Label lblDrawerAvailableLen;
        private Panel panelSliding;
        private VellavikGridView dgvSlidingHoles;
        private TextBoxButton txtSlidingMtsx;
        private Label lblSlidingMtsx;
        private VellavikGridView dgvSlidingDoorVar;
        private Label lblSlidingHoles;
        private Label lblVezniki2;
        private Label lblVezniki1;
        private Panel panelKotneSpone;
        private Label lblKotneSpone;
        private VellavikGridView dgvHingeHoles;
        private Label lblKotneSponePrekr;
        private VellavikGridView dgvHingeKpnData;
        private Label lblMaterialDrawerMtsxElement;
        private Label lbl70MM;
        private TextBox textMsID;
        private TextBox txtHandlePrevis;
        private Label lblHandlePrevis;
        private TextBoxButton txtDowelMacro;
        private Label lblDowelMacro;
        private TextBox textMAT_DECORE;
        private TextBoxButton textMAT_MR_MAT;
        private TextBoxButton textMAT_MC_MAT;
        /// <summary>
        /// Five separate check boxes rather than radio buttons, so any number of them can be
        /// checked together, including none.
        /// </summary>
        private CheckBox chbMAT_LEVEL3;
        private CheckBox chbMAT_LEVEL2;
        private CheckBox chbMAT_LEVEL1;
        private CheckBox chbMAT_LEVEL_ABAND;
        private CheckBox chbMAT_LEVEL_TMP;
        private TabPage tabPageDodPodatki;
        /// <summary>
        /// Ten free-form text fields numbered 01 to 10, each a plain TextBox with no input checking
        /// of its own.
        /// </summary>
        private TextBox textMAT_CUSTOM10;
        private TextBox textMAT_CUSTOM09;
        private TextBox textMAT_CUSTOM08;
        private TextBox textMAT_CUSTOM07;
        private TextBox textMAT_CUSTOM06;
        private TextBox textMAT_CUSTOM05;
        private TextBox textMAT_CUSTOM04;
        private TextBox textMAT_CUSTOM03;
        private TextBox textMAT_CUSTOM02;
        private TextBox textMAT_CUSTOM01;
        private Label lblmAT_W_UNDesc;
        private Label lblmAT_O_UNDesc;
        private Label lblTezaDelEn;
        private CheckBox chbMAT_NO_ORDER;
        private Label lblSirRobMat;
        private Label lblMS_PRICE_DISC_WUDesc;
        private TextBoxButton mAT_KEYTextBox;
        private Panel panel1;
        private Panel panelCON;
        private VellavikGridView dgvCon;
        private Panel panel2;
        private Label lblSifraToolStrip;
        private Label lblMAT_ROT;
        /// <summary>
        /// A ToolStripButton has no DialogResult property, unlike a Button, so a result reaches a
        /// ShowDialog caller only through code that sets the form's DialogResult.
        /// </summary>
        private ToolStripButton btnCancel;
        /// <summary>
        /// BackgroundWorker.DoWork runs on a thread-pool thread, so any work started through this
        /// worker must not touch the form's controls or binding sources directly; results belong in
        /// RunWorkerCompleted or ProgressChanged, which are raised back on the UI thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Setting Form.DialogResult to any value other than None closes a form shown with
        /// ShowDialog, and ShowDialog returns that value.
        /// </summary>
        private ToolStripButton btnOK;
        /// <summary>
        /// These dimension and price fields are plain TextBoxes holding text. An empty box gives an
        /// empty string, so whatever reads them does any numeric conversion.
        /// </summary>
        private TextBox textMAT_W_PRICE;
        private TextBox textMAT_ED_M;
        private TextBox textMAT_ED_T;
        private TextBox textMAT_BM_T;
        private TextBox textMAT_ED_W;
        private TextBox textMAT_ED_L;
        private TextBox textMAT_BM_W;
        private TextBox textMAT_BM_L;
        private DecimalTextBox txtLegHeight;
        private Label lblMS_PRICE_DISC;
        private TextBox textMAT_REST;
        private Label label1;
        private GroupBox gBoxFormatDobave;
        private TextBox textMAT_F_THK;
        private TextBox textMAT_F_WID;
        private TextBox textMAT_F_LEN;
        private Label lbl34MM;
        private Label lblMAT_F_THK;
        private Label lbl33MM;
        private Label lblMAT_F_WID;
        private Label lbl32MM;
        private Label lblMAT_F_LEN;
        private TextBox textMAT_FACT;
        private Label lblFaktorPretvorbe;
        private Label lblMAT_FACT;
        private Label lblFaktorPretvorbe1;
        private Label lblMAT_FACT1;
        private TextBox textMS_FACT;
        private Label lblMS_O_UN;
        private Label lblMAT_O_UN1;
        /// <summary>
        /// Supplier rows for the current material are bound through this source. Its position
        /// decides which supplier record the price and discount text boxes show.
        /// </summary>
        private BindingSource mATSUPPBindingSource;
        public DataSet1TableAdapters.MATSUPPTableAdapter mATSUPPTableAdapter;
        /// <summary>
        /// A plain ToolStrip, unlike a BindingNavigator, has no binding source, so nothing enables
        /// or disables its buttons from a list position.
        /// </summary>
        private ToolStrip mATSUPPtoolStrip;
        private ToolStripButton btnNewMATSUPP;
        private ComboBox cmbMS_O_UN;
        private VellavikGridView dgvMATSUPP;
        /// <summary>
        /// A DataGridViewTextBoxColumn takes each bound row's value from the field named by
        /// DataPropertyName. With that name empty, the column is unbound and its cells keep
        /// whatever is written into them.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn MS_SUPP_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MS_SUPP_NR;
        private System.Windows.Forms.DataGridViewTextBoxColumn SUPP_NAME1;
        private TextBoxButton textMAT_MAC;
        private Label lblMAT_MAC;
        /// <summary>
        /// Bound grid edits go into the DataSet first and reach the database only when this
        /// adapter's Update runs.
        /// </summary>
        private BindingSource mATKTMKM3BindingSource;
        public DataSet1TableAdapters.MATKTMKM3TableAdapter mATKTMKM3TableAdapter;

        private VellavikGridView dgvMATKTMKM3;
        /// <summary>
        /// Each BindingNavigator acts on the list in its own BindingSource property, so moving or
        /// deleting here leaves the main materials navigator where it was.
        /// </summary>
        private BindingNavigator mATKTMKM3Navigator;
        private ToolStripButton btnDeleteMATKTMKM3;
        /// <summary>
        /// A save button on a BindingNavigator is just an added item. The navigator wires no action
        /// to it, unlike its move, add and delete items.
        /// </summary>
        private ToolStripButton btnSaveMATKTMKM3;
        /// <summary>
        /// Like the other child binding sources, edits here stay in DataSet1 until an Update call
        /// writes them.
        /// </summary>
        private BindingSource mATCONTIBindingSource;
        public DataSet1TableAdapters.MATCONTITableAdapter mATCONTITableAdapter;
        private VellavikGridView dgvMATCONTI;
        private VellavikDataGridViewTextBoxKeyColumn MC_MAT_KC;
        private System.Windows.Forms.DataGridViewTextBoxColumn MC_QTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAT_DESC;
        private System.Windows.Forms.DataGridViewTextBoxColumn MC_MAT_W_UN;
        private System.Windows.Forms.DataGridViewTextBoxColumn MK3_TO;
        private System.Windows.Forms.DataGridViewTextBoxColumn MK3_MATERIAL;
        /// <summary>
        /// As a navigator's AddNewItem, a click calls AddNew on the binding source. The new row
        /// stays pending until EndEdit or a move off it commits it, and CancelEdit drops it.
        /// </summary>
        private ToolStripButton btnNew;
        /// <summary>
        /// BindingNavigator shows the position here as one-based, while BindingSource.Position is
        /// zero-based; typing a number outside the list does not move the position.
        /// </summary>
        private ToolStripTextBox PositionItem;
        private Label lblPrevzem;
        /// <summary>
        /// Same threading rule as the first worker: only the completion and progress events may
        /// update controls.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        /// <summary>
        /// Activity rows are saved only by the adapter's Update. Deleting through the navigator
        /// marks rows as deleted without writing them.
        /// </summary>
        private BindingSource mATACTBindingSource;
        /// <summary>
        /// Private like the ART adapter, while the supplier, component and contact-list adapters
        /// above are public.
        /// </summary>
        private DataSet1TableAdapters.MATACTTableAdapter mATACTTableAdapter;
        private VellavikGridView dgvMATACT;
        private BindingNavigator bindingNavigatorMatAct;
        private ToolStripButton btnDeleteMatAct;
        private ToolStripButton btnSaveMatAct;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAC_MAT_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAC_ACT_KEY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MAC_DIFF_FAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACT_DESC;
        /// <summary>
        /// Plain Buttons, unlike the navigators' ToolStripButtons, so no binding source position
        /// enables or disables them.
        /// </summary>
        private System.Windows.Forms.Button btnConDelete;
        private System.Windows.Forms.Button btnConCopy;
        private System.Windows.Forms.Button btnConInsertAbove;
        private System.Windows.Forms.Button btnConInsertBelow;
        /// <summary>
        /// A single ToolTip component can serve many controls through SetToolTip. Separate
        /// instances are needed only when the delay or display settings differ.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipConCopy;
        /// <summary>
        /// ToolTip text is set per control with SetToolTip, and passing null or an empty string
        /// removes the tip from that control.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipConDelete;
        private PictureBox pictureBox1;
        /// <summary>
        /// BackColor is an ambient property, so setting a panel's BackColor to Color.Empty makes it
        /// show its parent's background color again.
        /// </summary>
        private Panel panelMAT_COL;
        private Panel panelMAT_COL2;
        /// <summary>
        /// ColorDialog.Color holds the chosen color only after ShowDialog returns DialogResult.OK.
        /// When the dialog is cancelled it keeps its previous value.
        /// </summary>
        private ColorDialog colorDialog1;
        /// <summary>
        /// PictureBox.Image may be null, which leaves the box blank. SizeMode decides whether an
        /// image is clipped, stretched, centred or zoomed to fit.
        /// </summary>
        private PictureBox picConnector;
        private PictureBox picDowel;
        private PictureBox picLeg;
        private PictureBox picHandle;
        private PictureBox picSilencer;
        private PictureBox picMountingPlate;
        private Button btnCopyRows;
        private Label lblCon;
        private Panel panelSides;
        /// <summary>
        /// RectangleShape objects draw only while they sit in a ShapeContainer's Shapes collection.
        /// A shape removed from that collection stays in memory but no longer paints or gets mouse
        /// events.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        /// <summary>
        /// The eighteen shapes below are combinations of two orientation prefixes and three
        /// position prefixes, each with three endings, which gives 2 × 3 × 3 = 18 fields. Adding a
        /// combination means adding a field and placing it in the container.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorDeSp;
        /// <summary>
        /// A RectangleShape paints its BackColor only when BackStyle is Opaque. With the default
        /// Transparent style only the border shows.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorSrSp;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorLeSp;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorDeSr;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorLeSr;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorSrSr;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerDeSp;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerSrSp;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerLeSp;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerDeSr;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerSrSr;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerLeSr;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorLeZg;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorSrZg;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shHorDeZg;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerDeZg;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerSrZg;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape shVerLeZg;
        private TextBox txtLiftQuader;
        /// <summary>
        /// Cells of a text box column hold their values as objects. Without a ValueType or a typed
        /// bound field, edited cells hold strings that need converting before arithmetic.
        /// </summary>
        private DataGridViewTextBoxColumn LegOffW;
        private DataGridViewTextBoxColumn LegOffD;
        private DataGridViewTextBoxColumn LegDep;
        private DataGridViewTextBoxColumn LegDia;
        private DataGridViewTextBoxColumn MountingOffW;
        private DataGridViewTextBoxColumn MountingOffH;
        private DataGridViewTextBoxColumn MountingDep;
        private DataGridViewTextBoxColumn MountingDia;
        private DataGridViewTextBoxColumn ConnectorOffL;
        private DataGridViewTextBoxColumn ConnectorOffW;
        private DataGridViewTextBoxColumn ConnectorDep;
        private DataGridViewTextBoxColumn ConnectorDia;
        /// <summary>
        /// A combo box column cell must hold a value found in the column's items or data source.
        /// Any other value raises the grid's DataError event when the cell is formatted.
        /// </summary>
        private DataGridViewComboBoxColumn ConnectorType;
        private DataGridViewTextBoxColumn Connector2OffL;
        private DataGridViewTextBoxColumn Connector2OffW;
        private DataGridViewTextBoxColumn Connector2Dep;
        private DataGridViewTextBoxColumn Connector2Dia;
        /// <summary>
        /// Same rule as the first connector type column: a stored value missing from the items
        /// triggers DataError.
        /// </summary>
        private DataGridViewComboBoxColumn Connector2Type;
        private DataGridViewTextBoxColumn HingeOffW;
        private DataGridViewTextBoxColumn HingeOffH;
        private DataGridViewTextBoxColumn HingeDep;
        private DataGridViewTextBoxColumn HingeDia;
        /// <summary>
        /// Column order on screen follows each column's DisplayIndex, not the order in which these
        /// fields are declared.
        /// </summary>
        private DataGridViewTextBoxColumn KpnDataId;
        private DataGridViewTextBoxColumn KpnDataMacro;
        /// <summary>
        /// Values bound here must appear among the column's items, or the grid raises DataError.
        /// </summary>
        private DataGridViewComboBoxColumn KpnDataDepType;
        private DataGridViewTextBoxColumn KpnDataOffsetSide;
        private DataGridViewTextBoxColumn KpnDataMatHinge;
        private DataGridViewTextBoxColumn KpnDataMaxOverlap;
        private DataGridViewTextBoxColumn KpnDataMinOverlap;
        private DataGridViewTextBoxColumn KpnDataMinAngle;
        private DataGridViewTextBoxColumn KpnDataMaxAngle;
        private DataGridViewTextBoxColumn KpnDataMatPlate;
        private DataGridViewTextBoxColumn KpnDataOffsetDoor;
        /// <summary>
        /// When AllowUserToAddRows is true, a grid's last row is a placeholder with IsNewRow true
        /// and no data, and loops over Rows reach it as well.
        /// </summary>
        private DataGridViewTextBoxColumn AvailableLenLength;
        private DataGridViewTextBoxColumn AvailableLenHoles1;
        private DataGridViewTextBoxColumn AvailableLenOffH1;
        private DataGridViewTextBoxColumn AvailableLenHoles2;
        private DataGridViewTextBoxColumn AvailableLenOffH2;
        private DataGridViewTextBoxColumn AvailableLenMaterialDrive;
        private DataGridViewTextBoxColumn AvailableLenMaterialTipon;
        private DataGridViewTextBoxColumn AvailableLenMaterialSide;
        private DataGridViewTextBoxColumn AvailableLenMacro;
        /// <summary>
        /// Each column field carries its grid's name as a prefix, so two grids can have columns
        /// with the same suffix without a name clash.
        /// </summary>
        private DataGridViewTextBoxColumn dgvTabSpremenljivk_MH_HOLE_ID;
        private DataGridViewTextBoxColumn dgvTabSpremenljivk_MH_STR1;
        private DataGridViewTextBoxColumn dgvTabSpremenljivk_UP_DESC;
        private DataGridViewTextBoxColumn dgvTabSpremenljivk_MH_DOUBLE1;
        private DataGridViewTextBoxColumn LockOffW;
        private DataGridViewTextBoxColumn LockOffH;
        private DataGridViewTextBoxColumn LockDep;
        private DataGridViewTextBoxColumn LockDia;
        /// <summary>
        /// Lock hole types read from data must be among this column's items to display without a
        /// DataError.
        /// </summary>
        private DataGridViewComboBoxColumn LockType;
        private DataGridViewTextBoxColumn LockMacro;
        private DataGridViewTextBoxColumn LockMaterial;
        private DataGridViewTextBoxColumn LockCondition;
        private DataGridViewTextBoxColumn InteriorMacro;
        /// <summary>
        /// Interior hole type, origin and side are combo box columns, so each stored value must be
        /// one of their items.
        /// </summary>
        private DataGridViewComboBoxColumn InteriorHoleType;
        private DataGridViewTextBoxColumn InteriorDia;
        private DataGridViewTextBoxColumn InteriorDep;
        private DataGridViewTextBoxColumn InteriorOffH;
        private DataGridViewTextBoxColumn InteriorOffW;
        private DataGridViewComboBoxColumn InteriorOrigin;
        private DataGridViewTextBoxColumn InteriorMaterial;
        private DataGridViewComboBoxColumn InteriorSide;
        /// <summary>
        /// Same four suffixes as the dgvTabSpremenljivk columns, but separate objects, because a
        /// DataGridViewColumn can belong to only one grid at a time.
        /// </summary>
        private DataGridViewTextBoxColumn dgvSlidingDoorVar_MH_HOLE_ID;
        private DataGridViewTextBoxColumn dgvSlidingDoorVar_MH_STR1;
        private DataGridViewTextBoxColumn dgvSlidingDoorVar_UP_DESC;
        private DataGridViewTextBoxColumn dgvSlidingDoorVar_MH_DOUBLE1;
        private DataGridViewTextBoxColumn SlidingOffW;
        private DataGridViewTextBoxColumn SlidingOffH;
        private DataGridViewTextBoxColumn SlidingDep;
        private DataGridViewTextBoxColumn SlidingDia;
        /// <summary>
        /// Sliding door type and origin values must match this column's items, or the grid raises
        /// DataError.
        /// </summary>
        private DataGridViewComboBoxColumn SlidingType;
        private DataGridViewComboBoxColumn SlidingOrigin;
        private DataGridViewTextBoxColumn SlidingMacro;
        private DataGridViewTextBoxColumn FrontHoleOffW;
        private DataGridViewTextBoxColumn FrontHoleOffH;
        private DataGridViewTextBoxColumn FrontHoleDep1;
        private DataGridViewTextBoxColumn FrontHoleDep2;
        private DataGridViewTextBoxColumn FrontHoleDia;
        private DataGridViewTextBoxColumn FrontHoleCondition;
        private DataGridViewTextBoxColumn FrontHoleMaterial;
        private DataGridViewTextBoxColumn FrontHoleMaterial2;
        private DataGridViewTextBoxColumn FrontHoleMacro;
        private DataGridViewTextBoxColumn LiftOffW;
        private DataGridViewTextBoxColumn LiftOffH;
        private DataGridViewTextBoxColumn LiftDep;
        private DataGridViewTextBoxColumn LiftDia;
        private DataGridViewTextBoxColumn LiftCondition;
        /// <summary>
        /// Lift types follow the same rule: an unmatched value raises DataError.
        /// </summary>
        private DataGridViewComboBoxColumn LiftType;
        private DataGridViewTextBoxColumn LiftMacro;
        private DataGridViewTextBoxColumn LiftMatKey;
        private DataGridViewTextBoxColumn MaterialConnectorId;
        private DataGridViewTextBoxColumn MaterialConnectorToLen;
        private DataGridViewTextBoxColumn MaterialConnectorDowel;
        private DataGridViewTextBoxColumn MaterialConnectorDowelDistribution;
        private DataGridViewTextBoxColumn MaterialConnectorConnector;
        private DataGridViewTextBoxColumn MaterialConnectorConnectorDistribution;
        private DataGridViewTextBoxColumn MaterialConnectorConnector2;
        private DataGridViewTextBoxColumn MaterialConnectorConnector2Distribution;
        private DataGridViewTextBoxColumn SlidingMatKey;
        private DataGridViewTextBoxColumn SlidingElKey;
        private DataGridViewTextBoxColumn SlidingSldOffY;
        private DataGridViewTextBoxColumn SlidingSldOffZ;

        private Label lblMS_ADDCHGP;
        private Label label2;
        private TextBox textMS_ADDCHGP;

        private Label lblMS_SUPP_COST;
        private TextBox textMS_SUPP_COST;

        private Button btnTurnOffTempActive;

        /// <summary>
        /// A ToolTip shows only for controls given text through SetToolTip, and only while its
        /// Active property is true.
        /// </summary>
        private ToolTip toolTipTurnOffTempActive;
        private GroupBox gBoxDeliveryFormatMatSupp;
        private TextBox textMS_F_THK;
        private TextBox textMS_F_WID;
        private TextBox textMS_F_LEN;
        private Label label4;
        private Label lblMS_F_THK;
        private Label label6;
        private Label lblMS_F_WID;
        private Label label8;
        private Label lblMS_F_LEN;
        private DecimalTextBox txtSilencerRasterD;
        private Label lblSilencerRasterD;
        private DecimalTextBox txtMaterialDrawerOfLon;
        private Label lblMaterialDrawerOfLon;
        private TextBox txtMaterialDrawerOffsetVector;
        private TextBoxButton txtMaterialDrawerInnFrontHolder;
        private TextBoxButton txtMaterialDrawerBackHolder;
        private Label lblMaterialDrawerOffsetVector;
        private Label lblMaterialDrawerInnFrontHolder;
        private Label lblMaterialDrawerBackHolder;
        private CheckBox chbMaterialDrawerInsideDrawerAlso;
        private Label lblMaterialDrawerLockingDevice;
        private TextBoxButton txtMaterialDrawerLockingDevice;
        private CheckBox chbLiftQtyEqSelPositions;
        private Label lblMaterialDrawerMotion;
        private TextBoxButton txtMaterialDrawerMotion;
        private Label lblMS_PRICE_WUDesc;
        private Label lblMS_PRICE_WU;
        /// <summary>
        /// Declared as a Label despite its txt prefix, so this price is shown read-only.
        /// </summary>
        private Label txtMS_PRICE_WU;
        private CheckBox chbDowelGlue;
        private Label lblDowelGlue;
        private Button btnPasteMATCONTI;
        private Button btnCopyMATCONTI;
        private Button btnPasteLift;
        private Button btnCopyLift;
        private Button btnPasteKotneSpone;
        private Button btnCopyKotneSpone;
        private Button btnPasteMountingPlate;
        private Button btnCopyMountingPlate;
        private Label lblMAT_MACKotneSpone;
        private TextBoxButton txtMAT_MACKotneSpone;
        private PictureBox pictureBox1KotneSpone;

        private Button btnPasteMATACT;
        private Button btnCopyMATACT;
        private Label lblMS_PRICE_CALC_WU_DESC;
        private Label lblMS_PRICE_CALC_WU;
        /// <summary>
        /// This one is a Label while textMS_PRICE_CALC is a DecimalTextBox, so only the latter
        /// takes input.
        /// </summary>
        private Label textMS_PRICE_CALC_WU;
        private Label lblMS_PRICE_CALC_DESC;
        private Label lblMS_PRICE_CALC;
        private DecimalTextBox textMS_PRICE_CALC;
        private ComboBox cmbMAT_ROUTER_GROUP;
        /// <summary>
        /// With a DataSource and ValueMember set, SelectedValue returns that member of the selected
        /// item and is null when nothing is selected. Refilling the source can reset the selection.
        /// </summary>
        private ComboBox cmbMS_CONT_ID;
        private Label lblMS_SUPP_CONT;
        /// <summary>
        /// The contacts shown in the supplier contact combo box come through this source, so that
        /// list changes with whatever its adapter last filled.
        /// </summary>
        private BindingSource sUPPCONTACTSBindingSource;
        /// <summary>
        /// A typed table adapter's Fill empties the target table first when ClearBeforeFill is
        /// true. Otherwise it merges rows into what the table already holds.
        /// </summary>
        private DataSet1TableAdapters.SUPPCONTACTSTableAdapter sUPPCONTACTSTableAdapter;
        private Button btnLargo;

        /// <summary>
        /// Most handle profile input controls are public, while their labels stay private, so other
        /// classes can read or set these values directly.
        /// </summary>
        public TextBoxButton txtHandleProfileMacroCut;
        private Label lblHandleProfileMacroCut;
        private PictureBox picHandleProfileMacro;
        public TextBoxButton txtHandleProfileMacro;
        private Label lblHandleProfileMacro;
        public ComboBox cmbHandleProfileType;
        private Label lblHandleProfileType;
        /// <summary>
        /// Cutting sizes are kept in plain TextBoxes, so each value arrives as text and may be
        /// empty.
        /// </summary>
        public TextBox txtHandleProfileCuttingWidth2;
        public TextBox txtHandleProfileCuttingHeight2;
        public TextBox txtHandleProfileCuttingWidth;
        public TextBox txtHandleProfileCuttingHeight;
        public ComboBox cmbHandleProfileUseType;
        private Label lblHandleProfileCuttingWidth2;
        private Label lblHandleProfileCuttingWidth;
        private Label lblHandleProfileCuttingHeight2;
        private Label lblHandleProfileCuttingHeight;
        private Label lblHandleProfileUseType;
        private Label lblHandleProfileSirinaIzreza2MM;
        private Label lblHandleProfileVisinaIzreza2MM;
        private Label lblHandleProfileSirinaIzrezaMM;
        private Label lblHandleProfileVisinaIzrezaMM;
        private Label lblHandleProfilePremikZMM;
        public TextBox txtHandleProfileOffsetProfilZ;
        private Label lblHandleProfileOffsetProfilZ;
        public TextBox txtHandleProfileOffsetZ;
        private Label lblHandleProfileOffsetZ;
        private PictureBox picHandleProfileMacroCut;
        private Panel panelDrawerSlide;
        private TextBox txtDrawerSlideOffsetZ2;
        private TextBox txtDrawerSlideOffsetZ;
        private Label lblDrawerSlideOffsetZ2mm;
        private Label lblDrawerSlideOffsetZmm;
        private TextBox txtDrawerSlideHoles2;
        private TextBox txtDrawerSlideHoles;
        private Label lblDrawerSlideOffsetZ2;
        private PictureBox picDrawerSlide;
        private TextBoxButton txtDrawerSlideMacro;
        private Label lblDrawerSlideMacro;
        private Label lblDrawerSlideHoles2;
        private Label lblDrawerSlideOffsetZ;
        private Label lblDrawerSlideHoles;


        /// <summary>
        /// CheckedChanged fires both on a user click and when code sets Checked, so a handler also
        /// runs while values are being loaded.
        /// </summary>
        private CheckBox chbLegAddOn;
        private Label lblLegAddOn;
        private Label lblTableLegAddOn;
        private VellavikGridView dgvLegAddOn;
        private DataGridViewTextBoxColumn LegAddOnId;
        private DataGridViewTextBoxColumn LegAddOnMatKey;
        private DataGridViewTextBoxColumn LegAddOnOffsetX;
        private DataGridViewTextBoxColumn LegAddOnOffsetY;
        private DataGridViewTextBoxColumn LegAddOnMatKeyDesc;
        private Label lblHandleProfileDescription;
        private TextBox txtHandleProfileOffsetConnH;
        private TextBoxButton txtHandleProfileMatConnector;
        private Label lblHandleProfileOdmik;
        private Label lblHandleProfileConnector;
        private Panel panelCutting;
        private PictureBox picCutting;
        private Label lblCuttingMacro;
        private Label lblCuttingRadius;
        private Label lblCuttingDepth;
        private Label lblCuttingWidth;
        private TextBox txtCuttingRadius;
        private TextBox txtCuttingDepth;
        private TextBox txtCuttingWidth;
        private TextBoxButton txtCuttingMacro;
        private Label lblHandleProfilePremikYMM;
        private Label lblHandleProfileOffsetZMM;
        public TextBox txtHandleProfileOffsetProfilY;
        private Label lblHandleProfileOffsetProfilY;
        private Label lblMAT_MANUF_KEY;
        private TextBox textMAT_MANUF_KEY;
        private ComboBox cmbLockLockType;
        private TextBoxButton txtlLockOppositeLock;
        private Label lblLockOppositeLock;
        private Label lblLockLockType;

        private TextBoxButton txtMaterialDrawerInnFrontSide;
        private TextBoxButton txtMaterialDrawerTraverseRailing;
        private Label lblMaterialDrawerInnFrontSide;
        private Label lblMaterialDrawerTraverseRailing;
        private TextBox txtDodatno;
        private Label lblDodatno;
        private Label lblDodatnoMm;

        private Label lblCuttingRadiusMm;
        private Label lblCuttingDepthMm;
        private Label lblCuttingWidthMm;
        private CheckBox chbHandleMacBehindDoor;
        private Label lblHandleMacBehindDoor;
        /// <summary>
        /// TextBox.MaxLength defaults to 32767 characters and limits typed input only; text
        /// assigned from code may be longer.
        /// </summary>
        private TextBox tbRouterData;
        /// <summary>
        /// This combo box and its label are both public, and that label is the only public Label
        /// field here, so other classes can change its text or visibility.
        /// </summary>
        public ComboBox cBoxHandleProfileAllign;
        public Label lblHandleProfileAllign;
        private Label lblHandleProfileOdmikMM;







        public ComboBox cmbHandleProfileConnectorType;
        private Label lblHandleProfileConnectorType;
        private Label lblHandleProfileCuttingRadiusMM;
        public TextBox tbHandleProfileCuttingRadius;
        private Label lblHandleProfileCuttingRadius;

        
        private Button btnPasteKotneSponePrekrivanje;
        private Button btnCopyKotneSponePrekrivanje;

        private Button btnPasteLock;
        private Button btnCopyLock;
        private Label lblLockBarMatKey;
        private TextBoxButton txtLockBarMatKey;

        private Button btnInteriorInsUp;
        private Button btnInteriorInsDown;
        private Button btnInteriorCopy;
        private Button btnInteriorPasteRows;
        private Button btnInteriorCopyRows;

        private CheckBox chbCanMirror;

        private Label lblLayerGroup;
        private Button btnMAT_LAYER;
        private Button btnMAT_GROUP;

        private TextBoxButton txtMAT_MATHATCH;
        private Label lblMAT_MATHATCH;

        private Button btnSlidingInsUp;
        private Button btnSlidingInsDown;

        private TextBoxButton txtMAT_MC_MAT_NO_EDGE;
        private Label lblMAT_MC_MAT_NO_EDGE;

        public TextBox txtHandleProfileSideOffsetFront;
        private Label lblHandleProfileSideOffsetFront;
        private Label lblHandleProfileSideOffsetFrontMM;

        private CheckBox chkBehindBack;
        private Button btnReadSupplierPrice;
        private TextBoxButton txtSiblingMat;
        private Label lblQtyRule;
        /// <summary>
        /// A plain TextBox, so the rule is stored as whatever text was typed, with no format
        /// checking on input.
        /// </summary>
        private TextBox txtQtyRule;
        private Label lblSiblingMat;

        private Button btnLockInsUp;
        private Button btnLockInsDown;

        public ComboBox cmbHandleProfileYAllign;
        private Label lblHandleProfileYAllign;

        private Button btnLiftInsUp;
        private Button btnLiftInsDown;
        /// <summary>
        /// Another plain TextBox for a millimetre value, so Text is an empty string when blank.
        /// </summary>
        private TextBox txtTopOffsetFront;
        private Label lblTopOffsetFront;
        private Label lblTopOffsetFrontMM;

        /// <summary>
        /// Color codes are kept as free text in two separate boxes. TextBox.Text never returns
        /// null, so a blank box reads as an empty string.
        /// </summary>
        private TextBox txtMAT_COL_NCS;

        private TextBox txtMAT_COL_RAL;
    }
}
