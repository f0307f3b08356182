/*
 * Builds column layouts for a family of lookup grids and runs a two-pane browser of .mtsx files: a
 * local folder tree in dgvLocal and an FTP tree in dgvRemote. Each SetColumnFor method adds two to
 * four bound grid columns and, when it is given a DataTable, matching table columns. LoadMtsx and
 * LoadFtpMtsx rebuild a pane's table from scratch, listing folders first and then .mtsx files with
 * thumbnails. A double-click on a folder descends into it and stores the new path in
 * lastFolderMtsx or lastFolderFtpMtsx. It then calls the other pane's handler with a null event,
 * so both panes open the same-named folder, while a right-click steps both panes up one level.
 */
namespace MelbeMex
{
	using FirebirdSql.Data.FirebirdClient;
	using VelraLin;
	using VelraLin.LanguageSupport;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.IO.Compression;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// Form za upravljanje s podatkovnimi bazami (import in export podatkov).
	/// </summary>
	public partial class FormManager : Form
	{
		/// <summary>
		/// Grid columns are bound by DataPropertyName, so a DataTable later assigned as DataSource
		/// must have columns with exactly these names. Headers come from LangSupp with the
		/// Slovenian text as fallback, and widths pass through Global.DpiRecalc. The settings
		/// through Columns[0] and Columns[1] address positions, not the names just added, so they
		/// assume the grid has no columns yet. The other SetColumnFor methods follow the same
		/// pattern.
		/// </summary>
		private void SetColumnForCosts(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("COSTS_KEY", LangSupp.TableFields.LoadString("COSTS_KEY", "Šifra"));
			dgv.Columns[0].Width = Global.DpiRecalc(150);
			dgv.Columns[0].DataPropertyName = "COSTS_KEY";

			dgv.Columns.Add("COSTS_DESC", LangSupp.TableFields.LoadString("COSTS_DESC", "Opis"));
			dgv.Columns[1].Width = Global.DpiRecalc(250);
			dgv.Columns[1].DataPropertyName = "COSTS_DESC";

			// Row height is a fixed 22 here and is not run through DpiRecalc as the widths are.
			dgv.RowTemplate.Height = 22;
			// Passing null only shapes the grid; a non-null table gets string columns matching the
			// bound names, so rows can be filled and bound.
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("COSTS_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("COSTS_DESC", typeof(string)));
			}
		}

		private void SetColumnForUnits(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("UN_KEY", LangSupp.TableFields.LoadString("UN_KEY", "Šifra"));
			dgv.Columns[0].Width = Global.DpiRecalc(150);
			dgv.Columns[0].DataPropertyName = "UN_KEY";

			dgv.Columns.Add("UN_DESC", LangSupp.TableFields.LoadString("UN_DESC", "Opis"));
			dgv.Columns[1].Width = Global.DpiRecalc(250);
			dgv.Columns[1].DataPropertyName = "UN_DESC";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("UN_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("UN_DESC", typeof(string)));
			}
		}

		private void SetColumnForCurrencies(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("CUR_KEY", LangSupp.TableFields.LoadString("CUR_KEY", "Šifra"));
			dgv.Columns[0].Width = Global.DpiRecalc(150);
			dgv.Columns[0].DataPropertyName = "CUR_KEY";

			// CUR_VAL is typed string in the table below, so rates are held and bound as text, not
			// as numbers.
			dgv.Columns.Add("CUR_VAL", LangSupp.TableFields.LoadString("CUR_VAL", "Tečaj (1 EUR = )"));
			dgv.Columns[1].Width = Global.DpiRecalc(250);
			dgv.Columns[1].DataPropertyName = "CUR_VAL";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("CUR_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("CUR_VAL", typeof(string)));
			}
		}

		private void SetColumnForWorkers(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("WORK_KEY", LangSupp.TableFields.LoadString("WORK_KEY", "Šifra delavca"));
			dgv.Columns[0].Width = Global.DpiRecalc(150);
			dgv.Columns[0].DataPropertyName = "WORK_KEY";

			dgv.Columns.Add("WORK_NAME1", LangSupp.TableFields.LoadString("WORK_NAME1", "Ime delavca"));
			dgv.Columns[1].Width = Global.DpiRecalc(250);
			dgv.Columns[1].DataPropertyName = "WORK_NAME1";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("WORK_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("WORK_NAME1", typeof(string)));
			}
		}

		private void SetColumnForCustomers(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("CUST_KEY", LangSupp.TableFields.LoadString("CUST_KEY", "Šifra"));
			dgv.Columns[0].Width = Global.DpiRecalc(150);
			dgv.Columns[0].DataPropertyName = "CUST_KEY";

			dgv.Columns.Add("CUST_NAME1", LangSupp.TableFields.LoadString("CUST_NAME1", "Ime kupca"));
			dgv.Columns[1].Width = Global.DpiRecalc(250);
			dgv.Columns[1].DataPropertyName = "CUST_NAME1";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("CUST_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("CUST_NAME1", typeof(string)));
			}
		}

