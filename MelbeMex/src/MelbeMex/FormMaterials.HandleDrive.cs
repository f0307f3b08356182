/*
 * Loads, edits and saves two material settings on the materials form: a handle profile and a
 * drawer (drive). LoadHandleProfile fills five enum combo boxes and the handle text fields from a
 * MaterialHandleProfile, and SaveHandleProfile builds a fresh MaterialHandleProfile from the same
 * controls. ShowHideHandleProfileControls recomputes which handle controls are visible, enabled
 * and where they sit; it runs after loading and whenever one of three combos changes. LoadDrive
 * keeps its MaterialDrawer in the materialDrawer field so that SaveDrive can write the edited
 * values back into that same instance. User-parameter rows read from MATHOLES are shown in a grid,
 * saved as MtsxParams and deleted directly with SQL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelraLin.LanguageSupport;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// Form for handling material setting
    /// </summary>
    public partial class FormMaterials: Form
    {
        /// <summary>
        /// Load Handle profile data from DB and fill controls
        /// </summary>
        /// <param name="matKey">Material key Handle profile owner</param>
        private void LoadHandleProfile(string matKey)
        {
            // Any SystemException raised while filling is reported in a message box, and the
            // finally block still restores events and layout. A NullReferenceException from an
            // enum field that has no DescriptionExAttribute is also a SystemException, so it ends
            // up there too.
            try
            {                
                // Layout is suspended while many controls change, and ResumeLayout in the finally
                // block keeps the two calls paired even when loading fails.
                this.SuspendLayout();                
                // Unregister control events
                this.cmbHandleProfileUseType.SelectedValueChanged -= new System.EventHandler(this.cmbHandleProfileUseType_SelectedValueChanged);
                // The handlers are detached because setting DataSource and SelectedIndex below
                // raises SelectedValueChanged. Without this, ShowHideHandleProfileControls would
                // run several times against half-filled combos.
                this.cmbHandleProfileType.SelectedValueChanged -= new System.EventHandler(this.cmbHandleProfileType_SelectedValueChanged);
                // Removing a handler that is not attached does nothing, and the finally block adds
                // each handler back exactly once. Repeated loads therefore leave a single
                // subscription, provided there was at most one before.
                this.cmbHandleProfileConnectorType.SelectedValueChanged -= new System.EventHandler(this.cmbHandleProfileConnectorType_SelectedValueChanged);

                // The handle profile for this material key is read once, and its values are copied
                // into the controls further down.
                MaterialHandleProfile handleProfile = new MaterialHandleProfile(matKey);

                // Set Handle profile Type
                List<ar<string, Enum>> itemsList1 = Enum.GetValues(typeof(HandleProfileTypes))
                    .Cast<Enum>()
                    .Select(value => new ar<string, Enum>(
                        (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
                        typeof(DescriptionExAttribute)) as DescriptionExAttribute).Description, value))
                    .ToList();
                // Each item is built from the enum field's DescriptionExAttribute text and the
                // enum value. The list is in Enum.GetValues order, so list positions line up with
                // the enum's declared numeric order.
                cmbHandleProfileType.DataSource = itemsList1;
                // The combo binds through the property names given as strings; renaming those
                // properties breaks the binding silently rather than at compile time.
                cmbHandleProfileType.DisplayMember = "Description";
                cmbHandleProfileType.ValueMember = "value";
                // Set Handle profile UseType
                List<ar<string, Enum>> itemsList2 = Enum.GetValues(typeof(HandleProfileUseTypes))
                    .Cast<Enum>()
                    .Select(value => new ar<string, Enum>(
                        (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
                        typeof(DescriptionExAttribute)) as DescriptionExAttribute).Description, value))
                    .ToList();
                // The use-type list is filled the same way as the profile types. SelectedIndex on
                // this combo is later cast straight to HandleProfileUseTypes.
                cmbHandleProfileUseType.DataSource = itemsList2;
                cmbHandleProfileUseType.DisplayMember = "Description";
                cmbHandleProfileUseType.ValueMember = "value";
                // Set Handle profile Allign
                List<ar<string, Enum>> itemsList3 = Enum.GetValues(typeof(HandleProfileAllignTypes))
                    .Cast<Enum>()
                    .Select(value => new ar<string, Enum>(
                        (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
                        typeof(DescriptionExAttribute)) as DescriptionExAttribute).Description, value))
                    .ToList();
                // The alignment combo is only shown for the CorpusBottom profile type, but it is
                // filled and saved for every type.
                cBoxHandleProfileAllign.DataSource = itemsList3;
                cBoxHandleProfileAllign.DisplayMember = "Description";
                cBoxHandleProfileAllign.ValueMember = "value";

                // Set Handle profile connector type
                List<ar<string, Enum>> itemsList4 = Enum.GetValues(typeof(HandleProfileConnectorTypes))
                   .Cast<Enum>()
                   .Select(value => new ar<string, Enum>(
                       (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
                       typeof(DescriptionExAttribute)) as DescriptionExAttribute).Description, value))
                   .ToList();
                // The connector-type combo is bound before its SelectedIndex is set further down.
                // ShowHideHandleProfileControls reads its SelectedValue, which needs a bound item.
                cmbHandleProfileConnectorType.DataSource = itemsList4;
                cmbHandleProfileConnectorType.DisplayMember = "Description";
                cmbHandleProfileConnectorType.ValueMember = "value";

                List<ar<string, Enum>> itemsList5 = Enum.GetValues(typeof(HandleProfileYAllignTypes))
                   .Cast<Enum>()
                   .Select(value => new ar<string, Enum>(
                       (Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
                       typeof(DescriptionExAttribute)) as DescriptionExAttribute).Description, value))
                   .ToList();
                // The Y-alignment combo has no change handler of its own here, so changing it does
                // not trigger a visibility update.
                cmbHandleProfileYAllign.DataSource = itemsList5;
                cmbHandleProfileYAllign.DisplayMember = "Description";
                cmbHandleProfileYAllign.ValueMember = "value";

                // Set other Handle profile Data
                this.cmbHandleProfileType.SelectedIndex = (int)handleProfile.Type;
                // Each enum is written as a list index and read back at save as a cast of
                // SelectedIndex. This round trip holds only while the enum values run 0, 1, 2… in
                // order. For example, UseType with value 1 selects the second item and saves back
                // as 1.
                this.cmbHandleProfileUseType.SelectedIndex = (int)handleProfile.UseType;
                // Numeric fields are shown with ToString(). SaveHandleProfile parses the text back
                // with MtConvert.StrToFloatCC.
                this.txtHandleProfileCuttingHeight.Text = handleProfile.CuttingHeight.ToString();
                this.txtHandleProfileCuttingWidth.Text = handleProfile.CuttingWidth.ToString();
                this.txtHandleProfileCuttingHeight2.Text = handleProfile.CuttingHeight2.ToString();
                this.txtHandleProfileCuttingWidth2.Text = handleProfile.CuttingWidth2.ToString();
                this.tbHandleProfileCuttingRadius.Text = handleProfile.CuttingRadius.ToString();
                this.txtHandleProfileOffsetProfilZ.Text = handleProfile.OffsetProfilZ.ToString();
                this.txtHandleProfileOffsetProfilY.Text = handleProfile.OffsetProfilY.ToString();
                this.txtHandleProfileOffsetZ.Text = handleProfile.OffsetZ.ToString();
                this.txtHandleProfileMatConnector.Text = handleProfile.MatConnector.ToString();
                this.txtHandleProfileOffsetConnH.Text = handleProfile.OffsetConnH.ToString();
                // Note the property spelling ConectorType. The connector combo's index is set
                // here, while its change handler is still detached.
                this.cmbHandleProfileConnectorType.SelectedIndex = (int)handleProfile.ConectorType;
                this.cBoxHandleProfileAllign.SelectedIndex = (int)handleProfile.Allign;
                this.txtHandleProfileMacroCut.Text = handleProfile.MacroCut;
                this.txtHandleProfileSideOffsetFront.Text = handleProfile.SideOffsetFront.ToString();
                this.cmbHandleProfileYAllign.SelectedIndex = (int)handleProfile.YAllign;
                this.txtTopOffsetFront.Text = handleProfile.TopOffsetFront.ToString();
                // Runs once, after every selection is in place, so visibility and layout reflect
                // the fully loaded profile.
                ShowHideHandleProfileControls();                
            }
            catch (SystemException exc)
            {
                // After this message the finally block still re-attaches the handlers and resumes
                // layout, so the form stays usable.
                MessageBoxes.ShowErrorException(exc);
            }
            finally
            {
                // Register control events
                this.cmbHandleProfileUseType.SelectedValueChanged += new System.EventHandler(this.cmbHandleProfileUseType_SelectedValueChanged);
                // Handlers are re-added only after all values are set. A user change after loading
                // then updates the visibility immediately.
                this.cmbHandleProfileType.SelectedValueChanged += new System.EventHandler(this.cmbHandleProfileType_SelectedValueChanged);
                this.cmbHandleProfileConnectorType.SelectedValueChanged += new System.EventHandler(this.cmbHandleProfileConnectorType_SelectedValueChanged);
                this.ResumeLayout();                
            }
        }

        /// <summary>
        /// Saves Handle profile
        /// </summary>
        /// <param name="matKey">Material key Handle profile owner</param>
        private void SaveHandleProfile(string matKey)
        {
            // A failed parse or enum cast is reported in a message box, and nothing is saved in
            // that case.
            try
            {
                // Every handle field is written from its control, whether or not the control is
                // currently hidden. Hiding a control in ShowHideHandleProfileControls does not
                // clear its value, so hidden values are saved as well.
                MaterialHandleProfile materialHandleProfile = new MaterialHandleProfile(matKey)
                {
                    Type = (HandleProfileTypes)this.cmbHandleProfileType.SelectedIndex,
                    UseType = (HandleProfileUseTypes)cmbHandleProfileUseType.SelectedIndex,
                    CuttingHeight = MtConvert.StrToFloatCC(txtHandleProfileCuttingHeight.Text),
                    CuttingWidth = MtConvert.StrToFloatCC(this.txtHandleProfileCuttingWidth.Text),
                    CuttingHeight2 = MtConvert.StrToFloatCC(this.txtHandleProfileCuttingHeight2.Text),
                    CuttingWidth2 = MtConvert.StrToFloatCC(this.txtHandleProfileCuttingWidth2.Text),
                    OffsetConnH = MtConvert.StrToFloatCC(this.txtHandleProfileOffsetConnH.Text),
                    OffsetProfilZ = MtConvert.StrToFloatCC(this.txtHandleProfileOffsetProfilZ.Text),
                    MatConnector = this.txtHandleProfileMatConnector.Text,
                    OffsetProfilY = MtConvert.StrToFloatCC(this.txtHandleProfileOffsetProfilY.Text),                    
                    Allign = (HandleProfileAllignTypes)cBoxHandleProfileAllign.SelectedIndex,
                    MacroCut = txtHandleProfileMacroCut.Text,
                    CuttingRadius = MtConvert.StrToFloatCC(this.tbHandleProfileCuttingRadius.Text),
                    ConectorType = (HandleProfileConnectorTypes)cmbHandleProfileConnectorType.SelectedIndex,
                    OffsetZ = MtConvert.StrToFloatCC(this.txtHandleProfileOffsetZ.Text),
                    SideOffsetFront = MtConvert.StrToFloatCC(this.txtHandleProfileSideOffsetFront.Text),
                    YAllign = (HandleProfileYAllignTypes)cmbHandleProfileYAllign.SelectedIndex,
                    TopOffsetFront = MtConvert.StrToFloatCC(txtTopOffsetFront.Text)
                };
                // Persistence is left to MaterialHandleProfile.SaveHoles, called on the freshly
                // built instance. This method holds no reference to the handle profile afterwards.
                materialHandleProfile.SaveHoles();
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Enable / disable profile controls by selected profile type
        /// </summary>
        private void ShowHideHandleProfileControls()
        {
            try
            {
                // The enums are taken from SelectedIndex, relying on the same index-equals-value
                // mapping as loading and saving.
                HandleProfileUseTypes useType = (HandleProfileUseTypes)cmbHandleProfileUseType.SelectedIndex;
                HandleProfileTypes type = (HandleProfileTypes)cmbHandleProfileType.SelectedIndex;

                bool isFront = useType == HandleProfileUseTypes.Front;
                bool isCorpus = useType == HandleProfileUseTypes.Corpus;
                bool isBottom = type == HandleProfileTypes.CorpusBottom;
                // isZvisible and isMiddle overlap: VerticalMiddle sets both. With Corpus and
                // VerticalMiddle, both the OffsetZ and SideOffsetFront groups show; with Middle
                // only OffsetZ shows, and with VerticalTop only SideOffsetFront.
                bool isZvisible = type == HandleProfileTypes.Middle || type == HandleProfileTypes.VerticalMiddle;
                bool isMiddle = type == HandleProfileTypes.VerticalTop || type == HandleProfileTypes.VerticalMiddle;                
                
                // The macro cut field exists only for front profiles. The cutting dimension groups
                // below exist only for corpus profiles.
                this.txtHandleProfileMacroCut.Visible = this.lblHandleProfileMacroCut.Visible = isFront;
                this.txtHandleProfileCuttingHeight.Visible = this.lblHandleProfileCuttingHeight.Visible = this.lblHandleProfileVisinaIzrezaMM.Visible = isCorpus;
                this.txtHandleProfileCuttingWidth.Visible = this.lblHandleProfileCuttingWidth.Visible = this.lblHandleProfileSirinaIzrezaMM.Visible = isCorpus;
                this.txtHandleProfileCuttingHeight2.Visible = this.lblHandleProfileCuttingHeight2.Visible = this.lblHandleProfileVisinaIzreza2MM.Visible = isCorpus;
                this.txtHandleProfileCuttingWidth2.Visible = this.lblHandleProfileCuttingWidth2.Visible = this.lblHandleProfileSirinaIzreza2MM.Visible = isCorpus;
                this.tbHandleProfileCuttingRadius.Visible = this.lblHandleProfileCuttingRadius.Visible = this.lblHandleProfileCuttingRadiusMM.Visible = isCorpus;
                // Offset Z of the profile is the one group shown for both corpus and CorpusBottom,
                // so its position is chosen separately below.
                this.txtHandleProfileOffsetProfilZ.Visible = this.lblHandleProfileOffsetProfilZ.Visible = this.lblHandleProfilePremikZMM.Visible = isCorpus || isBottom;
                this.txtHandleProfileOffsetProfilY.Visible = this.lblHandleProfileOffsetProfilY.Visible = this.lblHandleProfileOdmikMM.Visible = isCorpus;
                // isCorpus ? x : false is equivalent to isCorpus && x, so these groups never
                // appear for front or bottom profiles.
                this.lblHandleProfileOffsetZ.Visible = this.txtHandleProfileOffsetZ.Visible = this.lblHandleProfileOffsetZMM.Visible = isCorpus ? isZvisible : false;
                this.txtHandleProfileSideOffsetFront.Visible = this.lblHandleProfileSideOffsetFront.Visible = this.lblHandleProfileSideOffsetFrontMM.Visible = isCorpus ? isMiddle : false;

                // Y-alignment is hidden first and shown again only for Top, Bottom or Middle types
                // when the use type is Front.
                lblHandleProfileYAllign.Visible = cmbHandleProfileYAllign.Visible = false;
                if (type == HandleProfileTypes.Top || type == HandleProfileTypes.Bottom || type == HandleProfileTypes.Middle)
                {
                    lblHandleProfileYAllign.Visible = cmbHandleProfileYAllign.Visible = useType == HandleProfileUseTypes.Front;
                }

                // CorpusBottom swaps the use-type combo for the alignment combo at the same place
                // on the form.
                this.lblHandleProfileUseType.Visible = this.cmbHandleProfileUseType.Visible = !isBottom;   
                this.lblHandleProfileAllign.Visible = this.cBoxHandleProfileAllign.Visible = isBottom;
                this.lblHandleProfileAllign.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(85));
                this.cBoxHandleProfileAllign.Location = new System.Drawing.Point(Global.DpiRecalc(136), Global.DpiRecalc(82));
                if (isBottom)
                {
                    this.lblHandleProfileOffsetProfilZ.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(111));
                    this.txtHandleProfileOffsetProfilZ.Location = new System.Drawing.Point(Global.DpiRecalc(136), Global.DpiRecalc(108));
                    this.lblHandleProfilePremikZMM.Location = new System.Drawing.Point(Global.DpiRecalc(193), Global.DpiRecalc(111));
                }
                else
                {
                    this.lblHandleProfileOffsetProfilZ.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(236));
                    this.txtHandleProfileOffsetProfilZ.Location = new System.Drawing.Point(Global.DpiRecalc(136), Global.DpiRecalc(233));
                    this.lblHandleProfilePremikZMM.Location = new System.Drawing.Point(Global.DpiRecalc(193), Global.DpiRecalc(236));
                }

                this.lblHandleProfileConnector.Visible = this.txtHandleProfileMatConnector.Visible = isCorpus;
                // This hides lblHandleProfilePremikYMM for front use. The front branch below shows
                // it again, so that assignment has to come after this one.
                this.lblHandleProfileOdmik.Visible = this.txtHandleProfileOffsetConnH.Visible = this.lblHandleProfilePremikYMM.Visible = isCorpus;
                this.lblHandleProfileDescription.Visible = isCorpus;
                this.lblHandleProfileConnectorType.Visible = this.cmbHandleProfileConnectorType.Visible = isCorpus;
                this.txtTopOffsetFront.Visible = this.lblTopOffsetFront.Visible = this.lblTopOffsetFrontMM.Visible = isCorpus;

                // If option front and cut else
                if (isFront && this.cmbHandleProfileUseType.Visible)
                {                   
                    this.lblHandleProfileOffsetProfilY.Visible = this.txtHandleProfileOffsetProfilY.Visible = this.lblHandleProfilePremikYMM.Visible = true;
                    this.lblHandleProfileOffsetProfilY.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(111));
                    this.txtHandleProfileOffsetProfilY.Location = new System.Drawing.Point(Global.DpiRecalc(136), Global.DpiRecalc(108));
                    this.lblHandleProfilePremikYMM.Location = new System.Drawing.Point(this.txtHandleProfileOffsetProfilY.Location.X + Global.DpiRecalc(65), Global.DpiRecalc(111));
                    this.lblHandleProfileYAllign.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(140));
                    this.cmbHandleProfileYAllign.Location = new System.Drawing.Point(Global.DpiRecalc(136), Global.DpiRecalc(136));
                }
                else
                {
                    // For corpus and bottom profiles, the Y and Z offset rows take the X positions
                    // of the cutting-width-2 field and the radius unit label. That aligns them
                    // with the cutting block while each row keeps its own Y.
                    this.lblHandleProfileOffsetProfilY.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(261));
                    this.txtHandleProfileOffsetProfilY.Location = new System.Drawing.Point(this.txtHandleProfileCuttingWidth2.Location.X, Global.DpiRecalc(258));
                    this.lblHandleProfilePremikYMM.Location = new System.Drawing.Point(this.lblHandleProfileCuttingRadiusMM.Location.X, Global.DpiRecalc(261));                    
                    this.txtHandleProfileOffsetProfilZ.Location = new System.Drawing.Point(this.txtHandleProfileCuttingWidth2.Location.X, this.txtHandleProfileOffsetProfilZ.Location.Y);
                    this.lblHandleProfilePremikZMM.Location = new System.Drawing.Point(this.lblHandleProfileCuttingRadiusMM.Location.X, this.lblHandleProfilePremikZMM.Location.Y);
                }

                if ((int)cmbHandleProfileConnectorType.SelectedValue == (int)HandleProfileConnectorTypes.Metalic)
                {
                    this.txtTopOffsetFront.Enabled = this.lblTopOffsetFront.Enabled = this.lblTopOffsetFrontMM.Enabled = true;
                }
                else
                {
                    this.txtTopOffsetFront.Enabled = this.lblTopOffsetFront.Enabled = this.lblTopOffsetFrontMM.Enabled = false;
                }
            }
            catch 
            {
            }
        }        

        /// <summary>
        /// The preview box repaints whenever the macro path text changes.
        /// </summary>
        private void txtHandleProfileMacro_TextChanged(object sender, EventArgs e)
        {
            this.picHandleProfileMacro.Invalidate();
        }

        /// <summary>
        /// The cut preview box repaints whenever the cut macro path text changes.
        /// </summary>
        private void txtHandleProfileMacroCut_TextChanged(object sender, EventArgs e)
        {
            this.picHandleProfileMacroCut.Invalidate();
        }

        /// <summary>
        /// Paths ending in mtsx, in any case, are not drawn here. For those, the button handler
        /// puts a PNG-based image into the picture box.
        /// </summary>
        private void picHandleProfileMacro_Paint(object sender, PaintEventArgs e)
        {
            // ToLower makes the extension test case-insensitive, so .MTSX is treated the same as
            // .mtsx.
            if (!txtHandleProfileMacro.Text.ToLower().EndsWith("mtsx"))
            {
                MaterialsHelper.pictureBoxPaint(sender, e, txtHandleProfileMacro);
            }
        }

        private void picHandleProfileMacroCut_Paint(object sender, PaintEventArgs e)
        {
            // Unlike the macro preview, the cut preview always paints from the text box, with no
            // mtsx exception.
            MaterialsHelper.pictureBoxPaint(sender, e, txtHandleProfileMacroCut);
        }

        /// <summary>
        /// GetPath button click command for TP8HandleProfileMacro
        /// </summary>
        private void txtHandleProfileMacro_Button_Click(object sender, EventArgs e)
        {
            // The choice of picker depends on the text before the dialog opens, so a path already
            // ending in x opens GetPathMstx.
            if (txtHandleProfileMacro.Text.ToLower().EndsWith("x"))
            {
                MaterialsHelper.GetPathMstx(txtHandleProfileMacro, btnSave);
            }
            else
            {
                MaterialsHelper.GetPath(txtHandleProfileMacro, btnSave);
            }

            // The extension is checked again after the dialog, since the chosen path may differ
            // from the one tested above.
            if (txtHandleProfileMacro.Text.ToLower().EndsWith("mtsx"))
            {
                // The old image is cleared before pictureBoxPaintPng runs, so a previous preview
                // does not remain if it supplies none.
                picHandleProfileMacro.Image = null;
                MaterialsHelper.pictureBoxPaintPng(txtHandleProfileMacro, picHandleProfileMacro);
            }
            // Always repaints. For non-mtsx paths, the Paint handler then draws from the text.
            picHandleProfileMacro.Invalidate();
        }

        /// <summary>
        /// GetPath button click command for TP8HandleProfileMacroCut
        /// </summary>
        private void txtHandleProfileMacroCut_Button_Click(object sender, EventArgs e)
        {
            // btnSave is passed to the helper along with the text box. The cut macro has no mtsx
            // branch, unlike the macro button.
            MaterialsHelper.GetPath(txtHandleProfileMacroCut, btnSave);
        }

        /// <summary>
        /// Show a looklup for Handle profile connector 
        /// </summary>
        private void txtHandleProfileConnector_Button_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(txtHandleProfileMatConnector.Text))
                {
                    CellValue2.Value2 = txtHandleProfileMatConnector.Text;
                }

                using (FormLookup frm = new FormLookup(LookupTypes.LookupMaterials))
                {
                    // The base material query is extended to materials whose MAT_DRILL equals the
                    // Handle drill type, ordered by key.
                    frm.SelectSQL = FormLookup.SelectMaterialsWithHoles;
                    frm.SelectSQL += "WHERE MAT_DRILL=" + ((int)DrillTypes.Handle).ToString() + "ORDER BY MAT_KEY";

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // The key is only replaced on OK, and enabling Save marks the form as
                        // changed. Cancel leaves the text box as it was.
                        txtHandleProfileMatConnector.Text = frm.KeyValue;
                        btnSave.Enabled = true;
                    }
                }

                CellValue2.Value2 = string.Empty;
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Changed profile type
        /// </summary>
        private void cmbHandleProfileType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Re-applies visibility and layout for the newly chosen profile type; this handler is
            // detached during LoadHandleProfile.
            ShowHideHandleProfileControls();
        }

        /// <summary>
        /// Changed profile use type
        /// </summary>
        private void cmbHandleProfileUseType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Re-applies visibility for the new use type. Front versus Corpus decides most of the
            // visible groups.
            ShowHideHandleProfileControls(); 
        }

        /// <summary>
        /// Changed profile connector type
        /// </summary>
        private void cmbHandleProfileConnectorType_SelectedValueChanged(object sender, EventArgs e)
        {
            // Re-applies the rules so that the top-offset group is enabled only for the Metalic
            // connector type.
            ShowHideHandleProfileControls(); 
        }

        /// <summary>
        /// Load Drive data from DB and fill controls
        /// </summary>
        /// <param name="matKey">Material key Drive owner</param>
        private void LoadDrive(string matKey)
        {
            try
            {
                // The drawer is kept in the materialDrawer field. SaveDrive assigns into this same
                // object, so LoadDrive must run before SaveDrive.
                materialDrawer = new MaterialDrawer(matKey);
                // The grids bind directly to the drawer's collections. Sorting is disabled on
                // every column, so rows stay in the order they were supplied.
                dgvDrawerAvailableLen.DataSource = materialDrawer.AvailableLengts;
                dgvDrawerAvailableLen.Columns.Cast<DataGridViewColumn>().ToList()
                    .ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);

                dgvDrawerFrontHoles.DataSource = materialDrawer.FrontHoles;
                dgvDrawerFrontHoles.Columns.Cast<DataGridViewColumn>().ToList()
                    .ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);

                // User-parameter rows are read straight from MATHOLES for this material key,
                // filtered to the UserParameter hole type and ordered by MH_HOLE_ID.
                using (var conn = new FbConnection(Global.DB.ConnectionString))
                {
                    conn.Open();
                    // The column aliases are the cell names that SaveDrive and
                    // DeleteTabSpremenljivk index by. The left outer join keeps parameter rows
                    // that have no USERPARAMETERS match, with UP_DESC empty.
                    var da = new FbDataAdapter(" SELECT " +
                        " MH_HOLE_ID as dgvTabSpremenljivk_MH_HOLE_ID, " +
                        " MH_STR1 as dgvTabSpremenljivk_MH_STR1, " +
                        " UP_DESC as dgvTabSpremenljivk_UP_DESC, " +
                        " MH_DOUBLE1 as dgvTabSpremenljivk_MH_DOUBLE1 " +
                        " FROM MATHOLES LEFT OUTER JOIN " +
                        " USERPARAMETERS ON (MATHOLES.MH_STR1 = USERPARAMETERS.UP_KEY) " +
                        " WHERE MATHOLES.MH_MAT_KEY = " + matKey.Quoted() +
                        " AND MH_HOLE_TYPE = " + ((int)MaterialHoleTypes.UserParameter).ToString() +
                        " ORDER BY MH_HOLE_ID ASC", conn);

                    var ds = new DataSet();
                    // The result goes into a table named MATHOLES, and that table is bound as the
                    // variables grid's data source.
                    da.Fill(ds, "MATHOLES");

                    dgvDrawerVariables.DataSource = ds.Tables["MATHOLES"];
                    dgvDrawerVariables.Columns.Cast<DataGridViewColumn>().ToList()
                        .ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);

                    conn.Dispose();
                }

                // The scalar drawer values are copied into text boxes and check boxes. SaveDrive
                // reads each of them back into the same object.
                txtMaterialDrawerMtsxElement.Text = materialDrawer.MtsxElement;
                chbMaterialDrawerInsideDrawer.Checked = materialDrawer.InsideDrawer;
                chbMaterialDrawerInsideDrawerAlso.Checked = materialDrawer.InsideDrawerAlso;
                txtMaterialDrawerMinOffsetTop.Text = materialDrawer.MinOffsetTop.ToString();
                txtMaterialDrawerMinMinOffsetBot.Text = materialDrawer.MinMinOffsetBot.ToString();
                txtMaterialDrawerHeight.Text = materialDrawer.DrawerHeight.ToString();                
                txtMaterialDrawerOfLon.Text = materialDrawer.OfLon.ToString();
                txtMaterialDrawerBackHolder.Text = materialDrawer.BackHolder;
                txtMaterialDrawerInnFrontHolder.Text = materialDrawer.InnFrontHolder;
                txtMaterialDrawerOffsetVector.Text = materialDrawer.OffsetVector;
                txtMaterialDrawerLockingDevice.Text = materialDrawer.LockingDevice;
                txtMaterialDrawerMotion.Text = materialDrawer.Motion;
                txtMaterialDrawerTraverseRailing.Text = materialDrawer.TraverseRailing;
                txtMaterialDrawerInnFrontSide.Text = materialDrawer.InnFrontSide;
            }
            catch (SystemException le)
            {
                MessageBoxes.ShowErrorException(le);
            }
        }

        /// <summary>
        /// Saves Drive data
        /// </summary>
        /// <param name="matKey">Material key Drive owner</param>
        private void SaveDrive(string matKey)
        {
            // A missing materialDrawer, because LoadDrive never ran, or a failed parse ends in a
            // message box, and nothing is saved.
            try
            {
                MtsxParams mtsxParams = new MtsxParams();

                // Every grid row with a non-null parameter name becomes one MtsxParams entry. The
                // name comes from MH_STR1, and the number is parsed from MH_DOUBLE1.
                foreach (DataGridViewRow row in dgvDrawerVariables.Rows)
                {
                    // An unbound new row has null cells and is skipped here. A DBNull cell is not
                    // null, so it passes this test and Convert.ToString turns it into an empty
                    // string.
                    if (row.Cells["dgvTabSpremenljivk_MH_STR1"].Value != null)
                    {
                        mtsxParams.Add(
                            Convert.ToString(row.Cells["dgvTabSpremenljivk_MH_STR1"].Value),
                            MtConvert.StrToFloatCC(Convert.ToString(row.Cells["dgvTabSpremenljivk_MH_DOUBLE1"].Value)));
                    }
                }

                // The values are written into the object loaded by LoadDrive, so collections such
                // as the bound lengths and front holes travel along unchanged by this method.
                materialDrawer.InsideDrawer = chbMaterialDrawerInsideDrawer.Checked;
                materialDrawer.InsideDrawerAlso = chbMaterialDrawerInsideDrawerAlso.Checked;
                materialDrawer.MinOffsetTop = MtConvert.StrToFloatCC(txtMaterialDrawerMinOffsetTop.Text);
                materialDrawer.MinMinOffsetBot = MtConvert.StrToFloatCC(txtMaterialDrawerMinMinOffsetBot.Text);
                materialDrawer.OfLon = MtConvert.StrToFloatCC(txtMaterialDrawerOfLon.Text);
                materialDrawer.DrawerHeight = MtConvert.StrToFloatCC(txtMaterialDrawerHeight.Text);
                materialDrawer.BackHolder = txtMaterialDrawerBackHolder.Text;
                materialDrawer.InnFrontHolder = txtMaterialDrawerInnFrontHolder.Text;
                materialDrawer.OffsetVector = txtMaterialDrawerOffsetVector.Text;
                materialDrawer.LockingDevice = txtMaterialDrawerLockingDevice.Text;
                materialDrawer.MtsxElement = txtMaterialDrawerMtsxElement.Text;
                materialDrawer.Motion = txtMaterialDrawerMotion.Text;
                materialDrawer.TraverseRailing = txtMaterialDrawerTraverseRailing.Text;
                materialDrawer.InnFrontSide = txtMaterialDrawerInnFrontSide.Text;                
                // The parameters collected above replace the drawer's MTSX parameter set before
                // saving.
                materialDrawer.MtsxParameters = mtsxParams;
                // MaterialDrawerHolesSaveFlags.All is passed so that the whole drawer is saved
                // with this single call.
                materialDrawer.SaveHoles(MaterialDrawerHolesSaveFlags.All);
            }
            catch (SystemException exc)
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// User delete Tab variables row
        /// </summary>
        /// <param name="matKey">Material key</param>
        private void DeleteTabSpremenljivk(string matKey)
        {
            try
            {
                // Nothing happens unless the user confirms with Yes.
                DialogResult res = MessageBoxes.ShowDelete();

                if (res == DialogResult.Yes)
                {
                    // Selected rows are collected first because removing rows while iterating
                    // dgvDrawerVariables.Rows would change the collection being enumerated.
                    var rowsToDelete = new List<DataGridViewRow>();

                    foreach (DataGridViewRow row in dgvDrawerVariables.Rows)
                    {
                        if (row.Selected)
                        {
                            rowsToDelete.Add(row);
                        }
                    }

                    foreach (DataGridViewRow row in rowsToDelete)
                    {
                        // A row with no hole ID has never been stored; in a table-bound row the ID
                        // cell holds DBNull, which converts to an empty string. Such rows are only
                        // removed from the grid.
                        if (row.Cells["dgvTabSpremenljivk_MH_HOLE_ID"].Value == null || string.IsNullOrEmpty(Convert.ToString(row.Cells["dgvTabSpremenljivk_MH_HOLE_ID"].Value)))
                        {
                            dgvDrawerVariables.Rows.Remove(row);
                        }
                        else
                        {
                            // Stored rows are deleted from MATHOLES by material key, hole ID and
                            // the UserParameter type, and then removed from the grid. An exception
                            // stops the loop, but rows deleted before it stay deleted.
                            SqlFunc.ExecuteCmdSql(
                                " DELETE FROM MATHOLES " +
                                " WHERE  MH_MAT_KEY = " + matKey.Quoted() +
                                " AND MH_HOLE_ID = " + row.Cells["dgvTabSpremenljivk_MH_HOLE_ID"].Value +
                                " AND MH_HOLE_TYPE = " + ((int)MaterialHoleTypes.UserParameter).ToString());
                            dgvDrawerVariables.Rows.Remove(row);
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Errors from the dialog, the SQL command or row removal are all shown in one
                // error message box.
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
