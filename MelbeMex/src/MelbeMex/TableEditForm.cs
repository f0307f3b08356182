using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// The layout the base data screens (customers, suppliers, workers, units ...) share: the
    /// lookup list of one table on the left, a navigator with a save button and the fields of the
    /// current record on the right. The whole table is read once; the lookup's searches filter
    /// it through the binding source, and Save writes the changes back.
    /// </summary>
    public class TableEditForm : Form
    {
        protected UcLookup ucLookup1;
        protected BindingSource bindingSource;
        protected BindingNavigator bindingNavigator1;
        protected ToolStripButton btnSave;
        protected TableLayoutPanel panelDetail;
        protected DataTable table;

        private SplitContainer splitContainer1;
        private FbDataAdapter adapter;
        private readonly string tableName;
        protected readonly string keyField;
        protected readonly string descField;

        protected TableEditForm()
            : this("TableEditForm", string.Empty, null, null, null, LookupTypes.None)
        {
        }

        protected TableEditForm(string name, string title, string tableName, string keyField, string descField, LookupTypes lookupType)
        {
            this.tableName = tableName;
            this.keyField = keyField;
            this.descField = descField;

            splitContainer1 = new SplitContainer();
            ucLookup1 = new UcLookup();
            bindingSource = new BindingSource();
            bindingNavigator1 = new BindingNavigator(true);
            btnSave = new ToolStripButton();
            panelDetail = new TableLayoutPanel();
            SuspendLayout();

            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Name = "splitContainer1";
            splitContainer1.SplitterDistance = 330;
            splitContainer1.Panel1.Controls.Add(ucLookup1);
            splitContainer1.Panel2.Controls.Add(panelDetail);
            splitContainer1.Panel2.Controls.Add(bindingNavigator1);

            ucLookup1.Dock = DockStyle.Fill;
            ucLookup1.Name = "ucLookup1";
            ucLookup1.SetLookupTypes = lookupType;

            btnSave.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnSave.Name = "btnSave";
            btnSave.Text = LangSupp.Common?.LoadString("Save", "Shrani") ?? "Shrani";
            btnSave.Click += (sender, e) => SaveChanges();
            bindingNavigator1.Items.Add(new ToolStripSeparator());
            bindingNavigator1.Items.Add(btnSave);
            bindingNavigator1.BindingSource = bindingSource;
            // The new record is the current one (under Mono the list keeps its row otherwise).
            bindingNavigator1.AddNewItem.Click += (sender, e) => bindingSource.Position = bindingSource.Count - 1;
            bindingNavigator1.Dock = DockStyle.Top;
            bindingNavigator1.Name = "bindingNavigator1";

            panelDetail.AutoScroll = true;
            panelDetail.ColumnCount = 2;
            panelDetail.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            panelDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panelDetail.Dock = DockStyle.Fill;
            panelDetail.Name = "panelDetail";
            panelDetail.Padding = new Padding(6);

            ClientSize = new Size(900, 560);
            Controls.Add(splitContainer1);
            Name = name;
            StartPosition = FormStartPosition.CenterScreen;
            Text = LangSupp.Data?.LoadString(name, title) ?? title;
            FormClosing += TableEditForm_FormClosing;
            ResumeLayout(false);
        }

        /// <summary>
        /// Key and description of the chosen record.
        /// </summary>
        public string KeyValue { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Reads the whole table, binds the list and the fields, and shows the lookup's tabs.
        /// </summary>
        protected void LoadTable()
        {
            try
            {
                using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                {
                    adapter = new FbDataAdapter("SELECT * FROM " + tableName + " ORDER BY " + keyField, conn);
                    new FbCommandBuilder(adapter);
                    table = new DataTable(tableName);
                    adapter.Fill(table);
                }

                bindingSource.DataSource = table;
                bindingSource.Sort = keyField + " ASC";
                ucLookup1.dataGridView1.DataSource = bindingSource;
                BuildDetail();
                ucLookup1.LoadData();
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// A label and a bound text box for every column of the table, once.
        /// </summary>
        private void BuildDetail()
        {
            if (panelDetail.Controls.Count > 0)
                return;

            panelDetail.SuspendLayout();
            foreach (DataColumn column in table.Columns)
            {
                if (column.DataType == typeof(byte[]))
                    continue;

                var label = new Label();
                label.Anchor = AnchorStyles.Left;
                label.AutoSize = true;
                label.Name = "lbl" + column.ColumnName;
                label.Text = LangSupp.TableFields?.LoadString(column.ColumnName, column.ColumnName) ?? column.ColumnName;

                var text = new TextBox();
                text.Dock = DockStyle.Fill;
                text.Name = "text" + column.ColumnName;
                var binding = text.DataBindings.Add("Text", bindingSource, column.ColumnName, true, DataSourceUpdateMode.OnPropertyChanged);
                // Only what is typed is written, so that a record shown is not changed (see TypedBindings).
                TypedBindings.WriteTypedOnly(binding);

                panelDetail.Controls.Add(label);
                panelDetail.Controls.Add(text);
            }
            panelDetail.ResumeLayout();
        }

        /// <summary>
        /// Shows only the rows that match filter (a DataView filter; empty shows all).
        /// </summary>
        protected void SetListFilter(string filter)
        {
            // Mono's list keeps a position past the filtered rows (its fields and the closing then fail); the first row stands.
            bindingSource.Position = 0;
            if (string.IsNullOrEmpty(filter))
                bindingSource.RemoveFilter();
            else
                bindingSource.Filter = filter;
        }

        /// <summary>
        /// Shows the current record's fields alone, without the list.
        /// </summary>
        protected void HideList()
        {
            splitContainer1.Panel1Collapsed = true;
        }

        /// <summary>
        /// filter with its single quotes doubled, for a LIKE in a DataView filter.
        /// </summary>
        protected static string Escape(string filter)
        {
            return (filter ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Writes the changed rows to the database; false (after a message) when that fails.
        /// </summary>
        protected bool SaveChanges()
        {
            try
            {
                Validate();
                string key = CurrentKey;
                bindingSource.EndEdit();
                if (table != null && table.GetChanges() != null)
                {
                    bool added = table.GetChanges(DataRowState.Added) != null;
                    adapter.Update(table);
                    // A new row is read again with the id the database gave it (its later saves find it by that id)
                    // and stays the current one (Mono's list keeps the position it had before the sort placed it).
                    if (added)
                    {
                        table.Clear();
                        adapter.Fill(table);
                        bindingSource.Position = bindingSource.Find(keyField, key);
                    }
                }
                OnSaved();
                return true;
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
                return false;
            }
        }

        /// <summary>
        /// Runs after every successful save.
        /// </summary>
        protected virtual void OnSaved()
        {
        }

        /// <summary>
        /// Key of the current record, or empty.
        /// </summary>
        protected string CurrentKey
        {
            get
            {
                var row = bindingSource.Current as DataRowView;
                return row == null ? string.Empty : row[keyField].ToString();
            }
        }

        public void SetCurrentPosition(int pos)
        {
            bindingSource.Position = pos;
        }

        /// <summary>
        /// Called before the lookup moves to the next or previous record: keeps the edits.
        /// </summary>
        public void bindingNavigatorMoveNextItemFunc()
        {
            SaveChanges();
        }

        public void bindingNavigatorMovePreviousItemFunc()
        {
            SaveChanges();
        }

        /// <summary>
        /// Opens the form on a new empty record.
        /// </summary>
        public void PrepareNewRecord()
        {
            if (table == null)
                LoadTable();
            bindingSource.AddNew();
        }

        /// <summary>
        /// A double click in the list takes the record: its key and description are kept and the
        /// first field gets the focus.
        /// </summary>
        public void TakeCurrent()
        {
            var row = bindingSource.Current as DataRowView;
            if (row == null)
                return;
            KeyValue = row[keyField].ToString();
            Description = descField == null ? string.Empty : row[descField].ToString();
            if (panelDetail.Controls.Count > 1)
                panelDetail.Controls[1].Focus();
        }

        private void TableEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (table == null)
                return;
            Validate();
            bindingSource.EndEdit();
            if (table.GetChanges() == null)
                return;

            DialogResult answer = MessageBox.Show(LangSupp.Data?.LoadString("Msg.SaveChanges", "Shranim spremembe?") ?? "Shranim spremembe?",
                Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                e.Cancel = true;
            else if (answer == DialogResult.Yes && !SaveChanges())
                e.Cancel = true;
        }
    }
}
