/*
 * Sets up a Windows Forms dialog with four groups of generation settings: edge strips, plates,
 * "Ultrapasi" and "DelovnePlosce". Each group has its own text boxes, grids and five material
 * combo boxes. The constructor first builds the controls and adjusts the three grids. It then
 * fills the material combos and picks defaults, where each level after the first is looked up from
 * the level above through GetMaId over one Firebird connection. Finally it loads a
 * FormEdgeStripData through Create, binds its lists and properties to the controls, and replaces
 * the combo selections with the values stored in that data.
 */
using System;
using System.Runtime;
using System.Windows.Forms;
using VelraLin;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace MelbeMex
{
	public partial class FormEdgeStrip : Form
	{
		/// <summary>
		/// Designer container for the form's components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TextBox textDecore;
		private TextBox textEdgePrefix;
		private TextBox textEdgeOverDim;
		private Label lblEdgeThick;
		private Label lblDecore;
		private Label lblEdgePrefix;
		private Label lblEdgeWidth;
		private Label lblEdgeOverDimLen;
		private Button btnGenerateEdge;
		private Label lblEdge;
		private Label lblPlate;
		private Label lblPlatePrefix;
		private Label lblPlateThk;
		private TextBox textPlatePrefix;
		private Button btnGeneratePlosce;
		private Label lblUltrapasi;
		private Label lblUltrapasiThk;
		private TextBox textUltrapasThk;
		private Label lblUltrapasiPrefix;
		private TextBox textUltrapasPrefix;
		private Button btnGenerateUltrapas;
		private Label lblMAT_ART5;
		private Label lblMAT_ART4;
		private Label lblMAT_ART3;
		private Label lblMAT_ART2;
		private Label lblMAT_ART1;
		private ComboBox cmbMAT_ART5;
		private ComboBox cmbMAT_ART4;
		private ComboBox cmbMAT_ART3;
		private ComboBox cmbMAT_ART2;
		private ComboBox cmbMAT_ART1;
		private Label lblMAT_ART5Plosce;
		private Label lblMAT_ART4Plosce;
		private Label lblMAT_ART3Plosce;
		private Label lblMAT_ART2Plosce;
		private Label lblMAT_ART1Plosce;
		private ComboBox cmbMAT_ART5Plosce;
		private ComboBox cmbMAT_ART4Plosce;
		private ComboBox cmbMAT_ART3Plosce;
		private ComboBox cmbMAT_ART2Plosce;
		private ComboBox cmbMAT_ART1Plosce;
		private Label lblMAT_ART5Ultrapasi;
		private Label lblMAT_ART4Ultrapasi;
		private Label lblMAT_ART3Ultrapasi;
		private Label lblMAT_ART2Ultrapasi;
		private Label lblMAT_ART1Ultrapasi;
		private ComboBox cmbMAT_ART5Ultrapasi;
		private ComboBox cmbMAT_ART4Ultrapasi;
		private ComboBox cmbMAT_ART3Ultrapasi;
		private ComboBox cmbMAT_ART2Ultrapasi;
		private ComboBox cmbMAT_ART1Ultrapasi;
		private Label lblPlateLen;
		private TextBox textPlateLen;
		private Label lblPlateWid;
		private TextBox textPlateWid;
		private Label lblUltrapasiLen;
		private TextBox textUltrapasiLen;
		private Label lblUltrapasiWid;
		private TextBox textUltrapasiWid;
		private Label lblEdgeHypen;
		private TextBox textEdgeHypen;
		private VellavikGridView dgvEdgeThick;
		/// <summary>
		/// Columns of dgvEdgeThick. The constructor looks them up by their Name strings ("ColThk",
		/// "ColOverDimEM", "ColCol", "ColAct"), so renaming one here means changing those strings
		/// too.
		/// </summary>
		private DataGridViewTextBoxColumn ColThk;
		private DataGridViewTextBoxColumn ColOverDimEM;
		private DataGridViewTextBoxColumn ColCol;
		private DataGridViewCheckBoxColumn ColAct;
		private Label lblUltrapasiOverDimWid;
		private TextBox textUltrapasiOverDimWid;
		private Label lblUltrapasiOverDimLen;
		private TextBox textUltrapasiOverDimLen;
		private Label lblPlateOverDimWid;
		private TextBox textPlateOverDimWid;
		private Label lblPlateOverdimLen;
		private TextBox textPlateOverDimLen;
		private VellavikGridView dgvEdgeWidth;
		private VellavikGridView dgvPlateThick;
		/// <summary>
		/// ColEdgeWid and ColEdgeWidAct are looked up by name on dgvEdgeWidth, and ColPlateThk on
		/// dgvPlateThick.
		/// </summary>
		private DataGridViewTextBoxColumn ColEdgeWid;
		private DataGridViewCheckBoxColumn ColEdgeWidAct;
		private DataGridViewTextBoxColumn ColPlateThk;
		private Label lblDelovnePlosceWid;
		private TextBox textDelovnePlosceWid;
		private Label lblDelovnePlosceLen;
		private TextBox textDelovnePlosceLen;
		private Label lblMAT_ART5DelovnePlosce;
		private Label lblMAT_ART4DelovnePlosce;
		private Label lblMAT_ART3DelovnePlosce;
		private Label lblMAT_ART2DelovnePlosce;
		private Label lblMAT_ART1DelovnePlosce;
		private ComboBox cmbMAT_ART5DelovnePlosce;
		private ComboBox cmbMAT_ART4DelovnePlosce;
		private ComboBox cmbMAT_ART3DelovnePlosce;
		private ComboBox cmbMAT_ART2DelovnePlosce;
		private ComboBox cmbMAT_ART1DelovnePlosce;
		private Button btnGenerateDelovnePlosce;
		private Label lblDelovnePloscePrefix;
		private TextBox textDelovnePloscePrefix;
		private Label lblDelovnePlosceThk;
		private TextBox textDelovnePlosceThk;
		private Label lblDelovnePlosce;

		#region Public properties and fields
		private string selectedValue2 = string.Empty; //kolekcija material 2
		private string selectedValue3 = string.Empty; //kolekcija material 3
		private string selectedValue4 = string.Empty; //kolekcija material 4
		private string selectedValue5 = string.Empty; //kolekcija material 5
		#endregion
		/*Data*/
		private FormEdgeStripData data { get; set; }
		/*..............*/	
		public FormEdgeStrip()
		{
			/*This is some kind of profiling magic */
			ProfileOptimization.SetProfileRoot(Path.GetDirectoryName(Application.ExecutablePath));
			// Multicore JIT profiling records the methods compiled for this form to this file in
			// the executable's folder, so later runs can compile them in the background.
			// SetProfileRoot must run first, because StartProfile needs the root directory.
			ProfileOptimization.StartProfile("FormEdgeStrip.Profile");
			/*-------------------------------------*/
			InitializeComponent();
			// WinForms throws ArgumentOutOfRangeException for a RowHeadersWidth below 4. A width
			// under 4 is therefore first raised to DpiRecalc(40), so the subtraction of
			// DpiRecalc(20) below leaves room. For example, at a scale where DpiRecalc returns its
			// argument, 2 becomes 40 and then 20.
			if (dgvEdgeThick.RowHeadersWidth < 4){
				dgvEdgeThick.RowHeadersWidth = Global.DpiRecalc(40);
			}
			dgvEdgeThick.RowHeadersWidth -= Global.DpiRecalc(20);
			// Only this grid gets double-click, formatting, painting and selection handlers. The
			// edge-width and plate-thickness grids get just key and data-error handlers.
			dgvEdgeThick.CellDoubleClick += dgvEdgeThick_CellDoubleClick;
			dgvEdgeThick.KeyDown         += dgvEdgeThick_KeyDown;
			dgvEdgeThick.DataError       += dgvEdgeThick_DataError;
			dgvEdgeThick.CellFormatting  += dgvEdgeThick_CellFormatting;
			dgvEdgeThick.CellPainting    += dgvEdgeThick_CellPainting;
			dgvEdgeThick.SelectionChanged += dgvEdgeThick_SelectionChanged;
			
			// Same header-width adjustment as for dgvEdgeThick.
			if (dgvEdgeWidth.RowHeadersWidth < 4){
				dgvEdgeWidth.RowHeadersWidth = Global.DpiRecalc(40);
			}
			dgvEdgeWidth.RowHeadersWidth -= Global.DpiRecalc(20);
			dgvEdgeWidth.KeyDown         += dgvEdgeWidth_KeyDown;
			dgvEdgeWidth.DataError       += dgvEdgeWidth_DataError;
			
			if (dgvPlateThick.RowHeadersWidth < 4){
				dgvPlateThick.RowHeadersWidth = Global.DpiRecalc(40);
			}
			dgvPlateThick.RowHeadersWidth -= Global.DpiRecalc(20);
			dgvPlateThick.KeyDown         += dgvPlateThick_KeyDown;
			dgvPlateThick.DataError       += dgvPlateThick_DataError;
			try {
				#region Language translation
				// Translates the form's strings first. The twenty material labels are overwritten
				// further down with shared "FormMaterials" strings, so they take those texts
				// instead.
				LangSupp.Data.LoadFormStrings(this);
				#endregion
				#region DropDowns click event handling
				// The handler for each material level is shared by that level's combo in all four
				// groups. Level 5 combos get only a DropDown handler and no DropDownClosed
				// handler.
				cmbMAT_ART1.DropDown += cmbMAT_ART1_DropDown;
				cmbMAT_ART1.DropDownClosed += cmbMAT_ART1_DropDownClosed;
				cmbMAT_ART2.DropDown += cmbMAT_ART2_DropDown;
				cmbMAT_ART2.DropDownClosed += cmbMAT_ART2_DropDownClosed;
				cmbMAT_ART3.DropDown += cmbMAT_ART3_DropDown;
				cmbMAT_ART3.DropDownClosed += cmbMAT_ART3_DropDownClosed;
				cmbMAT_ART4.DropDown += cmbMAT_ART4_DropDown;
				cmbMAT_ART4.DropDownClosed += cmbMAT_ART4_DropDownClosed;
				cmbMAT_ART5.DropDown += cmbMAT_ART5_DropDown;
				cmbMAT_ART1Plosce.DropDown += cmbMAT_ART1_DropDown;
				cmbMAT_ART1Plosce.DropDownClosed += cmbMAT_ART1_DropDownClosed;
				cmbMAT_ART2Plosce.DropDown += cmbMAT_ART2_DropDown;
				cmbMAT_ART2Plosce.DropDownClosed += cmbMAT_ART2_DropDownClosed;
				cmbMAT_ART3Plosce.DropDown += cmbMAT_ART3_DropDown;
				cmbMAT_ART3Plosce.DropDownClosed += cmbMAT_ART3_DropDownClosed;
				cmbMAT_ART4Plosce.DropDown += cmbMAT_ART4_DropDown;
				cmbMAT_ART4Plosce.DropDownClosed += cmbMAT_ART4_DropDownClosed;
				cmbMAT_ART5Plosce.DropDown += cmbMAT_ART5_DropDown;
				cmbMAT_ART1Ultrapasi.DropDown += cmbMAT_ART1_DropDown;
				cmbMAT_ART1Ultrapasi.DropDownClosed += cmbMAT_ART1_DropDownClosed;
				cmbMAT_ART2Ultrapasi.DropDown += cmbMAT_ART2_DropDown;
				cmbMAT_ART2Ultrapasi.DropDownClosed += cmbMAT_ART2_DropDownClosed;
				cmbMAT_ART3Ultrapasi.DropDown += cmbMAT_ART3_DropDown;
				cmbMAT_ART3Ultrapasi.DropDownClosed += cmbMAT_ART3_DropDownClosed;
				cmbMAT_ART4Ultrapasi.DropDown += cmbMAT_ART4_DropDown;
				cmbMAT_ART4Ultrapasi.DropDownClosed += cmbMAT_ART4_DropDownClosed;
				cmbMAT_ART5Ultrapasi.DropDown += cmbMAT_ART5_DropDown;
                cmbMAT_ART1DelovnePlosce.DropDown += cmbMAT_ART1_DropDown;
                cmbMAT_ART1DelovnePlosce.DropDownClosed += cmbMAT_ART1_DropDownClosed;
                cmbMAT_ART2DelovnePlosce.DropDown += cmbMAT_ART2_DropDown;
                cmbMAT_ART2DelovnePlosce.DropDownClosed += cmbMAT_ART2_DropDownClosed;
                cmbMAT_ART3DelovnePlosce.DropDown += cmbMAT_ART3_DropDown;
                cmbMAT_ART3DelovnePlosce.DropDownClosed += cmbMAT_ART3_DropDownClosed;
                cmbMAT_ART4DelovnePlosce.DropDown += cmbMAT_ART4_DropDown;
                cmbMAT_ART4DelovnePlosce.DropDownClosed += cmbMAT_ART4_DropDownClosed;
                cmbMAT_ART5DelovnePlosce.DropDown += cmbMAT_ART5_DropDown;
                #endregion
				// Must run before any SelectedValue assignment below, because a value can only be
				// selected once the combos hold items.
				FillListArt();
				// A chained assignment runs right to left, so all four combos of a level receive
				// -1. Unless an item has the value -1, this leaves them with no selection before
				// the defaults are applied.
				cmbMAT_ART1.SelectedValue = cmbMAT_ART1Plosce.SelectedValue = cmbMAT_ART1Ultrapasi.SelectedValue = cmbMAT_ART1DelovnePlosce.SelectedValue = -1;
                 cmbMAT_ART2.SelectedValue = cmbMAT_ART2Plosce.SelectedValue = cmbMAT_ART2Ultrapasi.SelectedValue = cmbMAT_ART2DelovnePlosce.SelectedValue = -1;
				cmbMAT_ART3.SelectedValue = cmbMAT_ART3Plosce.SelectedValue = cmbMAT_ART3Ultrapasi.SelectedValue = cmbMAT_ART3DelovnePlosce.SelectedValue = -1;
				cmbMAT_ART4.SelectedValue = cmbMAT_ART4Plosce.SelectedValue = cmbMAT_ART4Ultrapasi.SelectedValue = cmbMAT_ART4DelovnePlosce.SelectedValue = -1;
				cmbMAT_ART5.SelectedValue = cmbMAT_ART5Plosce.SelectedValue = cmbMAT_ART5Ultrapasi.SelectedValue = cmbMAT_ART5DelovnePlosce.SelectedValue = -1;
				//podesavanje default materijala
				cmbMAT_ART1.SelectedValue = SETTINGS.GetDefaultMatArtID("DefMatArtKA");
				// The plate and Ultrapasi groups share the "DefMatArtGR" default, while the edge
				// group uses "DefMatArtKA". The DelovnePlosce group gets no level-1 default here,
				// so its chain below starts only if a selection already exists.
				cmbMAT_ART1Plosce.SelectedValue = cmbMAT_ART1Ultrapasi.SelectedValue = SETTINGS.GetDefaultMatArtID("DefMatArtGR");
				// One connection serves every GetMaId call in the four chains and is disposed when
				// the block ends.
				using (FbConnection connnection = new FbConnection(Global.DB.ConnectionString))
				{
					// Each level is derived from the level just set, so the order of these checks
					// matters. For example, if level 1 holds ID 12, level 2 becomes GetMaId(conn,
					// 12), and level 3 is then looked up from that result. When a level's
					// SelectedValue is null, the step that depends on it is skipped.
					if (cmbMAT_ART1.SelectedValue != null)
					{
						cmbMAT_ART2.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART1.SelectedValue.ToString()));
					}
					if (cmbMAT_ART2.SelectedValue != null)
					{
						cmbMAT_ART3.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART2.SelectedValue.ToString()));
					}
					if (cmbMAT_ART3.SelectedValue != null)
					{
						cmbMAT_ART4.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART3.SelectedValue.ToString()));
					}
					if (cmbMAT_ART4.SelectedValue != null)
					{
						cmbMAT_ART5.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART4.SelectedValue.ToString()));
					}

					// Same level-by-level chain for the plate combos.
					if (cmbMAT_ART1Plosce.SelectedValue != null)
					{
						cmbMAT_ART2Plosce.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART1Plosce.SelectedValue.ToString()));
					}
					if (cmbMAT_ART2Plosce.SelectedValue != null)
					{
						cmbMAT_ART3Plosce.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART2Plosce.SelectedValue.ToString()));
					}
					if (cmbMAT_ART3Plosce.SelectedValue != null)
					{
						cmbMAT_ART4Plosce.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART3Plosce.SelectedValue.ToString()));
					}
					if (cmbMAT_ART4Plosce.SelectedValue != null)
					{
						cmbMAT_ART5Plosce.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART4Plosce.SelectedValue.ToString()));
					}
					
					// Same chain for the Ultrapasi combos.
					if (cmbMAT_ART1Ultrapasi.SelectedValue != null)
					{
						cmbMAT_ART2Ultrapasi.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART1Ultrapasi.SelectedValue.ToString()));
					}
					if (cmbMAT_ART2Ultrapasi.SelectedValue != null)
					{
						cmbMAT_ART3Ultrapasi.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART2Ultrapasi.SelectedValue.ToString()));
					}
					if (cmbMAT_ART3Ultrapasi.SelectedValue != null)
					{
						cmbMAT_ART4Ultrapasi.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART3Ultrapasi.SelectedValue.ToString()));
					}
					if (cmbMAT_ART4Ultrapasi.SelectedValue != null)
					{
						cmbMAT_ART5Ultrapasi.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART4Ultrapasi.SelectedValue.ToString()));
					}

                    // Same chain for the DelovnePlosce combos.
                    if (cmbMAT_ART1DelovnePlosce.SelectedValue != null)
                    {
                        cmbMAT_ART2DelovnePlosce.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART1DelovnePlosce.SelectedValue.ToString()));
                    }
                    if (cmbMAT_ART2DelovnePlosce.SelectedValue != null)
                    {
                        cmbMAT_ART3DelovnePlosce.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART2DelovnePlosce.SelectedValue.ToString()));
                    }
                    if (cmbMAT_ART3DelovnePlosce.SelectedValue != null)
                    {
                        cmbMAT_ART4DelovnePlosce.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART3DelovnePlosce.SelectedValue.ToString()));
                    }
                    if (cmbMAT_ART4DelovnePlosce.SelectedValue != null)
                    {
                        cmbMAT_ART5DelovnePlosce.SelectedValue = GetMaId(connnection, VelraLin.MtConvert.StrToInt(cmbMAT_ART4DelovnePlosce.SelectedValue.ToString()));
                    }
                }
				// Each assignment chain gives the same label text to the matching level in all
				// four groups.
				lblMAT_ART1.Text = lblMAT_ART1Plosce.Text = lblMAT_ART1Ultrapasi.Text = lblMAT_ART1DelovnePlosce.Text = LangSupp.Data.LoadString("FormMaterials.lblMAT_ART1", "Vrsta materiala 1:");
				lblMAT_ART2.Text = lblMAT_ART2Plosce.Text = lblMAT_ART2Ultrapasi.Text = lblMAT_ART2DelovnePlosce.Text = LangSupp.Data.LoadString("FormMaterials.lblMAT_ART2", "Vrsta materiala 2:");
				lblMAT_ART3.Text = lblMAT_ART3Plosce.Text = lblMAT_ART3Ultrapasi.Text = lblMAT_ART3DelovnePlosce.Text = LangSupp.Data.LoadString("FormMaterials.lblMAT_ART3", "Vrsta materiala 3:");
				lblMAT_ART4.Text = lblMAT_ART4Plosce.Text = lblMAT_ART4Ultrapasi.Text = lblMAT_ART4DelovnePlosce.Text = LangSupp.Data.LoadString("FormMaterials.lblMAT_ART4", "Vrsta materiala 4:");
				lblMAT_ART5.Text = lblMAT_ART5Plosce.Text = lblMAT_ART5Ultrapasi.Text = lblMAT_ART5DelovnePlosce.Text = LangSupp.Data.LoadString("FormMaterials.lblMAT_ART5", "Vrsta materiala 5:");
				// Created after the defaults above. The SelectedValue assignments further down
				// then replace those defaults with the values stored in this object.
				data = FormEdgeStripData.Create();
				//Edge Thickness
				BindingSource bsThkEdgeList = new BindingSource();
                // Sorts the list in place by ascending Thk before binding. The grid therefore
                // shows thinnest first, and the order inside data.EdgeThkList changes as well.
                data.EdgeThkList.Sort((EdgeThkData t1, EdgeThkData t2) => t1.Thk.CompareTo(t2.Thk));
				bsThkEdgeList.DataSource = data.EdgeThkList;
				// Binding through a BindingSource lets the grid track the list's current item.
				// Column widths and headers are set only after binding, because these named
				// columns must already be present on the grid.
				dgvEdgeThick.DataSource = bsThkEdgeList;
				// An unknown column name makes the indexer return null. The resulting
				// NullReferenceException is a SystemException, so the catch below reports it and
				// the rest of the setup is skipped.
				dgvEdgeThick.Columns["ColThk"].Width = Global.DpiRecalc(37);
				dgvEdgeThick.Columns["ColOverDimEM"].Width = Global.DpiRecalc(55);
				dgvEdgeThick.Columns["ColCol"].Width = Global.DpiRecalc(46);
				dgvEdgeThick.Columns["ColAct"].Width = Global.DpiRecalc(41);
				dgvEdgeThick.SetAllHeadersText();

                //Edge Width
                BindingSource bsWidEdgeList = new BindingSource();
                // Sorts the width list in place by ascending EdgeWid before binding, as for
                // thickness.
                data.EdgeWidList.Sort((EdgeWidData w1, EdgeWidData w2) => w1.EdgeWid.CompareTo(w2.EdgeWid));
				bsWidEdgeList.DataSource = data.EdgeWidList;
				dgvEdgeWidth.DataSource = bsWidEdgeList;
				dgvEdgeWidth.Columns["ColEdgeWid"].Width = Global.DpiRecalc(50);
				dgvEdgeWidth.Columns["ColEdgeWidAct"].Width = Global.DpiRecalc(45);
				dgvEdgeWidth.SetAllHeadersText();
				
				// Formatting is off and the update mode is OnPropertyChanged, so data.Decore
				// receives the raw text on every keystroke.
				textDecore.DataBindings.Add("Text", data, "Decore", false, DataSourceUpdateMode.OnPropertyChanged);
				// This overload uses the default OnValidation mode, so EdgePrefix and EdgeHypen
				// are written back only when the text box validates, typically on losing focus.
				textEdgePrefix.DataBindings.Add("Text", data, "EdgePrefix");
				textEdgeHypen.DataBindings.Add("Text", data, "EdgeHypen");
				// Formatting is enabled with format "G" and null value 0. The text is converted to
				// the property's type on each change, and a null source value is shown as 0.
				textEdgeOverDim.DataBindings.Add("Text", data, "EdgeOverDimLen", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				// The material combos are assigned once rather than data-bound, so a later choice
				// in a combo does not flow into data.EdgeMatArt1..5 through these lines.
				cmbMAT_ART1.SelectedValue = data.EdgeMatArt1;
				cmbMAT_ART2.SelectedValue = data.EdgeMatArt2;
				cmbMAT_ART3.SelectedValue = data.EdgeMatArt3;
				cmbMAT_ART4.SelectedValue = data.EdgeMatArt4;
				cmbMAT_ART5.SelectedValue = data.EdgeMatArt5;


				//Plate Thickness
				BindingSource bsThkPlateList = new BindingSource();
                // Sorts the plate thickness list in place by ascending PlateThk before binding.
                data.PlateThkList.Sort((PlateThkData t1, PlateThkData t2) => t1.PlateThk.CompareTo(t2.PlateThk));
				bsThkPlateList.DataSource = data.PlateThkList;
				dgvPlateThick.DataSource = bsThkPlateList;
				// Only ColPlateThk is sized here, and it is looked up by name as with the other
				// grids.
				dgvPlateThick.Columns["ColPlateThk"].Width = Global.DpiRecalc(65);
				dgvPlateThick.SetAllHeadersText();
				// Uses OnValidation like the edge prefix. The four dimension boxes that follow
				// update data on every change.
				textPlatePrefix.DataBindings.Add("Text", data, "PlatePrefix");
				textPlateLen.DataBindings.Add("Text", data, "PlateLen", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				textPlateWid.DataBindings.Add("Text", data, "PlateWid", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				textPlateOverDimLen.DataBindings.Add("Text", data, "PlateOverDimLen", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				textPlateOverDimWid.DataBindings.Add("Text", data, "PlateOverDimWid", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				// Stored plate materials replace the default chain computed above, and they are
				// not bound either.
				cmbMAT_ART1Plosce.SelectedValue = data.PlateMatArt1;
				cmbMAT_ART2Plosce.SelectedValue = data.PlateMatArt2;
				cmbMAT_ART3Plosce.SelectedValue = data.PlateMatArt3;
				cmbMAT_ART4Plosce.SelectedValue = data.PlateMatArt4;
				cmbMAT_ART5Plosce.SelectedValue = data.PlateMatArt5;

				//Ultrapasi
				textUltrapasThk.DataBindings.Add("Text", data, "UltrapasThk", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				// The Ultrapasi prefix is written back on validation, not per keystroke.
				textUltrapasPrefix.DataBindings.Add("Text", data, "UltrapasPrefix");				
				textUltrapasiLen.DataBindings.Add("Text", data, "UltrapasLen", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				textUltrapasiWid.DataBindings.Add("Text", data, "UltrapasWid", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				textUltrapasiOverDimLen.DataBindings.Add("Text", data, "UltrapasOverDimLen", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				textUltrapasiOverDimWid.DataBindings.Add("Text", data, "UltrapasOverDimWid", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
				// Stored Ultrapasi materials replace the defaults set above.
				cmbMAT_ART1Ultrapasi.SelectedValue = data.UltrapasMatArt1;
				cmbMAT_ART2Ultrapasi.SelectedValue = data.UltrapasMatArt2;
				cmbMAT_ART3Ultrapasi.SelectedValue = data.UltrapasMatArt3;
				cmbMAT_ART4Ultrapasi.SelectedValue = data.UltrapasMatArt4;
				cmbMAT_ART5Ultrapasi.SelectedValue = data.UltrapasMatArt5;

                //DelovnePloce
                textDelovnePlosceThk.DataBindings.Add("Text", data, "DelovnePlosceThk", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
                // The DelovnePlosce prefix is written back on validation. Its thickness, length
                // and width update on every change.
                textDelovnePloscePrefix.DataBindings.Add("Text", data, "DelovnePloscePrefix");
                textDelovnePlosceLen.DataBindings.Add("Text", data, "DelovnePlosceLen", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
                textDelovnePlosceWid.DataBindings.Add("Text", data, "DelovnePlosceWid", true, DataSourceUpdateMode.OnPropertyChanged, 0, "G");
                // Stored DelovnePlosce materials override the chain, which runs only if level 1
                // had a selection.
                cmbMAT_ART1DelovnePlosce.SelectedValue = data.DelovnePlosceMatArt1;
                cmbMAT_ART2DelovnePlosce.SelectedValue = data.DelovnePlosceMatArt2;
                cmbMAT_ART3DelovnePlosce.SelectedValue = data.DelovnePlosceMatArt3;
                cmbMAT_ART4DelovnePlosce.SelectedValue = data.DelovnePlosceMatArt4;
                cmbMAT_ART5DelovnePlosce.SelectedValue = data.DelovnePlosceMatArt5;
            } 
			catch (SystemException e) {
				// SystemException also covers FbException through DbException, as well as null
				// references and argument errors. Any failure is shown in a message box, and the
				// constructor still returns, so the form can open partly set up, with data null if
				// the failure came before Create.
				MessageBoxes.ShowErrorException(e);
			}
		}
		//--------------------------------------------------------------------
 		//PRIVATE, PROTECTED and INTERNAL members
		//--------------------------------------------------------------------
		#region FormEdgeStrip_Load event
		private void FormEdgeStrip_Load(object sender, EventArgs e) {
		}
		#endregion
	}
}
