/*
 * Holds small helper types for the material order form, plus the handler that refreshes the
 * current supplier material row from its supplier. For an SCH row on a developer PC, the row is
 * passed to Schachermayer and then saved at once. In every other case, StarmanPrice reads a price
 * into a grid row and a data row. These are copied into a one-row table and handed to
 * UpdateSuppMaterialData. On success the supplier list is reloaded for the current order line.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VelraLin.LanguageSupport;
using System.IO;
using System.Xml.Serialization;


namespace MelbeMex
{
	public partial class FormMatOrder : Form
	{
		#region Grid settings

		private class Sarza
		{
			public string modSupp { get; set; }
			public int modBatch { get; set; }
		}

		private class SelectRows
		{
			public int modId { get; set; }
		}

		#endregion

		public class SettingsMatOrder
		{
			public string Path { get; set; }
		}

		/// <summary>
		/// Inside FormMatOrder the name TabControl refers to this static class, not the Windows
		/// Forms control. Its fields are static, so they are shared by every form instance for the
		/// life of the process.
		/// </summary>
		public static class TabControl
		{
			public static int TabPageOne;
			public static int TabPageTwo;
			public static int TabPageThree;
			public static int TabPageFour;
			public static int TabPageFive;
			public static int Year;
		}



		private async void btnSchMaterial_Click(object sender, EventArgs e)
		{
			DataRowView currentRow = null;
			currentRow = (DataRowView)this.mATSUPPBindingSource.Current;

			if (currentRow == null)
				return; // The supplier record we are trying to update is not available.

			var msSuenrKey = currentRow["MS_SUPP_KEY"].ToString();
			if (msSuenrKey == null)
				return;

			this.UseWaitCursor = true;
			try
			{
				// Both conditions must hold, so an SCH row on any other machine takes the
				// StarmanPrice path instead.
				if ((msSuenrKey == "SCH") && Global.DeveloperPC)
				{
					if (string.IsNullOrEmpty(currentRow["MS_SUPP_NR"].ToString()))
					{
						return; // That material (in "Materials" table) does not exist, therefore we can not update price material.
					}

					// After GetMaterial finishes with the bound row, the save button is enabled
					// and SaveMatSupp is called without waiting for the user.
					await new Schachermayer().GetMaterial(currentRow["MS_SUPP_NR"].ToString(), currentRow);
					this.btnSaveMatSupp.Enabled = true;
					SaveMatSupp();
				}
				else
				{
					DataGridViewRow row = null;
					DataRow dr = null;
					string value = currentRow["MS_SUPP_NR"].ToString();
					var errorMsg = string.Empty;
					StarmanPrice starmanPrice = new StarmanPrice();
					// ReadPrice returns row, dr, value and errorMsg through ref, and any of the
					// three checks below ends the handler without an update.
					starmanPrice.ReadPrice(currentRow, ref row, ref dr, ref value, ref errorMsg);
					if (row == null) return;
					if (dr == null) return;
					if (string.IsNullOrEmpty(errorMsg)) return;

					DataTable dt = new DataTable();
					// Each cell is cast to a text-box cell, and each table column is named after
					// that cell's bound property. ImportRow then copies dr's values into the
					// columns whose names match.
					foreach (DataGridViewTextBoxCell cell in row.Cells)
						dt.Columns.Add(new DataColumn { ColumnName = cell.OwningColumn.DataPropertyName });
					dt.ImportRow(dr);

					// Extra filter text for the update that limits it to this MATSUPP row; for
					// MS_ID 42 it reads " AND MS_ID = 42".
					string where = " AND MS_ID = " + currentRow["MS_ID"].ToString();

					UpdateSuppMaterialData upd = new UpdateSuppMaterialData();
					if (upd.UpdatePrice(errorMsg, dt, currentRow["MS_SUPP_KEY"].ToString(), where, value))
					{
						Cursor.Current = Cursors.WaitCursor; //Korak 5: obvesti uporabnika, da je potrebno počakati

						// Refilling replaces the rows, so the binding position is saved and
						// restored afterwards. The material key used for the refill comes from the
						// current order detail row.
						int sifra = this.mATSUPPBindingSource.Position;
						this.mATSUPPTableAdapter.FillBySupplierMatSup(this.dataSet1.MATSUPP, ((DataRowView)this.mATORDERDETBindingSource.Current).Row["MOD_MAT"].ToString());
						this.mATSUPPBindingSource.Position = sifra;
						MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.ImportFinished", "Uvoz je končan."));
					}
				}

			}
			catch (SystemException ex)
			{
				MelbeMex.MessageBoxes.ShowErrorException(ex);
			}
			finally
			{
				// Runs on every exit, including the early returns inside try, so the wait cursor
				// never stays on.
				this.UseWaitCursor = false;
			}
		}
	}
}
