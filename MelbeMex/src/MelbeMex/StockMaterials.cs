/*
 * Locks, legs, lifts and interior fittings extend Material with hole lists and settings that are
 * stored in the MATHOLES table. Each subclass constructor lets the base constructor load the
 * material. It then rebuilds the typed hole list from HoleData1 and the settings from the first
 * HoleData2 row, and for legs the add-ons from HoleData3. Save writes the base material first and
 * then calls SaveHoles, which on one connection it opens itself deletes the material's hole rows
 * of type 1 (and type 3 for legs), reinserts them numbered from 1, and writes a single type-2
 * settings row with hole id 1. The HoleData fields each constructor reads (String1, Double1, Int1
 * and so on) match the MH_ columns SaveHoles writes, so a change to one side needs the same change
 * on the other.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using AlsaZo;
using VelraLin;

namespace MelbeMex
{
    #region Lock
    /// <summary>
    /// Lock material: per-hole rows with string offsets, plus one settings row holding the
    /// door-edge flag, the lock type and four string keys.
    /// </summary>
    public class MaterialLock : Material
    {
        /// <summary>
        /// Saved as type-1 rows in list order, so a hole's position becomes its hole id (the first
        /// is 1). It is null after the parameterless constructor, and SaveHoles iterates it without
        /// a check, so it must be set before Save.
        /// </summary>
        public BindingList<LockHole> Holes { get; set; }
        /// <summary>
        /// Stored in MH_INT1 of the settings row as 0 or 1 and read back with Convert.ToBoolean, so
        /// any non-zero stored value loads as true.
        /// </summary>
        public bool FromDoorEdge { get; set; }
        /// <summary>
        /// Stored as its integer value in MH_INT2. The constructor casts the stored integer back
        /// without a range check, so an unknown number becomes an undefined enum value rather than
        /// an error.
        /// </summary>
        public LockTypes LockType { get; set; }
        /// <summary>
        /// BarElemKey, PripiraElemKey, OppositeLock and BarMatKey go to MH_STR1 to MH_STR4 of the
        /// settings row in that order, and are read back from String1 to String4 of the first
        /// HoleData2 row.
        /// </summary>
        public string BarElemKey { get; set; }
        public string PripiraElemKey { get; set; }
        public string OppositeLock { get; set; }
        public string BarMatKey { get; set; }

        /// <summary>
        /// Writes the material through the base class, then replaces its MATHOLES rows. Those rows
        /// are keyed by Key, so Key must be final before this runs.
        /// </summary>
        public override void Save()
        {
            base.Save();
            this.SaveHoles();
        }

        /// <summary>
        /// Rewrites this lock's MATHOLES data on a connection that is opened and closed inside the
        /// method. Type-1 rows are deleted and reinserted, and the type-2 settings row is written
        /// through SqlHelper. Other hole types of the same material are not touched.
        /// </summary>
        public void SaveHoles()
        {
            using (FbConnection fco = new FbConnection(Global.DB.ConnectionString))
            {
                fco.Open();

                CollectionParametersSql p = null;
                string sql;
                string wherePart;

                // sql and wherePart come from the base class and are concatenated for every
                // insert. Every row below supplies the same full set of MH_ parameters, with
                // unused ones sent as zero or DBNull.
                Material.PrepareFieldsAndStatementForMatHoles(out sql, out wherePart);

                // Clearing all type-1 rows first means holes removed from the list also disappear
                // from the table, and the renumbered ids 1..n do not clash with old rows.
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + this.Key.Quoted() + " and MH_HOLE_TYPE=1", fco);

                // Hole ids restart at 1 on every save: with three holes the rows get ids 1, 2 and
                // 3, whatever ids they had when loaded.
                int i = 1;
                foreach (var lockHole in this.Holes)
                {
                    p = new CollectionParametersSql();
                    p.Add(new ParametriSql("MH_MAT_KEY", Key));
                    p.Add(new ParametriSql("MH_HOLE_ID", i));
                    p.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    p.Add(new ParametriSql("MH_INT1", 0));
                    p.Add(new ParametriSql("MH_INT2", 0));
                    p.Add(new ParametriSql("MH_DOUBLE1", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE2", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE3", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE4", 0.0));
                    p.Add(new ParametriSql("MH_DEP", lockHole.Dep));
                    p.Add(new ParametriSql("MH_DIA", lockHole.Dia));
                    // Lock offsets are strings, so they go into MH_STR1 and MH_STR2 while
                    // MH_DOUBLE1 to MH_DOUBLE4 stay 0.
                    p.Add(new ParametriSql("MH_STR1", lockHole.OffW));
                    p.Add(new ParametriSql("MH_STR2", lockHole.OffH));
                    p.Add(new ParametriSql("MH_STR3", lockHole.Type));
                    p.Add(new ParametriSql("MH_STR4", lockHole.Material));
                    p.Add(new ParametriSql("MH_STR5", lockHole.Macro));
                    p.Add(new ParametriSql("MH_STR6", lockHole.Condition));
                    p.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(sql + wherePart, p, fco);
                    i++;
                }

                // The settings row uses hole id 1 and type 2. Unlike the type-1 rows it is not
                // deleted first; the where clause passed to Execute names exactly that row.
                using (SqlHelper sh = new SqlHelper())
                {
                    sh.Add("MH_MAT_KEY", this.Key);
                    sh.Add("MH_HOLE_ID", 1);
                    sh.Add("MH_HOLE_TYPE", 2);
                    // Convert.ToInt16 turns true into 1 and false into 0.
                    sh.Add("MH_INT1", Convert.ToInt16(this.FromDoorEdge));
                    sh.Add("MH_INT2", (int)this.LockType);
                    sh.Add("MH_DOUBLE1", 0.0);
                    sh.Add("MH_DOUBLE2", 0.0);
                    sh.Add("MH_DOUBLE3", 0.0);
                    sh.Add("MH_DOUBLE4", 0.0);
                    sh.Add("MH_DEP", 0.0);
                    sh.Add("MH_DIA", 0.0);
                    sh.Add("MH_STR1", BarElemKey);
                    sh.Add("MH_STR2", PripiraElemKey);
                    sh.Add("MH_STR3", OppositeLock);
                    sh.Add("MH_STR4", BarMatKey);
                    sh.Add("MH_STR5", DBNull.Value);
                    sh.Add("MH_STR6", DBNull.Value);
                    sh.Add("MH_STR7", DBNull.Value);
                    sh.Add("MH_STR8", DBNull.Value);

                    sh.Execute("MATHOLES", " MH_MAT_KEY = " + this.Key.Quoted() + " AND MH_HOLE_ID=1 AND MH_HOLE_TYPE=2");
                }
            }
        }

        public MaterialLock() { }

        /// <summary>
        /// The base constructor loads the material and its HoleData lists, with connect, orKey and
        /// defQty passed through in the base signature's order. This body then turns those lists
        /// into typed properties.
        /// </summary>
        public MaterialLock(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0)
            : base(key, orKey, defQty, connect)
        {
            this.Holes = new BindingList<LockHole>();
            // Each HoleData1 row becomes one LockHole. String1 to String6 are taken in the same
            // order SaveHoles writes OffW, OffH, Type, Material, Macro and Condition.
            foreach (var h in this.HoleData1)
            {
                this.Holes.Add(new LockHole(h.String1, h.String2, h.Dep, h.Dia, h.String3, h.String4, h.String5, h.String6));
            }
            // Only the first HoleData2 row is used. When there is none, the settings keep their
            // defaults: false, LockType 0 and null keys.
            if (this.HoleData2.Count > 0)
            {
                this.BarElemKey = this.HoleData2[0].String1;
                this.PripiraElemKey = this.HoleData2[0].String2;
                this.FromDoorEdge = Convert.ToBoolean(this.HoleData2[0].Int1);
                this.LockType = (LockTypes)this.HoleData2[0].Int2;
                this.OppositeLock = this.HoleData2[0].String3;
                this.BarMatKey = this.HoleData2[0].String4;
            }
        }
    }

    /// <summary>
    /// Serializable data for one lock hole; every member is a plain auto-property.
    /// </summary>
    [Serializable()]
    public class LockHole
    {
        public string OffW { get; set; }
        public string OffH { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }
        public string Type { get; set; }
        public string Material { get; set; }
        public string Macro { get; set; }
        public string Condition { get; set; }

        public LockHole() { }

        /// <summary>
        /// Copies the arguments as given; unlike LiftHole, a null condition stays null.
        /// </summary>
        public LockHole(string offW, string offH, double dep, double dia, string type, string material, string macro, string condition)
        {
            this.OffW = offW;
            this.OffH = offH;
            this.Dep = dep;
            this.Dia = dia;
            this.Type = type;
            this.Macro = macro;
            this.Material = material;
            this.Condition = condition;
        }
    }
    #endregion

    #region Leg
    /// <summary>
    /// Leg material: numeric hole offsets, a settings row with height, rotation and add-on flag,
    /// and a list of add-on materials stored as type-3 rows.
    /// </summary>
    public class MaterialLeg : Material
    {
        /// <summary>
        /// Saved in list order as type-1 rows numbered from 1, and must be non-null before Save.
        /// </summary>
        public BindingList<LegHole> Holes { get; set; }
        /// <summary>
        /// Height, RotationType and AddOn share the type-2 row, in MH_DOUBLE1, MH_INT1 and MH_INT2
        /// respectively.
        /// </summary>
        public double Height { get; set; }
        public LegRotationTypes RotationType { get; set; }
        public bool AddOn { get; set; }

        /// <summary>
        /// Each entry becomes a type-3 row. Like Holes, it must be non-null when SaveHoles runs,
        /// which the parameterless constructor does not ensure.
        /// </summary>
        public List<LegAddOn> LegsAddOn { get; set; }

        public override void Save()
        {
            base.Save();
            this.SaveHoles();
        }

        /// <summary>
        /// Applies the lock's delete-then-insert pattern to type-1 holes, then writes the type-2
        /// settings row, then rewrites the type-3 add-ons, all on one connection opened here.
        /// </summary>
        public void SaveHoles()
        {
            using (FbConnection fco = new FbConnection(Global.DB.ConnectionString))
            {
                fco.Open();

                CollectionParametersSql p = null;
                string sql;
                string wherePart;

                Material.PrepareFieldsAndStatementForMatHoles(out sql, out wherePart);

                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + this.Key.Quoted() + " and MH_HOLE_TYPE=1", fco);

                int i = 1;
                foreach (var legHole in this.Holes)
                {
                    p = new CollectionParametersSql();
                    p.Add(new ParametriSql("MH_MAT_KEY", Key));
                    p.Add(new ParametriSql("MH_HOLE_ID", i));
                    p.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    p.Add(new ParametriSql("MH_INT1", 0));
                    p.Add(new ParametriSql("MH_INT2", 0));
                    // Leg offsets are numeric, so they use MH_DOUBLE1 and MH_DOUBLE2 and the
                    // string columns stay DBNull.
                    p.Add(new ParametriSql("MH_DOUBLE1", legHole.OffW));
                    p.Add(new ParametriSql("MH_DOUBLE2", legHole.OffD));
                    p.Add(new ParametriSql("MH_DOUBLE3", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE4", 0.0));
                    p.Add(new ParametriSql("MH_DEP", legHole.Dep));
                    p.Add(new ParametriSql("MH_DIA", legHole.Dia));
                    p.Add(new ParametriSql("MH_STR1", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR6", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(sql + wherePart, p, fco);
                    i++;
                }

                using (SqlHelper sh2 = new SqlHelper())
                {
                    sh2.Add("MH_MAT_KEY", this.Key);
                    sh2.Add("MH_HOLE_ID", 1);
                    sh2.Add("MH_HOLE_TYPE", 2);
                    sh2.Add("MH_INT1", (int)this.RotationType);
                    // AddOn is passed as a bool; the constructor reads it back from Int2 with
                    // Convert.ToBoolean.
                    sh2.Add("MH_INT2", this.AddOn);
                    sh2.Add("MH_DOUBLE1", this.Height);
                    sh2.Add("MH_DOUBLE2", 0.0);
                    sh2.Add("MH_DOUBLE3", 0.0);
                    sh2.Add("MH_DOUBLE4", 0.0);
                    sh2.Add("MH_DEP", 0.0);
                    sh2.Add("MH_DIA", 0.0);
                    sh2.Add("MH_STR1", DBNull.Value);
                    sh2.Add("MH_STR2", DBNull.Value);
                    sh2.Add("MH_STR3", DBNull.Value);
                    sh2.Add("MH_STR4", DBNull.Value);
                    sh2.Add("MH_STR5", DBNull.Value);
                    sh2.Add("MH_STR6", DBNull.Value);
                    sh2.Add("MH_STR7", DBNull.Value);
                    sh2.Add("MH_STR8", DBNull.Value);
                    sh2.Execute("MATHOLES", " MH_MAT_KEY = " + this.Key.Quoted() + " and  MH_HOLE_ID=1 and MH_HOLE_TYPE=2");
                }

                // The insert statement is fetched again before the add-on loop, and the same sql
                // and wherePart serve the type-3 rows.
                Material.PrepareFieldsAndStatementForMatHoles(out sql, out wherePart);

                // Only type-3 rows are cleared here, so add-on ids restart at 1 independently of
                // the hole ids.
                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + this.Key.Quoted() + " and MH_HOLE_TYPE=3", fco);

                // Add-ons are renumbered by list position, so one loaded with Id 5 but sitting
                // first in the list is saved with id 1. The LegAddOn.Id property itself is never
                // written.
                i = 1;
                foreach (var addOn in this.LegsAddOn)
                {
                    p = new CollectionParametersSql();
                    p.Add(new ParametriSql("MH_MAT_KEY", Key));
                    p.Add(new ParametriSql("MH_HOLE_ID", i));
                    p.Add(new ParametriSql("MH_HOLE_TYPE", 3));
                    p.Add(new ParametriSql("MH_INT1", 0));
                    p.Add(new ParametriSql("MH_INT2", 0));
                    // OffsetX and OffsetY go to MH_DOUBLE1 and MH_DOUBLE2, and the add-on's
                    // material key goes to MH_STR1, matching what the constructor reads from
                    // HoleData3.
                    p.Add(new ParametriSql("MH_DOUBLE1", addOn.OffsetX));
                    p.Add(new ParametriSql("MH_DOUBLE2", addOn.OffsetY));
                    p.Add(new ParametriSql("MH_DOUBLE3", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE4", 0.0));
                    p.Add(new ParametriSql("MH_DEP", 0.0));
                    p.Add(new ParametriSql("MH_DIA", 0.0));
                    p.Add(new ParametriSql("MH_STR1", addOn.MatKey));
                    p.Add(new ParametriSql("MH_STR2", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR5", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR6", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(sql + wherePart, p, fco);
                    i++;
                }
            }
        }

        public MaterialLeg() { }

        /// <summary>
        /// Rebuilds holes from HoleData1, settings from the first HoleData2 row and add-ons from
        /// HoleData3. Holes and LegsAddOn are always created here, possibly empty.
        /// </summary>
        public MaterialLeg(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0)
            : base(key, orKey, defQty, connect)
        {
            this.Holes = new BindingList<LegHole>();
            foreach (var h in this.HoleData1)
            {
                this.Holes.Add(new LegHole(h.Double1, h.Double2, h.Dep, h.Dia));
            }
            if (this.HoleData2.Count > 0)
            {
                this.Height = this.HoleData2[0].Double1;
                this.RotationType = (LegRotationTypes)this.HoleData2[0].Int1;
                this.AddOn = Convert.ToBoolean(this.HoleData2[0].Int2);
            }
            this.LegsAddOn = new List<LegAddOn>();
            foreach (var h in this.HoleData3)
            {
                // The add-on keeps the row's Id as loaded; SaveHoles later replaces the stored ids
                // with list positions.
                this.LegsAddOn.Add(new LegAddOn(h.Id, h.String1, h.Double1, h.Double2));
            }
        }

        /// <summary>
        /// Looks up an add-on by material key using ordinal string equality; if several share the
        /// key, the first in list order wins. When nothing matches it returns a new LegAddOn (Id 0,
        /// null MatKey, offsets 0) instead of null, so callers always get an object they can read
        /// offsets from.
        /// </summary>
        public LegAddOn GetAddOnData(string matKey)
        {
            var addOn = LegsAddOn.FirstOrDefault(m => m.MatKey == matKey);
            if (addOn != null)
            {
                return addOn;
            }
            else
            {
                return new LegAddOn();
            }
        }
    }

    /// <summary>
    /// Serializable leg hole with numeric width and depth offsets.
    /// </summary>
    [Serializable()]
    public class LegHole
    {
        public double OffW { get; set; }
        public double OffD { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }

        public LegHole() { }

        public LegHole(double offW, double offD, double dep, double dia)
        {
            this.OffW = offW;
            this.OffD = offD;
            this.Dep = dep;
            this.Dia = dia;
        }
    }

    /// <summary>
    /// One add-on material attached to a leg: its key and its X/Y offset.
    /// </summary>
    [Serializable()]
    public class LegAddOn
    {
        public int Id { get; set; }
        public string MatKey { get; set; }
        public double OffsetX { get; set; }
        public double OffsetY { get; set; }

        public LegAddOn() { }

        /// <summary>
        /// moveX and moveY become OffsetX and OffsetY.
        /// </summary>
        public LegAddOn(int id, string matKey, double moveX, double moveY)
        {
            this.Id = id;
            this.MatKey = matKey;
            this.OffsetX = moveX;
            this.OffsetY = moveY;
        }
    }
    #endregion

    #region Lift
    /// <summary>
    /// Lift material: string-offset holes with an optional material key, settings for door edge,
    /// quantity and sides, and option flags derived from the holes.
    /// </summary>
    public class MaterialLift : Material
    {
        public BindingList<LiftHole> Holes { get; set; }
        public bool FromDoorEdge { get; set; }
        /// <summary>
        /// Saved in MH_INT2 of the settings row and read back with Convert.ToBoolean.
        /// </summary>
        public bool QtyEqSelPositions { get; set; }
        /// <summary>
        /// Stored in MH_STR1 of the settings row.
        /// </summary>
        public string Sides { get; set; }

        /// <summary>
        /// XmlIgnore keeps these computed flags out of XML serialization; they are recomputed from
        /// Holes on every read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool HasElectricOption
        {
            get
            {
                // True when any hole's Condition contains an upper-case "E", compared
                // case-sensitively, so "E" or "Electric" matches. Condition must be non-null; both
                // LiftHole constructors ensure that, but the setter does not.
                return this.Holes.FirstOrDefault(h => h.Condition.Contains("E")) != null ? true : false;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool HasColorOption
        {
            get
            {
                // A null MatKey is skipped explicitly; a key containing "###" anywhere, such as
                // "ABC###", makes this true.
                return this.Holes.FirstOrDefault(h => h.MatKey != null && h.MatKey.Contains("###")) != null ? true : false;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool HasAluOption
        {
            get
            {
                // The comparison is case-sensitive: "Alu" and "AluFrame" match, but "ALU" does
                // not.
                return this.Holes.FirstOrDefault(h => h.Condition.Contains("Alu")) != null ? true : false;
            }
        }

        public override void Save()
        {
            base.Save();
            this.SaveHoles();
        }

        /// <summary>
        /// Same pattern as the other materials: delete and reinsert the type-1 rows, then write the
        /// type-2 settings row, on one connection opened here.
        /// </summary>
        public void SaveHoles()
        {            
            using (FbConnection fco = new FbConnection(Global.DB.ConnectionString))
            {
                fco.Open();
                
                CollectionParametersSql p = null;
                string sql;
                string wherePart;

                Material.PrepareFieldsAndStatementForMatHoles(out sql, out wherePart);

                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + this.Key.Quoted() + " and MH_HOLE_TYPE=1", fco);

                int i = 1;
                foreach (var liftHole in this.Holes)
                {
                    p = new CollectionParametersSql();
                    p.Add(new ParametriSql("MH_MAT_KEY", Key));
                    // Postfix increment: the first hole is written with id 1, and i is then 2 for
                    // the next one.
                    p.Add(new ParametriSql("MH_HOLE_ID", i++));
                    p.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    p.Add(new ParametriSql("MH_INT1", 0));
                    p.Add(new ParametriSql("MH_INT2", 0));
                    p.Add(new ParametriSql("MH_DOUBLE1", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE2", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE3", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE4", 0.0));
                    p.Add(new ParametriSql("MH_DEP", liftHole.Dep));
                    p.Add(new ParametriSql("MH_DIA", liftHole.Dia));
                    p.Add(new ParametriSql("MH_STR1", liftHole.OffW));
                    p.Add(new ParametriSql("MH_STR2", liftHole.OffH));
                    p.Add(new ParametriSql("MH_STR3", liftHole.Type));
                    // MatKey is stored in MH_STR4 and Macro in MH_STR5, the reverse of the order
                    // of LiftHole's constructor parameters.
                    p.Add(new ParametriSql("MH_STR4", liftHole.MatKey));
                    p.Add(new ParametriSql("MH_STR5", liftHole.Macro));
                    p.Add(new ParametriSql("MH_STR6", liftHole.Condition));
                    p.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(sql + wherePart, p, fco);
                }

                using (SqlHelper sh = new SqlHelper())
                {
                    sh.Add("MH_MAT_KEY", this.Key);
                    sh.Add("MH_HOLE_ID", 1);
                    sh.Add("MH_HOLE_TYPE", 2);
                    // FromDoorEdge and QtyEqSelPositions are handed to SqlHelper as bools, not
                    // converted to Int16 as in the lock.
                    sh.Add("MH_INT1", this.FromDoorEdge);
                    sh.Add("MH_INT2", this.QtyEqSelPositions);
                    sh.Add("MH_DOUBLE1", 0.0);
                    sh.Add("MH_DOUBLE2", 0.0);
                    sh.Add("MH_DOUBLE3", 0.0);
                    sh.Add("MH_DOUBLE4", 0.0);
                    sh.Add("MH_DEP", 0.0);
                    sh.Add("MH_DIA", 0.0);
                    sh.Add("MH_STR1", this.Sides);
                    sh.Add("MH_STR2", DBNull.Value);
                    sh.Add("MH_STR3", DBNull.Value);
                    sh.Add("MH_STR4", DBNull.Value);
                    sh.Add("MH_STR5", DBNull.Value);
                    sh.Add("MH_STR6", DBNull.Value);
                    sh.Add("MH_STR7", DBNull.Value);
                    sh.Add("MH_STR8", DBNull.Value);
                    sh.Execute("MATHOLES", "MH_MAT_KEY = " + this.Key.Quoted() + " and MH_HOLE_ID=1 and MH_HOLE_TYPE=2");
                }
            }
        }

        public MaterialLift() { }

        /// <summary>
        /// Settings come only from the first HoleData2 row; without one they stay false and null.
        /// </summary>
        public MaterialLift(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0)
            : base(key, orKey, defQty, connect)
        {
            this.Holes = new BindingList<LiftHole>();
            foreach (var h in this.HoleData1)
            {
                // Arguments follow LiftHole's signature (type, macro, matKey, condition), so
                // String3, String5, String4 and String6 map to Type, Macro, MatKey and Condition.
                this.Holes.Add(new LiftHole(h.String1, h.String2, h.Dep, h.Dia, h.String3, h.String5, h.String4, h.String6));
            }
            if (this.HoleData2.Count > 0)
            {
                this.FromDoorEdge = Convert.ToBoolean(this.HoleData2[0].Int1);
                this.QtyEqSelPositions = Convert.ToBoolean(this.HoleData2[0].Int2);
                this.Sides = this.HoleData2[0].String1;
            }
        }
    }

    /// <summary>
    /// Serializable lift hole with string offsets like the lock's; a MatKey containing "###" is
    /// what HasColorOption detects.
    /// </summary>
    [Serializable()]
    public class LiftHole
    {
        public string OffW { get; set; }
        public string OffH { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }
        public string Type { get; set; }
        public string Macro { get; set; }
        public string MatKey { get; set; }
        public string Condition { get; set; }

        public LiftHole() 
        {
            this.Condition = "";
        }

        public LiftHole(string offW, string offH, double dep, double dia, string type, string macro, string matKey, string condition)
        {
            this.OffW = offW;
            this.OffH = offH;
            this.Dep = dep;
            this.Dia = dia;
            this.Type = type;
            this.Macro = macro;
            this.MatKey = matKey;
            // A null condition is stored as "", so HasElectricOption and HasAluOption can call
            // Contains on it.
            this.Condition = condition == null? "" : condition;
        }
    }

    /// <summary>
    /// Serializable pairing of an electric flag and a cover-cap colour with a material key; it has
    /// no database code in this file.
    /// </summary>
    [Serializable()]
    public class LiftCoverCap
    {
        public bool Electric { get; set; }
        public LiftCoverCapColors Color { get; set; }

        public string MatKey { get; set; }
        public LiftCoverCap() {;}

        public LiftCoverCap(bool electric, LiftCoverCapColors color, string matKey)
        {
            this.Electric = electric;
            this.Color = color;
            this.MatKey = matKey;
        }
    }
    #endregion

    #region Interior
    /// <summary>
    /// Interior fitting material: numeric holes tied to a face and an origin, plus settings for
    /// holes per piece, mirroring and behind-back placement.
    /// </summary>
    public class MaterialInterior : Material
    {
        public BindingList<InteriorHole> Holes { get; set; }
        /// <summary>
        /// HolesQtyPerPcs, CanMirror and BehindBack share the type-2 row, in MH_INT1, MH_INT2 and
        /// MH_DOUBLE1.
        /// </summary>
        public int HolesQtyPerPcs { get; set; }
        public bool CanMirror { get; set; }
        public bool BehindBack { get; set; }

        public override void Save()
        {
            base.Save();
            this.SaveHoles();
        }

        /// <summary>
        /// Same delete-and-reinsert pattern: type-1 holes numbered from 1, then the type-2 settings
        /// row, all on a connection opened here.
        /// </summary>
        public void SaveHoles()
        {
            using (FbConnection fco = new FbConnection(Global.DB.ConnectionString))
            {
                fco.Open();

                CollectionParametersSql p = null;
                string sql;
                string wherePart;

                Material.PrepareFieldsAndStatementForMatHoles(out sql, out wherePart);

                SqlFunc.ExecuteCmdSqlWithConnect("DELETE FROM MATHOLES WHERE MH_MAT_KEY = " + this.Key.Quoted() + " and MH_HOLE_TYPE=1", fco);

                int i = 1;
                foreach (var interiorHole in this.Holes)
                {
                    p = new CollectionParametersSql();
                    p.Add(new ParametriSql("MH_MAT_KEY", Key));
                    p.Add(new ParametriSql("MH_HOLE_ID", i));
                    p.Add(new ParametriSql("MH_HOLE_TYPE", 1));
                    // Side and Origin are stored as integers in the integer columns; the
                    // constructor casts them back to CuboidFaces and FaceOrigins.
                    p.Add(new ParametriSql("MH_INT1", interiorHole.Side));
                    p.Add(new ParametriSql("MH_INT2", interiorHole.Origin));
                    p.Add(new ParametriSql("MH_DOUBLE1", interiorHole.OffW));
                    p.Add(new ParametriSql("MH_DOUBLE2", interiorHole.OffH));
                    p.Add(new ParametriSql("MH_DOUBLE3", 0.0));
                    p.Add(new ParametriSql("MH_DOUBLE4", 0.0));
                    p.Add(new ParametriSql("MH_DEP", interiorHole.Dep));
                    p.Add(new ParametriSql("MH_DIA", interiorHole.Dia));
                    // HoleType and Material use MH_STR1 and MH_STR2, and Macro uses MH_STR5;
                    // MH_STR3 and MH_STR4 stay DBNull.
                    p.Add(new ParametriSql("MH_STR1", interiorHole.HoleType));
                    p.Add(new ParametriSql("MH_STR2", interiorHole.Material));
                    p.Add(new ParametriSql("MH_STR3", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR4", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR5", interiorHole.Macro));
                    p.Add(new ParametriSql("MH_STR6", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR7", DBNull.Value));
                    p.Add(new ParametriSql("MH_STR8", DBNull.Value));
                    SqlFunc.ExecuteCmdSqlWithConnect(sql + wherePart, p, fco);
                    i++;
                }

                using (SqlHelper sh = new SqlHelper())
                {
                    sh.Add("MH_MAT_KEY", this.Key);
                    sh.Add("MH_HOLE_ID", 1);
                    sh.Add("MH_HOLE_TYPE", 2);
                    sh.Add("MH_INT1", this.HolesQtyPerPcs);
                    sh.Add("MH_INT2", this.CanMirror);
                    // BehindBack is a bool but is written to a double column. The constructor
                    // reads it with Convert.ToBoolean on Double1, so any non-zero value loads as
                    // true.
                    sh.Add("MH_DOUBLE1", this.BehindBack);
                    sh.Add("MH_DOUBLE2", 0.0);
                    sh.Add("MH_DOUBLE3", 0.0);
                    sh.Add("MH_DOUBLE4", 0.0);
                    sh.Add("MH_DEP", 0.0);
                    sh.Add("MH_DIA", 0.0);
                    sh.Add("MH_STR1", DBNull.Value);
                    sh.Add("MH_STR2", DBNull.Value);
                    sh.Add("MH_STR3", DBNull.Value);
                    sh.Add("MH_STR4", DBNull.Value);
                    sh.Add("MH_STR5", DBNull.Value);
                    sh.Add("MH_STR6", DBNull.Value);
                    sh.Add("MH_STR7", DBNull.Value);
                    sh.Add("MH_STR8", DBNull.Value);
                    sh.Execute("MATHOLES", "MH_MAT_KEY = " + this.Key.Quoted() + " and MH_HOLE_ID=1 and MH_HOLE_TYPE=2");
                }
            }
        }

        public MaterialInterior() { }

        /// <summary>
        /// Builds holes from HoleData1 and settings from the first HoleData2 row. Holes load
        /// unmirrored, so any mirroring is applied afterwards through SetMirrorHoles.
        /// </summary>
        public MaterialInterior(string key, FbConnection connect = null, string orKey = null, decimal defQty = 0) :
            base(key, orKey, defQty, connect)
        {
            this.Holes = new BindingList<InteriorHole>();
            foreach (var h in this.HoleData1)
            {
                // A hole saved with an empty or null type string loads with HoleType "Hole":
                // String1 "" gives "Hole", while "Groove" stays "Groove".
                this.Holes.Add(new InteriorHole(h.Double1, h.Double2, h.Dep, h.Dia, (CuboidFaces)h.Int1, (FaceOrigins)h.Int2,
                               h.String5, string.IsNullOrEmpty(h.String1) ? "Hole" : h.String1, h.String2));
            }
            if (this.HoleData2.Count > 0)
            {
                this.HolesQtyPerPcs = this.HoleData2[0].Int1;
                this.CanMirror = Convert.ToBoolean(this.HoleData2[0].Int2);
                this.BehindBack = Convert.ToBoolean(this.HoleData2[0].Double1);
            }
        }

        /// <summary>
        /// Mirrors every hole in place. Calling it twice restores the original sides, origins and
        /// offsets, but each hole's Mirrored flag stays true.
        /// </summary>
        public void SetMirrorHoles()
        {
            foreach (var hole in this.Holes)
            {
                hole.SetMirrorHole();
            }
        }
    }

    /// <summary>
    /// Serializable interior hole; Side and Origin are plain ints, so SetMirrorHole can swap them
    /// by number.
    /// </summary>
    [Serializable()]
    public class InteriorHole
    {
        public double OffW { get; set; }
        public double OffH { get; set; }
        public double Dep { get; set; }
        public double Dia { get; set; }
        public int Side { get; set; }
        public int Origin { get; set; }
        public string Macro { get; set; }
        public string HoleType { get; set; }
        public string Material { get; set; }

        /// <summary>
        /// Set only by SetMirrorHole and never cleared. It is hidden from property grids and
        /// excluded from XML, so it is false after XML deserialization or a reload.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public bool Mirrored { get; private set; }

        public InteriorHole() { }

        public InteriorHole(double offW, double offH, double dep, double dia, CuboidFaces side, FaceOrigins origin, string macro, string holeType, string material)
        {
            this.OffW = offW;
            this.OffH = offH;
            this.Dep = dep;
            this.Dia = dia;
            this.Side = (int)side;
            this.Origin = (int)origin;
            this.Macro = macro;
            this.HoleType = holeType;
            this.Material = material;
        }

        /// <summary>
        /// Swaps side 4 with side 5 and leaves every other side unchanged, then adjusts the origin.
        /// For example, Side 4 with Origin 1 becomes Side 5 with Origin 7.
        /// </summary>
        public void SetMirrorHole()
        {
            switch (this.Side)
            {
                case 4:
                    this.Side = 5;
                    break;
                case 5:
                    this.Side = 4;
                    break;
                default:
                    break;
            }

            SetMirrorOrigin();

            this.Mirrored = true;
        }

        /// <summary>
        /// Swaps origins in the pairs 0-6, 1-7 and 2-8. Origins 3, 4 and 5 keep their value and
        /// negate OffW instead, so Origin 4 with OffW 32 ends as Origin 4 with OffW -32. Any other
        /// value changes nothing, and each step undoes itself when applied again.
        /// </summary>
        private void SetMirrorOrigin()
        {
            switch (this.Origin)
            {
                case 0:
                    this.Origin = 6;
                    break;
                case 1:
                    this.Origin = 7;
                    break;
                case 2:
                    this.Origin = 8;
                    break;
                case 6:
                    this.Origin = 0;
                    break;
                case 7:
                    this.Origin = 1;
                    break;
                case 8:
                    this.Origin = 2;
                    break;
                case 3:
                case 4:
                case 5:
                    this.OffW = -this.OffW;
                    break;
                default:
                    break;
            }
        }
    }
    #endregion
}
