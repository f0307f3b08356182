/*
 * Builds the materials form and decides whether the cached materials table must be reloaded. It
 * reads 18 MATERIALS columns from Firebird into a fresh table. It reloads when the cached dataset
 * table is empty, its row count differs, or CompareRowsMaterials finds a changed value. It then
 * binds the grid, the navigator, saved form settings, translations, context menus and supplier
 * contacts. Layout is suspended for the whole setup and resumed in the finally block. That block
 * also runs the current-changed handler once before subscribing to it, so both happen even when
 * setup throws.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime;
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormMaterials : Form
    {
        /// <summary>
        /// Created in the constructor from FormMaterials.xml under the ini path, with the lookup
        /// grid registered so its column layout is handled by the same settings object.
        /// </summary>
        public FormAndGridsSettings formSettings { get; set; }

        public string MatKey { get; set; }

        public string SelectedMatKey { get; set; }

        public string SelectedMatDesc { get; set; }

        public string SelectedMatKey2 { get; set; }

        private string selectedValue2 = string.Empty;
        private string selectedValue3 = string.Empty;
        private string selectedValue4 = string.Empty;
        private string selectedValue5 = string.Empty;
        private string sides = "";

        public FormMaterials()
        {
            try
            {
                // Layout stays suspended for every step below and is resumed only in the finally
                // block, so a failure part way through still leaves the controls laid out.
                Function.SuspendOrResumeLayout(this.Controls, true);
                // Multicore JIT profile for this form is kept beside the executable as
                // FormMaterials.Profile, so later openings can compile the recorded methods ahead
                // of use.
                ProfileOptimization.SetProfileRoot(Path.GetDirectoryName(Application.ExecutablePath));
                ProfileOptimization.StartProfile("FormMaterials.Profile");
                this.settingsCompany = new SettingsCompany();
                this.InitializeComponent();
                // An empty number field of a material shows nothing, and only what is typed is written (see TypedBindings).
                TypedBindings.Apply(this, true);
                if (Global.Params.InMegaCAD)
                {
                    this.btnMAT_LAYER.Cursor = Cursors.Hand;
                    this.btnMAT_GROUP.Cursor = Cursors.Hand;
                    Label lblNameToolStrip = this.lblNameToolStrip;
                    // Point is a value type, so the position is read out, adjusted and assigned
                    // back. The label moves up by 3 pixels scaled through DpiRecalc.
                    Point location = this.lblNameToolStrip.Location;
                    int x = location.X;
                    location = this.lblNameToolStrip.Location;
                    lblNameToolStrip.Location = new Point(x, location.Y - Global.DpiRecalc(3));
                }
                this.fillCmbIzvrtine();
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
                // With NullValue set to null, rows without an image show an empty cell instead of
                // the grid's default missing-image icon.
                DataGridViewImageColumn column = new DataGridViewImageColumn
                {
                    Name = "IMG_BLOB",
                    HeaderText = "IMG_BLOB",
                    DataPropertyName = "IMG_BLOB",
                    DefaultCellStyle = { NullValue = null }
                };
                this.ucLookup1.dataGridView1.Columns.Add(column);

                // This fresh read uses the same 18 columns and MAT_KEY ordering that
                // CompareRowsMaterials walks by position. Row i here is set against row i of the
                // cached table.
                DataTable table = new DataTable();
                using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
                {
                    connection.Open();
                    using (FbCommand command = new FbCommand(" SELECT MAT_KEY,MAT_KEY2, MAT_DESC, MAT_DESC2, MAT_DESCS, MAT_THICK,MAT_ART1,MAT_ART2, MAT_ART3, MAT_ART4, MAT_ART5,MAT_W_UN,MAT_O_UN,  MAT_ROT, MAT_WEIGHT, MAT_W_PRICE, MAT_MAC, MAT_IMAGE_ID FROM MATERIALS ORDER BY MAT_KEY", connection))
                    {
                        using (FbDataReader reader = command.ExecuteReader())
                        {
                            table.Load(reader);
                            reader.Close();
                        }
                    }
                    connection.Close();
                }

                // The conditions short-circuit, so the cell-by-cell comparison runs only when the
                // cache is non-empty and its row count matches the stored total. For example, 120
                // cached rows against a total of 121 reloads without comparing.
                if ((this.dataSet1.MATERIALS.Rows.Count == 0) || (this.dataSet1.MATERIALS.Rows.Count != StoreDataTable.TotalCountRecord("MATERIALS", "")) || !this.CompareRowsMaterials(table, this.dataSet1.MATERIALS))
                {
                    this.LoadMaterials();
                }
                this.ucLookup1.dataGridView1.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dataGridView1_CellValueNeeded);
                this.ReadStockQtyToMaterialTable();
                // The grid is detached before the binding source is repointed, then reattached, so
                // it rebinds once to the final unfiltered source.
                this.ucLookup1.dataGridView1.DataSource = null;
                this.mATERIALSTableAdapter.ClearBeforeFill = true;
                this.mATERIALSBindingSource.DataSource = this.dataSet1.MATERIALS;
                this.mATERIALSBindingSource.RemoveFilter();
                this.ucLookup1.dataGridView1.DataSource = this.mATERIALSBindingSource;
                this.mATERIALSBindingNavigator.BindingSource = this.mATERIALSBindingSource;
                this.ucLookup1.SetLookupTypes = LookupTypes.Materials;
                this.ucLookup1.txtFilterCode2.Visible = true;
                this.InitEvents();
                this.formSettings = FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "FormMaterials.xml"));
                this.formSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);
                LangSupp.Data.LoadFormStrings(this);
                this.mATERIALSBindingNavigator.CountItemFormat = LangSupp.Data.LoadString("CurrRecordOfTotal", "od {0}");
                LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.Materials, null, null);
                this.textMAT_DESC.MaxLength = CustomFieldLengths.SetMaxLength(this.textMAT_DESC.MaxLength, "MAT_DESC");
                this.textMAT_DESC2.MaxLength = CustomFieldLengths.SetMaxLength(this.textMAT_DESC2.MaxLength, "MAT_DESC2");
                this.lblPrevzem.Text = string.Empty;
                this.backgroundWorker2.WorkerReportsProgress = true;
                this.backgroundWorker2.DoWork += new DoWorkEventHandler(this.backgroundWorker2_DoWork);
                this.backgroundWorker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker2_RunWorkerCompleted);
                this.btnSave.Enabled = false;
                this.btnSaveMATKTMKM3.Enabled = false;
                this.btnDeleteMATKTMKM3.Enabled = true;
                // An empty Languages? (null) is passed, leaving the language choice to LoadData.
                this.ucLookup1.LoadData(new Languages?());
                this.ChangeValueControl(this);
                this.toolTipTurnOffTempActive.SetToolTip(this.btnTurnOffTempActive, LangSupp.Data.LoadString("FormMaterials.toolTipTurnOffTempActive", "Izključi vse pogoste"));
                // lblPrevzem is shown only when the UI language is Slovenian. Its text was cleared
                // above.
                if (Global.Params.Language == Languages.Slovenski)
                {
                    this.lblPrevzem.Visible = true;
                }
                else
                {
                    this.lblPrevzem.Visible = false;
                }
                if (!Global.DeveloperPC)
                {
                    // Removes whichever tab sits at index 3 at this moment. Removing another tab
                    // earlier would shift which page is dropped.
                    this.tabControlMaterials.TabPages.RemoveAt(3);
                }
                if (!Global.Params.InMegaCAD)
                {
                    this.textMAT_MC_MAT.Button.Visible = false;
                    this.txtMAT_MC_MAT_NO_EDGE.Button.Visible = false;
                }
                this.AllowDrop = true;
                base.DragEnter += new DragEventHandler(this.FormMaterials_DragEnter);
                base.DragDrop += new DragEventHandler(this.FormMaterials_DragDrop);
                // Both colour panels get their own menu with the same two captions, each item
                // wired to a handler for that panel.
                string ralText = LangSupp.Data.LoadString("FormMaterials.RAL", "Branje iz barve RAL");
                string ncsText = LangSupp.Data.LoadString("FormMaterials.NSC", "Branje iz barve NCS");
                ContextMenu menu = new ContextMenu();
                menu.MenuItems.Add(ralText, new EventHandler(this.RalCOL_Desc_Click));
                menu.MenuItems.Add(ncsText, new EventHandler(this.NcsCOL_Desc_Click));
                this.panelMAT_COL.ContextMenu = menu;
                ContextMenu menu2 = new ContextMenu();
                menu2.MenuItems.Add(ralText, new EventHandler(this.RalCOL2_Desc_Click));
                menu2.MenuItems.Add(ncsText, new EventHandler(this.NcsCOL2_Desc_Click));
                this.panelMAT_COL2.ContextMenu = menu2;
                // Called once with null arguments to sync the controls to the initial position,
                // since no position change has fired yet.
                this.mATERIALSBindingSource_PositionChanged(null, null);
                PlanlesPictureBoxClipboard.PictureBoxAddContexMenu(this.Picture, PlanlesPictureBoxClipboard.FormName.FormMaterials, this);
                this.sUPPCONTACTSBindingSource.RemoveFilter();
                this.sUPPCONTACTSBindingSource.DataSource = this.dataSet1;
                this.sUPPCONTACTSTableAdapter.Fill(this.dataSet1.SUPPCONTACTS);
                this.cmbMS_CONT_ID.ValueMember = "SUPPCO_ID";
                this.cmbMS_CONT_ID.DisplayMember = "SUPPCO_DEP";
                this.cmbMS_CONT_ID.DataSource = this.sUPPCONTACTSBindingSource;
                this.cmbMS_CONT_ID.DropDown += new EventHandler(this.cmbMS_CONT_ID_DropDown);
                this.btnLargo.Visible = Global.Raldalor;
                this.MinimizeBox = !Global.Params.InMegaCAD;
            }
            catch (SystemException exception)
            {
                // Only SystemException and its subclasses are shown here. Any other exception
                // still runs the finally block and then leaves the constructor.
                MessageBoxes.ShowErrorException(exception);
            }
            finally
            {
                // Run once by hand before subscribing, so the first current row fills the editors
                // without the handler firing twice.
                this.mATERIALSBindingSource_CurrentChanged(null, null);
                this.mATERIALSBindingSource.CurrentChanged += new EventHandler(this.mATERIALSBindingSource_CurrentChanged);
                Function.SuspendOrResumeLayout(this.Controls, false);
            }
        }

        /// <summary>
        /// Returns true when every row of table1 matches the same-positioned row of table2 across
        /// the 18 material columns. It returns false at the first unequal cell.
        /// </summary>
        private bool CompareRowsMaterials(DataTable table1, DataTable table2)
        {
            // Works on a copy so the bound dataset table keeps its columns. Constraints are
            // cleared first because a column that takes part in a constraint cannot be removed.
            DataTable table = table2.Copy();
            table.Constraints.Clear();
            // Walks from the last column down so each removal doesn't shift columns not yet
            // checked. It stops at index 1, so column 0 is kept whatever its name.
            for (int i = table.Columns.Count - 1; i >= 1; i += -1)
            {
                if ((((((table.Columns[i].ColumnName != "MAT_KEY") && (table.Columns[i].ColumnName != "MAT_KEY2")) && ((table.Columns[i].ColumnName != "MAT_DESC") && (table.Columns[i].ColumnName != "MAT_DESC2"))) && (((table.Columns[i].ColumnName != "MAT_DESCS") && (table.Columns[i].ColumnName != "MAT_THICK")) && ((table.Columns[i].ColumnName != "MAT_ART1") && (table.Columns[i].ColumnName != "MAT_ART2")))) && ((((table.Columns[i].ColumnName != "MAT_ART3") && (table.Columns[i].ColumnName != "MAT_ART4")) && ((table.Columns[i].ColumnName != "MAT_ART5") && (table.Columns[i].ColumnName != "MAT_W_UN"))) && ((((table.Columns[i].ColumnName != "MAT_O_UN") && (table.Columns[i].ColumnName != "MAT_ROT")) && ((table.Columns[i].ColumnName != "MAT_WEIGHT") && (table.Columns[i].ColumnName != "MAT_W_PRICE"))) && ((table.Columns[i].ColumnName != "MAT_MAC") && (table.Columns[i].ColumnName != "MAT_IMAGE_ID"))))))
                {
                    table.Columns.RemoveAt(i);
                }
            }
            int index = 0;
            while (table1.Rows.Count > index)
            {
                // Indices 0 to 17 cover the 18 selected columns. The comparison is by position, so
                // the kept columns of the copy are read in the copy's own column order.
                for (int j = 0; j <= 17; j++)
                {
                    // Object.Equals compares the boxed values by type and value, so an Int32 5
                    // does not equal an Int64 5. Two DBNull values compare equal.
                    if (!table1.Rows[index][j].Equals(table.Rows[index][j]))
                    {
                        return false;
                    }
                }
                index++;
            }
            return true;
        }
    }
}
