/*
 * Extends Material with dowel settings: diameter, vertical and horizontal depth, and a glue flag.
 * The keyed constructor lets the base load the material and then reads these settings from the
 * first entry of HoleData1. Save writes the base material first and then stores the settings as
 * the single MATHOLES row with hole id 1 and type 1.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;

namespace MelbeMex
{
    public class MaterialDowel : Material
    {
        public double Dia { get; set; }
        public double DepVer { get; set; }
        public double DepHor { get; set; }
        public bool Glue { get; set; }
        
        public override void Save()
        {
            base.Save();
            SaveHoles();
        }

        public void SaveHoles()
        {
            using (SqlHelper sqlHelper = new SqlHelper())
            {
                sqlHelper.Add("MH_MAT_KEY", Key);
                sqlHelper.Add("MH_HOLE_ID", 1);
                sqlHelper.Add("MH_HOLE_TYPE", 1);
                // Glue is stored in the integer column MH_INT1. On load, Convert.ToBoolean turns
                // any nonzero value back into true.
                sqlHelper.Add("MH_INT1", Glue);
                sqlHelper.Add("MH_INT2", 0);

                sqlHelper.Add("MH_DOUBLE1", DepVer);
                sqlHelper.Add("MH_DOUBLE2", DepHor);
                sqlHelper.Add("MH_DOUBLE3", 0d);
                sqlHelper.Add("MH_DOUBLE4", 0d);
                // The depths are stored in MH_DOUBLE1 and MH_DOUBLE2, so MH_DEP is written as 0.
                sqlHelper.Add("MH_DEP", 0d);
                sqlHelper.Add("MH_DIA", Dia);
                sqlHelper.Add("MH_STR1", DBNull.Value);
                sqlHelper.Add("MH_STR2", DBNull.Value);
                sqlHelper.Add("MH_STR3", DBNull.Value);
                sqlHelper.Add("MH_STR4", DBNull.Value);
                sqlHelper.Add("MH_STR5", DBNull.Value);
                sqlHelper.Add("MH_STR6", DBNull.Value);
                sqlHelper.Add("MH_STR7", DBNull.Value);
                sqlHelper.Add("MH_STR8", DBNull.Value);

                sqlHelper.Execute("MATHOLES", " MH_MAT_KEY = " + Key.Quoted() + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=1");
            }
        }

        public MaterialDowel()
        {
            
        }

        public MaterialDowel(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0m) :
            base(key, orKey, defQty, connect)
        {
            // With no hole row loaded, Dia, DepVer and DepHor stay 0 and Glue stays false. If
            // there are several rows, only the first is read.
            if (HoleData1.Count > 0)
            {
                Dia = HoleData1[0].Dia;
                DepVer = HoleData1[0].Double1;
                DepHor = HoleData1[0].Double2;
                Glue = Convert.ToBoolean(HoleData1[0].Int1);
            }
        }
    }
}
