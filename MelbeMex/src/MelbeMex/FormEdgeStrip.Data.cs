/*
 * Builds material-generation settings and turns them into rows of the MATERIALS table in a
 * Firebird database. FormEdgeStripData is read from and written to FormEdgeStripData.xml under
 * Global.Params.IniPath, and built-in thickness, width and plate lists are filled in when a list
 * comes back empty. GenerateEdgeStrip reads the same file, and its generators build one
 * MaterialData per decor and size, compose a material key from prefix, separator, the Strip() form
 * of the decor and a size code, and pass each record to InsertMaterial. InsertMaterial writes a
 * row only when MATERIALS.Exist does not report the key. CreateEdgeStrip is the single-strip entry
 * point: it snaps the requested width to a configured width, picks the thickness entry and the
 * prefix, then calls GenerateEdge and returns one of the generated keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
	public partial class FormEdgeStrip : Form
	{
		/// <summary>
		/// Settings for the edge strip, plate, ultrapas and worktop generators, kept as public
		/// read/write properties and stored in FormEdgeStripData.xml by Create and Save.
		/// </summary>
		public class FormEdgeStripData
		{
			public string Decore { get; set; }
			public List<EdgeThkData> EdgeThkList { get; set; }

			public string EdgePrefix { get; set; }
			public string EdgeHypen { get; set; }

			public List<EdgeWidData> EdgeWidList { get; set; }
			public double EdgeOverDimLen { get; set; }

			public int EdgeMatArt1 { get; set; }
			public int EdgeMatArt2 { get; set; }
			public int EdgeMatArt3 { get; set; }
			public int EdgeMatArt4 { get; set; }
			public int EdgeMatArt5 { get; set; }

			public List<PlateThkData> PlateThkList { get; set; }
			public string PlatePrefix { get; set; }
			public double PlateLen { get; set; }
			public double PlateWid { get; set; }
			public double PlateOverDimLen { get; set; }
			public double PlateOverDimWid { get; set; }
			public int PlateMatArt1 { get; set; }
			public int PlateMatArt2 { get; set; }
			public int PlateMatArt3 { get; set; }
			public int PlateMatArt4 { get; set; }
			public int PlateMatArt5 { get; set; }

			public double UltrapasThk { get; set; }
			public string UltrapasPrefix { get; set; }
			public double UltrapasLen { get; set; }
			public double UltrapasWid { get; set; }
			public double UltrapasOverDimLen { get; set; }
			public double UltrapasOverDimWid { get; set; }
			public int UltrapasMatArt1 { get; set; }
			public int UltrapasMatArt2 { get; set; }
			public int UltrapasMatArt3 { get; set; }
			public int UltrapasMatArt4 { get; set; }
			public int UltrapasMatArt5 { get; set; }
			public double DelovnePlosceThk { get; set; }
			public string DelovnePloscePrefix { get; set; }
			public double DelovnePlosceLen { get; set; }
			public double DelovnePlosceWid { get; set; }
			public int DelovnePlosceMatArt1 { get; set; }
			public int DelovnePlosceMatArt2 { get; set; }
			public int DelovnePlosceMatArt3 { get; set; }
			public int DelovnePlosceMatArt4 { get; set; }
			public int DelovnePlosceMatArt5 { get; set; }

			/// <summary>
			/// Only the first MatArt of each group gets a default (edge 4, plate and ultrapas 1).
			/// The other int MatArt fields stay 0. When copied into the nullable MatArt they become
			/// 0, not null, so InsertMaterial writes 0 for them rather than DBNull.
			/// </summary>
			public FormEdgeStripData()
			{
				EdgeThkList = new List<EdgeThkData>();
				EdgeWidList = new List<EdgeWidData>();

				EdgePrefix = "EG";
				EdgeHypen = "_";

				EdgeOverDimLen = 70.0;

				EdgeMatArt1 = 4;

				PlateThkList = new List<PlateThkData>();

				PlatePrefix = "EG";
				PlateLen = 2800;
				PlateWid = 2070;
				PlateOverDimLen = 0;
				PlateOverDimWid = 0;
				PlateMatArt1 = 1;

				UltrapasPrefix = "EG";
				UltrapasThk = 0.8;
				UltrapasLen = 2800;
				UltrapasWid = 1310;
				UltrapasOverDimLen = 5;
				UltrapasOverDimWid = 5;
				UltrapasMatArt1 = 1;
			}

			/// <summary>
			/// Loads the settings, or starts from the constructor defaults when the read returns
			/// null. Each list that is empty is then refilled with its built-in defaults,
			/// independently of the others, so a file holding only widths still gets default
			/// thicknesses and plate thicknesses.
			/// </summary>
			public static FormEdgeStrip.FormEdgeStripData Create()
			{
				FormEdgeStripData formEdgeStripData = (FormEdgeStripData) VelraLin.XmlSettings.ReadFromXmlFile(System.IO.Path.Combine(Global.Params.IniPath, "FormEdgeStripData.xml"), typeof(FormEdgeStripData));

				if (formEdgeStripData == null)
				{
					formEdgeStripData = new FormEdgeStripData();
				}

				if (formEdgeStripData.Decore != null)
				{
					// Bare "\n" line breaks in the decor text are turned into Environment.NewLine.
					// Text that already holds "\r\n" would end up with an extra carriage return
					// before each "\n".
					formEdgeStripData.Decore = formEdgeStripData.Decore.Replace("\n", Environment.NewLine);
				}

				if (formEdgeStripData.EdgeThkList.Count == 0)
				{
					formEdgeStripData.AddDefaultEdgeThkData();
				}

				if (formEdgeStripData.EdgeWidList.Count == 0)
				{
					formEdgeStripData.AddDefaultEdgeWidData();
				}

				if (formEdgeStripData.PlateThkList.Count == 0)
				{
					formEdgeStripData.AddDefaultPlateThkData();
				}

				return formEdgeStripData;
			}

			/// <summary>
			/// Each default entry uses an edge over-dimension equal to its thickness, for example
			/// 2.0 mm with 2.0, and every entry starts active.
			/// </summary>
			public void AddDefaultEdgeThkData()
			{
				this.EdgeThkList.Add(new EdgeThkData(0.5, 0.5, Color.Red.ToArgb(), true));
				this.EdgeThkList.Add(new EdgeThkData(0.8, 0.8, Color.Fuchsia.ToArgb(), true));
				this.EdgeThkList.Add(new EdgeThkData(1.0, 1.0, Color.Fuchsia.ToArgb(), true));
				this.EdgeThkList.Add(new EdgeThkData(2.0, 2.0, Color.FromArgb(43, 213, 43).ToArgb(), true));
			}
			public void AddDefaultEdgeWidData()
			{
				this.EdgeWidList.Add(new EdgeWidData(23, true));
				this.EdgeWidList.Add(new EdgeWidData(29, true));
				this.EdgeWidList.Add(new EdgeWidData(33, true));
				this.EdgeWidList.Add(new EdgeWidData(43, true));
				this.EdgeWidList.Add(new EdgeWidData(99, true));
			}

			public void AddDefaultPlateThkData()
			{
				this.PlateThkList.Add(new PlateThkData(8));
				this.PlateThkList.Add(new PlateThkData(18));
				this.PlateThkList.Add(new PlateThkData(25));
			}

			/// <summary>
			/// Matches on exact double equality. When no entry matches, it returns a new active red
			/// entry whose over-dimension equals the thickness, for example 0.4 gives (0.4, 0.4,
			/// red, true). That entry is not added to EdgeThkList, so it is not saved.
			/// </summary>
			internal EdgeThkData FindThkData(double thk)
			{
				EdgeThkData thk1 = this.EdgeThkList.FirstOrDefault(e => e.Thk == thk);

				if (thk1 == null)
				{
					thk1 = new EdgeThkData(thk, thk, Color.Red.ToArgb(), true);
				}

				return thk1;
			}

			/// <summary>
			/// Writes to the same path that Create reads, so settings changed here are what Create
			/// and CreateEdgeStrip load next time.
			/// </summary>
			internal void Save()
			{
				VelraLin.XmlSettings.WriteToXmlFile(System.IO.Path.Combine(Global.Params.IniPath, "FormEdgeStripData.xml"), this);
			}
		}

		/// <summary>
		/// One edge thickness option. Col is an ARGB integer that GenerateEdge copies into Color2,
		/// and only entries with Act set are generated.
		/// </summary>
		public class EdgeThkData
		{
			public double Thk { get; set; }
			public double OverDimEM { get; set; }
			public int Col { get; set; }
			public bool Act { get; set; }

			/// <summary>
			/// The parameterless constructor lets the XML reader build instances. Act defaults to
			/// true, so an entry read without an Act value stays active.
			/// </summary>
			public EdgeThkData()
			{
				Act = true;
			}

			public EdgeThkData(double thk, double overDimEM, int col, bool act)
			{
				Thk = thk;
				OverDimEM = overDimEM;
				Col = col;
				Act = act;
			}

		}
		/// <summary>
		/// One edge width option, in mm. GenerateEdge skips entries whose EdgeWidAct is false.
		/// </summary>
		public class EdgeWidData
		{
			public double EdgeWid { get; set; }
			public bool EdgeWidAct { get; set; }

			public EdgeWidData()
			{
				this.EdgeWidAct = true;
			}
			public EdgeWidData(double wid, bool act)
			{
				this.EdgeWid = wid;
				this.EdgeWidAct = act;
			}
		}

		public class PlateThkData
		{
			public double PlateThk { get; set; }

			public PlateThkData()
			{

			}

			public PlateThkData(double thk)
			{
				PlateThk = thk;
			}
		}
	}

	public static class GenerateEdgeStrip
	{
		/// <summary>
		/// Reads the settings file directly instead of calling Create. The built-in lists are
		/// therefore added only when the read returns null, or below when the edge width or
		/// thickness list is empty. Changes made here to Act flags and lists are never saved.
		/// </summary>
		public static string CreateEdgeStrip(FirebirdSql.Data.FirebirdClient.FbConnection connect, string prefix, string decore, double thk, double wid, bool returnFirst)
		{
			if (connect.State != System.Data.ConnectionState.Open)
				connect.Open();

				FormEdgeStrip.FormEdgeStripData formEdgeStripData = (FormEdgeStrip.FormEdgeStripData)VelraLin.XmlSettings.ReadFromXmlFile(System.IO.Path.Combine(Global.Params.IniPath, "FormEdgeStripData.xml"), typeof(FormEdgeStrip.FormEdgeStripData));

			if (formEdgeStripData == null)
			{
				formEdgeStripData = new FormEdgeStrip.FormEdgeStripData();
				formEdgeStripData.AddDefaultEdgeThkData();
				formEdgeStripData.AddDefaultEdgeWidData();
				formEdgeStripData.AddDefaultPlateThkData();
			}

			MatArt matArt = new MatArt();
			matArt.MatArt1 = formEdgeStripData.EdgeMatArt1;
			matArt.MatArt2 = formEdgeStripData.EdgeMatArt2;
			matArt.MatArt3 = formEdgeStripData.EdgeMatArt3;
			matArt.MatArt4 = formEdgeStripData.EdgeMatArt4;
			matArt.MatArt5 = formEdgeStripData.EdgeMatArt5;

			if (formEdgeStripData.EdgeWidList.Count == 0)
			{
				formEdgeStripData.AddDefaultEdgeWidData();
			}

			try
			{
				// Find returns the first entry, in list order, whose width is at least the
				// request, so the list order decides the result. With the defaults 23, 29, 33, 43
				// and 99, a request of 30 becomes 33. A request of 120 matches nothing: Find
				// returns null, reading EdgeWid throws, and the catch sets 99.
				wid = formEdgeStripData.EdgeWidList.Find(x => x.EdgeWid >= wid).EdgeWid;
			}
			catch
			{
				wid = 99;
			}

			if (formEdgeStripData.EdgeThkList.Count == 0)
			{
				formEdgeStripData.AddDefaultEdgeThkData();
			}

			List<FormEdgeStrip.EdgeThkData> edgeThkList = new List<FormEdgeStrip.EdgeThkData>();
			// Only the one thickness asked for is generated. When it is not configured,
			// FindThkData supplies a red default entry for it.
			edgeThkList.Add(formEdgeStripData.FindThkData(thk));

			// The entry may be a configured one whose Act is false. Forcing Act on stops
			// GenerateEdge from filtering out the only thickness.
			edgeThkList.ForEach(t=> t.Act = true);

			string[] listDecore = { decore };

			if (string.IsNullOrEmpty(prefix)) prefix = formEdgeStripData.EdgePrefix;

			// A prefix longer than two characters is replaced by a short code. "1..." or "4..."
			// gives "4ABS"; any other long prefix gives "ABS". Below 0.5 mm the type becomes "KF"
			// in German and "RF" otherwise, so "1234" with 0.4 mm in English gives "4RF". A prefix
			// of two or fewer characters, such as the default "EG", is kept.
			if (prefix.Length > 2)
			{
				string li = prefix.StartsWith("1") || prefix.StartsWith("4") ? "4" : "";
				string type = "ABS";
				if (thk < 0.5)
				{
					type = Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch ? "KF" : "RF";
				}

				prefix = li + type;
			}

			// Generates every configured width up to and including the snapped width, smallest
			// first. A snapped 33 gives 23, 29 and 33. Their keys come out in that order, so
			// returnFirst picks the narrowest key and otherwise the widest is returned.
			List<FormEdgeStrip.EdgeWidData> listWidO = formEdgeStripData.EdgeWidList.Where(x => x.EdgeWid <= wid).OrderBy(x => x.EdgeWid).ToList();

			listWidO.ForEach(w => w.EdgeWidAct = true);

			return GenerateEdge(connect, prefix, formEdgeStripData.EdgeHypen, matArt, listDecore, edgeThkList, listWidO, formEdgeStripData.EdgeOverDimLen, returnFirst);
		}

		/// <summary>
		/// Nested loops run over active thicknesses, then decors, then active widths, and each
		/// combination inserts one edge strip material. The keys that pass the 25-character check
		/// are collected in the order generated. GetMatMCmat runs once per decor and
		/// SetRestAndPrice once per width.
		/// </summary>
		public static string GenerateEdge(FirebirdSql.Data.FirebirdClient.FbConnection connect, string prefix, string hypen, MatArt matart, string[] listDecore, List<FormEdgeStrip.EdgeThkData> listThk, List<FormEdgeStrip.EdgeWidData> listWid, double overDimLen, bool returnFirst)
		{
			List<string> matKeys = new List<string>();

			foreach (FormEdgeStrip.EdgeThkData thkD in listThk.FindAll(x => x.Act))
			{
				// The thickness code is tenths of a millimetre, and single digits get a leading
				// zero: 0.5 gives "5", then "05", and 2.0 gives "20".
				string thk = (thkD.Thk * 10).ToString();

				if (thk.Length == 1)
				{
					thk = thk.PadLeft(2, '0');
				}

				// The flag is reset per thickness, not per decor. Only the first material written
				// for each thickness gets Level2; every later decor and width gets Level3.
				bool firstMat = true;

				foreach (string decore in listDecore)
				{
					string matMCmat = GetMatMCmat(connect, decore);

					foreach (FormEdgeStrip.EdgeWidData widD in listWid.FindAll(x => x.EdgeWidAct))
					{
						double rest;
						double priceW;

						SetRestAndPrice(connect, thkD.Thk, widD.EdgeWid, out rest, out priceW);

						string matO = "A";
						string matType = "ABS";

						// Thicknesses below 0.5 are treated as foil: key letter "F" and a
						// localized foil name. Slovenian, Croatian, German and English have a
						// name; any other language keeps "ABS" as the type text.
						if (thkD.Thk < 0.5)
						{
							matO = "F";
							switch (Global.Params.Language)
							{
								case VelraLin.LanguageSupport.Languages.Slovenski:
									matType = "Robna folija";
									break;
								case VelraLin.LanguageSupport.Languages.Hrvatski:
									matType = "Rubna folija";
									break;
								case VelraLin.LanguageSupport.Languages.Deutsch:
									matType = "Kantenfolie";
									break;
								case VelraLin.LanguageSupport.Languages.English:
									matType = "Edgefoil";
									break;
							}
						}

						// Example: prefix "EG", hypen "_", a 0.5 mm thickness and width 23 give
						// "EG_" + stripped decor + "_A0523".
						string matKey = string.Format("{0}{1}{2}{3}{4}{5}{6}", prefix, hypen, decore.Strip(), hypen, matO, thk, widD.EdgeWid);

						// Keys longer than 25 characters are reported to the user and skipped.
						// They are not inserted and are not added to matKeys, so they cannot be
						// returned.
						if (matKey.Length > 25)
						{
							MessageBox.Show(string.Format("Opis dekorja {0} je predolg za {1} znakov.\nMaterial {2} ne bo generiran!", decore, matKey.Length - 25, matKey));
							continue;
						}

						string descTotal = string.Format("{0} {1} {2}/{3} mm ", matType, decore, thkD.Thk, widD.EdgeWid);

						matKeys.Add(matKey);

						MaterialData materialData = new MaterialData();
						materialData.MatKey = matKey;
						materialData.MatDesc = descTotal;
						// The short description uses tenths below 1 mm and whole millimetres
						// otherwise: 0.5 gives "decor 5", and 2.0 gives "decor 2".
						materialData.MatDescShort = decore + " " + (thkD.Thk < 1.0 ? thkD.Thk * 10 : thkD.Thk);
						materialData.Thk = thkD.Thk;
						materialData.MatWUn = "M1";
						materialData.MatOUn = "M1";
						materialData.MatArt = matart;
						materialData.MatDecore = decore;
						materialData.GenerateType = GenerateType.RobniTrak;
						materialData.MatFLen = 0;
						materialData.MatFWid = widD.EdgeWid;
						materialData.MatFThk = thkD.Thk;
						materialData.MatOverDimED_L = overDimLen;
						materialData.MatOverDimED_M = thkD.OverDimEM;
						materialData.Color2 = thkD.Col;
                        materialData.Level1 = false;

						materialData.MegacadMaterial = matMCmat;
						materialData.Rest = rest;
						materialData.WorkPrice = priceW;

						if (firstMat)
						{
							materialData.Level2 = true;
							materialData.Level3 = false;
							firstMat = false;
						}
						else
						{
							materialData.Level2 = false;
							materialData.Level3 = true;
						}

						InsertMaterial(materialData, connect);
					}
				}
			}

			if (!returnFirst)
			{
				// When every key was skipped for length, matKeys is empty and an empty string is
				// returned.
				return matKeys.LastOrDefault() ?? string.Empty;
			}

			return matKeys.FirstOrDefault() ?? string.Empty;
		}

		/// <summary>
		/// Returns the MAT_MC_MAT value of the first material, in MAT_KEY order, that has the same
		/// decor and a non-empty MAT_MC_MAT. It returns an empty string when none exists, and a
		/// null decor is sent as DBNull.
		/// </summary>
		private static string GetMatMCmat(FirebirdSql.Data.FirebirdClient.FbConnection connect, string decore)
		{
			string matMCmat = string.Empty;

			if (connect.State != System.Data.ConnectionState.Open)
				connect.Open();

			using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT MAT_KEY, MAT_MC_MAT " +
				 " FROM MATERIALS " +
				 " WHERE MAT_DECORE = @MAT_DECORE AND " +
						" MAT_MC_MAT <> '' " +
				 " ORDER BY MAT_KEY ", connect))
			{
				cmd.Parameters.Add("MAT_DECORE", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar).Value = (object)decore ?? DBNull.Value;

				using (FirebirdSql.Data.FirebirdClient.FbDataReader r = cmd.ExecuteReader())
				{
					if (r.Read())
					{
						matMCmat = r["MAT_MC_MAT"].ToString();
					}

					r.Close();
				}
			}

			return matMCmat;
		}

		/// <summary>
		/// Copies rest and work price from the first "UNI" decor material, in MAT_KEY order, with
		/// the same thickness and width. Both stay 0 when no such row exists.
		/// </summary>
		private static void SetRestAndPrice(FirebirdSql.Data.FirebirdClient.FbConnection connect, double thk, double wid, out double rest, out double priceW)
		{
			if (connect.State != System.Data.ConnectionState.Open)
				connect.Open();

			rest = 0;
			priceW = 0;

				using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(" SELECT MAT_KEY, MAT_REST, MAT_W_PRICE " +
					" FROM MATERIALS " +
					" WHERE MAT_DECORE = 'UNI' AND " +
						 " MAT_THICK = @MAT_THICK AND " +
						 " MAT_F_WID = @MAT_F_WID " +
					" ORDER BY MAT_KEY ", connect))
				{
					cmd.Parameters.Add("MAT_THICK", FirebirdSql.Data.FirebirdClient.FbDbType.Double).Value = thk;
					cmd.Parameters.Add("MAT_F_WID", FirebirdSql.Data.FirebirdClient.FbDbType.Double).Value = wid;

					using (FirebirdSql.Data.FirebirdClient.FbDataReader r = cmd.ExecuteReader())
					{
						if (r.Read())
						{
							rest = VelraLin.MtConvert.StrToFloatCC(r["MAT_REST"].ToString());
							priceW = VelraLin.MtConvert.StrToFloatCC(r["MAT_W_PRICE"].ToString());
						}

						r.Close();
					}
				}
		}

		/// <summary>
		/// Creates one plate material per decor and plate thickness. The key is uppercased and,
		/// unlike edge keys, has no length check.
		/// </summary>
		public static void GeneratePlosce(FirebirdSql.Data.FirebirdClient.FbConnection connect, string prefix, string hypen, MatArt matart, string[] listDecore, List<FormEdgeStrip.PlateThkData> listThk, double len, double wid, double overDimLen, double overDimWid)
		{
			foreach (string decore in listDecore)
			{
				foreach (FormEdgeStrip.PlateThkData platethk in listThk)
				{
					string thk = platethk.PlateThk.ToString();
					string pad = "";
					// A one-digit thickness such as 8 becomes "08" in the key, and an extra space
					// in the description keeps it aligned with two-digit ones: "IVERAL decor  8
					// mm" against "IVERAL decor 18 mm".
					if (thk.Length == 1)
					{
						thk = thk.PadLeft(2, '0');
						pad = " ";
					}

					string matKey = string.Format("{0}{1}{2}{3}{4}", prefix, hypen, decore.Strip(), hypen, thk).ToUpper();

					string descTotal = string.Format("IVERAL {0} " + pad + "{1} mm", decore, platethk.PlateThk);

					MaterialData materialData = new MaterialData();
					materialData.MatKey = matKey;
					materialData.MatDesc = descTotal;
					materialData.MatDescShort = decore + " " + platethk.PlateThk;
					materialData.Thk = platethk.PlateThk;
					materialData.Color2 = 0;
					materialData.MatWUn = "M2";
					materialData.MatOUn = "M2";
					materialData.MatArt = matart;
					materialData.MatDecore = decore;
					materialData.GenerateType = GenerateType.Plosce;
					materialData.MatFLen = len;
					materialData.MatFWid = wid;
					materialData.MatFThk = platethk.PlateThk;
					materialData.MatOverDimBM_L = overDimLen;
					materialData.MatOverDimBM_W = overDimWid;

					InsertMaterial(materialData, connect);
				}
			}
		}

		/// <summary>
		/// Creates one ultrapas material per decor. Its key always ends in the fixed suffix "01",
		/// so any decors whose Strip() forms match share one key, and only the first of them is
		/// inserted.
		/// </summary>
		public static void GenerateUltrapas(FirebirdSql.Data.FirebirdClient.FbConnection connect, string prefix, string hypen, MatArt matart, string[] listDecore, double thk, double len, double wid, double overDimLen, double overDimWid)
		{
			foreach (string decore in listDecore)
			{
				string descTotal = "ULTRAPAS";
				if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
				{
					descTotal = "Schichtstoffplatte";
				}

				string matKey = string.Format("{0}{1}{2}{3}01", prefix, hypen, decore.Strip(), hypen).ToUpper();

				string descTotalDesc = string.Format(descTotal + " {0}", decore);

				MaterialData materialData = new MaterialData();
				materialData.MatKey = matKey;
				materialData.MatDesc = descTotalDesc;
				materialData.MatDescShort = decore;
				materialData.Thk = thk;
				materialData.Color2 = 0;
				materialData.MatWUn = "M2";
				materialData.MatOUn = "M2";
				materialData.MatArt = matart;
				materialData.MatDecore = decore;
				materialData.GenerateType = GenerateType.Ultrapas;
				materialData.MatFLen = len;
				materialData.MatFWid = wid;
				materialData.MatFThk = thk;
				materialData.MatOverDimBM_L = overDimLen;
				materialData.MatOverDimBM_W = overDimWid;

				InsertMaterial(materialData, connect);
			}
		}

		/// <summary>
		/// Creates one worktop material per decor. The suffix is "40" up to a width of 700 and "41"
		/// above it, so 600 gives "40", 700 gives "40" and 900 gives "41".
		/// </summary>
		public static void GenerateDelovnePlosce(FirebirdSql.Data.FirebirdClient.FbConnection connect, string prefix, string hypen, MatArt matart, string[] listDecore, double thk, double len, double wid)
		{
			foreach (string decore in listDecore)
			{
				string descTotal = "Delovna plošča";
				// Croatian and German replace the default Slovenian description. Every other
				// language keeps the Slovenian text.
				if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
				{
					descTotal = "Radna ploča";
				}

				if (Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
				{
					descTotal = "Arbeitsplatte";
				}

				string no = "40";
				if (wid > 700)
				{
					no = "41";
				}

				string matKey = string.Format("{0}{1}{2}{3}{4}", prefix, hypen, decore.Strip(), hypen, no).ToUpper();

				string descTotalDesc = string.Format(descTotal + " {0} {1} mm", decore, wid);

				MaterialData materialData = new MaterialData();
				materialData.MatKey = matKey;
				materialData.MatDesc = descTotalDesc;
				materialData.MatDescShort = decore;
				materialData.Thk = thk;
				materialData.Color2 = 0;
				materialData.MatWUn = "M2";
				materialData.MatOUn = "M2";
				materialData.MatArt = matart;
				materialData.MatDecore = decore;
				materialData.GenerateType = GenerateType.DelovnePlosce;
				materialData.MatFLen = len;
				materialData.MatFWid = wid;
				materialData.MatFThk = thk;

				InsertMaterial(materialData, connect);
			}
		}

		/// <summary>
		/// Inserts one MATERIALS row. It requires materialData.MatArt to be non-null, because each
		/// MatArt value is read without a null check on MatArt itself.
		/// </summary>
		private static void InsertMaterial(MaterialData materialData, FirebirdSql.Data.FirebirdClient.FbConnection connect)
		{
			if (connect.State != System.Data.ConnectionState.Open)
				connect.Open();

			// An existing key is left untouched and is not updated, so running a generator again
			// for the same decor and sizes adds nothing. GenerateEdge still returns such a key.
			if (MATERIALS.Exist(materialData.MatKey, connect))
				return;

			CollectionParametersSql par = new CollectionParametersSql();
			par.Add(new ParametriSql("MAT_KEY", materialData.MatKey));
			par.Add(new ParametriSql("MAT_DESC", materialData.MatDesc));
			par.Add(new ParametriSql("MAT_DESC2", materialData.MatDesc2));
			par.Add(new ParametriSql("MAT_DESCS", materialData.MatDescShort));
			par.Add(new ParametriSql("MAT_W_UN", materialData.MatWUn));
			par.Add(new ParametriSql("MAT_O_UN", materialData.MatOUn));
			par.Add(new ParametriSql("MAT_THICK", materialData.Thk));
			par.Add(new ParametriSql("MAT_COL2", materialData.Color2));
			par.Add(new ParametriSql("MAT_DECORE", materialData.MatDecore));
			par.Add(new ParametriSql("MAT_BM_L", materialData.MatOverDimBM_L));
			par.Add(new ParametriSql("MAT_BM_W", materialData.MatOverDimBM_W));
			par.Add(new ParametriSql("MAT_ED_L", materialData.MatOverDimED_L));
			par.Add(new ParametriSql("MAT_ED_M", materialData.MatOverDimED_M));
			// Null MatArt values are stored as DBNull. Non-null values, including 0, are stored as
			// numbers.
			if (materialData.MatArt.MatArt1 == null)
			{
				par.Add(new ParametriSql("MAT_ART1", DBNull.Value));
			}
			else
			{
				par.Add(new ParametriSql("MAT_ART1", materialData.MatArt.MatArt1));
			}
			if (materialData.MatArt.MatArt2 == null)
			{
				par.Add(new ParametriSql("MAT_ART2", DBNull.Value));
			}
			else
			{
				par.Add(new ParametriSql("MAT_ART2", materialData.MatArt.MatArt2));
			}
			if (materialData.MatArt.MatArt3 == null)
			{
				par.Add(new ParametriSql("MAT_ART3", DBNull.Value));
			}
			else
			{
				par.Add(new ParametriSql("MAT_ART3", materialData.MatArt.MatArt3));
			}
			if (materialData.MatArt.MatArt4 == null)
			{
				par.Add(new ParametriSql("MAT_ART4", DBNull.Value));
			}
			else
			{
				par.Add(new ParametriSql("MAT_ART4", materialData.MatArt.MatArt4));
			}
			if (materialData.MatArt.MatArt5 == null)
			{
				par.Add(new ParametriSql("MAT_ART5", DBNull.Value));
			}
			else
			{
				par.Add(new ParametriSql("MAT_ART5", materialData.MatArt.MatArt5));
			}
			par.Add(new ParametriSql("MAT_F_LEN", materialData.MatFLen));
			par.Add(new ParametriSql("MAT_F_WID", materialData.MatFWid));
			par.Add(new ParametriSql("MAT_F_THK", materialData.MatFThk));
			// The level flags are stored as 0 or 1 via Convert.ToInt16.
			par.Add(new ParametriSql("MAT_LEVEL1", Convert.ToInt16(materialData.Level1)));
			par.Add(new ParametriSql("MAT_LEVEL2", Convert.ToInt16(materialData.Level2)));
			par.Add(new ParametriSql("MAT_LEVEL3", Convert.ToInt16(materialData.Level3)));
			par.Add(new ParametriSql("MAT_MC_MAT", materialData.MegacadMaterial));
			par.Add(new ParametriSql("MAT_REST", materialData.Rest));
			par.Add(new ParametriSql("MAT_W_PRICE", materialData.WorkPrice));

			SqlFunc.ExecuteInsertCmd("MATERIALS", par, connect);
		}

		/// <summary>
		/// A flat record of MATERIALS column values that the generators fill in and InsertMaterial
		/// turns into insert parameters. Fields a generator does not set keep their defaults, such
		/// as 0 for the edge over-dimensions on plates.
		/// </summary>
		public class MaterialData
		{
			public string MatKey { get; set; }

			public string MatDesc { get; set; }

			public string MatDesc2 { get; set; }

			public string MatDescShort { get; set; }

			public string MatWUn { get; set; }

			public double Thk { get; set; }

			public string MatOUn { get; set; }

			public MatArt MatArt { get; set; }

			public string MatDecore { get; set; }

			public GenerateType GenerateType { get; set; }

			public double MatFWid { get; set; }

			public double MatFThk { get; set; }

			public double MatFLen { get; set; }

			public double MatOverDimBM_L { get; set; }

			public double MatOverDimBM_W { get; set; }

			public double MatOverDimED_L { get; set; }

			public double MatOverDimED_M { get; set; }

			public bool Level1 { get; set; }

			public bool Level2 { get; set; }

			public bool Level3 { get; set; }

			public int Color2 { get; set; }

			public string MegacadMaterial { get; set; }

			public double Rest { get; set; }

			public double WorkPrice { get; set; }
			/// <summary>
			/// Level1 defaults to true and Color2 to a fixed ARGB value. The plate, ultrapas and
			/// worktop generators keep Level1 and set Color2 to 0; GenerateEdge overrides both.
			/// </summary>
			public MaterialData()
			{
				Level1 = true;
				Level2 = false;
				Level3 = false;
				Color2 = -16777216;
			}
		}

		public enum GenerateType
		{
			RobniTrak,
			Plosce,
			Ultrapas,
			DelovnePlosce
		}
		/// <summary>
		/// Nullable values let InsertMaterial tell an unset article field, written as DBNull, from
		/// one set to a number.
		/// </summary>
		public class MatArt
		{
			public int? MatArt1 { get; set; }

			public int? MatArt2 { get; set; }
			public int? MatArt3 { get; set; }
			public int? MatArt4 { get; set; }
			public int? MatArt5 { get; set; }
		}
	}
}
