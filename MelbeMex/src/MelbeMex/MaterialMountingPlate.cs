/*
 * Mounting plate with a list of holes, each holding width and height offsets, depth and diameter.
 * The key-taking constructor builds the list from HoleData1, and Save writes the base record
 * before SaveHoles deletes all type-1 rows for the key and inserts one row per hole on a single
 * Firebird connection.
 */
using System;
using System.ComponentModel;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex.Properties;
using VelraLin;
namespace MelbeMex
{
	public class MaterialMountingPlate : Material
	{
		/// <summary>
		/// Null after the parameterless constructor; filled from HoleData1 by the other one.
		/// </summary>
		public BindingList<MountingHole> Holes { get; set; }

		public MaterialMountingPlate() : base()
		{
		}
		public MaterialMountingPlate(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) : base(key, orKey, defQty, connect)
		{
			Holes = new BindingList<MountingHole>();
			foreach (Hole hole in HoleData1)
				Holes.Add(new MountingHole(hole.Double1, hole.Double2, hole.Dep, hole.Dia));
		}

		override public void Save()
		{
			base.Save();
			SaveHoles();
		}

		public void SaveHoles()
		{
			using (FbConnection cnn = new FbConnection(Global.DB.ConnectionString))
			{
				cnn.Open();
				String sql;
				String values;

				CollectionParametersSql param = null;

				Material.PrepareFieldsAndStatementForMatHoles(out sql, out values);

				/*MATHOLES*/
				SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + Key.Quoted() + " and MH_HOLE_TYPE=1", cnn);
				// Ids restart at 1 on each save because the delete above removed the old rows; a
				// plate with three holes gets ids 1, 2 and 3 in list order.
				int i = 1;
				foreach (MountingHole hole in Holes)
				{
					param = new CollectionParametersSql();

					/*hlava*/
					param.Add(new ParametriSql("MH_MAT_KEY", Key));
					param.Add(new ParametriSql("MH_HOLE_ID", i));		//poradi
					param.Add(new ParametriSql("MH_HOLE_TYPE", 1));
					param.Add(new ParametriSql("MH_INT1", 0));
					param.Add(new ParametriSql("MH_INT2", 0));
					// OffW and OffH are numbers here, stored in MH_DOUBLE1 and MH_DOUBLE2 and read
					// back from the same columns.
					param.Add(new ParametriSql("MH_DOUBLE1", hole.OffW));
					param.Add(new ParametriSql("MH_DOUBLE2", hole.OffH));
					param.Add(new ParametriSql("MH_DOUBLE3", 0d));
					param.Add(new ParametriSql("MH_DOUBLE4", 0d));
					param.Add(new ParametriSql("MH_DEP", hole.Dep));
					param.Add(new ParametriSql("MH_DIA", hole.Dia));
					param.Add(new ParametriSql("MH_STR1", DBNull.Value));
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
	}
}
