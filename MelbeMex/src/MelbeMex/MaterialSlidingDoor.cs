/*
 * Adds sliding-door data to Material and stores it in MATHOLES rows of three hole types for this
 * key. Type 1 holds one row per hole in Holes, type 2 one row carrying the Mtsx text in MH_STR5,
 * and type 3 one row per parameter, with the name in MH_STR1 and the value in MH_DOUBLE1. The
 * keyed constructor rebuilds Holes, Mtsx and MtsxParameters from HoleData1, HoleData2 and
 * HoleData3, using the same column positions that SaveHoles writes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using VelraLin;
using FirebirdSql.Data.FirebirdClient;

namespace MelbeMex
{
    public class MaterialSlidingDoor:Material
    {
        /// <summary>
        /// Set only by the keyed constructor; the parameterless constructor leaves it null.
        /// </summary>
        public BindingList<SlidingDoorHole> Holes { get; set; }
        public string Mtsx {get;set; }
        public MtsxParams MtsxParameters { get; set; }
        
        /// <summary>
        /// Runs the base save first, then writes the three hole types.
        /// </summary>
        public override void Save()
        {
            base.Save();
            SaveHoles();  
        }

        /// <summary>
        /// Uses one open connection for the type 1 and type 3 delete-and-write passes. The type 2
        /// row goes through SqlHelper between them.
        /// </summary>
        public void SaveHoles()
        {
            using (var SQLConn = new FbConnection(Global.DB.ConnectionString))
            {
                SQLConn.Open();
                
                CollectionParametersSql sqlParameters = null;
                string fields;
                string statmentEnd;

                MaterialCutting.PrepareFieldsAndStatementForMatHoles(out fields, out statmentEnd);
                
                // All type 1 rows of the key are deleted before the loop writes the current holes,
                // so holes removed from the list vanish from the table.
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + Key.Quoted() + " and MH_HOLE_TYPE=1", SQLConn);
                // Hole ids are renumbered from 1 in list order on each save, so an id stored
                // earlier is not kept.
                var id = 1;
                foreach (var item in this.Holes)
                {
                    sqlParameters = new CollectionParametersSql();
                    sqlParameters.Add(new ParametriSql("MH_MAT_KEY", this.Key));
                    sqlParameters.Add(new ParametriSql("MH_HOLE_ID", id));
                    sqlParameters.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    // Origin is written to MH_INT1, and the keyed constructor reads it from Int1.
                    sqlParameters.Add(new ParametriSql("MH_INT1", item.Origin));
                    sqlParameters.Add(new ParametriSql("MH_INT2", 0));
                    sqlParameters.Add(new ParametriSql("MH_DOUBLE1", item.SldOffY));
                    sqlParameters.Add(new ParametriSql("MH_DOUBLE2", item.SldOffZ));
                    sqlParameters.Add(new ParametriSql("MH_DOUBLE3", 0d));
                    sqlParameters.Add(new ParametriSql("MH_DOUBLE4", 0d));
                    sqlParameters.Add(new ParametriSql("MH_DEP", item.Dep));
                    sqlParameters.Add(new ParametriSql("MH_DIA", item.Dia));
                    // OffW and OffH are strings and go to string columns; the numeric offsets
                    // SldOffY and SldOffZ go to MH_DOUBLE1 and MH_DOUBLE2.
                    sqlParameters.Add(new ParametriSql("MH_STR1", item.OffW));
                    sqlParameters.Add(new ParametriSql("MH_STR2", item.OffH));
                    sqlParameters.Add(new ParametriSql("MH_STR3", item.Type));
                    sqlParameters.Add(new ParametriSql("MH_STR4", item.MatKey));
                    sqlParameters.Add(new ParametriSql("MH_STR5", item.Macro));
                    sqlParameters.Add(new ParametriSql("MH_STR6", item.ElKey));
                    sqlParameters.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    sqlParameters.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(fields + statmentEnd, sqlParameters, SQLConn);
                    id++;
                }

                // The single type 2 row holds only Mtsx, in MH_STR5; every other column is zero or
                // DBNull.
                using (SqlHelper sqlh = new SqlHelper())
                {
                    sqlh.Add("MH_MAT_KEY", this.Key);
                    sqlh.Add("MH_HOLE_ID", 1);
                    sqlh.Add("MH_HOLE_TYPE", 2);
                    sqlh.Add("MH_INT1", 0);
                    sqlh.Add("MH_INT2", 0);
                    sqlh.Add("MH_DOUBLE1", 0d);
                    sqlh.Add("MH_DOUBLE2", 0d);
                    sqlh.Add("MH_DOUBLE3", 0d);
                    sqlh.Add("MH_DOUBLE4", 0d);
                    sqlh.Add("MH_DEP", 0d);
                    sqlh.Add("MH_DIA", 0d);
                    sqlh.Add("MH_STR1",DBNull.Value);
                    sqlh.Add("MH_STR2", DBNull.Value);
                    sqlh.Add("MH_STR3", DBNull.Value);
                    sqlh.Add("MH_STR4", DBNull.Value);
                    sqlh.Add("MH_STR5", this.Mtsx);
                    sqlh.Add("MH_STR6", DBNull.Value);
                    sqlh.Add("MH_STR7", DBNull.Value);
                    sqlh.Add("MH_STR8", DBNull.Value);
                    sqlh.Execute("MATHOLES", "MH_MAT_KEY = " + this.Key.Quoted() + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=2");
                }

                MaterialCutting.PrepareFieldsAndStatementForMatHoles(out fields, out statmentEnd);

                // The type 3 rows are deleted and rewritten the same way as the type 1 rows, with
                // ids again starting at 1.
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + Key.Quoted() + " and MH_HOLE_TYPE=3", SQLConn);
                id = 1;
                foreach (var item in this.MtsxParameters)
                {
                    sqlParameters = new CollectionParametersSql();
                    sqlParameters.Add(new ParametriSql("MH_MAT_KEY", this.Key));
                    sqlParameters.Add(new ParametriSql("MH_HOLE_ID", id));
                    sqlParameters.Add(new ParametriSql("MH_HOLE_TYPE", 3));
                    sqlParameters.Add(new ParametriSql("MH_INT1", 0));
                    sqlParameters.Add(new ParametriSql("MH_INT2", 0));
                    // Only the value and the name carry data in a parameter row; the constructor
                    // reads them back from Double1 and String1.
                    sqlParameters.Add(new ParametriSql("MH_DOUBLE1", item.Value));
                    sqlParameters.Add(new ParametriSql("MH_DOUBLE2", 0d));
                    sqlParameters.Add(new ParametriSql("MH_DOUBLE3", 0d));
                    sqlParameters.Add(new ParametriSql("MH_DOUBLE4", 0d));
                    sqlParameters.Add(new ParametriSql("MH_DEP", 0d));
                    sqlParameters.Add(new ParametriSql("MH_DIA", 0d));
                    sqlParameters.Add(new ParametriSql("MH_STR1", item.Name));
                    sqlParameters.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    sqlParameters.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    sqlParameters.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    sqlParameters.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    sqlParameters.Add(new ParametriSql("MH_STR6", DBNull.Value));
                    sqlParameters.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    sqlParameters.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(fields + statmentEnd, sqlParameters, SQLConn);
                    id++;
                }
                
                SQLConn.Dispose();
            }
        }


        public MaterialSlidingDoor():base()
        {
        }

        /// <summary>
        /// The base constructor receives key, orKey, defQty and connect in that order, which
        /// differs from this constructor's own argument order.
        /// </summary>
        public MaterialSlidingDoor(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0) :base(key, orKey, defQty, connect)
        {
            this.Holes = new BindingList<SlidingDoorHole>();
            foreach (var item in this.HoleData1)
            {
                // The argument order puts String5 into macro and String4 into mat, matching the
                // MH_STR5 and MH_STR4 columns that SaveHoles fills.
                Holes.Add(new SlidingDoorHole(item.Id, item.String1, item.String2, item.Dep, item.Dia, item.String3, item.Int1, item.String5, item.String4, item.String6, item.Double1, item.Double2));
            }

            // Mtsx stays null when there is no HoleData2 entry.
            if (this.HoleData2.Count > 0)
                this.Mtsx = this.HoleData2[0].String5;


            this.MtsxParameters = new MtsxParams();
            foreach (var item in this.HoleData3)
            {
                // The items are added through the base Add, not through Add(name, value), so
                // parameters with a repeated name are all kept.
                MtsxParameters.Add(new MtsxParam(item.String1,item.Double1));
            }
        }        
    }



    /// <summary>
    /// One hole of a sliding door; its fields map one-to-one onto MATHOLES columns in SaveHoles.
    /// </summary>
    [Serializable]
    public class SlidingDoorHole
    {

        public string OffW { get; set; }
        public string OffH { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }
        public string Type { get; set; }
        public int Origin { get; set; }
        public string Macro { get; set; }
        public string MatKey { get; set; }
        public string ElKey { get; set; }
        public double SldOffY { get; set; }
        public double SldOffZ { get; set; }        

        public SlidingDoorHole()
        {
        }

        /// <summary>
        /// id is accepted but not stored.
        /// </summary>
        public SlidingDoorHole(int id, string offW, string offH, double dep, double dia, string type, int origin, string macro, string mat, string elem, double offY, double offZ)
        {
            this.OffW = offW;
            this.OffH = offH;
            this.Dep = dep;
            this.Dia = dia;
            this.Type = type;
            this.Origin = origin;
            this.Macro = macro;
            this.MatKey = mat;
            this.ElKey = elem;
            this.SldOffY = offY;
            this.SldOffZ = offZ;
        }
    }



    /// <summary>
    /// A named numeric parameter, stored as one type 3 MATHOLES row.
    /// </summary>
    [Serializable]
    public class MtsxParam
    {
        public string Name { get; set; }
        public double Value { get; set; }
        

        public MtsxParam()
        {
        }

        public MtsxParam(string name, double val)
        {
            this.Name = name;
            this.Value = val;
        }

        /// <summary>
        /// Shows the parameter as "[Name] = value", with the value formatted by FormatUni(1).
        /// </summary>
        public override string ToString()
        {
            return "[" + Name + "] = " + this.Value.FormatUni(1);
        }
    }


    /// <summary>
    /// Bindable list of parameters in which Add(name, value) keeps names unique.
    /// </summary>
    [Serializable]
    public class MtsxParams : BindingList<MtsxParam>
    {

        public MtsxParams()
        {
        }

        /// <summary>
        /// A name that is already present is ignored, so the first value stays. The base
        /// Add(MtsxParam) does no such check.
        /// </summary>
        public void Add(string name, double value)
        {
            if (!this.Exists(name))
                this.Add(new MtsxParam(name, value));
        }

        /// <summary>
        /// Uses ordinal == on Name and returns on the first match.
        /// </summary>
        public bool Exists(string parName)
        {
            return (this.FirstOrDefault(par => par.Name == parName) != null);
        }
    }    
}
