/*
 * Shows a dialog where the user picks one export from the EXPORTS table and limits it to
 * positions, materials and elements of one order, then passes everything to ExportHelper.Export.
 * The constructor reads the last chosen export name from an XML file. Load fills the export list
 * and three list views from Firebird. Shown sets the title and moves to the first tab, and
 * FormClosed writes the chosen name back. The title is the localized base text plus the selected
 * export, refreshed from both the list and the tab handlers. The materials come from this
 * session's LISTELEMENTS rows, and Dispose deletes those rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ElvoRix;
using System.Xml.Serialization;
using VelraLin;

namespace MelbeMex
{
	public class FormExport : Form
	{
		public string CurrentOrder;
		public SettingsFormExport settings;
		private string orKey;
		/// <summary>
		/// Session id, used to read the LISTELEMENTS rows for the materials list and to delete them
		/// in Dispose.
		/// </summary>
		private int sesionId;
		/// <summary>
		/// Being static, this one value is shared by every FormExport instance, so the title prefix
		/// comes from the most recent Load.
		/// </summary>
		private static string formText;
		private ExportHelper.ExportSettings exportSettings = new ExportHelper.ExportSettings();


		/// <summary>
		/// Settings are read here, before Load, so that BindObjects can use settings.ExpName to
		/// preselect an export.
		/// </summary>
		public FormExport(string OrKey, int SessionId)
			: base()
		{
			InitializeComponent();
			// Starting on tab 1 is what lets the switch to tab 0 in Shown count as a real change.
			tabControl1.SelectedIndex = 1;
			// The handler stays off while Load binds the list and restores the saved export, so
			// the title is not rebuilt before formText is captured. It is turned back on in the
			// finally block of FormExport_Load.
			lBoxExport.SelectedIndexChanged -= new System.EventHandler(this.lBoxExport_SelectedIndexChanged);
			orKey = OrKey;
			sesionId = SessionId;
			// A null result falls back to default settings, where ExpName is null and no export is
			// preselected.
			this.settings = (SettingsFormExport)XmlSettings.ReadFromXmlFile(Path.Combine(Global.Params.IniPath, "SettingsFormExport.xml"), typeof(SettingsFormExport));
			if (settings == null)
			{
				this.settings = new SettingsFormExport();
			}
			ElvoRix.WinForm.CloseOnEsc(this);
		}
		
		void FormExport_Load(object sender, EventArgs e)
		{
			try
			{
				BindObjects();
				VelraLin.LanguageSupport.LangSupp.Data.LoadFormStrings(this);
				// This is captured after the localized strings are loaded, so the title prefix is
				// the translated text and not the designer text.
				formText = this.Text;
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
			finally
			{
				// This runs in finally so the title keeps updating even if binding or loading the
				// strings failed.
				lBoxExport.SelectedIndexChanged += new System.EventHandler(this.lBoxExport_SelectedIndexChanged);
			}
		}

		void FormExport_Shown(object sender, EventArgs e)
		{
			// The title is set once here by hand, because the selection restored during Load
			// happened while the handler was off.
			lBoxExport_SelectedIndexChanged(null, null);
			// Moving back from tab 1 to tab 0 raises tabControl1_SelectedIndexChanged, which
			// updates the title again.
			tabControl1.SelectedIndex = 0;
		}

		private void BindObjects()
		{
			using (var conn = new FbConnection(Global.DB.ConnectionString))
			{
				conn.Open();
				// Exports are listed in EXP_ID order, and the name serves as both display text and
				// value, so SelectedValue is the name itself.
				FbDataAdapter da = new FbDataAdapter(@" SELECT EXP_NAME " +
					" FROM EXPORTS ORDER BY EXP_ID", conn);
				DataTable dt = new DataTable();
				da.Fill(dt);
				lBoxExport.DisplayMember = "EXP_NAME";
				lBoxExport.ValueMember = "EXP_NAME";
				lBoxExport.DataSource = dt;
				// The saved export is reselected only if it still exists in EXPORTS. Single quotes
				// are doubled so that DataTable.Select parses the name as one string literal.
				if (!string.IsNullOrEmpty(settings.ExpName) && dt.Rows.Count > 0)
				{
					DataRow[] rows = dt.Select("EXP_NAME = '" + this.settings.ExpName.Replace("'", "''") + "'");
					if (rows.Length > 0)
					{
						// FindString returns the first item whose text begins with the name,
						// ignoring case.
						this.lBoxExport.SetSelected(this.lBoxExport.FindString(this.settings.ExpName), true);
					}
				}

				// The views use Details view with no header, so each needs this one column for its
				// items to appear.
				listBoxPosition.Columns.Add("", 150);
				listBoxMaterials.Columns.Add("", 150);
				listBoxElements.Columns.Add("", 150);
				string[] str = new string[1];
				ListViewItem itm;
				FbCommand cmd = new FbCommand(" SELECT OP_POS_KEY " +
						" FROM ORPOSITIONS " +
						" WHERE OP_OR_KEY = @OrKey" +
						" ORDER BY OP_POS_KEY "
						, conn);
				cmd.Parameters.AddWithValue("@OrKey", orKey);
				FbDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					str[0] = dr["OP_POS_KEY"].ToString();
					itm = new ListViewItem(str);
					listBoxPosition.Items.Add(itm);
					// Every position, material and element starts selected, so by default the
					// export covers the whole order.
					itm.Selected = true;
				}
				dr.Close();
				

				// Materials come from the LISTELEMENTS rows of this session, which are deleted
				// when the form is disposed.
				cmd = new FbCommand(@"SELECT DISTINCT MAT1_KEY " +
					" FROM LISTELEMENTS " +
					" WHERE SESSION_ID = " + sesionId + 
					" ORDER BY MAT1_KEY " +
					" ", conn);
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					str[0] = dr["MAT1_KEY"].ToString();
					itm = new ListViewItem(str);
					listBoxMaterials.Items.Add(itm);
					itm.Selected = true;
				}
				dr.Close();

				// DISTINCT keeps one entry for each element key, even when the key appears in
				// several ORELEMENTS rows of the order.
				cmd = new FbCommand(" SELECT DISTINCT OE_EL_KEY" +
						" FROM ORELEMENTS " +
						" WHERE OE_OR_KEY = @OrKey" +
						" ORDER BY OE_EL_KEY " +
						" ", conn);
				cmd.Parameters.AddWithValue("@OrKey", orKey);
				dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					str[0] = dr["OE_EL_KEY"].ToString();
					itm = new ListViewItem(str);
					listBoxElements.Items.Add(itm);
					itm.Selected = true;
				}
				dr.Close();

				conn.Dispose();
			}
		}
		
		/// <summary>
		/// The name saved here is read back by the constructor the next time the form opens.
		/// </summary>
		private void FormExport_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// With no selection, the remembered export name in the file is left unchanged.
				if (lBoxExport.SelectedValue != null)
				{
					settings.ExpName = lBoxExport.SelectedValue.ToString();
					XmlSettings.WriteToXmlFile(Path.Combine(Global.Params.IniPath, "SettingsFormExport.xml"), settings);
				}
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The rows are deleted on every Dispose call, whatever the value of disposing.
			SqlFunc.ExecuteCmdSql("DELETE FROM LISTELEMENTS WHERE SESSION_ID = " + sesionId);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Passes the export name, the order, the session and the three selection lists to
		/// ExportHelper.Export.
		/// </summary>
		private void btnExport_Click(object sender, EventArgs e)
		{
			// With an empty export list, the user gets a message and nothing is exported.
			if (lBoxExport.Items.Count == 0)
			{
				MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.NotExistExport", "Na voljo ni izvozov!"));
				return;
			}

			ExportHelper.Export(lBoxExport.SelectedValue.ToString(), orKey, sesionId, saveFileDialog1, this.lBoxExport, listBoxPosition, listBoxMaterials, listBoxElements, false);
		}


		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// A double-click on an export opens the selection tab, where positions, materials and
		/// elements can be narrowed down.
		/// </summary>
		private void lBoxExport_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			tabControl1.SelectedIndex = 1;
		}

		/// <summary>
		/// FormExports opens as a modal dialog for the selected export. The export list is not
		/// reloaded after it closes.
		/// </summary>
		private void btnSetupExport_Click(object sender, EventArgs e)
		{
			if (lBoxExport.Items.Count == 0)
			{
				MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.NotExistExport", "Na voljo ni izvozov!"));
				return;
			}
			// Without a selection, the setup form would get no export to open.
			if (lBoxExport.SelectedValue == null)
				return;
			using (FormExports form = new FormExports())
			{
				form.FromOrder = true;
				// SelectedValue holds the export name, so GetItemText gives back that name as
				// text.
				form.SelectExport = lBoxExport.GetItemText(lBoxExport.SelectedValue);
				form.ShowDialog();
			}
		}

		private void lBoxExport_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lBoxExport.SelectedValue == null)
				return;
			// Example: with formText "Izvozi" and export "A", the title becomes "Izvozi - A".
			this.Text = string.Format("{0} - {1}", formText, this.lBoxExport.GetItemText(lBoxExport.SelectedItem));
		}

		/// <summary>
		/// Changing the tab rebuilds the title from the current export selection.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lBoxExport.SelectedValue == null)
				return;
			this.lBoxExport_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Builds the layout. Tab 0 holds the export list and tab 1 holds the three selection views
		/// side by side. The buttons sit below the tabs, and btnClose has DialogResult OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabExport = new System.Windows.Forms.TabPage();
			this.lBoxExport = new System.Windows.Forms.ListBox();
			this.tabData = new System.Windows.Forms.TabPage();
			this.lblMaterials = new System.Windows.Forms.Label();
			this.lblElements = new System.Windows.Forms.Label();
			this.lblPosition = new System.Windows.Forms.Label();
			this.listBoxElements = new PlanlesListView();
			this.listBoxMaterials = new PlanlesListView();
			this.listBoxPosition = new PlanlesListView();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.btnSetupExport = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabExport.SuspendLayout();
			this.tabData.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabExport);
			this.tabControl1.Controls.Add(this.tabData);
			this.tabControl1.Location = new System.Drawing.Point(3, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(579, 420);
			this.tabControl1.TabIndex = 10;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabExport
			// 
			this.tabExport.Controls.Add(this.lBoxExport);
			this.tabExport.Location = new System.Drawing.Point(4, 22);
			this.tabExport.Name = "tabExport";
			this.tabExport.Padding = new System.Windows.Forms.Padding(3);
			this.tabExport.Size = new System.Drawing.Size(758, 394);
			this.tabExport.TabIndex = 0;
			this.tabExport.Text = "Izvoz";
			this.tabExport.UseVisualStyleBackColor = true;
			// 
			// lBoxExport
			// 
			this.lBoxExport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lBoxExport.FormattingEnabled = true;
			this.lBoxExport.IntegralHeight = false;
			this.lBoxExport.Location = new System.Drawing.Point(3, 3);
			this.lBoxExport.Name = "lBoxExport";
			this.lBoxExport.Size = new System.Drawing.Size(752, 388);
			this.lBoxExport.TabIndex = 11;
			this.lBoxExport.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lBoxExport_MouseDoubleClick);
			// 
			// tabData
			// 
			this.tabData.Controls.Add(this.lblMaterials);
			this.tabData.Controls.Add(this.lblElements);
			this.tabData.Controls.Add(this.lblPosition);
			this.tabData.Controls.Add(this.listBoxElements);
			this.tabData.Controls.Add(this.listBoxMaterials);
			this.tabData.Controls.Add(this.listBoxPosition);
			this.tabData.Location = new System.Drawing.Point(4, 22);
			this.tabData.Name = "tabData";
			this.tabData.Padding = new System.Windows.Forms.Padding(3);
			this.tabData.Size = new System.Drawing.Size(571, 394);
			this.tabData.TabIndex = 1;
			this.tabData.Text = "Izbor";
			this.tabData.UseVisualStyleBackColor = true;
			// 
			// lblMaterials
			// 
			this.lblMaterials.AutoSize = true;
			this.lblMaterials.Location = new System.Drawing.Point(193, 16);
			this.lblMaterials.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblMaterials.Name = "lblMaterials";
			this.lblMaterials.Size = new System.Drawing.Size(46, 13);
			this.lblMaterials.TabIndex = 17;
			this.lblMaterials.Text = "Materiali";
			// 
			// lblElements
			// 
			this.lblElements.AutoSize = true;
			this.lblElements.Location = new System.Drawing.Point(380, 16);
			this.lblElements.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblElements.Name = "lblElements";
			this.lblElements.Size = new System.Drawing.Size(47, 13);
			this.lblElements.TabIndex = 16;
			this.lblElements.Text = "Elementi";
			// 
			// lblPosition
			// 
			this.lblPosition.AutoSize = true;
			this.lblPosition.Location = new System.Drawing.Point(6, 16);
			this.lblPosition.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblPosition.Name = "lblPosition";
			this.lblPosition.Size = new System.Drawing.Size(43, 13);
			this.lblPosition.TabIndex = 15;
			this.lblPosition.Text = "Pozicije";
			// 
			// listBoxElements
			// 
			this.listBoxElements.FullRowSelect = true;
			this.listBoxElements.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listBoxElements.HideSelection = false;
			this.listBoxElements.Location = new System.Drawing.Point(382, 37);
			this.listBoxElements.Name = "listBoxElements";
			this.listBoxElements.Size = new System.Drawing.Size(182, 354);
			this.listBoxElements.TabIndex = 14;
			this.listBoxElements.UseCompatibleStateImageBehavior = false;
			this.listBoxElements.View = System.Windows.Forms.View.Details;
			// 
			// listBoxMaterials
			// 
			this.listBoxMaterials.FullRowSelect = true;
			this.listBoxMaterials.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listBoxMaterials.HideSelection = false;
			this.listBoxMaterials.Location = new System.Drawing.Point(195, 37);
			this.listBoxMaterials.Name = "listBoxMaterials";
			this.listBoxMaterials.Size = new System.Drawing.Size(182, 354);
			this.listBoxMaterials.TabIndex = 13;
			this.listBoxMaterials.UseCompatibleStateImageBehavior = false;
			this.listBoxMaterials.View = System.Windows.Forms.View.Details;
			// 
			// listBoxPosition
			// 
			this.listBoxPosition.FullRowSelect = true;
			this.listBoxPosition.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listBoxPosition.HideSelection = false;
			this.listBoxPosition.Location = new System.Drawing.Point(7, 37);
			this.listBoxPosition.Name = "listBoxPosition";
			this.listBoxPosition.Size = new System.Drawing.Size(182, 354);
			this.listBoxPosition.TabIndex = 12;
			this.listBoxPosition.UseCompatibleStateImageBehavior = false;
			this.listBoxPosition.View = System.Windows.Forms.View.Details;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(504, 427);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 12;
			this.btnClose.Text = "Zapri";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnExport
			// 
			this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExport.Location = new System.Drawing.Point(423, 427);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(75, 23);
			this.btnExport.TabIndex = 11;
			this.btnExport.Text = "Izvozi";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnSetupExport
			// 
			this.btnSetupExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSetupExport.Location = new System.Drawing.Point(10, 427);
			this.btnSetupExport.Name = "btnSetupExport";
			this.btnSetupExport.Size = new System.Drawing.Size(144, 23);
			this.btnSetupExport.TabIndex = 13;
			this.btnSetupExport.Text = "Nastavitev izvoza";
			this.btnSetupExport.UseVisualStyleBackColor = true;
			this.btnSetupExport.Click += new System.EventHandler(this.btnSetupExport_Click);
			// 
			// FormExport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(586, 462);
			this.Controls.Add(this.btnSetupExport);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.tabControl1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormExport";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Izvozi";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormExport_FormClosed);
			this.Load += new System.EventHandler(this.FormExport_Load);
			this.Shown += new System.EventHandler(this.FormExport_Shown);
			this.tabControl1.ResumeLayout(false);
			this.tabExport.ResumeLayout(false);
			this.tabData.ResumeLayout(false);
			this.tabData.PerformLayout();
			this.ResumeLayout(false);
		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabExport;
		private System.Windows.Forms.TabPage tabData;
		private System.Windows.Forms.ListBox lBoxExport;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button btnSetupExport;
		private PlanlesListView listBoxElements;
		private PlanlesListView listBoxMaterials;
		private PlanlesListView listBoxPosition;
		private System.Windows.Forms.Label lblMaterials;
		private System.Windows.Forms.Label lblElements;
		private System.Windows.Forms.Label lblPosition;
	}

	/// <summary>
	/// Holds the last chosen export name, persisted in SettingsFormExport.xml under the ini path.
	/// </summary>
	public class SettingsFormExport
	{
		/// <summary>
		/// Null in a new instance, and then BindObjects preselects no export.
		/// </summary>
		public string ExpName { get; set; }
		
		/// <summary>
		/// This constructor is also called directly when reading the settings file gives null.
		/// </summary>
		public SettingsFormExport()
		{
		}
	}
}
