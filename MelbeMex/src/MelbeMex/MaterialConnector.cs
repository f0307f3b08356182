using System;
using System.ComponentModel;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Connector material: the drill holes in the first element (MATHOLES type 1) and in the
    /// second element (type 2). Double1 holds OffL, Double2 OffW and String1 the hole type
    /// ("V" vertical, "H" horizontal, "L" lamello slot).
    /// </summary>
    public class MaterialConnector : Material
    {
        public BindingList<ConnectorHole> HolesElement1 { get; set; }
        public BindingList<ConnectorHole> HolesElement2 { get; set; }

        public override void Save()
        {
            base.Save();
            SaveHoles();
        }

        /// <summary>
        /// Writes both hole lists anew; ids run from 1 in list order.
        /// </summary>
        public void SaveHoles()
        {
            using (FbConnection fco = new FbConnection(Global.DB.ConnectionString))
            {
                fco.Open();

                var pDelete = new CollectionParametersSql();
                pDelete.Add(new ParametriSql("MH_MAT_KEY", Key));
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = @MH_MAT_KEY and MH_HOLE_TYPE in (1, 2)", pDelete, fco);

                string sql;
                string wherePart;
                Material.PrepareFieldsAndStatementForMatHoles(out sql, out wherePart);

                SaveList(HolesElement1, 1, sql + wherePart, fco);
                SaveList(HolesElement2, 2, sql + wherePart, fco);
            }
        }

        private void SaveList(BindingList<ConnectorHole> holes, int holeType, string sql, FbConnection fco)
        {
            int i = 1;
            foreach (var hole in holes)
            {
                var p = new CollectionParametersSql();
                p.Add(new ParametriSql("MH_MAT_KEY", Key));
                p.Add(new ParametriSql("MH_HOLE_ID", i++));
                p.Add(new ParametriSql("MH_HOLE_TYPE", holeType));
                p.Add(new ParametriSql("MH_INT1", 0));
                p.Add(new ParametriSql("MH_INT2", 0));
                p.Add(new ParametriSql("MH_DOUBLE1", hole.OffL));
                p.Add(new ParametriSql("MH_DOUBLE2", hole.OffW));
                p.Add(new ParametriSql("MH_DOUBLE3", 0.0));
                p.Add(new ParametriSql("MH_DOUBLE4", 0.0));
                p.Add(new ParametriSql("MH_DEP", hole.Dep));
                p.Add(new ParametriSql("MH_DIA", hole.Dia));
                p.Add(new ParametriSql("MH_STR1", hole.Type));
                p.Add(new ParametriSql("MH_STR2", DBNull.Value));
                p.Add(new ParametriSql("MH_STR3", DBNull.Value));
                p.Add(new ParametriSql("MH_STR4", DBNull.Value));
                p.Add(new ParametriSql("MH_STR5", DBNull.Value));
                p.Add(new ParametriSql("MH_STR6", DBNull.Value));
                p.Add(new ParametriSql("MH_STR7", DBNull.Value));
                p.Add(new ParametriSql("MH_STR8", DBNull.Value));
                SqlFunc.ExecuteCmdSqlWithConnect(sql, p, fco);
            }
        }

        /// <summary>
        /// The lamello slot of the second element, or null when it has none.
        /// </summary>
        public ConnectorHole GetLam2()
        {
            return HolesElement2.FirstOrDefault(h => h.Type == "L");
        }

        /// <summary>
        /// True when hole i of the first element is a lamello slot; false past the list's end.
        /// </summary>
        public bool IsLamello1(int i)
        {
            return i < HolesElement1.Count && HolesElement1[i].Type == "L";
        }

        public MaterialConnector()
        {
            HolesElement1 = new BindingList<ConnectorHole>();
            HolesElement2 = new BindingList<ConnectorHole>();
        }

        public MaterialConnector(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0)
            : base(key, orKey, defQty, connect)
        {
            HolesElement1 = new BindingList<ConnectorHole>();
            HolesElement2 = new BindingList<ConnectorHole>();
            foreach (var h in HoleData1)
                HolesElement1.Add(new ConnectorHole(h.Double1, h.Double2, h.Dep, h.Dia, h.String1));
            foreach (var h in HoleData2)
                HolesElement2.Add(new ConnectorHole(h.Double1, h.Double2, h.Dep, h.Dia, h.String1));
        }
    }
}