		private void SetColumnForSuppliers(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("SUPP_KEY", LangSupp.TableFields.LoadString("SUPP_KEY", "Šifra dobavitelja"));
			dgv.Columns[0].Width = Global.DpiRecalc(150);
			dgv.Columns[0].DataPropertyName = "SUPP_KEY";

			dgv.Columns.Add("SUPP_NAME1", LangSupp.TableFields.LoadString("SUPP_NAME1", "Naziv dobavitelja"));
			dgv.Columns[1].Width = Global.DpiRecalc(250);
			dgv.Columns[1].DataPropertyName = "SUPP_NAME1";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("SUPP_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("SUPP_NAME1", typeof(string)));
			}
		}

		private void SetColumnForActivities(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("ACT_KEY", LangSupp.TableFields.LoadString("ACT_KEY", "Šifra dejavnosti"));
			dgv.Columns[0].Width = Global.DpiRecalc(150);
			dgv.Columns[0].DataPropertyName = "ACT_KEY";

			dgv.Columns.Add("ACT_DESC", LangSupp.TableFields.LoadString("ACT_DESC", "Opis"));
			dgv.Columns[1].Width = Global.DpiRecalc(250);
			dgv.Columns[1].DataPropertyName = "ACT_DESC";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("ACT_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("ACT_DESC", typeof(string)));
			}
		}

		/// <summary>
		/// Unlike most layouts, orders use four columns at indexes 0 to 3: three are 100 wide and
		/// the subject is 200.
		/// </summary>
		private void SetColumnForOrders(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("OR_KEY", LangSupp.TableFields.LoadString("OR_KEY", "Ponudba"));
			dgv.Columns[0].Width = Global.DpiRecalc(100);
			dgv.Columns[0].DataPropertyName = "OR_KEY";

			dgv.Columns.Add("OR_ORDER_NR", LangSupp.TableFields.LoadString("OR_ORDER_NR", "Delovni nalog"));
			dgv.Columns[1].Width = Global.DpiRecalc(100);
			dgv.Columns[1].DataPropertyName = "OR_ORDER_NR";

			dgv.Columns.Add("OR_CUST", LangSupp.TableFields.LoadString("OR_CUST", "Stranka"));
			dgv.Columns[2].Width = Global.DpiRecalc(100);
			dgv.Columns[2].DataPropertyName = "OR_CUST";

			dgv.Columns.Add("OR_SUBJ", LangSupp.TableFields.LoadString("OR_SUBJ", "Predmet naročila"));
			dgv.Columns[3].Width = Global.DpiRecalc(200);
			dgv.Columns[3].DataPropertyName = "OR_SUBJ";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("OR_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("OR_ORDER_NR", typeof(string)));
				dt.Columns.Add(new DataColumn("OR_CUST", typeof(string)));
				dt.Columns.Add(new DataColumn("OR_SUBJ", typeof(string)));
			}
		}

