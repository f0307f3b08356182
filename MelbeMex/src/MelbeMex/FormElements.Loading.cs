/*
 * Loads and binds the element-code editor. The constructor fills the choice tables behind the
 * combo boxes, waits briefly for the shared cache StoreDataTable.dtElements, and reloads the cache
 * from Firebird when its row count or key columns differ from the database. It then merges the
 * cache into dataSet1, binds the lookup grid and wires the handlers. The three child grids (extra
 * material, CNC, activities) are filled by LoadELEMEXTRAMATT, which runs on the UI thread through
 * the background worker, after a filter change or after a key rename. The rebinding flag is shared
 * between the grids' CellBeginEdit handlers and every path that rebinds those grids.
 */
namespace MelbeMex
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Linq;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;

	using FirebirdSql.Data.FirebirdClient;

	using AlsaZo;


	using VelraLin.LanguageSupport;

	using Cnc3D;
	using System.Drawing.Printing;
	using VelraLin;
	using System.Runtime;
	using System.IO;

	/// <summary>
	/// Form for element codes 
	/// </summary>
	public partial class FormElements : Form
	{
		private string selectedValue2 = string.Empty;
		private string selectedValue3 = string.Empty;
		private string selectedValue4 = string.Empty;
		private string selectedValue5 = string.Empty;
		// While set, the element's row grids enter no edit: they are being bound (see the constructor).
		private bool rebinding;

		/// <summary>
		/// All setup runs inside one try. A SystemException at any step shows the error and skips
		/// the remaining steps, while the finally block still resumes layout on every control.
		/// </summary>
		public FormElements()
		{
			try
			{
				Function.SuspendOrResumeLayout(this.Controls, true);
				// Multicore JIT profiling: methods compiled during this run are recorded in
				// FormElements.Profile beside the executable, so later runs can compile them in
				// the background.
				ProfileOptimization.SetProfileRoot(Path.GetDirectoryName(Application.ExecutablePath));
				ProfileOptimization.StartProfile("FormElements.Profile");

				this.InitializeComponent();
				// An empty picture or check field of an element shows nothing (see TypedBindings).
				TypedBindings.Apply(this, false);
				this.Load += this.FormElements_Load;
				// Mono's BindingSource over an element's rows hands its grid the next element's rows before its
				// CurrencyManager leaves the old position ("list position", or the cell being edited written into the
				// next element's row): the grids end their edit and let go of their rows on CurrentChanged (before the
				// rows' BindingSources, which follow CurrentItemChanged, take the next element's rows) and are bound
				// again after them, no cell entering its edit meanwhile (Mono's grid focuses its editor before filling
				// it, and the grid so left writes the empty editor into the row).
				DataGridView[] rowGrids = { this.dgvELEMEXTRAMAT, this.dgvELEMCNC, this.dgvELEMACT };
				BindingSource[] rowSources = { this.eLEMEXTRAMATBindingSource, this.eLEMCNCBindingSource, this.eLEMACTBindingSource };
				// The |= only adds a cancel: an edit another handler has already cancelled stays
				// cancelled while rebinding is false.
				foreach (DataGridView grid in rowGrids) grid.CellBeginEdit += (sender, e) => e.Cancel |= rebinding;
				this.eLEMENTSBindingSource.CurrencyManager.CurrentChanged += (sender, e) =>
				{
					// For each grid, the cell edit is committed first, then the row
					// BindingSource's pending row, and only then is the grid unbound. This way the
					// value typed into the old element's row lands there before the source moves
					// on.
					for (int i = 0; i < rowGrids.Length; i++) { rowGrids[i].EndEdit(DataGridViewDataErrorContexts.LeaveControl); rowSources[i].EndEdit(); rowGrids[i].DataSource = null; }
				};
				this.eLEMENTSBindingSource.CurrencyManager.CurrentItemChanged += (sender, e) =>
				{
					// The flag covers only the three DataSource assignments, which are the moment
					// when the rebound grids would otherwise open an editor.
					rebinding = true;
					for (int i = 0; i < rowGrids.Length; i++) rowGrids[i].DataSource = rowSources[i];
					rebinding = false;
				};

				if (Global.Params.InMegaCAD)
				{
					this.btnEL_LIN_WID.Cursor = Cursors.Hand;
					this.btnEL_LAYER.Cursor = Cursors.Hand;
					this.btnEL_GROUP.Cursor = Cursors.Hand;
				}

				this.panelEdgeAll1.SaveButton = this.btnSave;
				this.panelEdgeAll1.DataSource = this.eLEMENTSBindingSource;
				this.panelEdgeAll1.FieldCorner = "EL_CORNER";

				// EEM_BUILTIN stores the string codes "0" and "1"; the texts come from the
				// language data, with the given defaults.
				this.EEM_BUILTIN.DisplayMember = "Text";
				this.EEM_BUILTIN.ValueMember = "Value";
				this.dataTable.Columns.Add(new DataColumn("Value", typeof(string)));
				this.dataTable.Columns.Add(new DataColumn("Text", typeof(string)));

				DataRow row1 = this.dataTable.NewRow();
				row1["Value"] = "0";
				row1["Text"] = LangSupp.Data.LoadString("FormElements.Workshop", "V delavnici");
				this.dataTable.Rows.Add(row1);

				row1 = this.dataTable.NewRow();
				row1["Value"] = "1";
				row1["Text"] = LangSupp.Data.LoadString("FormElements.Mounting", "Na montaži");
				this.dataTable.Rows.Add(row1);

				// The same five codes (SO, GR, KL, KB, KA) are built here for EEM_LAY and again
				// below for EAC_LAY, each combo getting its own table.
				this.EEM_LAY.DisplayMember = "Text";
				this.EEM_LAY.ValueMember = "Value";
				this.dataTable1.Columns.Add(new DataColumn("Value", typeof(string)));
				this.dataTable1.Columns.Add(new DataColumn("Text", typeof(string)));

				DataRow row = this.dataTable1.NewRow();
				row["Value"] = "SO";
				row["Text"] = LangSupp.Data.LoadString("FormElements.SO", "Po kosu");
				this.dataTable1.Rows.Add(row);

				row = this.dataTable1.NewRow();
				row["Value"] = "GR";
				row["Text"] = LangSupp.Data.LoadString("FormElements.GR", "Po elementu");
				this.dataTable1.Rows.Add(row);

				row = this.dataTable1.NewRow();
				row["Value"] = "KL";
				row["Text"] = LangSupp.Data.LoadString("FormElements.KL", "Po dolžini");
				this.dataTable1.Rows.Add(row);

				row = this.dataTable1.NewRow();
				row["Value"] = "KB";
				row["Text"] = LangSupp.Data.LoadString("FormElements.KB", "Po širini");
				this.dataTable1.Rows.Add(row);

				row = this.dataTable1.NewRow();
				row["Value"] = "KA";
				row["Text"] = LangSupp.Data.LoadString("FormElements.KA", "Po obsegu");
				this.dataTable1.Rows.Add(row);

				this.EAC_LAY.DisplayMember = "Text";
				this.EAC_LAY.ValueMember = "Value";
				this.dataTableElemAct.Columns.Add(new DataColumn("Value", typeof(string)));
				this.dataTableElemAct.Columns.Add(new DataColumn("Text", typeof(string)));

				DataRow row2 = this.dataTableElemAct.NewRow();
				row2["Value"] = "SO";
				row2["Text"] = LangSupp.Data.LoadString("FormElements.SO", "Po kosu");
				this.dataTableElemAct.Rows.Add(row2);

				row2 = this.dataTableElemAct.NewRow();
				row2["Value"] = "GR";
				row2["Text"] = LangSupp.Data.LoadString("FormElements.GR", "Po elementu");
				this.dataTableElemAct.Rows.Add(row2);

				row2 = this.dataTableElemAct.NewRow();
				row2["Value"] = "KL";
				row2["Text"] = LangSupp.Data.LoadString("FormElements.KL", "Po dolžini");
				this.dataTableElemAct.Rows.Add(row2);

				row2 = this.dataTableElemAct.NewRow();
				row2["Value"] = "KB";
				row2["Text"] = LangSupp.Data.LoadString("FormElements.KB", "Po širini");
				this.dataTableElemAct.Rows.Add(row2);

				row2 = this.dataTableElemAct.NewRow();
				row2["Value"] = "KA";
				row2["Text"] = LangSupp.Data.LoadString("FormElements.KA", "Po obsegu");
				this.dataTableElemAct.Rows.Add(row2);

				this.EC_PP.DisplayMember = "Text";
				this.EC_PP.ValueMember = "Value";
				this.dataPostprocesor.Columns.Add(new DataColumn("Value", typeof(string)));
				this.dataPostprocesor.Columns.Add(new DataColumn("Text", typeof(string)));

				// The first row has an empty value and text, so an element can have no CNC setting
				// selected. When Global.CncSettingsList is null, this is the only row.
				DataRow row3 = this.dataPostprocesor.NewRow();
				row3["Value"] = String.Empty;
				row3["Text"] = String.Empty;
				this.dataPostprocesor.Rows.Add(row3);

				if (Global.CncSettingsList!= null)
				{
					foreach (CncSettingsBase cncSettings in Global.CncSettingsList.Items)
					{
						row3 = this.dataPostprocesor.NewRow();
						// Each CNC setting's ToString() serves as both the stored value and the
						// displayed text, so the stored value is whatever that string is.
						row3["Value"] = cncSettings.ToString();
						row3["Text"] = cncSettings.ToString();
						this.dataPostprocesor.Rows.Add(row3);
					}
				}

				DataTable productionType = new DataTable();
				productionType.Columns.Add(new DataColumn("Value", typeof(int)));
				productionType.Columns.Add(new DataColumn("Text", typeof(string)));

				// One row per ProductionTypes member, with the integer value and the description
				// from InputBoxListType.GetDescription. For example, a member whose value is 2
				// gives the row (2, its description).
				foreach (string name in Enum.GetNames(typeof(ProductionTypes)))
				{
					DataRow row4 = productionType.NewRow();
					row4["Value"] = (int)Enum.Parse(typeof(ProductionTypes), name);
					var noo= (ProductionTypes)row4["Value"];
					row4["Text"] = InputBoxListType.GetDescription(noo);
					productionType.Rows.Add(row4);
				}

				// DataColumn.ToString() returns the column name when the column has no expression,
				// so these set "Value" and "Text".
				this.cmbEL_PRODUCTION_TYPE.ValueMember = productionType.Columns["Value"].ToString();
				this.cmbEL_PRODUCTION_TYPE.DisplayMember = productionType.Columns["Text"].ToString();
				this.cmbEL_PRODUCTION_TYPE.DataSource = productionType;
				this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

				// Waits at most about 100 ms (10 tries, 10 ms apart) for the cache's row count to
				// match the ELEMENTS count. Each try queries the database. After the tenth try the
				// code goes on either way, and the check below decides whether to reload.
				for (int attempt = 0; attempt < 10; attempt++)
				{
					Thread.Sleep(10);
					if (StoreDataTable.dtElements.Rows.Count == StoreDataTable.TotalCountRecord("ELEMENTS", string.Empty))
					{
						break;// získam vsetky záznamy, preto ukončím čakanie
					}
				}

				// Reads only the 17 columns that CompareRows checks. They are ordered by EL_KEY,
				// the same order LoadElements uses for the cache, so rows can be compared by
				// position.
				DataTable dataTableCheck = new DataTable();
				//the proper way to bind to FB is to pass 
				//your connection string as consructor argument.
				using (FbConnection fBconn = new FbConnection(Global.DB.ConnectionString))
				{
					fBconn.Open();

					//create a command that will return all records

					using (FbCommand mycommand = new FbCommand(" SELECT EL_KEY,EL_KEY2, EL_DESC, EL_DESC2, EL_DESCS, EL_MAT1_KEY,EL_MAT2_KEY,EL_EF_MAT, EL_EB_MAT, EL_EL_MAT, EL_ER_MAT,EL_SUR_F,EL_SUR_B,  EL_VAR_F, EL_VAR_B, EL_SUR_F2, EL_SUR_B2 FROM ELEMENTS ORDER BY EL_KEY", fBconn))
					{
						//load the result from the command execution
						using (FbDataReader reader = mycommand.ExecuteReader())
						{
							dataTableCheck.Load(reader);
							reader.Close();
						}
					}
					fBconn.Close();
				}
				
				// The conditions are evaluated left to right and stop at the first true one.
				// CompareRows therefore runs only when both tables have the same, non-zero number
				// of rows.
				if (StoreDataTable.dtElements.Rows.Count == 0 || StoreDataTable.dtElements.Rows.Count != StoreDataTable.TotalCountRecord("ELEMENTS", string.Empty) || !CompareRows(dataTableCheck, StoreDataTable.dtElements))
				{
					this.LoadElements(); //tabela se nahrava po selectu [šifra]
				}

				// The form works on a merged copy in dataSet1. Changes made here reach
				// StoreDataTable.dtElements only when the whole table is copied back, as after a
				// key rename.
				// Detached while merging, as the reloads do: Mono moves the position through -1 meanwhile.
				this.eLEMENTSBindingSource.PositionChanged -= new EventHandler(this.eLEMENTSBindingSource_PositionChanged);
				// Merge adds the cache's rows to the typed ELEMENTS table. Rows with the same
				// primary key as existing ones are updated rather than duplicated.
				this.dataSet1.ELEMENTS.Merge(StoreDataTable.dtElements);
				this.eLEMENTSBindingSource.PositionChanged += new EventHandler(this.eLEMENTSBindingSource_PositionChanged);

				// The lookup grid is unbound while the binding source gets its data source, then
				// rebound to the source.
				this.ucLookup1.dataGridView1.DataSource = null;

				// ClearBeforeFill makes a later Fill replace the table's rows instead of adding to
				// them.
				this.eLEMENTSTableAdapter.ClearBeforeFill = true;

				this.eLEMENTSBindingSource.DataSource = this.dataSet1.ELEMENTS;
				this.ucLookup1.dataGridView1.DataSource = this.eLEMENTSBindingSource;

				this.eLEMENTSBindingNavigator.BindingSource = this.eLEMENTSBindingSource;

				this.ucLookup1.SetLookupTypes = LookupTypes.Elements;

				this.textEL_VAR_B.Button.Click += new EventHandler(this.EL_VAR_BTextBox_Click);
				this.textEL_MAT1_KEY.Button.Click += new EventHandler(this.EL_MAT1_KEYTextBox_Click);
				this.textEL_MAT2_KEY.Button.Click += new EventHandler(this.EL_MAT2_KEYTextBox_Click);
				this.textEL_EF_MAT.Button.Click += new EventHandler(this.EL_EF_MATTextBox_Click);
				this.textEL_EB_MAT.Button.Click += new EventHandler(this.EL_EB_MATTextBox_Click);
				this.textEL_EL_MAT.Button.Click += new EventHandler(this.EL_EL_MATTextBox_Click);
				this.textEL_ER_MAT.Button.Click += new EventHandler(this.EL_ER_MATTextBox_Click);
				this.textEL_SUR_F2.Button.Click += new EventHandler(this.EL_SUR_F2TextBox_Click);
				this.textEL_SUR_B.Button.Click += new EventHandler(this.EL_SUR_BTextBox_Click);
				this.textEL_SUR_B2.Button.Click += new EventHandler(this.EL_SUR_B2TextBox_Click);
				this.textEL_VAR_F.Button.Click += new EventHandler(this.EL_VAR_FTextBox_Click);
				this.textEL_SUR_F.Button.Click += new EventHandler(this.EL_SUR_FTextBox_Click);
				this.textEL_KEY.Button.Click += new EventHandler(this.eL_KEYTextBox_Click);
				this.textEL_MAC.Button.Click += new EventHandler(this.TextEL_MAC_Click);
				this.textEL_PIC_FILE.Button.Click += new EventHandler(this.textEL_PIC_FILE_Click);
				this.textEL_PIC_FILE2.Button.Click += new EventHandler(this.textEL_PIC_FILE2_Click);
				this.cmbEL_ART1.MouseDown += new MouseEventHandler(this.cmbEL_ART_MouseClick);
				this.cmbEL_ART2.MouseDown += new MouseEventHandler(this.cmbEL_ART_MouseClick);
				this.cmbEL_ART3.MouseDown += new MouseEventHandler(this.cmbEL_ART_MouseClick);
				this.cmbEL_ART4.MouseDown += new MouseEventHandler(this.cmbEL_ART_MouseClick);
				this.cmbEL_ART5.MouseDown += new MouseEventHandler(this.cmbEL_ART_MouseClick);
				this.textEL_EF_THK.Leave += new EventHandler(this.textEL_THK_Leave);
				this.textEL_EB_THK.Leave += new EventHandler(this.textEL_THK_Leave);
				this.textEL_EL_THK.Leave += new EventHandler(this.textEL_THK_Leave);
				this.textEL_ER_THK.Leave += new EventHandler(this.textEL_THK_Leave);
				this.picElTexture.MouseUp += this.picElTexture_MouseUp;
				this.btnCncTemplate.Click += new EventHandler(this.btnCncTemplate_Click);

				// Grid layouts are kept in FormElements.xml under Global.Params.IniPath. Only the
				// lookup grid is registered here; the three child grids are added in
				// backgroundWorker2_DoWork.
				this.FormSettings = FormAndGridsSettings.Create(this, Path.Combine(Global.Params.IniPath, "FormElements.xml"));
				this.FormSettings.AddGrid(this.ucLookup1.dataGridView1, LangSupp.Common, LangSupp.TableFields);

				LangSupp.Data.LoadFormStrings(this);
				this.eLEMENTSBindingNavigator.CountItemFormat = LangSupp.Data.LoadString("CurrRecordOfTotal", "od {0}");
				LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.Elements, null, null);
				// LoadData runs after the language strings are loaded and the grid is registered
				// with FormSettings.
				this.ucLookup1.LoadData();

				// The worker is only configured here; LoadOtherGrid starts it.
				this.backgroundWorker2.WorkerReportsProgress = true;
				this.backgroundWorker2.DoWork += new DoWorkEventHandler(this.backgroundWorker2_DoWork);
				this.backgroundWorker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker2_RunWorkerCompleted);

				this.ChangeValueControl(this);

				// Unless Global.DeveloperPC is set, the fourth tab (index 3) is removed. Later tab
				// logic therefore goes by tab Name, not index.
				if (!Global.DeveloperPC)
				{
					this.tabControl1.TabPages.RemoveAt(3);
				}

				// Save starts disabled; ChangeValueControl is called just above on the whole form.
				this.btnSave.Enabled = false;

				this.toolTip1.SetToolTip(this.chbEL_USE_SB, LangSupp.Data.LoadString("FormElements.UseChbB", "Upoštevaj debelino površine zadaj"));
				this.toolTip1.SetToolTip(this.chbEL_USE_SF, LangSupp.Data.LoadString("FormElements.UseChbF", "Upoštevaj debelino površine spredaj"));
				string format = LangSupp.Data.LoadString("CNC.ToolTip", "Nadmera po cnc obdelavi");
				this.toolTip2.SetToolTip(chbEL_EF_CNC, format);
				this.toolTip2.SetToolTip(chbEL_EB_CNC, format);
				this.toolTip2.SetToolTip(chbEL_EL_CNC, format);
				this.toolTip2.SetToolTip(chbEL_ER_CNC, format);
				// Each button gets its own ToolTip with ShowAlways, so its tip shows even while
				// the form is not the active window.
				ToolTip buttonToolTip = new ToolTip();
				buttonToolTip.ShowAlways = true;
				buttonToolTip.SetToolTip(this.btnCopyELACT, LangSupp.Common.LoadString("MTproContextMenuStrip.Copy", "Kopiraj"));
				buttonToolTip = new ToolTip();
				buttonToolTip.ShowAlways = true;
				buttonToolTip.SetToolTip(this.btnPasteELACT, LangSupp.Common.LoadString("MTproContextMenuStrip.Paste", "Prilepi"));

				this.btnCopyELACT.Click += btnCopyELACT_Click;
				this.btnPasteELACT.Click += btnPasteELACT_Click;

				this.textEL_PIC_FILE.GotFocus += new EventHandler(textEL_PIC_FILE_GotFocus);
				this.textEL_PIC_FILE2.GotFocus += new EventHandler(textEL_PIC_FILE_GotFocus);

				this.AllowDrop = true;
				this.DragEnter += new DragEventHandler(this.FormElements_DragEnter);
				this.DragDrop += new DragEventHandler(this.FormElements_DragDrop);
				// The minimize box is hidden when Global.Params.InMegaCAD is set.
				this.MinimizeBox = !Global.Params.InMegaCAD;

				// The picture control shares the element binding source, so it follows the current
				// element.
				Picture.BS = eLEMENTSBindingSource;
				Picture.FormName = UcPictureBox.FormNames.Element;
			}
			catch (SystemException err)
			{
				MessageBoxes.ShowErrorException(err);
			}
			finally
			{
				Function.SuspendOrResumeLayout(this.Controls, false);
			}
		}

		/// <summary>
		/// When opened for one element (ShowDialogElement), moves the binding source to ElKey,
		/// highlights that row in the lookup grid and opens tab index 1.
		/// </summary>
		private void FormElements_Load(object sender, EventArgs e)
		{
			try
			{
				if (this.ShowDialogElement)
				{
					this.textEL_KEY.Text = this.ElKey;
					// row counts every grid row, including rows whose EL_KEY cell is null, so it
					// stays a valid index into Rows.
					int row = 0;
					this.eLEMENTSBindingSource.Position = this.eLEMENTSBindingSource.Find("EL_KEY", this.textEL_KEY.Text.Trim());
					foreach (DataGridViewRow oneRow in this.ucLookup1.dataGridView1.Rows)
					{
						if (oneRow.Cells["EL_KEY"].Value != null)
						{
							if (oneRow.Cells["EL_KEY"].Value.ToString() == this.ElKey)
							{
								// The match is selected and scrolled to the top. Earlier rows were
								// deselected along the way; rows after the match are not touched.
								this.ucLookup1.dataGridView1.Rows[row].Selected = true;  //označím element na gridu
								this.ucLookup1.dataGridView1.FirstDisplayedScrollingRowIndex = row;
								break;
							}
							else
							{
								this.ucLookup1.dataGridView1.Rows[row].Selected = false; //le za potrebo odznačím
							}
						}

						row++;
					}

					this.tabControl1.SelectedIndex = 1;
				}
			}
			catch (SystemException err)
			{
				MessageBoxes.ShowErrorException(err);
			}
		}

		/// <summary>
		/// Compare the original and modified datatables
		/// </summary>
		/// <param name="table1">The original datatable</param>
		/// <param name="table2">The modified datatable</param>
		private bool CompareRows(DataTable table1, DataTable table2)
		{
			//Create a copy of the new table
			DataTable dataCopy = table2.Copy();
			// The constraints are cleared first, because a column that a key or unique constraint
			// uses cannot be removed.
			dataCopy.Constraints.Clear();
			//Remove the columns that are not compared
			for (int i = dataCopy.Columns.Count - 1; i >= 1; i--)	// nemorem iba porovnať počet stĺpcov vzhladom k tomu, že mi to pri sľučovaní tabuliek pridáva ďalšie stlpce, preto porovnávam tylko požadované hodnoty
			{
				if (dataCopy.Columns[i].ColumnName != "EL_KEY"
					&& dataCopy.Columns[i].ColumnName != "EL_KEY2"
					&& dataCopy.Columns[i].ColumnName != "EL_DESC"
					&& dataCopy.Columns[i].ColumnName != "EL_DESC2"
					&& dataCopy.Columns[i].ColumnName != "EL_DESCS"
					&& dataCopy.Columns[i].ColumnName != "EL_MAT1_KEY"
					&& dataCopy.Columns[i].ColumnName != "EL_MAT2_KEY"
					&& dataCopy.Columns[i].ColumnName != "EL_EF_MAT"
					&& dataCopy.Columns[i].ColumnName != "EL_EB_MAT"
					&& dataCopy.Columns[i].ColumnName != "EL_EL_MAT"
					&& dataCopy.Columns[i].ColumnName != "EL_ER_MAT"
					&& dataCopy.Columns[i].ColumnName != "EL_SUR_F"
					&& dataCopy.Columns[i].ColumnName != "EL_SUR_B"
					&& dataCopy.Columns[i].ColumnName != "EL_VAR_F"
					&& dataCopy.Columns[i].ColumnName != "EL_VAR_B"
					&& dataCopy.Columns[i].ColumnName != "EL_SUR_F2"
					&& dataCopy.Columns[i].ColumnName != "EL_SUR_B2")
				{
					dataCopy.Columns.RemoveAt(i);
				}
			}

			// Compares cell by cell, by row and column position, over table1's rows. The kept
			// columns stay in dtElements' own order, so a match needs that order to equal the
			// SELECT order. Values are compared with Equals, and two DBNull cells count as equal.
			// An empty table1 returns true.
			for (int rowNumber = 0; rowNumber < table1.Rows.Count; rowNumber++)
			{
				//if the rows are not the same return false
				for (int columnNumber = 0; columnNumber <= 16; columnNumber++)
				{
					if (!table1.Rows[rowNumber][columnNumber].Equals(dataCopy.Rows[rowNumber][columnNumber]))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Replaces the shared cache with every column of every ELEMENTS row, sorted by EL_KEY.
		/// </summary>
		public void LoadElements()
		{
			using (FbConnection fBconn = new FbConnection(Global.DB.ConnectionString))
			{
				fBconn.Open();

				using (FbCommand mycommand = new FbCommand("SELECT * FROM ELEMENTS ORDER BY EL_KEY ASC", fBconn))
				{
					using (FbDataReader reader = mycommand.ExecuteReader())
					{
						// Clear comes before Load. Otherwise Load would merge into the existing
						// rows by primary key and keep rows that were deleted in the database.
						StoreDataTable.dtElements.Clear();
						StoreDataTable.dtElements.Load(reader);
						reader.Close();
					}
				}

				fBconn.Close();
			}
		}

		/// <summary>
		/// Renames the current element's key. val starts as the current key, and the dialog limits
		/// input to EL_KEY's column length in the database.
		/// </summary>
		private void eL_KEYTextBox_Click(object sender, EventArgs e)
		{
			string val = textEL_KEY.Text.Trim();
			string oldValue = textEL_KEY.Text.Trim();

			int length = TABLE.GetMaxFieldLenInTable("ELEMENTS", "EL_KEY");

			DialogResult res = InputBox.Show(this, LangSupp.Data.LoadString("Msg.ElemKey", "Šifra elementa"), LangSupp.Data.LoadString("Msg.ElemInput", "Vnesite šifro elementa"), ref val, false, length);

			if (res == DialogResult.Cancel)
			{
				return;
			}

			// When Data.IllegalCharacters returns false, the dialog reopens through a recursive
			// call, starting again from the field's current key.
			if (!Data.IllegalCharacters(val))
			{
				this.eL_KEYTextBox_Click(null, null);
				return;
			}

			if (res == DialogResult.OK)
			{
				try
				{
					// Runs only when the field already holds a key, so an element with an empty
					// key is not saved here. For example, an entry of " k12 " becomes "K12".
					if (!string.IsNullOrEmpty(textEL_KEY.Text.Trim()))
					{
						this.textEL_KEY.Text = val.Trim().ToUpper();
						// Order matters. Validate and the four EndEdit calls push the new key and
						// any pending edits into the rows. SaveAdditionalData copies the combo
						// values. UpdateAll writes everything, and AcceptChanges marks it saved.
						// Only after that are the memo written and the related tables renamed from
						// oldValue.
						this.Validate();
						this.eLEMENTSBindingSource.EndEdit();
						this.eLEMEXTRAMATBindingSource.EndEdit();
						this.eLEMCNCBindingSource.EndEdit();
						this.eLEMACTBindingSource.EndEdit();
						this.SaveAdditionalData();
						this.tableAdapterManager.UpdateAll(this.dataSet1);
						this.dataSet1.ELEMENTS.AcceptChanges();
						this.dataSet1.ELEMEXTRAMAT.AcceptChanges();
						this.dataSet1.ELEMCNC.AcceptChanges();
						this.dataSet1.ELEMACT.AcceptChanges();
						this.SaveAdditionalData1();
						Rename.RenameRelatedTable(oldValue, val.Trim().ToUpper());
						// The cache is replaced by a copy of the form's table. This is the only
						// place the form writes back to StoreDataTable.dtElements.
						StoreDataTable.dtElements = this.dataSet1.ELEMENTS.Copy();
						this.LoadELEMEXTRAMATT();
					}
				}
				catch (SystemException err)
				{
					MessageBoxes.ShowErrorException(err);
				}
			}
		}

		private void LoadOtherGrid()
		{
			// RunWorkerAsync throws InvalidOperationException if the worker is still busy.
			this.backgroundWorker2.RunWorkerAsync();
		}

		/// <summary>
		/// This runs on a worker thread and hands the grid binding and filling to the UI thread.
		/// </summary>
		private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
		{
			// The whole body is marshalled to the UI thread with Invoke, which blocks the worker
			// until the grids are registered and filled. RunWorkerCompleted therefore finds their
			// columns in place.
			this.Invoke((MethodInvoker)delegate
			{
				this.FormSettings.AddGrid(this.dgvELEMEXTRAMAT, LangSupp.Common, LangSupp.TableFields);
				this.FormSettings.AddGrid(this.dgvELEMCNC, LangSupp.Common, LangSupp.TableFields);
				this.FormSettings.AddGrid(this.dgvELEMACT, LangSupp.Common, LangSupp.TableFields);
				this.LoadELEMEXTRAMATT();
			});
		}

		private void BackgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Saved column layouts are applied only after the grids have been filled, when their
			// columns exist.
			this.FormSettings.LoadGridSettings(1, this.dgvELEMEXTRAMAT, false);
			this.FormSettings.LoadGridSettings(2, this.dgvELEMCNC, false);
			this.FormSettings.LoadGridSettings(3, this.dgvELEMACT, false);
			this.CheckPicture();
			this.dgvELEMACT.MultiSelect = true;
		}

		/// <summary>
		/// load additional matherial for element key
		/// </summary>
		private void LoadELEMEXTRAMATT()
		{
			// Bound with no cell entering its edit, as on a change of element: Mono's grid enters it before it has its rows.
			this.rebinding = true;
			this.dgvELEMEXTRAMAT.DataSource = null;
			this.eLEMEXTRAMATTableAdapter.ClearBeforeFill = true;
			// EnforceConstraints is turned off so that filling the child tables does not throw on
			// child rows whose element is not in dataSet1.ELEMENTS.
			this.dataSet1.EnforceConstraints = false;
			this.eLEMEXTRAMATBindingSource.Filter = null;
			// Binding through the relation name on eLEMENTSBindingSource shows only the current
			// element's rows. Any previous filter is dropped, and the rows are sorted by EEM_IDX.
			this.eLEMEXTRAMATBindingSource.DataMember = "FK_ELEMENTS_ELEMEXTRAMAT";
			this.eLEMEXTRAMATBindingSource.DataSource = this.eLEMENTSBindingSource;
			this.eLEMEXTRAMATTableAdapter.FillByElemExtraMat(this.dataSet1.ELEMEXTRAMAT);
			this.eLEMEXTRAMATBindingSource.Sort = "EEM_IDX ASC";
			this.dgvELEMEXTRAMAT.DataSource = this.eLEMEXTRAMATBindingSource;
			this.bindingNavigatorELEMEXTRAMAT.BindingSource = this.eLEMEXTRAMATBindingSource;

			this.dgvELEMCNC.DataSource = null;
			this.eLEMCNCTableAdapter.ClearBeforeFill = true;
			this.dataSet1.EnforceConstraints = false;
			this.eLEMCNCBindingSource.Filter = null;
			this.eLEMCNCBindingSource.DataMember = "FK_ELEMENTS_ELEMCNC";
			this.eLEMCNCBindingSource.DataSource = this.eLEMENTSBindingSource;
			this.eLEMCNCTableAdapter.Fill(this.dataSet1.ELEMCNC);
			this.dgvELEMCNC.DataSource = this.eLEMCNCBindingSource;
			this.bindingNavigatorELECNC.BindingSource = this.eLEMCNCBindingSource;
			// Unbound while filled, as the grids above: Mono's grid, bound, takes the position before the rows and adds one.
			this.dgvELEMACT.DataSource = null;
			// Unlike the two grids above, the activities binding source is not re-pointed here;
			// its table is only refilled and the grid rebound.
			this.eLEMACTTableAdapter.FillByActivites(this.dataSet1.ELEMACT);
			this.dgvELEMACT.DataSource = this.eLEMACTBindingSource;
			this.rebinding = false;
		}

		/// <summary>
		/// ElArt chooses which of EL_ART1 to EL_ART5 is filtered, and TabPage is the value it must
		/// equal. For example, ElArt 3 with TabPage 7 gives "EL_ART3 = 7". ElArt 0 shows every row
		/// with a non-empty key, and any other ElArt keeps the current filter.
		/// </summary>
		public void LoadElements(int ElArt, int TabPage)
		{
			// Mono's list keeps a position past the filtered rows (its fields and grid then fail); the first row stands.
			this.eLEMENTSBindingSource.Position = 0;
			if (ElArt == 0)
			{
				this.eLEMENTSBindingSource.Filter = "EL_KEY <> ''";
			}
			else if (ElArt == 1)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART1 = " + TabPage;
			}
			else if (ElArt == 2)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART2 = " + TabPage;
			}
			else if (ElArt == 3)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART3 = " + TabPage;
			}
			else if (ElArt == 4)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART4 = " + TabPage;
			}
			else if (ElArt == 5)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART5 = " + TabPage;
			}

			this.LoadELEMEXTRAMATT();
		}

		public void LoadElements(int ElArt, int TabPage, string search, string field)
		{
			// Single quotes are doubled for the filter literal, so O'K becomes 'O''K'. A null
			// search gives LIKE '', which matches only empty values. field is inserted as written,
			// so it must be a column name.
			search = search != null ? search.Replace("'", "''") : null;
			this.eLEMENTSBindingSource.Position = 0;

			if (ElArt == 0)
			{
				this.eLEMENTSBindingSource.Filter = field + " LIKE '" + search + "'";
			}
			else if (ElArt == 1)
			{
				// For example, ElArt 2, TabPage 4, field EL_DESC and search AB% give "EL_ART2 = 4
				// and EL_DESC LIKE 'AB%'".
				this.eLEMENTSBindingSource.Filter = "EL_ART1 = " + TabPage + " and " + field + " LIKE '" + search + "'";
			}
			else if (ElArt == 2)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART2 = " + TabPage + " and " + field + " LIKE '" + search + "'";
			}
			else if (ElArt == 3)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART3 = " + TabPage + " and " + field + " LIKE '" + search + "'";
			}
			else if (ElArt == 4)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART4 = " + TabPage + " and " + field + " LIKE '" + search + "'";
			}
			else if (ElArt == 5)
			{
				this.eLEMENTSBindingSource.Filter = "EL_ART5 = " + TabPage + " and " + field + " LIKE '" + search + "'";
			}

			this.LoadELEMEXTRAMATT();
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Tabs are matched by Name. Returning to tabPageIzbor saves the current element when
			// it has a key; SaveData's end result is not used here.
			if (this.tabControl1.SelectedTab.Name == "tabPageIzbor")
			{
				if (textEL_KEY.Text.Trim() != "")
				{
					bool end;
					this.SaveData(true, out end);
				}

				this.btnDelete.Enabled = true;
			}
			else if (this.tabControl1.SelectedTab.Name == "tabPageOsnMat")
			{
				this.btnDelete.Enabled = true;
				this.FillAdditionData();
			}
			else if (this.tabControl1.SelectedTab.Name == "tabPageMaterial")
			{
				this.btnDelete.Enabled = false;
				this.FillAdditionData();
			}
			else if (this.tabControl1.SelectedTab.Name == "tabPageLastSlika")
			{
				this.btnDelete.Enabled = false;
				this.FillAdditionData();
			}
			else
			{
				// Every tab not named above also disables the activities save button.
				this.btnSaveElemAct.Enabled = false;
				this.btnDelete.Enabled = false;
			}
		}

		/// <summary>
		/// Copies the article and production-type combo selections into the current row. A combo
		/// with a null SelectedValue leaves its column as it was. The row must have a non-empty
		/// EL_KEY.
		/// </summary>
		private void SaveAdditionalData()
		{
			System.Data.DataRowView rowView = (System.Data.DataRowView)this.eLEMENTSBindingSource.Current;

			if (rowView == null)
			{
				return;
			}

			if (!string.IsNullOrEmpty(rowView["EL_KEY"].ToString()))
			{
				string elKey = rowView["EL_KEY"].ToString();

				if (this.cmbEL_ART1.SelectedValue != null)
				{
					rowView["EL_ART1"] = this.cmbEL_ART1.SelectedValue;
				}

				if (this.cmbEL_ART2.SelectedValue != null)
				{
					rowView["EL_ART2"] = this.cmbEL_ART2.SelectedValue;
				}

				if (this.cmbEL_ART3.SelectedValue != null)
				{
					rowView["EL_ART3"] = this.cmbEL_ART3.SelectedValue;
				}

				if (this.cmbEL_ART4.SelectedValue != null)
				{
					rowView["EL_ART4"] = this.cmbEL_ART4.SelectedValue;
				}

				if (this.cmbEL_ART5.SelectedValue != null)
				{
					rowView["EL_ART5"] = this.cmbEL_ART5.SelectedValue;
				}

				if (this.cmbEL_PRODUCTION_TYPE.SelectedValue != null)
				{
					rowView["EL_PRODUCTION_TYPE"] = this.cmbEL_PRODUCTION_TYPE.SelectedValue;
				}

				// Writes the row's key back into the key field.
				this.textEL_KEY.Text = elKey;
			}
		}
		/// <summary>
		/// Stores the memo with a separate UPDATE, keyed by the current row's EL_KEY. It runs after
		/// UpdateAll, so during a rename it already finds the row under its new key.
		/// </summary>
		private void SaveAdditionalData1()
		{
			DataRowView rowView3 = (DataRowView)this.eLEMENTSBindingSource.Current;
			if (rowView3 == null)
			{
				return;
			}
			if (!string.IsNullOrEmpty(rowView3["EL_KEY"].ToString()))
			{
				CollectionParametersSql collectionParametersSql = new CollectionParametersSql();
				// The memo goes in as the UTF-8 bytes of the trimmed text, declared as binary with
				// a size of 2,000,000. An empty memo writes a zero-length value.
				byte[] bytes = Encoding.UTF8.GetBytes(this.textEL_MEMO.Text.Trim());
				ParametriSql item = new ParametriSql("EL_MEMO", FbDbType.Binary, 2000000, bytes);
				collectionParametersSql.Add(item);

				string elKey = rowView3["EL_KEY"].ToString();
				// The key parameter's size is the key's own length.
				ParametriSql keyItem = new ParametriSql("EL_KEY", FbDbType.VarChar, elKey.Length, elKey);
				collectionParametersSql.Add(keyItem);

				string queryString = "UPDATE ELEMENTS SET EL_MEMO = @EL_MEMO WHERE EL_KEY = @EL_KEY";
				SqlFunc.ExecuteCmdSql(queryString, collectionParametersSql, false);
			}
		}
	}
}
