/*
 * Holds a material whose type-1 MATHOLES rows form a lookup from joint length to a dowel and up to
 * two connectors, each with its distribution. The loading constructor turns the base material's
 * HoleData1 into ConnKeyItem rows in Items. Save stores the material through the base and then
 * rewrites every type-1 row from Items. FindKey picks the row for a given joint length.
 */
using System;
using System.ComponentModel;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    /// <summary>
    /// Connector material of work unit CON: a table that picks the dowel and the connectors by
    /// the joint length. Each row (MATHOLES type 1) holds ToLen in Double1 and the materials and
    /// their distributions in String1 to String6.
    /// </summary>
    public class MaterialConnectorKey : Material
    {
        /// <summary>
        /// Edited as a list; its order decides the MH_HOLE_ID values on save, but not the lookup
        /// result.
        /// </summary>
        public BindingList<ConnKeyItem> Items { get; set; }

        public override void Save()
        {
            // The base material is stored first, then its hole rows.
            base.Save();
            SaveHoles();
        }

        public void SaveHoles()
        {
            // One connection serves the delete and every insert.
            using (FbConnection fco = new FbConnection(Global.DB.ConnectionString))
            {
                fco.Open();

                var pDelete = new CollectionParametersSql();
                pDelete.Add(new ParametriSql("MH_MAT_KEY", Key));
                // Removes every type-1 row for this key before writing, so rows deleted from Items
                // disappear and the remaining ones are renumbered. Other hole types are kept.
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = @MH_MAT_KEY and MH_HOLE_TYPE = 1", pDelete, fco);

                string sql;
                string wherePart;
                // Gives the statement text and its where part, which are joined for every row
                // below.
                Material.PrepareFieldsAndStatementForMatHoles(out sql, out wherePart);

                // IDs start at 1 and follow the Items order; three items get IDs 1, 2 and 3.
                int i = 1;
                foreach (var item in Items)
                {
                    var p = new CollectionParametersSql();
                    p.Add(new ParametriSql("MH_MAT_KEY", Key));
                    p.Add(new ParametriSql("MH_HOLE_ID", i++));
                    p.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    // Fields this table does not use are written as zero or DBNull.
                    p.Add(new ParametriSql("MH_INT1", 0));
                    p.Add(new ParametriSql("MH_INT2", 0));
                    p.Add(new ParametriSql("MH_DOUBLE1", item.ToLen));
                    p.Add(new ParametriSql("MH_DOUBLE2", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE3", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE4", 0.0));
                    p.Add(new ParametriSql("MH_DEP", 0.0));
                    p.Add(new ParametriSql("MH_DIA", 0.0));
                    // A null material or distribution is stored as DBNull rather than as an empty
                    // string.
                    p.Add(new ParametriSql("MH_STR1", (object)item.Dowel ?? DBNull.Value));
                    p.Add(new ParametriSql("MH_STR2", (object)item.DowelDistribution ?? DBNull.Value));
                    p.Add(new ParametriSql("MH_STR3", (object)item.Connector ?? DBNull.Value));
                    p.Add(new ParametriSql("MH_STR4", (object)item.ConnectorDistribution ?? DBNull.Value));
                    p.Add(new ParametriSql("MH_STR5", (object)item.Connector2 ?? DBNull.Value));
                    p.Add(new ParametriSql("MH_STR6", (object)item.Connector2Distribution ?? DBNull.Value));
                    p.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(sql + wherePart, p, fco);
                }
            }
        }

        /// <summary>
        /// The row with the smallest ToLen that is not below the joint length; null when the joint
        /// is longer than every row.
        /// </summary>
        public ConnKeyItem FindKey(double length)
        {
            // With rows at ToLen 100, 300 and 600, length 250 gives the 300 row, length 300 also
            // gives the 300 row, and length 700 gives null. Equal ToLen values return the first
            // one in Items order.
            return Items.Where(i => i.ToLen >= length).OrderBy(i => i.ToLen).FirstOrDefault();
        }

        public MaterialConnectorKey()
        {
            // Starts with an empty list, so FindKey returns null and SaveHoles writes nothing.
            Items = new BindingList<ConnKeyItem>();
        }

        public MaterialConnectorKey(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0)
            : base(key, orKey, defQty, connect)
        {
            Items = new BindingList<ConnKeyItem>();
            // Each hole row maps to one item: its id, Double1 as ToLen, and String1 to String6 as
            // the dowel, the connectors and their distributions.
            foreach (var h in HoleData1)
                Items.Add(new ConnKeyItem(h.Id, h.Double1, h.String1, h.String2, h.String3, h.String4, h.String5, h.String6));
        }
    }
}
