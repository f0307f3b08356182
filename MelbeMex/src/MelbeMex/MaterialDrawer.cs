/*
 * Material subclasses for drawers, drawer slides, front fixings and silencers, each keeping its
 * type-specific data as rows of the MATHOLES table under the material key. Each constructor that
 * takes a key passes it to the Material base and then maps the fixed columns of the loaded
 * HoleData lists (Int1, Double1, Dep, Dia, String1 and so on) onto named properties. Save calls
 * base.Save first and then SaveHoles, which writes the same properties back into the same columns.
 * MaterialDrawer uses four kinds of rows, told apart by MH_HOLE_TYPE 1 to 4; the other classes
 * write a single row with id 1 and type 1.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex.Properties;
using VelraLin;
namespace MelbeMex
{
	/// <summary>
	/// Drawer material: available lengths (type 1), front holes (type 2) and named parameters (type
	/// 3) as lists, plus one row of single settings (type 4); the parameterless constructor leaves
	/// the lists null.
	/// </summary>
	public class MaterialDrawer : Material
	{
		#region Properties
		/// <summary>
		/// Filled from HoleData1; each entry's Length is saved as MH_HOLE_ID, so two entries with
		/// equal Length give two rows with the same id.
		/// </summary>
		public BindingList<AvailableLen> AvailableLengts { get; set; }
		/// <summary>
		/// Filled from HoleData2; saved in list order with ids 1, 2, 3 and so on, so only the
		/// position in the list is stored as the id.
		/// </summary>
		public BindingList<FrontHole> FrontHoles { get; set; }
		/// <summary>
		/// Name/value pairs from HoleData3, saved as type-3 rows with the name in MH_STR1 and the
		/// value in MH_DOUBLE1.
		/// </summary>
		public MtsxParams MtsxParameters { get; set; }
		/// <summary>
		/// This and the following scalar properties live in the single type-4 row; InsideDrawer and
		/// InsideDrawerAlso go to MH_INT1 and MH_INT2 and are read back with Convert.ToBoolean, so
		/// any nonzero value loads as true.
		/// </summary>
		public bool InsideDrawer
		{
			get;
			set;
		}

		public bool InsideDrawerAlso
		{
			get;
			set;
		}

		public double MinOffsetTop
		{
			get;
			set;
		}

		public double MinMinOffsetBot
		{
			get;
			set;
		}

		/// <summary>
		/// Kept in MH_DEP of the type-4 row, not in one of the MH_DOUBLE columns.
		/// </summary>
		public double DrawerHeight
		{
			get;
			set;
		}

		public double OfLon
		{
			get;
			set;
		}

		/// <summary>
		/// BackHolder through InnFrontSide map in declaration order to MH_STR1 through MH_STR8 of
		/// the type-4 row.
		/// </summary>
		public String BackHolder
		{
			get;
			set;
		}

		public String InnFrontHolder
		{
			get;
			set;
		}

		public String OffsetVector
		{
			get;
			set;
		}

		public String LockingDevice
		{
			get;
			set;
		}

		public String MtsxElement
		{
			get;
			set;
		}
		public String Motion
		{
			get;
			set;
		}
		public String TraverseRailing
		{
			get;
			set;
		}
		public String InnFrontSide
		{
			get;
			set;
		}
		#endregion Properties
		/// <summary>
		/// Writes the base material record first, then every group of hole rows.
		/// </summary>
		public override void Save()
		{
			base.Save();
			SaveHoles(MaterialDrawerHolesSaveFlags.All);
		}
		
		/// <summary>
		/// Each flag selects one group. Groups 1 to 3 share one Firebird connection: for each, all
		/// rows of that type for this key are deleted and one insert per list entry follows, so an
		/// empty list leaves no rows of that type. Group 4 is written after that connection is
		/// disposed, through SqlHelper as a single row.
		/// </summary>
		public void SaveHoles(MaterialDrawerHolesSaveFlags flags = MaterialDrawerHolesSaveFlags.All)
		{
			using (FbConnection cnn = new FbConnection(Global.DB.ConnectionString))
			{
				cnn.Open();
				CollectionParametersSql param = null;
				String sql = String.Empty;
				String values = String.Empty;
				// Builds the insert text once; the same sql + values is reused for every row
				// below, only the parameters change.
				Material.PrepareFieldsAndStatementForMatHoles(out sql, out values);
				// HasFlag is true only when every bit of the given value is set in flags.
				if (flags.HasFlag(MaterialDrawerHolesSaveFlags.AvailableLengts))
				{
					/*MATHOLES*/
					SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + Key.Quoted() + " and MH_HOLE_TYPE=1", cnn);
					foreach (AvailableLen hole in AvailableLengts)
					{
						param = new CollectionParametersSql();

						/*hlava*/
						param.Add(new ParametriSql("MH_MAT_KEY", Key));
						// Here the length itself is the row id, unlike the other groups, which
						// number their rows from 1.
						param.Add(new ParametriSql("MH_HOLE_ID", hole.Length));		//delka
						param.Add(new ParametriSql("MH_HOLE_TYPE", 1));
						param.Add(new ParametriSql("MH_INT1", 0));
						param.Add(new ParametriSql("MH_INT2", 0));
						param.Add(new ParametriSql("MH_DOUBLE1", hole.OffH1));
						param.Add(new ParametriSql("MH_DOUBLE2", hole.OffH2));
						// Columns this group does not use get 0 or DBNull, so each insert binds
						// the same full set of parameters.
						param.Add(new ParametriSql("MH_DOUBLE3", 0d));
						param.Add(new ParametriSql("MH_DOUBLE4", 0d));
						param.Add(new ParametriSql("MH_DEP", 0d));
						param.Add(new ParametriSql("MH_DIA", 0d));
						param.Add(new ParametriSql("MH_STR1", hole.Holes1));
						param.Add(new ParametriSql("MH_STR2", hole.Holes2));
						param.Add(new ParametriSql("MH_STR3", hole.MaterialDrive));
						param.Add(new ParametriSql("MH_STR4", hole.MaterialTipon));
						param.Add(new ParametriSql("MH_STR5", hole.Macro));
						param.Add(new ParametriSql("MH_STR6", hole.MaterialSide));
						param.Add(new ParametriSql("MH_STR7", DBNull.Value));
						param.Add(new ParametriSql("MH_STR8", DBNull.Value));
						SqlFunc.ExecuteCmdSqlWithConnect(sql + values, param, cnn);
					}
				}
				if (flags.HasFlag(MaterialDrawerHolesSaveFlags.FrontHoles))
				{
					/*MATHOLES*/
					SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + Key.Quoted() + " and MH_HOLE_TYPE=2", cnn);
					// Numbering restarts at 1 on each save because the old type-2 rows were just
					// deleted; three front holes get ids 1, 2 and 3.
					int i = 1;
					foreach (FrontHole hole in FrontHoles)
					{
						param = new CollectionParametersSql();

						/*hlava*/
						param.Add(new ParametriSql("MH_MAT_KEY", Key));
						param.Add(new ParametriSql("MH_HOLE_ID", i));		//poradi
						param.Add(new ParametriSql("MH_HOLE_TYPE", 2));
						param.Add(new ParametriSql("MH_INT1", 0));
						param.Add(new ParametriSql("MH_INT2", 0));
						param.Add(new ParametriSql("MH_DOUBLE1", 0d));
						// Dep2 goes to MH_DOUBLE2 while Dep1 goes to MH_DEP; the constructor reads
						// them back from the same columns.
						param.Add(new ParametriSql("MH_DOUBLE2", hole.Dep2));
						param.Add(new ParametriSql("MH_DOUBLE3", 0d));
						param.Add(new ParametriSql("MH_DOUBLE4", 0d));
						param.Add(new ParametriSql("MH_DEP", hole.Dep1));
						param.Add(new ParametriSql("MH_DIA", hole.Dia));
						// OffW and OffH are strings, so they go to the text columns MH_STR1 and
						// MH_STR2.
						param.Add(new ParametriSql("MH_STR1", hole.OffW));
						param.Add(new ParametriSql("MH_STR2", hole.OffH));
						param.Add(new ParametriSql("MH_STR3", hole.Condition));
						param.Add(new ParametriSql("MH_STR4", hole.Material));
						param.Add(new ParametriSql("MH_STR5", hole.Macro));
						param.Add(new ParametriSql("MH_STR6", hole.Material2));
						param.Add(new ParametriSql("MH_STR7", DBNull.Value));
						param.Add(new ParametriSql("MH_STR8", DBNull.Value));
						SqlFunc.ExecuteCmdSqlWithConnect(sql + values, param, cnn);
						i++;
					}
				}
				if (flags.HasFlag(MaterialDrawerHolesSaveFlags.MtsxParameters))
				{
					/*MATHOLES*/
					SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + Key.Quoted() + " and MH_HOLE_TYPE=3", cnn);
					// Own counter, numbered like the front holes: parameters get ids 1, 2, ... in
					// enumeration order.
					int i = 1;
					foreach (MtsxParam mtsxParam in MtsxParameters)
					{
						param = new CollectionParametersSql();

						/*hlava*/
						param.Add(new ParametriSql("MH_MAT_KEY", Key));
						param.Add(new ParametriSql("MH_HOLE_ID", i));		//poradi
						param.Add(new ParametriSql("MH_HOLE_TYPE", 3));
						param.Add(new ParametriSql("MH_INT1", 0));
						param.Add(new ParametriSql("MH_INT2", 0));
						param.Add(new ParametriSql("MH_DOUBLE1", mtsxParam.Value));
						param.Add(new ParametriSql("MH_DOUBLE2", 0d));
						param.Add(new ParametriSql("MH_DOUBLE3", 0d));
						param.Add(new ParametriSql("MH_DOUBLE4", 0d));
						param.Add(new ParametriSql("MH_DEP", 0d));
						param.Add(new ParametriSql("MH_DIA", 0d));
						param.Add(new ParametriSql("MH_STR1", mtsxParam.Name));
						param.Add(new ParametriSql("MH_STR2", DBNull.Value));
						param.Add(new ParametriSql("MH_STR3", DBNull.Value));
						param.Add(new ParametriSql("MH_STR4", DBNull.Value));
						param.Add(new ParametriSql("MH_STR5", DBNull.Value));
						param.Add(new ParametriSql("MH_STR6", DBNull.Value));
						param.Add(new ParametriSql("MH_STR7", DBNull.Value));
						param.Add(new ParametriSql("MH_STR8", DBNull.Value));
						SqlFunc.ExecuteCmdSqlWithConnect(sql + values, param, cnn);
						i++;
					}
				}
			}
			// The settings row is not deleted and reinserted; Execute gets the table name and a
			// condition selecting this key's row with id 1 and type 4.
			if (flags.HasFlag(MaterialDrawerHolesSaveFlags.Other))
			{
				using (SqlHelper sqlH = new SqlHelper())
				{
					sqlH.Add("MH_MAT_KEY", Key);
					sqlH.Add("MH_HOLE_ID", 1);		//poradi
					sqlH.Add("MH_HOLE_TYPE", 4);
					sqlH.Add("MH_INT1", InsideDrawer);
					sqlH.Add("MH_INT2", InsideDrawerAlso);
					sqlH.Add("MH_DOUBLE1", MinOffsetTop);
					sqlH.Add("MH_DOUBLE2", MinMinOffsetBot);
					sqlH.Add("MH_DOUBLE3", OfLon);
					sqlH.Add("MH_DOUBLE4", 0d);
					sqlH.Add("MH_DEP", DrawerHeight);
					sqlH.Add("MH_DIA", 0d);
					sqlH.Add("MH_STR1", BackHolder);
					sqlH.Add("MH_STR2", InnFrontHolder);
					sqlH.Add("MH_STR3", OffsetVector);
					sqlH.Add("MH_STR4", LockingDevice);
					sqlH.Add("MH_STR5", MtsxElement);
					sqlH.Add("MH_STR6", Motion);
					sqlH.Add("MH_STR7", TraverseRailing);
					sqlH.Add("MH_STR8", InnFrontSide);
					sqlH.Execute("MATHOLES", " MH_MAT_KEY = " + Key.Quoted() + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=4");
				}
			}
		}

		public MaterialDrawer() : base()
		{
		}
		/// <summary>
		/// The base constructor receives the arguments in the order key, orKey, defQty, connect;
		/// afterwards each HoleData list is turned into the drawer's collections and settings.
		/// </summary>
		public MaterialDrawer(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) : base(key, orKey, defQty, connect)
		{
			AvailableLengts = new BindingList<AvailableLen>();
			foreach (Hole hole in HoleData1)
				AvailableLengts.Add(new AvailableLen(hole.Id, hole.Double1, hole.Double2, hole.String1, hole.String2, hole.String3, hole.String4, hole.String5, hole.String6));
			FrontHoles = new BindingList<FrontHole>();
			foreach (Hole hole in HoleData2)
				FrontHoles.Add(new FrontHole(hole.String1, hole.String2, hole.Dep, hole.Dia, hole.Double2, hole.String3, hole.String4, hole.String6, hole.String5));
			MtsxParameters = new MtsxParams();
			foreach (Hole hole in HoleData3)
				MtsxParameters.Add(hole.String1, hole.Double1);
			// Only the first type-4 entry is used; with none, the settings keep their defaults of
			// false, 0 and null.
			if (HoleData4.Count > 0)
			{
				InsideDrawer = Convert.ToBoolean(HoleData4[0].Int1);
				InsideDrawerAlso = Convert.ToBoolean(HoleData4[0].Int2);
				MinOffsetTop = HoleData4[0].Double1;
				MinMinOffsetBot = HoleData4[0].Double2;
				DrawerHeight = HoleData4[0].Dep;
				OfLon = HoleData4[0].Double3;
				BackHolder = HoleData4[0].String1;
				InnFrontHolder = HoleData4[0].String2;
				OffsetVector = HoleData4[0].String3;
				LockingDevice = HoleData4[0].String4;
				MtsxElement = HoleData4[0].String5;
				Motion = HoleData4[0].String6;
				TraverseRailing = HoleData4[0].String7;
				InnFrontSide = HoleData4[0].String8;
			}
		}

		/// <summary>
		/// One available drawer length with its two offsets, two drilling strings, three material
		/// names and a macro.
		/// </summary>
		[Serializable]
		public class AvailableLen
		{
			public int Length { get; set; }
			public double OffH1 { get; set; }
			public double OffH2 { get; set; }
			/// <summary>
			/// vrtani v pohonu
			/// </summary>
			public string Holes1 { get; set; }
			/// <summary>
			/// vrtání v tiponu
			/// </summary>
			public string Holes2 { get; set; }

			public string MaterialDrive { get; set; }
			public string MaterialTipon { get; set; }
			public string Macro { get; set; }
			public string MaterialSide { get; set; }
			public AvailableLen()
			{ }
			public AvailableLen(int len, double offH1, double offH2, string holes1, string holes2, string materialDrive, string materialTipon, string makro, string materialSide)
			{
				Length = len;
				OffH1 = offH1;
				OffH2 = offH2;
				Holes1 = holes1;
				Holes2 = holes2;
				MaterialDrive = materialDrive;
				MaterialTipon = materialTipon;
				Macro = makro;
				MaterialSide = materialSide;
			}
		}
		/// <summary>
		/// One front hole; offsets are held as text, and the second constructor turns numeric
		/// offsets into text with MtConvert.FormatUni.
		/// </summary>
		[Serializable]
		public class FrontHole
		{
			/// <summary>
			/// Ofsety u horni hrany cela
			/// </summary>
			public String OffW { get; set; }
			/// <summary>
			/// Ofsety u spodni hrany cela
			/// </summary>
			public String OffH { get; set; }
			/// <summary>
			/// Hloubka vrtani v cele
			/// </summary>
			public double Dep1 { get; set; }
			/// <summary>
			/// Hloubka vrtani v sortimentu
			/// </summary>
			public double Dep2 { get; set; }
			/// <summary>
			/// Prumer vrtaku na CNC v division
			/// </summary>
			public double Dia { get; set; }
			/// <summary>
			/// Podminka ZS
			/// </summary>
			public string Condition { get; set; }
			/// <summary>
			/// Materiál v kterém se hledá
			/// </summary>
			public string Material { get; set; }
			/// <summary>
			/// Materiál který se bude vrtat
			/// </summary>
			public string Material2 { get; set; }
			/// <summary>
			/// Makro pro CNC
			/// </summary>
			public string Macro { get; set; }

			public FrontHole()
			{ }
			public FrontHole(string offW, string offH, double dep1, double dia, double dep2, string condition = "", string material = "", string material2 = "", string macro = "")
			{
				OffW = offW;
				OffH = offH;
				Dep1 = dep1;
				Dia = dia;
				Dep2 = dep2;
				Condition = condition;
				Material = material;
				Material2 = material2;
				Macro = macro;
			}
			/// <summary>
			/// Dep2 is not assigned here and keeps its default of 0.
			/// </summary>
			public FrontHole(double offW, double offH, double dep1, double dia, string condition = "", string material = "", string material2 = "", string macro = "")
			{
				OffW = MtConvert.FormatUni(offW);
				OffH = MtConvert.FormatUni(offH);
				Dep1 = dep1;
				Dia = dia;
				Condition = condition;
				Material = material;
				Material2 = material2;
				Macro = macro;
			}
		}
	}

	/// <summary>
	/// Drawer slide with one MATHOLES row (id 1, type 1): Holes, Holes2 and OffsetZ in MH_STR1 to
	/// MH_STR3 and OffsetZ2 in MH_DOUBLE2; OffsetZ is text while OffsetZ2 is a number.
	/// </summary>
	public class MaterialDrawerSlide : Material
	{
		public String Holes { get; set; }
		public String OffsetZ { get; set; }

		public String Holes2 { get; set; }
		public double OffsetZ2 { get; set; }
		override public void Save()
		{
			base.Save();
			SaveHoles();
		}

		/// <summary>
		/// Writes the single row through SqlHelper; unused columns get 0 or DBNull.
		/// </summary>
		public void SaveHoles()
		{
			using (SqlHelper sqlH = new SqlHelper())
			{
				sqlH.Add("MH_MAT_KEY", Key);		
				sqlH.Add("MH_HOLE_ID", 1 );		//poradi
				sqlH.Add("MH_HOLE_TYPE", 1 );
				sqlH.Add("MH_INT1", 0 );
				sqlH.Add("MH_INT2", 0 );
				sqlH.Add("MH_DOUBLE1", 0d );
				sqlH.Add("MH_DOUBLE2", OffsetZ2);
				sqlH.Add("MH_DOUBLE3", 0d);
				sqlH.Add("MH_DOUBLE4", 0d );
				sqlH.Add("MH_DEP", 0d );
				sqlH.Add("MH_DIA", 0d );
				sqlH.Add("MH_STR1", Holes );
				sqlH.Add("MH_STR2", Holes2 );
				sqlH.Add("MH_STR3", OffsetZ );
				sqlH.Add("MH_STR4", DBNull.Value );
				sqlH.Add("MH_STR5", DBNull.Value );
				sqlH.Add("MH_STR6", DBNull.Value );
				sqlH.Add("MH_STR7", DBNull.Value );
				sqlH.Add("MH_STR8", DBNull.Value );
				sqlH.Execute("MATHOLES", " MH_MAT_KEY = " + Key.Quoted() + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=1");
			}
		}
		public MaterialDrawerSlide() : base()
		{
		}
		public MaterialDrawerSlide(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) : base(key, orKey, defQty, connect)
		{
			// With no HoleData1 entry the properties stay null and 0.
			if (HoleData1.Count > 0)
			{
				Holes = HoleData1[0].String1;
				OffsetZ = HoleData1[0].String3;
				Holes2 = HoleData1[0].String2;
				OffsetZ2 = HoleData1[0].Double2;
			}
		}
	}

	/// <summary>
	/// Front fixing that stores only a drill diameter and depth, in MH_DIA and MH_DEP of its single
	/// row.
	/// </summary>
	public class MaterialFrontFixing : Material
	{
		public double Dia { get; set; }
		public double Dep { get; set; }

		override public void Save()
		{
			base.Save();
			SaveHoles();
		}

		public void SaveHoles()
		{
			using (SqlHelper sqlH = new SqlHelper())
			{
				sqlH.Add("MH_MAT_KEY", Key);		
				sqlH.Add("MH_HOLE_ID", 1 );		//poradi
				sqlH.Add("MH_HOLE_TYPE", 1 );
				sqlH.Add("MH_INT1", 0 );
				sqlH.Add("MH_INT2", 0 );
				sqlH.Add("MH_DOUBLE1", 0d );
				sqlH.Add("MH_DOUBLE2", 0d );
				sqlH.Add("MH_DOUBLE3", 0d );
				sqlH.Add("MH_DOUBLE4", 0d );
				sqlH.Add("MH_DEP", Dep );
				sqlH.Add("MH_DIA", Dia );
				sqlH.Add("MH_STR1", DBNull.Value );
				sqlH.Add("MH_STR2", DBNull.Value );
				sqlH.Add("MH_STR3", DBNull.Value );
				sqlH.Add("MH_STR4", DBNull.Value );
				sqlH.Add("MH_STR5", DBNull.Value );
				sqlH.Add("MH_STR6", DBNull.Value );
				sqlH.Add("MH_STR7", DBNull.Value );
				sqlH.Add("MH_STR8", DBNull.Value );
				sqlH.Execute("MATHOLES", " MH_MAT_KEY = " + Key.Quoted() + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=1");
			}
		}
		public MaterialFrontFixing() : base()
		{
		}
		public MaterialFrontFixing(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) : base(key, orKey, defQty, connect)
		{
			if (HoleData1.Count > 0)
			{
				Dia = HoleData1[0].Dia;
				Dep = HoleData1[0].Dep;
			}
		}
	}
	/// <summary>
	/// Silencer: quantity and type in the integer columns, Raster, OffD and RasterD in MH_DOUBLE1
	/// to MH_DOUBLE3, depth and diameter in MH_DEP and MH_DIA.
	/// </summary>
	public class MaterialSilencer : Material
	{
		public double Dia { get; set; }
		public double Dep { get; set; }
		public int Qty { get; set; }
		public double Raster { get; set; }
		public double OffD { get; set; }
		public double RasterD { get; set; }
		public SilencerTypes Type { get; set; }

		override public void Save()
		{
			base.Save();
			SaveHoles();
		}

		public void SaveHoles()
		{
			using (SqlHelper sqlH = new SqlHelper())
			{
				sqlH.Add("MH_MAT_KEY", Key);		
				sqlH.Add("MH_HOLE_ID", 1 );		//poradi
				sqlH.Add("MH_HOLE_TYPE", 1 );
				sqlH.Add("MH_INT1", Qty);
				// The enum is saved as its integer and cast back in the constructor, so
				// renumbering SilencerTypes changes the meaning of stored rows.
				sqlH.Add("MH_INT2", (int)Type);
				sqlH.Add("MH_DOUBLE1", Raster);
				sqlH.Add("MH_DOUBLE2", OffD);
				sqlH.Add("MH_DOUBLE3", RasterD);
				sqlH.Add("MH_DOUBLE4", 0d );
				sqlH.Add("MH_DEP", Dep );
				sqlH.Add("MH_DIA", Dia );
				sqlH.Add("MH_STR1", DBNull.Value );
				sqlH.Add("MH_STR2", DBNull.Value );
				sqlH.Add("MH_STR3", DBNull.Value );
				sqlH.Add("MH_STR4", DBNull.Value );
				sqlH.Add("MH_STR5", DBNull.Value );
				sqlH.Add("MH_STR6", DBNull.Value );
				sqlH.Add("MH_STR7", DBNull.Value );
				sqlH.Add("MH_STR8", DBNull.Value );
				sqlH.Execute("MATHOLES", "MH_MAT_KEY = " + Key.Quoted() + " and MH_HOLE_ID=1 and MH_HOLE_TYPE=1");
			}
		}

		public MaterialSilencer() : base()
		{
		}
		public MaterialSilencer(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) : base(key, orKey, defQty, connect)
		{
			// Only the first HoleData1 entry is read; with none, every value stays 0.
			if (HoleData1.Count > 0)
			{
				Dia = HoleData1[0].Dia;
				Dep = HoleData1[0].Dep;
				Qty = HoleData1[0].Int1;
				Raster = HoleData1[0].Double1;
				OffD = HoleData1[0].Double2;
				RasterD = HoleData1[0].Double3;
				Type = (SilencerTypes)HoleData1[0].Int2;
			}
		}
	}
}
