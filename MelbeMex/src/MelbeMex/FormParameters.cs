/*
 * Lets the user either pick user variables or edit the whole USERPARAMETERS table, showing the
 * stored picture of the current row beside the grid. The select flag, fixed in the constructor,
 * decides the mode: in select mode the grid is read-only and multi-select, and a double-click acts
 * as OK. On load the table adapter fills the dataset, and a key-prefix filter is applied to the
 * binding source. OK in select mode resolves each selected row's UP_KEY through
 * UserParameters.Create() into ListParameter. In edit mode OK commits pending grid edits and
 * writes the table back through the adapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElvoRix.MTpro;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// User variables (UV command, USERPARAMETERS): the list with the picture of the current
    /// variable. Opened for selection (select), OK returns the selected variables in
    /// ListParameter (the first also in SelectedParameter); otherwise it edits the table and OK
    /// saves it.
    /// </summary>
    public class FormParameters : Form
    {
        public DataSet1 dataSet1;
        public BindingSource uSERPARAMETERSBindingSource;
        public DataSet1TableAdapters.USERPARAMETERSTableAdapter uSERPARAMETERSTableAdapter;
        public VellavikGridView dgvUserParameters;
        public PictureBox pictureBox;
        private Panel panelButtons;
        private Button btnOK;
        private Button btnCancel;
        private SplitContainer splitContainer1;

        /// <summary>
        /// Fixed for the form's lifetime; it drives the grid's read-only, multi-select and add-row
        /// settings and the branch taken in btnOK_Click.
        /// </summary>
        private readonly bool select;
        /// <summary>
        /// A null or empty value means no filter is applied on load.
        /// </summary>
        private readonly string filter;

        /// <summary>
        /// The variables chosen with OK.
        /// </summary>
        public List<Parameter> ListParameter { get; } = new List<Parameter>();

        /// <summary>
        /// Follows ListParameter, so it is null until OK has added at least one variable.
        /// </summary>
        public Parameter SelectedParameter
        {
            get { return ListParameter.Count > 0 ? ListParameter[0] : null; }
        }

        /// <param name="select">Pick variables instead of editing them.</param>
        /// <param name="filter">Only the variables whose key starts with it.</param>
        /// <param name="languages">The language the variable is picked for (shown in the title).</param>
        public FormParameters(bool select, string filter = null, Languages? languages = null)
        {
            this.select = select;
            this.filter = filter;

            dataSet1 = new DataSet1();
            uSERPARAMETERSBindingSource = new BindingSource();
            uSERPARAMETERSTableAdapter = new DataSet1TableAdapters.USERPARAMETERSTableAdapter();
            dgvUserParameters = new VellavikGridView();
            pictureBox = new PictureBox();
            panelButtons = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            splitContainer1 = new SplitContainer();
            SuspendLayout();

            uSERPARAMETERSBindingSource.DataMember = "USERPARAMETERS";
            uSERPARAMETERSBindingSource.DataSource = dataSet1;

            // New rows can be typed only in edit mode; in select mode the grid shows existing rows
            // only.
            dgvUserParameters.AllowUserToAddRows = !select;
            dgvUserParameters.DataSource = uSERPARAMETERSBindingSource;
            dgvUserParameters.Dock = DockStyle.Fill;
            dgvUserParameters.MultiSelect = select;
            dgvUserParameters.Name = "dgvUserParameters";
            dgvUserParameters.ReadOnly = select;
            dgvUserParameters.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvUserParameters.SelectionChanged += dgvUserParameters_SelectionChanged;
            // Row index -1 is the header row, so a double-click there does not pick anything.
            dgvUserParameters.CellDoubleClick += (sender, e) => { if (select && e.RowIndex >= 0) btnOK.PerformClick(); };

            pictureBox.BorderStyle = BorderStyle.FixedSingle;
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Name = "pictureBox";
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(dgvUserParameters);
            splitContainer1.Panel2.Controls.Add(pictureBox);
            // Gives the grid 700 of the form's 980 pixel width; the picture takes the rest.
            splitContainer1.SplitterDistance = 700;

            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(812, 8);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 25);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(893, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            // The second argument and the ?? text are the fallback when no language resource is
            // loaded.
            btnCancel.Text = LangSupp.Common?.LoadString("Cancel", "Prekliči") ?? "Prekliči";

            panelButtons.Controls.Add(btnOK);
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 41;
            panelButtons.Name = "panelButtons";

            CancelButton = btnCancel;
            ClientSize = new Size(980, 600);
            Controls.Add(splitContainer1);
            Controls.Add(panelButtons);
            Name = "FormParameters";
            StartPosition = FormStartPosition.CenterScreen;
            // When a language is passed, its enum name is appended in parentheses to the title.
            Text = (LangSupp.Data?.LoadString("FormManager.UserParameters", "Uporabniške spremenljivke") ?? "Uporabniške spremenljivke")
                + (languages.HasValue ? " (" + languages.Value + ")" : string.Empty);
            Load += FormParameters_Load;
            ResumeLayout(false);
        }

        private void FormParameters_Load(object sender, EventArgs e)
        {
            try
            {
                // Fills before the filter is set, so the filter applies to loaded rows; any
                // SystemException here is shown and the form stays open with whatever loaded.
                uSERPARAMETERSTableAdapter.Fill(dataSet1.USERPARAMETERS);
                if (!string.IsNullOrEmpty(filter))
                    uSERPARAMETERSBindingSource.Filter = "UP_KEY LIKE '" + filter.Replace("'", "''") + "%'";
                PlanlesPictureBoxClipboard.PictureBoxAddContexMenu(pictureBox, PlanlesPictureBoxClipboard.FormName.FormUserParameters, this);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Shows the picture of the current variable.
        /// </summary>
        public void dgvUserParameters_SelectionChanged(object sender, EventArgs e)
        {
            // Current is the binding source's position, which follows the grid's current row, not
            // the whole multi-selection.
            var row = uSERPARAMETERSBindingSource.Current as DataRowView;
            // A DBNull or missing picture yields null through the as cast, just like an absent
            // row.
            var data = row == null ? null : row["UP_PICTURE"] as byte[];
            // A null or zero-length byte array clears the picture instead of trying to decode it.
            pictureBox.Image = data == null || data.Length == 0 ? null : Image.FromStream(new MemoryStream(data));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (select)
                {
                    // Every selected key is looked up in this collection by its UP_KEY text.
                    UserParameters all = UserParameters.Create();
                    // Cleared first so pressing OK again does not keep an earlier choice.
                    ListParameter.Clear();
                    foreach (DataGridViewRow row in dgvUserParameters.SelectedRows)
                    {
                        // The new-row placeholder has no DataRowView and is skipped.
                        var view = row.DataBoundItem as DataRowView;
                        if (view != null)
                            ListParameter.Add(all[view["UP_KEY"].ToString()]);
                    }
                    // With nothing selected the dialog does not close, and ListParameter stays
                    // empty.
                    if (ListParameter.Count == 0)
                        return;
                }
                else
                {
                    // Validate and EndEdit push a cell still being edited into the DataTable;
                    // without them the last edit would not reach Update.
                    Validate();
                    uSERPARAMETERSBindingSource.EndEdit();
                    uSERPARAMETERSTableAdapter.Update(dataSet1.USERPARAMETERS);
                }
                // Reached only when the branch above did not return and nothing threw, so a failed
                // save leaves the dialog open.
                DialogResult = DialogResult.OK;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
