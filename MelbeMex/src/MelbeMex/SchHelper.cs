/*
 * Creates a material from a Schachermayer supplier number typed by the user and returns its new
 * key. The key is "SCH_" plus the number, and the method stops if that material already exists.
 * Otherwise it fetches the product and downloads its main image to a temp folder. It then upserts
 * a MATERIALS row and inserts a MATSUPP row on one Firebird connection, and attaches the image to
 * the material. An empty string is returned when the dialog is not confirmed, the key exists, or
 * the entry is empty.
 */
using System;
using System.Data.Common;
using System.Net;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing.Imaging;
using FirebirdSql.Data.FirebirdClient;
using VelraLin.LanguageSupport;
using VelraLin;

namespace MelbeMex
{
	public class SchHelper
	{
		public string InsertFromSch(Form frm)
		{
			int maxMatSuppLen = TABLE.GetMaxFieldLenInTable("MATSUPP", "MS_SUPP_KEY");
			string msSuppNr = string.Empty;
			// On the machine with this name the input box opens prefilled with a fixed supplier
			// number; everywhere else it opens empty.
			if (Environment.MachineName == "DEVPC-01")
			{
				msSuppNr = "103357110";
			}
			string matKey = string.Empty;
			DialogResult result = InputBox.Show(frm, LangSupp.Data.LoadString("Msg.SuppKey", "Šifra materiala"), LangSupp.Data.LoadString("Msg.InsertMatSuppNr", "Dob.šifra materiala"), ref msSuppNr, false, maxMatSuppLen);
			if (result == DialogResult.OK)
			{
				frm.UseWaitCursor = true;
				// DoEvents lets the wait cursor show before the blocking work below runs on the UI
				// thread.
				Application.DoEvents();
				try
				{

				// For input 12345 the key is SCH_12345. The duplicate check and the image file
				// name use the full key, while the database columns get it cut to 25 characters.
				matKey = "SCH_" + msSuppNr;

				//Check if is duplicate
				if (MATERIALS.Exist(matKey, null))
				{
					MessageBoxes.ShowInfo(LangSupp.Data.LoadString("Msg.CodeMaterialAlreadyExist", "Šifra materiala že obstaja!"));
					return "";
				}

				// GetMaterial runs on a pool thread, and Result blocks this thread until the
				// product arrives. A failure inside it surfaces from Result wrapped in an
				// AggregateException.
				var task = Task.Run(() => new Schachermayer().GetMaterial(msSuppNr, null));
				Schachermayer.Product product = task.Result;

				// An empty entry is rejected only after the fetch, but still before anything is
				// written to the database.
				if (string.IsNullOrEmpty(msSuppNr))
					return "";


				string imgPath = string.Empty;
				if (!string.IsNullOrEmpty(product.ProductMainImage.Url))
				{
					using (WebClient client = new WebClient())
					{
						byte[] data = client.DownloadData(product.ProductMainImage.Url);
						using (MemoryStream stream = new MemoryStream(data))
						using (Image image = Image.FromStream(stream))
						{
							string imagesTempFolder = string.Empty;
							imagesTempFolder = Path.Combine(Path.GetTempPath(), "Schachermayer");
							Directory.CreateDirectory(imagesTempFolder);

							// The file keeps the URL's extension, but only .jpg, .jpeg, .bmp and
							// .png are saved. For any other extension imgPath is set but no file
							// is written, and the File.Exists check below skips the picture.
							string ext = Path.GetExtension(product.ProductMainImage.Url);
							imgPath = Path.Combine(imagesTempFolder, matKey + ext);

							if (product.ProductMainImage.Url.ToLower().EndsWith(".jpg"))
							{
								image.Save(imgPath, ImageFormat.Jpeg);
							}
							else if (product.ProductMainImage.Url.ToLower().EndsWith(".jpeg"))
							{
								image.Save(imgPath, ImageFormat.Jpeg);
							}
							else if (product.ProductMainImage.Url.ToLower().EndsWith(".bmp"))
							{
								image.Save(imgPath, ImageFormat.Bmp);
							}
							else if (product.ProductMainImage.Url.ToLower().EndsWith(".png"))
							{
								image.Save(imgPath, ImageFormat.Png);
							}
						}
					}
				}


				// Names longer than 100 characters are cut to fit MAT_DESC and MS_MAT_DESC. The
				// unit is upper-cased here and cut to 3 characters for MS_O_UN.
				string matSearch = product.ProductName.Truncate(100);
				string matUnit = product.BaseUnitLabel.ToUpper();
				double price = 0d;
				// The price stays 0 unless Rrp has at least one PriceValue, in which case only the
				// first value is converted from its string form.
				if ((product.Rrp != null) && (product.Rrp.PriceValue != null) && (product.Rrp.PriceValue.Count > 0))
				{
					price = MtConvert.StrToFloatCC(product.Rrp.PriceValue[0].ToString());
				}

				//naredi upsert v bazo material
				using (FbConnection dbc = new FbConnection(Global.DB.ConnectionString))
				{
					dbc.Open();

					using (FbCommand schAdd = new FbCommand(string.Empty, dbc))
					{
						var schColumns = new System.Collections.Generic.List<string>();
						schColumns.Add("MAT_KEY");
						schColumns.Add("MAT_DESC");

						schAdd.Parameters.Add("@MAT_KEY", FbDbType.VarChar, 25).Value = matKey.Truncate(25);
						schAdd.Parameters.Add("@MAT_DESC", FbDbType.VarChar, 100).Value = matSearch;

						if (schColumns.Capacity > 0)
						{
							// Each column name gets an @ prefix to form the matching parameter
							// list. This gives UPDATE OR INSERT INTO MATERIALS ( MAT_KEY,MAT_DESC
							// ) VALUES ( @MAT_KEY,@MAT_DESC ). Without a MATCHING clause, Firebird
							// matches existing rows on the primary key.
							string updateOrInsert = "UPDATE OR INSERT INTO MATERIALS ( " + String.Join(",", schColumns) + " )";
							string insertValues = $" VALUES ( @" + String.Join(",", schColumns).Replace(",", ",@") + " )";
							schAdd.CommandText = updateOrInsert + insertValues;
							schAdd.ExecuteNonQuery();
						}
					}





					using (FbCommand schAdd = new FbCommand(string.Empty, dbc))
					{
						var schColumns = new System.Collections.Generic.List<string>();
						schColumns.Add("MS_MAT_KEY");
						schColumns.Add("MS_SUPP_KEY");
						schColumns.Add("MS_SUPP_NR");
						schColumns.Add("MS_MAT_DESC");
						schColumns.Add("MS_O_UN");
						schColumns.Add("MS_PRICE");

						schAdd.Parameters.Add("@MS_MAT_KEY", FbDbType.VarChar, 25).Value = matKey.Truncate(25);
						schAdd.Parameters.Add("@MS_SUPP_KEY", FbDbType.VarChar, 25).Value = "SCH";
						schAdd.Parameters.Add("@MS_SUPP_NR", FbDbType.VarChar, 25).Value = msSuppNr;
						schAdd.Parameters.Add("@MS_MAT_DESC", FbDbType.VarChar, 100).Value = matSearch;
						schAdd.Parameters.Add("@MS_O_UN", FbDbType.VarChar, 3).Value = matUnit.Truncate(3);
						schAdd.Parameters.Add("@MS_PRICE", FbDbType.Decimal).Value = price;

						if (schColumns.Capacity > 0)
						{
							// Unlike the MATERIALS statement, this is a plain INSERT, so each
							// successful run adds a new MATSUPP row.
							string updateOrInsert = "INSERT INTO MATSUPP ( " + String.Join(",", schColumns) + " )";
							string insertValues = $" VALUES ( @" + String.Join(",", schColumns).Replace(",", ",@") + " )";
							schAdd.CommandText = updateOrInsert + insertValues;
							schAdd.ExecuteNonQuery();
						}
					}

					dbc.Dispose();
				}


				int panel = 0;
				if (!string.IsNullOrEmpty(imgPath) && File.Exists(imgPath))
				{
					PictureBox pctImage = new PictureBox();
					pctImage.Load(imgPath);
					// PastePicture receives a PictureBox loaded from the saved file, along with
					// the key and path. The panel value it returns through out is not read here.
					PlanlesPictureBoxClipboard.PastePicture(pctImage, out panel, null, matKey, imgPath);
				}


				return matKey;
				}
				finally
				{
					// Runs on every return inside try, including the duplicate and empty-entry
					// exits.
					frm.UseWaitCursor = false;
				}
			}

			// Reached only when the input box is closed with anything other than OK.
			return string.Empty;
		}
	}
}
