/*
 * Handle and handle-profile materials, each storing its settings in one MATHOLES row with id 1 and
 * type 1 next to the base Material record. The key-taking constructors read the first HoleData1
 * entry into properties, and Save calls base.Save before SaveHoles writes the same properties back
 * through SqlHelper. MaterialHandleProfile has more values than the row has columns, so it packs
 * several into '#'-separated strings in MH_STR2 and MH_STR4 and splits them again by position when
 * loading.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex.Properties;
using VelraLin;
namespace MelbeMex
{
	/// <summary>
	/// Handle with a row of holes: count, raster, diameter, depth and a Previs value, plus two
	/// flags.
	/// </summary>
	public class MaterialHandle : Material
	{
		public int HolesQty { get; set; }
		public double Raster { get; set; }
		public double Dia { get; set; }
		public double Previs { get; set; }
		public double Dep { get; set; }
		public bool Rotate { get; set; }
		public bool MacBehindDoor { get; set; }

		public MaterialHandle() : base()
		{
		}
		public MaterialHandle(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) : base(key, orKey, defQty, connect)
		{
			if (HoleData1.Count > 0)
			{
				HolesQty = HoleData1[0].Int1;
				Raster = HoleData1[0].Double1;
				Dia = HoleData1[0].Dia;
				Previs = HoleData1[0].Double2;
				Dep = HoleData1[0].Dep;
				// Rotate is kept in MH_INT2 as a number; any nonzero value loads as true.
				Rotate = Convert.ToBoolean(HoleData1[0].Int2);
				// MacBehindDoor is saved into the double column MH_DOUBLE3 and read back with
				// Convert.ToBoolean, so any nonzero value loads as true.
				MacBehindDoor = Convert.ToBoolean(HoleData1[0].Double3);
			}
		}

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
				sqlH.Add("MH_INT1", HolesQty);
				sqlH.Add("MH_INT2", Rotate);
				sqlH.Add("MH_DOUBLE1", Raster );
				sqlH.Add("MH_DOUBLE2", Previs );
				sqlH.Add("MH_DOUBLE3", MacBehindDoor );
				sqlH.Add("MH_DOUBLE4", 0d );
				sqlH.Add("MH_DEP", Dep);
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
	}
	/// <summary>
	/// Handle profile with cutting sizes, X and Y alignment, connector material and type, and
	/// several offsets.
	/// </summary>
	public class MaterialHandleProfile : Material
	{
		public String MacroCut { get; set; }
		public HandleProfileTypes Type { get; set; }
		public HandleProfileUseTypes UseType { get; set; }
		public HandleProfileAllignTypes Allign { get; set; }
		public HandleProfileYAllignTypes YAllign { get; set; }

		public double CuttingHeight { get; set; }
		public double CuttingWidth { get; set; }
		public double CuttingHeight2 { get; set; }
		public double CuttingWidth2 { get; set; }

		public double OffsetProfilZ { get; set; }
		public double OffsetProfilY { get; set; }

		public String MatConnector { get; set; }
		public double OffsetConnH { get; set; }

		public double TopOffsetFront { get; set; }
		public double CuttingRadius { get; set; }
		public HandleProfileConnectorTypes ConectorType { get; set; }
		public double OffsetZ { get; set; }
		public double SideOffsetFront { get; set; }

		public MaterialHandleProfile() : base()
		{
		}
		public MaterialHandleProfile(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) : base(key, orKey, defQty, connect)
		{
			// Both text properties start empty so they are not null when no row is loaded.
			MacroCut = "";
			MatConnector = "";

			if (HoleData1.Count > 0)
			{
				MacroCut = HoleData1[0].String5;
				Type = (HandleProfileTypes)HoleData1[0].Int1;
				UseType = (HandleProfileUseTypes)HoleData1[0].Int2;
				// String4 holds Allign#TopOffsetFront#YAllign; parts 0 and 2 are the enum numbers.
				Allign = (HandleProfileAllignTypes)MtConvert.StrToInt(HoleData1[0].String4.Parse('#', 0, "0"));
				YAllign = (HandleProfileYAllignTypes)MtConvert.StrToInt(HoleData1[0].String4.Parse('#', 2, "0"));

				CuttingHeight = HoleData1[0].Double1;
				CuttingWidth = HoleData1[0].Double2;
				CuttingHeight2 = HoleData1[0].Double3;
				CuttingWidth2 = HoleData1[0].Double4;

				OffsetProfilZ = HoleData1[0].Dia;
				// String2 holds OffsetProfilY#CuttingRadius#ConectorType#OffsetZ, read here and
				// below by part index 0 to 3.
				OffsetProfilY = MtConvert.StrToFloat(HoleData1[0].String2.Parse('#', 0));

				MatConnector = HoleData1[0].String1;
				OffsetConnH = HoleData1[0].Dep;

				TopOffsetFront = MtConvert.StrToFloat(HoleData1[0].String4.Parse('#', 1));
				CuttingRadius = MtConvert.StrToFloat(HoleData1[0].String2.Parse('#', 1));
				ConectorType = (HandleProfileConnectorTypes)MtConvert.StrToInt(HoleData1[0].String2.Parse('#', 2));
				OffsetZ = MtConvert.StrToFloat(HoleData1[0].String2.Parse('#', 3));
				SideOffsetFront = MtConvert.StrToFloat(HoleData1[0].String3);
			}



		}

		override public void Save()
		{
			base.Save();
			SaveHoles();
		}

		public void SaveHoles()
		{
			using (SqlHelper sqlH = new SqlHelper())
			{
				sqlH.Add("MH_MAT_KEY", this.Key);		
				sqlH.Add("MH_HOLE_ID", 1 );		//poradi
				sqlH.Add("MH_HOLE_TYPE", 1 );
				// Enums are saved as integers, so their numeric values must stay the same for rows
				// already stored.
				sqlH.Add("MH_INT1", (int)this.Type);
				sqlH.Add("MH_INT2", (int)this.UseType);
				sqlH.Add("MH_DOUBLE1", this.CuttingHeight );
				sqlH.Add("MH_DOUBLE2", this.CuttingWidth);
				sqlH.Add("MH_DOUBLE3", this.CuttingHeight2);
				sqlH.Add("MH_DOUBLE4", this.CuttingWidth2);

				sqlH.Add("MH_DEP", this.OffsetConnH);
				sqlH.Add("MH_DIA", this.OffsetProfilZ);

				sqlH.Add("MH_STR1", this.MatConnector);

				// Packs four values in the order the constructor splits them; changing the order
				// or the separator breaks loading of stored rows.
				sqlH.Add("MH_STR2", this.OffsetProfilY.FormatUni() + "#" + this.CuttingRadius.FormatUni() + "#" + ((int)this.ConectorType).ToString() + "#" + this.OffsetZ.FormatUni());
				sqlH.Add("MH_STR3", this.SideOffsetFront.FormatUni() );
				// Allign 1 and YAllign 2, for example, give a string starting with "1#" and ending
				// with "#2", with TopOffsetFront in between.
				sqlH.Add("MH_STR4", ((int)this.Allign).ToString() + "#" + this.TopOffsetFront.FormatUni() + "#" + ((int)this.YAllign).ToString());
				sqlH.Add("MH_STR5", this.MacroCut );
				sqlH.Add("MH_STR6", DBNull.Value );
				sqlH.Add("MH_STR7", DBNull.Value );
				sqlH.Add("MH_STR8", DBNull.Value );
				sqlH.Execute("MATHOLES", "MH_MAT_KEY = " + Key.Quoted() + " and MH_HOLE_ID=1 and MH_HOLE_TYPE=1");
			}
		}
	}
}