		private void SetColumnForProjects(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("PR_KEY", LangSupp.TableFields.LoadString("PR_KEY", "Šifra"));
			dgv.Columns[0].Width = Global.DpiRecalc(150);
			dgv.Columns[0].DataPropertyName = "PR_KEY";

			dgv.Columns.Add("PR_DESC", LangSupp.TableFields.LoadString("PR_DESC", "Opis"));
			dgv.Columns[1].Width = Global.DpiRecalc(250);
			dgv.Columns[1].DataPropertyName = "PR_DESC";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("PR_KEY", typeof(string)));
				dt.Columns.Add(new DataColumn("PR_DESC", typeof(string)));
			}
		}

		private void SetColumnForImages(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("IMG_ID", LangSupp.TableFields.LoadString("IMG_ID", "Id"));
			dgv.Columns[0].Width = Global.DpiRecalc(50);
			dgv.Columns[0].DataPropertyName = "IMG_ID";

			// The picture column is a DataGridViewImageColumn, so its bound IMG_BLOB value is a
			// byte array, typed byte[] in the table below, which the grid renders as an image.
			var IMG_BLOB = new DataGridViewImageColumn();
			IMG_BLOB.Name = "IMG_BLOB";
			IMG_BLOB.DataPropertyName = "IMG_BLOB";
			IMG_BLOB.HeaderText = LangSupp.TableFields.LoadString("IMG_BLOB", "Slika");
			IMG_BLOB.Width = Global.DpiRecalc(150);
			dgv.Columns.Add(IMG_BLOB);
			// Row height 66 leaves room for the thumbnails. The column added next lands at index 2
			// because the image column took index 1.
			dgv.RowTemplate.Height = 66;

			dgv.Columns.Add("IMG_FILE", LangSupp.TableFields.LoadString("IMG_FILE", "Datoteka slike"));
			dgv.Columns[2].Width = Global.DpiRecalc(120);
			dgv.Columns[2].DataPropertyName = "IMG_FILE";

			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("IMG_ID", typeof(int)));
				dt.Columns.Add(new DataColumn("IMG_BLOB", typeof(byte[])));
				dt.Columns.Add(new DataColumn("IMG_FILE", typeof(string)));
			}
		}

		private void SetColumnForTemplates(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("TPL_IDX", LangSupp.TableFields.LoadString("TPL_IDX", "Šifra"));
			// TPL_IDX is hidden with zero width but stays bound and typed int, so each row still
			// carries its index for code that reads the cell.
			dgv.Columns[0].Width = Global.DpiRecalc(0);
			dgv.Columns[0].DataPropertyName = "TPL_IDX";
			dgv.Columns[0].Visible = false;

			dgv.Columns.Add("TPL_DESC", LangSupp.TableFields.LoadString("TPL_DESC", "Opis"));
			dgv.Columns[1].Width = Global.DpiRecalc(160);
			dgv.Columns[1].DataPropertyName = "TPL_DESC";

			dgv.Columns.Add("TPL_TYPE", LangSupp.TableFields.LoadString("TPL_TYPE", "Tip"));
			dgv.Columns[2].Width = Global.DpiRecalc(160);
			dgv.Columns[2].DataPropertyName = "TPL_TYPE";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("TPL_IDX", typeof(int)));
				dt.Columns.Add(new DataColumn("TPL_DESC", typeof(string)));
				dt.Columns.Add(new DataColumn("TPL_TYPE", typeof(string)));
			}
		}

		/// <summary>
		/// MA_ID, MA_PAR_ID and MA_IDX are typed int in the table, so values filled into them must
		/// convert to integers.
		/// </summary>
		private void SetColumnForMatArts(VellavikGridView dgv, DataTable dt = null)
		{
			dgv.Columns.Add("MA_ID", LangSupp.TableFields.LoadString("MA_ID", "ID"));
			dgv.Columns[0].Width = Global.DpiRecalc(40);
			dgv.Columns[0].DataPropertyName = "MA_ID";

			dgv.Columns.Add("MA_PAR_ID", LangSupp.TableFields.LoadString("MA_PAR_ID", "Parent ID"));
			dgv.Columns[1].Width = Global.DpiRecalc(60);
			dgv.Columns[1].DataPropertyName = "MA_PAR_ID";

			dgv.Columns.Add("MA_DESC", LangSupp.TableFields.LoadString("MA_DESC", "Opis"));
			dgv.Columns[2].Width = Global.DpiRecalc(150);
			dgv.Columns[2].DataPropertyName = "MA_DESC";

			dgv.Columns.Add("MA_IDX", LangSupp.TableFields.LoadString("MA_IDX", "IDX"));
			dgv.Columns[3].Width = Global.DpiRecalc(40);
			dgv.Columns[3].DataPropertyName = "MA_IDX";

			dgv.RowTemplate.Height = 22;
			if (dt != null)
			{
				dt.Columns.Add(new DataColumn("MA_ID", typeof(int)));
				dt.Columns.Add(new DataColumn("MA_PAR_ID", typeof(int)));
				dt.Columns.Add(new DataColumn("MA_DESC", typeof(string)));
				dt.Columns.Add(new DataColumn("MA_IDX", typeof(int)));
			}
		}

		/// <summary>
		/// Unlike the SetColumnFor methods, this one clears the grid's columns first, so LoadMtsx
		/// and LoadFtpMtsx can call it on every folder change without stacking columns. It returns
		/// a new table with FILE_NAME text and FILE_PICTURE bytes for the caller to fill and bind.
		/// Row and header heights are DPI-scaled here.
		/// </summary>
		private DataTable SetColumnForMtsxGrid(VellavikGridView dgv)
		{
			dgv.Columns.Clear();

			DataTable dt = new DataTable();
			dt.Columns.Add(new DataColumn("FILE_NAME", typeof(string)));
			dt.Columns.Add(new DataColumn("FILE_PICTURE", typeof(byte[])));

			dgv.Columns.Add("FILE_NAME", LangSupp.Data.LoadString("FormFtp.FileName", "Ime"));
			dgv.Columns[0].Width = Global.DpiRecalc(250);
			dgv.Columns[0].DataPropertyName = "FILE_NAME";

			var file_picture = new DataGridViewImageColumn();
			file_picture.Name = "FILE_PICTURE";
			file_picture.DataPropertyName = "FILE_PICTURE";
			file_picture.HeaderText = LangSupp.TableFields.LoadString("PICTURE", "Slika");
			file_picture.Width = Global.DpiRecalc(150);
			dgv.Columns.Add(file_picture);
			dgv.RowTemplate.Height = Global.DpiRecalc(66);
			dgv.ColumnHeadersHeight = Global.DpiRecalc(21);

			return dt;
		}

		/// <summary>
		/// Rebuilds dgvLocal for one folder: sorted subfolder names first, then only the sorted
		/// .mtsx files, each with a thumbnail when one exists. The grid is rebound to a new table
		/// each time rather than refreshed. Both calls shown pass lastFolderMtsx as folder.
		/// </summary>
		private void LoadMtsx(string folder)
		{
			try
			{
				DataTable dt = SetColumnForMtsxGrid(dgvLocal);

                // GetDirectories and GetFiles return full paths, so names are trimmed before
                // display.
                string[] dirs = Directory.GetDirectories(folder);
				List<string> sortedDirs = new List<string>(dirs);
				sortedDirs.Sort();
				foreach (string di in sortedDirs)
				{
					DataRow dRow1 = dt.NewRow();
					// Only the last path segment is shown, so C:\Mtsx\Okna becomes Okna. Folder
					// rows therefore have no extension, which the double-click handlers use to
					// tell them from files.
					dRow1[0] =  di.Split(Path.DirectorySeparatorChar).Last();
					dt.Rows.Add(dRow1);
				}

				string[] files = Directory.GetFiles(folder);
				sortedDirs = new List<string>(files);
				sortedDirs.Sort();
				foreach (string fi in sortedDirs)
				{
					DataRow dRow = dt.NewRow();
					if (fi == "." || fi == "..") continue;
					// ToLower makes the check case-insensitive, so Okno.MTSX is listed as well as
					// okno.mtsx. Rows created for skipped entries are never added, so they are
					// dropped.
					if (Path.GetExtension(fi).ToLower() != ".mtsx") continue;
					dRow[0] = Path.GetFileName(fi);
					// https://stackoverflow.com/questions/9341385/load-file-content-to-imagepictures-column-of-dataset
					// convert img da se prikaže v gridu

					string setImage = Path.Combine(Global.Params.MtsxPath, lastFolderMtsx, Path.GetFileNameWithoutExtension(fi) + "_48.png");
					// The thumbnail is looked for as <name>_48.png and, failing that, as
					// <name>.wmf. lastFolderMtsx grows from MtsxPath, so when it is rooted
					// Path.Combine discards the MtsxPath argument and the lookup lands beside the
					// .mtsx file. If neither image exists, FILE_PICTURE stays empty.
					if (File.Exists(setImage))
					{
						byte[] blob = File.ReadAllBytes(setImage);
						System.IO.MemoryStream mstream = new System.IO.MemoryStream(blob, 0, blob.Length);
						Image img = Image.FromStream(mstream);
						ImageConverter converterPictureLocal = new ImageConverter();
						// The image is resized to the column width minus 3 and a DPI-scaled height
						// of 63, to fit inside the DPI-scaled row of 66. ImageConverter then turns
						// it back into bytes because the table column stores byte[].
						dRow[1] = (byte[])converterPictureLocal.ConvertTo(img.Resize(dgvLocal.Columns["FILE_PICTURE"].Width - 3, Global.DpiRecalc(63)), Type.GetType("System.Byte[]"));
					}
					else
					{
						// wmf
						string setImageWmf = Path.Combine(Global.Params.MtsxPath, lastFolderMtsx, Path.GetFileNameWithoutExtension(fi) + ".wmf");
						if (File.Exists(setImageWmf))
						{
							Image imgW = Image.FromFile(setImageWmf);
							ImageConverter converterPictureLocal = new ImageConverter();
							// WMF images are sized by ImageExtension.GetDPIresizedWmf instead of
							// the fixed thumbnail size.
							dRow[1] = (byte[])converterPictureLocal.ConvertTo(VelraLin.ImageExtension.GetDPIresizedWmf(imgW), Type.GetType("System.Byte[]"));
						}
					}
					dt.Rows.Add(dRow);
				}

				// With AutoGenerateColumns off, binding shows only the two columns set up in
				// SetColumnForMtsxGrid.
				dgvLocal.AutoGenerateColumns = false;
				dgvLocal.DataSource = dt;

				// Row colouring is applied after binding, so it sees the new rows.
				SetLightYellowRows(dgvLocal);
			}
			catch (SystemException e)
			{
				// Any SystemException, such as a missing or unreadable folder, is shown in a
				// message box, and the method returns without binding the new table.
				MessageBox.Show(e.Message.ToString());
			}
		}

		/// <summary>
		/// Funkcija zazna dvojni klik miške. Ko naredimo dvojni klik miške na stolpcu FILE_NAME, se izvede
		/// funkcija explorer, ki je za trenutnim datotečnim direktorijem odpre naslednji direktorij.
		/// Če pa je kliknjena katera izmed prikazanih .mtsx datotek, se in background sproži load funkcija,
		/// ki odpre kliknjeno datoteko.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvLocal_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// The handler acts only when comboBox1 is set to the Mtsx manager and the clicked
			// FILE_NAME has no extension, which is how folders are recognised; file rows do
			// nothing here. It extends lastFolderMtsx by the folder name, updates the left label,
			// reloads the grid and makes row 0 current. On a real double-click it then asks the
			// right pane to follow. A folder name that contains a dot is treated as a file and is
			// not opened.
			try
			{
				this.Cursor = Cursors.WaitCursor;
				bool userDoubleClick = true;
				bool foundInRemote = true;
				VellavikGridView dgv = (VellavikGridView)sender;
				// A null e means the other grid's handler made this call to keep the trees in
				// step. A synthetic event is built from the current cell, and userDoubleClick is set to
				// false so this pass does not call back and loop.
				if (e == null)
				{
					e = new DataGridViewCellMouseEventArgs(dgv.CurrentCell.ColumnIndex, dgv.CurrentCell.RowIndex, 0, 0, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
					userDoubleClick = false;
				}
				// Clicks on the column header or row header report -1. The early returns still
				// pass through finally, which restores the cursor.
				if (e.RowIndex == -1)
				{
					return;
				}
				if (e.ColumnIndex == -1)
				{
					return;
				}
				if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MtsxManager) && string.IsNullOrEmpty(Path.GetExtension(dgvLocal.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString())))
				{
					// The first descent starts from MtsxPath.
					if (string.IsNullOrEmpty(lastFolderMtsx))
					{
						lastFolderMtsx = Global.Params.MtsxPath;
					}

					// select
					if (dgvLocal.SelectedRows.Count > 0 && Path.GetExtension(dgvLocal.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString()).Length == 0)
					{
						// findName is looked up in dgvRemote only on a real double-click.
						// SelectRowInGrid then also makes the matching row current there, and that
						// is the cell the sync call below opens.
						string findName = dgvLocal.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString();
						// The same folder name is looked for in the other grid. If it is missing
						// there, foundInRemote stops the later sync call, so the other side does not open
						// a folder that is not in its own tree.
						if (userDoubleClick == true && !SelectRowInGrid(dgvRemote, findName))
						{
							/* ce ne najdemo na disku .mtsx preko double click funkcije potem ni vec underground skoka
							 * zato dam foundInRemote na false, da ne odpre nove posebej mtsx, ki ne bi ustrezal drevesu direktoriev
							 */
							foundInRemote = false;
						}

						// najprej dodam direktorij; direktorijem ne shranjujem extension
						lastFolderMtsx = Path.Combine(lastFolderMtsx, dgvLocal.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString());

						// lastFolderMtsx has just been extended, so C:\Mtsx plus Okna gives
						// C:\Mtsx\Okna. The label gets one relative segment appended per descent.
						// The comparisons add a trailing backslash to the label, so they match
						// only when MtsxPath ends with one.
						if (lblLeftPath.Text + "\\" != Global.Params.MtsxPath)
						{
							if (lblLeftPath.Text == string.Empty)
							{
								lblLeftPath.Text = MaterialsHelper.GetRelativePath(Global.Params.MtsxPath, dgvLocal.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString());
							}
							else
							{
								lblLeftPath.Text += "\\" + MaterialsHelper.GetRelativePath(Global.Params.MtsxPath, dgvLocal.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString());
							}
						}

						// The label is hidden when it equals the root and shown otherwise.
						if (lblLeftPath.Text + "\\" == Global.Params.MtsxPath)
						{
							lblLeftPath.Visible = false;
						}
						else
						{
							lblLeftPath.Visible = true;
						}
					}

					// shrani pot do direktorija
					LoadMtsx(lastFolderMtsx);
					// DoEvents lets the rebound grid process pending messages before row 0 is
					// selected.
					Application.DoEvents();

					// select prve vrstice
					if (dgvLocal.Rows.Count > 0)
					{
						dgvLocal.Rows[0].Selected = true;
						// Row 0 becomes the current cell, because a later sync call with null e reads
						// CurrentCell to build its event. This is skipped if the folder has no rows.
						dgvLocal.CurrentCell = dgvLocal[0, 0];
					}
					Application.DoEvents();

					// desno
					if (userDoubleClick == true)
					{
						// sinhroniziram okna ko je double click
						if (foundInRemote == true)
						{
							// The synced pass runs with userDoubleClick false, so it does not call
							// back here. When the folder was not found in dgvRemote, the right
							// pane stays where it is.
							dgvRemote_CellMouseDoubleClick(dgvRemote, null);
						}
					}

				}
			}
			catch (SystemException ex)
			{
				// Errors go to MessageBoxes.ShowErrorException, and finally resets the cursor on
				// every exit, including the early returns.
				MessageBoxes.ShowErrorException(ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Funkcija ponastavi trenutni direktorij in direktorij v levem imeniku
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvLocal_MouseDown(object sender, MouseEventArgs e)
		{
			// A right-click steps both panes up. The left pane goes first with no argument, so its
			// comparison name is empty and it goes up unless the early check returns. The right
			// pane follows with the left pane's new path and goes up only when its last folder
			// name differs from the left's.
			try
			{
				/// desni click miš na dgvLocal datagrid
				if (e.Button == MouseButtons.Right)
				{
					this.Cursor = Cursors.WaitCursor;
					MouseDownLocal();
					MouseDownRemote(lastFolderMtsx);
					this.Cursor = Cursors.Default;
				}
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		/// <summary>
		/// The parameter has the same name as the field lastFolderFtpMtsx and hides it here, so
		/// rdirj comes from the argument, not from the right pane's state. With the default empty
		/// string, LastIndexOf gives -1 and Substring(0, 0) yields an empty rdirj, which differs
		/// from any folder name, so the left pane goes up. Called from the right pane with a path
		/// ending in \A after that pane stepped up from B, it meets ldirj B, so C:\Mtsx\A\B is
		/// trimmed to C:\Mtsx\A.
		/// </summary>
		private void MouseDownLocal(string lastFolderFtpMtsx = "")
		{
			if (ManagerHelper.RightValue(lastFolderMtsx + "\\", 5) == ManagerHelper.RightValue(Global.Params.MtsxPath, 5)) return;

			// An empty lastFolderMtsx means the left pane never descended, so nothing is trimmed.
			if (!string.IsNullOrEmpty(lastFolderMtsx))
			{
				// samo desni direktorij
				string rdirj = lastFolderFtpMtsx.Substring(lastFolderFtpMtsx.LastIndexOf("\\") + 1, lastFolderFtpMtsx.Length - lastFolderFtpMtsx.LastIndexOf("\\") - 1);
				string ldirj = lastFolderMtsx.Substring(lastFolderMtsx.LastIndexOf("\\") + 1, lastFolderMtsx.Length - lastFolderMtsx.LastIndexOf("\\") - 1);

				if (rdirj != ldirj)
				{
					// odstrani trenutni direktorij iz lastFolderMtsx
					lastFolderMtsx = lastFolderMtsx.Substring(0, lastFolderMtsx.LastIndexOf("\\"));
					// The grid is reloaded only when a level was removed.
					LoadMtsx(lastFolderMtsx);
				}
			}

			// After stepping, the label is cleared at the root, where lastFolderMtsx plus a
			// backslash equals MtsxPath. Otherwise it is set to the path relative to MtsxPath.
			// Unlike the double-click handler, this does not change the label's visibility.
			if (lblLeftPath.Text == string.Empty)
			{
				lblLeftPath.Text = lastFolderMtsx;
			}
			if (lastFolderMtsx + "\\" == Global.Params.MtsxPath)
			{
				lblLeftPath.Text = string.Empty;
				return;
			}

			lblLeftPath.Text = MaterialsHelper.GetRelativePath(Global.Params.MtsxPath, lastFolderMtsx);
		}

		/// <summary>
		/// Funkcija zazna dvojni klik miške. Ko naredimo dvojni klik miške na stolpcu FILE_NAME, se izvede
		/// funkcija explorer, ki je za trenutnim datotečnim direktorijem odpre naslednji direktorij.
		/// Če pa je kliknjena katera izmed prikazanih .mtsx datotek, se in background sproži load funkcija,
		/// ki odpre kliknjeno datoteko.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvRemote_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Mirrors the left handler for dgvRemote. Folder rows, recognised by having no
			// extension, extend lastFolderFtpMtsx, update the right label, reload from FTP and
			// make row 0 current. On a real double-click the left pane follows, unless the name
			// was missing there and findl is false.
			try
			{
				this.Cursor = Cursors.WaitCursor;
				bool userDoubleClick = true;
				bool findl = true;
				VellavikGridView dgv = (VellavikGridView)sender;
				// A null e means dgvLocal_CellMouseDoubleClick made this call for syncing. The
				// event is rebuilt from the current cell, and userDoubleClick is set to false so the two
				// handlers do not call each other forever.
				if (e == null)
				{
					e = new DataGridViewCellMouseEventArgs(dgv.CurrentCell.ColumnIndex, dgv.CurrentCell.RowIndex, 0, 0, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
					userDoubleClick = false;
				}
				if (e.RowIndex == -1)
				{
					return;
				}
				if (e.ColumnIndex == -1)
				{
					return;
				}
				if (comboBox1.SelectedValue.ToString() == Convert.ToString((int)ManagerTypes.MtsxManager) && string.IsNullOrEmpty(Path.GetExtension(dgvRemote.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString())))
				{
					if (string.IsNullOrEmpty(lastFolderFtpMtsx))
					{
						// The first descent starts from the ftpAddress field.
						lastFolderFtpMtsx = ftpAddress;
					}

					// select, ker ga izbrisem v LoadFtpMtsx, kjer izdelam nov grid/source
					if (dgvRemote.SelectedRows.Count > 0)
					{
						string findName = dgvRemote.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString();
						if (userDoubleClick == true && !SelectRowInGrid(dgvLocal, findName))
						{
							// ce ne najdemo na disku .mtsx preko double click funkcije potem ni vec underground skoka
							// zato dam findl na false, da ne odpre nove posebej mtsx, ki ne bi ustrezal drevesu direktoriev
							findl = false;
						}

						// najprej dodam direktorij; direktorijem ne shranjujem extension
						if (Path.GetExtension(dgvRemote.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString()).Length == 0)
						{
							// Path.Combine joins with a backslash on Windows, the same separator
							// MouseDownRemote splits on to step back up.
							lastFolderFtpMtsx = Path.Combine(lastFolderFtpMtsx, dgvRemote.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString());
						}

						// Like the left label, this one grows by one relative segment per descent
						// and is hidden when it equals the FTP root built by
						// ManagerHelper.CreateFtpAddres.
						if (lblRightPath.Text + "\\" != ManagerHelper.CreateFtpAddres(Ftp.FtpAddress))
						{
							if (lblRightPath.Text == string.Empty)
							{
								lblRightPath.Text = MaterialsHelper.GetRelativePath(Ftp.FtpAddress, dgvRemote.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString());
							}
							else
							{
								lblRightPath.Text += "\\" + MaterialsHelper.GetRelativePath(ManagerHelper.CreateFtpAddres(Ftp.FtpAddress), dgvRemote.Rows[e.RowIndex].Cells["FILE_NAME"].Value.ToString());
							}
						}

						if (lblRightPath.Text + "\\" == ManagerHelper.CreateFtpAddres(Ftp.FtpAddress))
						{
							lblRightPath.Visible = false;
						}
						else
						{
							lblRightPath.Visible = true;
						}
					}

					// shrani pot do direktorija
					LoadFtpMtsx(lastFolderFtpMtsx);
					Application.DoEvents();

					// select prve vrstice
					if (dgvRemote.Rows.Count > 0)
					{
						dgvRemote.Rows[0].Selected = true;
						// Row 0 becomes current because the null-event call from the left handler
						// reads CurrentCell.
						dgvRemote.CurrentCell = dgvRemote[0, 0];
					}
					Application.DoEvents();

					// levo
					if (userDoubleClick == true)
					{
						// sinhroniziram okna ko je double click
						if (findl == true)
						{
							// The left handler, called with a null event, opens the row that
							// SelectRowInGrid made current in dgvLocal and does not call back.
							dgvLocal_CellMouseDoubleClick(dgvLocal, null);
						}
					}
				}
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Scans rows in order for the first FILE_NAME equal to value, compared case-sensitively.
		/// On a match it selects that row, makes its first cell current and returns true. It
		/// returns false when nothing matches, which tells callers that the other pane lacks the
		/// folder.
		/// </summary>
		private bool SelectRowInGrid(VellavikGridView grid, string value)
		{
			int indeks = 0;
			bool find = false;
			foreach (DataGridViewRow red in grid.Rows)
			{
				if (red.Cells["FILE_NAME"].Value != null)
				{
					if (red.Cells["FILE_NAME"].Value.ToString() == value)
					{
						grid.Rows[indeks].Selected = true;
						// CurrentCell is set as well as Selected because the double-click handlers
						// rebuild a null event from CurrentCell.
						grid.CurrentCell = grid[0, indeks];
						find = true;
						break;
					}
					else
					{
						grid.Rows[indeks].Selected = false;
						indeks++;
					}
				}
			}

			return find;

		}

		/// <summary>
		/// Funkcija ponastavi trenutni direktorij in direktorij v desnem imeniku
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvRemote_MouseDown(object sender, MouseEventArgs e)
		{
			// A right-click steps the right pane up first with an empty argument, then the left
			// pane with the right pane's new path, the mirror of dgvLocal_MouseDown.
			try
			{
				/// desni click miš na dgvRemote datagrid
				if (e.Button == MouseButtons.Right)
				{
					this.Cursor = Cursors.WaitCursor;
					MouseDownRemote();
					MouseDownLocal(lastFolderFtpMtsx);
					this.Cursor = Cursors.Default;
				}
			}
			catch (SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

		/// <summary>
		/// The parameter hides the field lastFolderMtsx here, so ldirj comes from the argument.
		/// With the default empty string ldirj is empty, so the right pane goes up one level. Given
		/// the left pane's path, it goes up only when the two last folder names differ, and the
		/// grid is reloaded only then.
		/// </summary>
		private void MouseDownRemote(string lastFolderMtsx = "")
		{
			if (ManagerHelper.RightValue(lastFolderFtpMtsx, 3) == ManagerHelper.RightValue(ftpAddress, 3)) return;

			if (!string.IsNullOrEmpty(lastFolderFtpMtsx))
			{
				// samo desni direktorij
				string rdirj = lastFolderFtpMtsx.Substring(lastFolderFtpMtsx.LastIndexOf("\\") + 1, lastFolderFtpMtsx.Length - lastFolderFtpMtsx.LastIndexOf("\\") - 1);
				string ldirj = lastFolderMtsx.Substring(lastFolderMtsx.LastIndexOf("\\") + 1, lastFolderMtsx.Length - lastFolderMtsx.LastIndexOf("\\") - 1);

				if (rdirj != ldirj)
				{
					// odstrani trenutni direktorij iz lastFolderFtpMtsx
					lastFolderFtpMtsx = lastFolderFtpMtsx.Substring(0, lastFolderFtpMtsx.LastIndexOf("\\"));
					LoadFtpMtsx(lastFolderFtpMtsx);
				}
			}

			if (lblRightPath.Text == string.Empty)
			{
				lblRightPath.Text = lastFolderFtpMtsx;
			}
			// At the FTP root the label is cleared. Otherwise it shows the path relative to that
			// root.
			if (lastFolderFtpMtsx + "\\" == ManagerHelper.CreateFtpAddres(Ftp.FtpAddress))
			{
				lblRightPath.Text = string.Empty;
				return;
			}

			lblRightPath.Text = MaterialsHelper.GetRelativePath(ManagerHelper.CreateFtpAddres(Ftp.FtpAddress), lastFolderFtpMtsx);
			// Drops the leading character of the relative path. An empty label is left alone,
			// since Substring(1, -1) would throw on it.
			if(lblRightPath.Text != string.Empty) lblRightPath.Text = lblRightPath.Text.Substring(1, lblRightPath.Text.Length - 1);
		}

		/// <summary>
		/// The parameter hides the field ftpAddress, and each caller shown passes
		/// lastFolderFtpMtsx. A null or empty address returns before the grid is touched. The FTP
		/// listing is sorted once and walked twice: names without a dot become folder rows first,
		/// then .mtsx names become file rows, so folders always come before files.
		/// </summary>
		private void LoadFtpMtsx(string ftpAddress)
		{
			if (string.IsNullOrEmpty(ftpAddress)) return;

			try
			{
				DataTable dt = SetColumnForMtsxGrid(dgvRemote);

				string[] dirs = Ftp.DownloadFiles(ftpAddress);
				List<string> sortedDirs = new List<string>();
				foreach (string di in dirs)
				{
					sortedDirs.Add(di);
				}
				sortedDirs.Sort();
				foreach (string di in sortedDirs)
				{
					DataRow dRow1 = dt.NewRow();
					// A dot in the name is what marks a file here, so a folder whose name contains
					// a dot is not listed as a folder.
					if (!di.Contains("."))
					{
						dRow1[0] = di;
						dt.Rows.Add(dRow1);
					}
				}

				foreach (string fi in sortedDirs)
				{
					DataRow dRow = dt.NewRow();
					if (fi == "." || fi == "..") continue;
					if (Path.GetExtension(fi).ToLower() != ".mtsx") continue;
					if (fi.Contains("."))
					{
						dRow[0] = fi;

						// ce je .mtsx file naredim pictures v gridu, ker ne refreshamo, ampak na novo izdelamo vsakic
						string setImage = Ftp.FindFileOnFtp(Path.Combine(ftpAddress, Path.GetFileNameWithoutExtension(fi) + "_48.png"));
						// A null result from Ftp.FindFileOnFtp for the _48.png leads to the .wmf
						// lookup. With neither found, the picture cell stays empty.
						if (setImage == null)
						{
							setImage = Ftp.FindFileOnFtp(Path.Combine(ftpAddress, Path.GetFileNameWithoutExtension(fi) + ".wmf"));
						}
						// DownLoadPictureFromFtp fills dRow before the row is added, so the image
						// is in place when the table is bound.
						if (setImage != null) DownLoadPictureFromFtp(setImage, dRow);

						dt.Rows.Add(dRow);
					}
				}

				dgvRemote.AutoGenerateColumns = false;
				dgvRemote.DataSource = dt;

				SetLightYellowRows(dgvRemote);
			}
			catch (SystemException e)
			{
				// Any SystemException is shown in a message box, and the new table is not bound.
				MessageBox.Show(e.Message.ToString());
			}
		}

	}
}
