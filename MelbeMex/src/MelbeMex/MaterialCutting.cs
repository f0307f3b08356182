/*
 * Adds four numbers to Material: Width, Depth, Radius and CustomDbl. Save writes them as the
 * MATHOLES row for hole id 1 and hole type 1 of this key, in the MH_DOUBLE1 to MH_DOUBLE4 columns.
 * The keyed constructor reads them back from the first HoleData1 entry in the same order.
 */
using System;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public class MaterialCutting : Material
    {
        public double Width { get; set; }
        public double Depth { get; set; }
        public double Radius { get; set; }
        public double CustomDbl { get; set; }

        /// <summary>
        /// Runs the base save first, then writes the four values.
        /// </summary>
        public override void Save()
        {
            base.Save();
            SaveHoles();  
        }

        /// <summary>
        /// All other hole columns get fixed zeros or DBNull. Execute receives the table name and a
        /// condition that selects the same key, hole id and hole type.
        /// </summary>
        public void SaveHoles()
        {
            using (var sqlh = new SqlHelper())
            {
                sqlh.Add("MH_MAT_KEY", this.Key);
                sqlh.Add("MH_HOLE_ID", 1);
                sqlh.Add("MH_HOLE_TYPE", 1);
                sqlh.Add("MH_INT1", 0);
                sqlh.Add("MH_INT2", 0);
                sqlh.Add("MH_DOUBLE1", this.Width);
                sqlh.Add("MH_DOUBLE2", this.Depth);
                sqlh.Add("MH_DOUBLE3", this.Radius);
                sqlh.Add("MH_DOUBLE4", this.CustomDbl);
                sqlh.Add("MH_DEP", 0d);
                sqlh.Add("MH_DIA", 0d);
                sqlh.Add("MH_STR1", DBNull.Value);
                sqlh.Add("MH_STR2", DBNull.Value);
                sqlh.Add("MH_STR3", DBNull.Value);
                sqlh.Add("MH_STR4", DBNull.Value);
                sqlh.Add("MH_STR5", DBNull.Value);
                sqlh.Add("MH_STR6", DBNull.Value);
                sqlh.Add("MH_STR7", DBNull.Value);
                sqlh.Add("MH_STR8", DBNull.Value);
                sqlh.Execute("MATHOLES", " MH_MAT_KEY = " + this.Key.Quoted() + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=1");
            }

        }
        
        public MaterialCutting() : base() { }

        public MaterialCutting(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0) :
            base(key, orKey, defQty, connect)
        {
            // The values are read from the first entry only, and only when one exists; otherwise
            // all four stay 0.
            if (this.HoleData1.Count > 0)
            {
                this.Width = this.HoleData1[0].Double1;
                this.Depth = this.HoleData1[0].Double2;
                this.Radius = this.HoleData1[0].Double3;
                this.CustomDbl = this.HoleData1[0].Double4;
            }
        }        
    }
}
