/*
 * Extends Material with hinge data stored in three groups of MATHOLES rows, separated by hole
 * type. Type 1 holds the drill holes as HingeHole items, type 2 holds the placement rules as
 * KpnData items, and type 3 holds one row with the sibling material and quantity rule. The keyed
 * constructor lets the base load HoleData1, HoleData2 and HoleData3, then converts them into these
 * bindable lists and strings. Save stores the base material first and then calls SaveHoles to
 * rewrite all three groups.
 */
using System;
using System.ComponentModel;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    public class MaterialHinge : Material
    {
        /// <summary>
        /// Holes and KpnList are only created by the keyed constructor. With the parameterless
        /// constructor they stay null until assigned, yet SaveHoles enumerates both.
        /// </summary>
        public BindingList<HingeHole> Holes { get; set; }
        public BindingList<KpnData> KpnList { get; set; }
        public string SiblingMat { get; set; }
        public string QtyRule { get; set; }

        public MaterialHinge()
        {
            
        }

        public MaterialHinge(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) :
            base(key, orKey, defQty, connect)
        {
            Holes = new BindingList<HingeHole>();
            HingeHole item;
            // Each loaded hole maps Double1 to OffW and Double2 to OffH, while Dep and Dia map
            // directly. SaveHoles writes them back to the same columns.
            foreach (Hole hole1 in HoleData1)
            {
                item = new HingeHole(hole1.Double1, hole1.Double2, hole1.Dep, hole1.Dia);
                Holes.Add(item);
            }

            KpnList = new BindingList<KpnData>();
            KpnData kpn;
            foreach (Hole hole2 in HoleData2)
            {
                // Double1 and Double2 map to the overlap bounds and Double3 and Double4 to the
                // angle bounds. String1 maps to the hinge material, String2 to the plate material
                // and String5 to the macro. Int1 maps to the depth type, Dep to the side offset
                // and Dia to the door offset. The save below uses the same columns.
                kpn = new KpnData(hole2.Id, hole2.Double1, hole2.Double2, hole2.Double3, hole2.Double4,
                    hole2.String1, hole2.Dep, hole2.Int1, hole2.String5, hole2.String2, hole2.Dia);
                KpnList.Add(kpn);
            }

            // Only the first type 3 row is read. Without one, SiblingMat and QtyRule stay null.
            if (HoleData3.Count > 0)
            {
                SiblingMat = HoleData3[0].String1;
                QtyRule = HoleData3[0].String2;
            }
        }

        public override void Save()
        {
            base.Save();
            SaveHoles();
        }

        public void SaveHoles()
        {
            using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
            {
                connection.Open();

                CollectionParametersSql collSql = null;

                string begIns;
                string endIns;
                // The statement text is fetched once, in two parts. Each row below runs begIns +
                // endIns with its own parameter set.
                PrepareFieldsAndStatementForMatHoles(out begIns, out endIns);

                // All type 1 rows for this key are deleted and then rewritten, so a hole removed
                // from Holes also disappears from the table.
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = "
                    + Key.Quoted() + " and MH_HOLE_TYPE=1", connection);
                // Ids are renumbered from 1 in list order, so three holes become ids 1, 2 and 3
                // whatever ids they had when loaded.
                int id = 1;
                foreach (HingeHole hl in Holes)
                {
                    collSql = new CollectionParametersSql();
                    collSql.Add(new ParametriSql("MH_MAT_KEY", Key));
                    collSql.Add(new ParametriSql("MH_HOLE_ID", id));
                    collSql.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    collSql.Add(new ParametriSql("MH_INT1", 0));
                    collSql.Add(new ParametriSql("MH_INT2", 0));
                    collSql.Add(new ParametriSql("MH_DOUBLE1", hl.OffW));
                    collSql.Add(new ParametriSql("MH_DOUBLE2", hl.OffH));
                    collSql.Add(new ParametriSql("MH_DOUBLE3", 0d));
                    collSql.Add(new ParametriSql("MH_DOUBLE4", 0d));
                    collSql.Add(new ParametriSql("MH_DEP", hl.Dep));
                    collSql.Add(new ParametriSql("MH_DIA", hl.Dia));
                    collSql.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR6", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(begIns + endIns, collSql, connection);
                    id++;
                }

                // Type 2 rows are also deleted and reinserted. KpnData.HoleId is not written, so
                // rule ids restart at 1 on each save.
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = "
                    + Key.Quoted() + " and MH_HOLE_TYPE=2", connection);
                id = 1;
                foreach (KpnData kpn in KpnList)
                {
                    collSql = new CollectionParametersSql();
                    collSql.Add(new ParametriSql("MH_MAT_KEY", Key));
                    collSql.Add(new ParametriSql("MH_HOLE_ID", id));
                    collSql.Add(new ParametriSql("MH_HOLE_TYPE", 2));
                    collSql.Add(new ParametriSql("MH_INT1", kpn.DepType));
                    collSql.Add(new ParametriSql("MH_INT2", 0));
                    collSql.Add(new ParametriSql("MH_DOUBLE1", kpn.MinOverlap));
                    collSql.Add(new ParametriSql("MH_DOUBLE2", kpn.MaxOverlap));
                    collSql.Add(new ParametriSql("MH_DOUBLE3", kpn.MinAngle));
                    collSql.Add(new ParametriSql("MH_DOUBLE4", kpn.MaxAngle));
                    collSql.Add(new ParametriSql("MH_DEP", kpn.OffsetSide));
                    collSql.Add(new ParametriSql("MH_DIA", kpn.OffsetDoor));
                    collSql.Add(new ParametriSql("MH_STR1", kpn.MatHinge));
                    collSql.Add(new ParametriSql("MH_STR2", kpn.MatPlate));
                    collSql.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR5", kpn.Macro));
                    collSql.Add(new ParametriSql("MH_STR6", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    collSql.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(begIns + endIns, collSql, connection);
                    id++;
                }
            }

            // The type 3 row is written through SqlHelper after the connection above has been
            // disposed. It is keyed on hole id 1 and type 3 rather than being deleted and
            // reinserted.
            using (SqlHelper sqlHelper = new SqlHelper())
            {
                sqlHelper.Add("MH_MAT_KEY", Key);
                sqlHelper.Add("MH_HOLE_ID", 1);
                sqlHelper.Add("MH_HOLE_TYPE", 3);
                sqlHelper.Add("MH_INT1", 0);
                sqlHelper.Add("MH_INT2", 0);
                sqlHelper.Add("MH_DOUBLE1", 0d);
                sqlHelper.Add("MH_DOUBLE2", 0d);
                sqlHelper.Add("MH_DOUBLE3", 0d);
                sqlHelper.Add("MH_DOUBLE4", 0d);
                sqlHelper.Add("MH_DEP", 0d);
                sqlHelper.Add("MH_DIA", 0d);
                sqlHelper.Add("MH_STR1", SiblingMat);
                sqlHelper.Add("MH_STR2", QtyRule);
                sqlHelper.Add("MH_STR3", DBNull.Value);
                sqlHelper.Add("MH_STR4", DBNull.Value);
                sqlHelper.Add("MH_STR5", DBNull.Value);
                sqlHelper.Add("MH_STR6", DBNull.Value);
                sqlHelper.Add("MH_STR7", DBNull.Value);
                sqlHelper.Add("MH_STR8", DBNull.Value);

                sqlHelper.Execute("MATHOLES", " MH_MAT_KEY = " + Key.Quoted()
                    + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=3");
            }
        }
    }
}
