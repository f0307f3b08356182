/*
 * Places connector holes along a joint between two elements and records the materials used. Insert
 * walks each ring of the joint (and, with FJoint set, each ring of an expanded copy of it). For
 * each ring, PrepareJointGeometryData chooses Primary and Secondary, a start node, a direction and
 * an edge length. ProcessMaterialData then picks materials and fills the offset lists valuesMoz
 * and valuesVez from a distribution string or from ConnValues. Finally an MTconnector is created
 * at each non-deleted offset. The steps share state through instance fields (Primary, Secondary,
 * matMoz, matVez, the lists, Idx), so they must run in that order. SetValuesFinal turns absolute
 * offsets into step increments that the creation loops add one after another.
 */
using ElvoRix.Locator;
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// All settings live in Parameters, filled by Init and read through the private wrappers below;
    /// Joint must be set before the public Insert does anything.
    /// </summary>
    public class MTconnConnector : HoleNode
    {
        /// <summary>
        /// When null, element frames come from the surfaces' own ecs and eidLinked is 0; when set,
        /// its frames, Phi and DrawHoles flag steer the insertion.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public MTproMacro Poz;

        /// <summary>
        /// Joint whose Cycles the public Insert walks; a null Joint makes Insert return false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Joint Joint;

        /// <summary>
        /// Created from Mat at the start of each ring, then possibly replaced by the dowel material
        /// found through a connector key.
        /// </summary>
        private MelbeMex.Material matMoz;
        /// <summary>
        /// Starts as the same material as matMoz and changes only when a connector key supplies its
        /// own connector material.
        /// </summary>
        private MelbeMex.Material matVez;
        /// <summary>
        /// Offsets for the first loop in Insert, held as absolute distances until SetValuesFinal
        /// turns them into increments.
        /// </summary>
        private ConnectorMetaList valuesMoz;
        /// <summary>
        /// Copy of valuesMoz taken before SetValuesFinal, so it keeps absolute offsets;
        /// CollectValuesMoz reads it from other connectors in the tree.
        /// </summary>
        private ConnectorMetaList _valuesMoz;
        /// <summary>
        /// Offsets for the second loop in Insert, built and finalised the same way as valuesMoz.
        /// </summary>
        private ConnectorMetaList valuesVez;

        /// <summary>
        /// Static, so it affects every instance: turns on the tie-break in GetInitialNode when two
        /// ring points are equally near the box minimum.
        /// </summary>
        public static bool RobustInitialNodeCheck = true;

        /// <summary>
        /// Fixed precision model with scale 1/EPS, so polygons built by Expand snap their
        /// coordinates to a grid of Compare.EPS.
        /// </summary>
        private static NetTopologySuite.Geometries.GeometryFactory factory = new NetTopologySuite.Geometries.GeometryFactory(new NetTopologySuite.Geometries.PrecisionModel(1.0 / Compare.EPS));

        #region Properties
        [System.Xml.Serialization.XmlIgnore]
        public ElementNode Primary { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ElementNode Secondary { get; set; }

        /// <summary>
        /// Per element type defaults that set Mir in prepare-only runs of PrepareJointGeometryData.
        /// </summary>
        public ConnectorSides DefaultSides { get; set; }

        /// <summary>
        /// Follows the XmlSerializer ShouldSerialize naming pattern, so DefaultSides is written
        /// only while InForm is true.
        /// </summary>
        public bool ShouldSerializeDefaultSides()
        {
            return InForm;
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool InForm { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public ParString Mat { get { return mat; } }

        /// <summary>
        /// Running counter passed to each MTConnector; it is incremented for every offset, deleted
        /// or not.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public uint Idx { get; set; }
        #endregion
        #region Private Properties
        /// <summary>
        /// Each wrapper looks its parameter up by key on every access, so the keys must match the
        /// ones added in Init; writing .Value changes the stored parameter.
        /// </summary>
        private ParString mat { get { return Parameters.Get<ParString>("Mat"); } }

        private ParString matGer { get { return Parameters.Get<ParString>("MatGer"); } }

        private ParString matSlt { get { return Parameters.Get<ParString>("MatSlt"); } }

        private ParString matTwM { get { return Parameters.Get<ParString>("MatTwM"); } }

        private ParString matTwS { get { return Parameters.Get<ParString>("MatTwS"); } }

        /// <summary>
        /// Key is "MatBac", not "MatBack".
        /// </summary>
        private ParString matBack { get { return Parameters.Get<ParString>("MatBac"); } }

        private ParString matBa2Tk { get { return Parameters.Get<ParString>("MatBa2Tk"); } }

        private ParString matBa2Tn { get { return Parameters.Get<ParString>("MatBa2Tn"); } }

        private ParFloat num { get { return Parameters.Get<ParFloat>("Num"); } }

        private ParFloat odmikS { get { return Parameters.Get<ParFloat>("OfF"); } }

        private ParFloat odmikZ { get { return Parameters.Get<ParFloat>("OfB"); } }

        private ParFloat raster { get { return Parameters.Get<ParFloat>("Ras"); } }

        private ParFloat sredinsko { get { return Parameters.Get<ParFloat>("Mid"); } }

        private ParFloat noRaster { get { return Parameters.Get<ParFloat>("NRas"); } }

        private ParFloat odmDodat { get { return Parameters.Get<ParFloat>("AddO"); } }

        private ParFloat dodatSpr { get { return Parameters.Get<ParFloat>("AddF"); } }

        private ParFloat dodatZad { get { return Parameters.Get<ParFloat>("AddB"); } }

        private ParString razporeditev { get { return Parameters.Get<ParString>("Raz"); } }

        private ParString hc { get { return Parameters.Get<ParString>("HC"); } }

        private ParFloat ofTh { get { return Parameters.Get<ParFloat>("OfTh"); } }

        private ParFloat mir { get { return Parameters.Get<ParFloat>("Mir"); } }

        private ParFloat rev { get { return Parameters.Get<ParFloat>("Rev"); } }

        private ParFloat offLon { get { return Parameters.Get<ParFloat>("OfLon"); } }

        public ParFloat LimEl2 { get { return Parameters.Get<ParFloat>("LimEl2"); } }

        private ParFloat refEl { get { return Parameters.Get<ParFloat>("RefEl"); } }

        #endregion

        /// <summary>
        /// When true, ProcessPosForLamelo rebuilds the lamelo frame from the short and long edges
        /// before its final quarter turn.
        /// </summary>
        private bool rotation2 = true;
        /// <summary>
        /// When true, PrepareJointGeometryData may raise dirEdgeLength to a longer edge that runs
        /// parallel to the long edge.
        /// </summary>
        private bool startWithLongestSegment = true;
        /// <summary>
        /// In auto mode a ring whose short edge is below this length gets no connectors; zero turns
        /// the check off.
        /// </summary>
        private double minShortEdgeLength = 10;

        #region class ConnectorMeta
        /// <summary>
        /// One offset along the joint plus a Deleted flag; deleted entries still move the running
        /// position in Insert but create no hole.
        /// </summary>
        public class ConnectorMeta
        {
            public bool Deleted { get; set; }

            public double Val { get; set; }

            public ConnectorMeta(double val)
            {
                Deleted = false;
                Val = val;
            }

            public override string ToString()
            {
                return string.Format("Val: " + Val + ", Deleted: " + Deleted);
            }
        }
        #endregion
        #region class ConnectorMetaList
        /// <summary>
        /// Ordered list of ConnectorMeta with indexing by position; ordering matters because
        /// SetValuesFinal turns entries into increments in list order.
        /// </summary>
        public class ConnectorMetaList : IEnumerable<ConnectorMeta>
        {
            #region Add

            /// <summary>
            /// Returns the new entry so callers can set its Deleted flag right away, as the copying
            /// AddRange does.
            /// </summary>
            public ConnectorMeta Add(double val)
            {
                items.Add(new ConnectorMeta(val));
                return items[items.Count - 1];
            }

            public void AddRange(List<double> values)
            {
                values.ForEach((val) => Add(val));
            }

            /// <summary>
            /// Copies each entry's value and Deleted flag into new entries, so later in-place edits
            /// of the source do not reach this list; a null source adds nothing.
            /// </summary>
            public void AddRange(ConnectorMetaList other)
            {
                if (other == null)
                    return;
                foreach (var item in other.items)
                {
                    Add(item.Val).Deleted = item.Deleted;
                }
            }

            public void Clear()
            {
                items.Clear();
            }

            public int Count
            {
                get { return items.Count; }
            }

            /// <summary>
            /// Count written to EInfo, so deleted offsets are not counted as material.
            /// </summary>
            public int GetNonDeletedCount()
            {
                return items.Where((i) => !i.Deleted).Count();
            }

            /// <summary>
            /// Enumerable.Last throws on an empty list; the caller in ParseRazporeditev checks
            /// Count first.
            /// </summary>
            public double Last()
            {
                return items.Last().Val;
            }

            /// <summary>
            /// Ascending by Val; List.Sort is not stable, so entries with equal values may swap,
            /// carrying their Deleted flags with them.
            /// </summary>
            public void Sort()
            {
                items.Sort((m1, m2) => m1.Val.CompareTo(m2.Val));
            }

            public void AddRange(IEnumerable<double> vals)
            {
                foreach (var val in vals)
                {
                    Add(val);
                }
            }

            #endregion
            private List<ConnectorMeta> items = new List<ConnectorMeta>();

            public ConnectorMeta this[int idx] { get { return items[idx]; } }

            public void Reverse()
            {
                items.Reverse();
            }

            public IEnumerator<ConnectorMeta> GetEnumerator()
            {
                return items.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
        /// <summary>
        /// Lets a connector not yet attached to a tree name the parent that CollectValuesMoz should
        /// search.
        /// </summary>
        public delegate NodeObject GetFutureParent();

        [System.Xml.Serialization.XmlIgnore]
        public GetFutureParent _Parent;
        #endregion
        #region Initializer
        /// <summary>
        /// Init must run before anything reads Parameters, since every wrapper fetches by key.
        /// </summary>
        public MTconnConnector()
        {
            Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MoznikiVezniki", "MoznikiVezniki");
            Init();
            valuesMoz = new ConnectorMetaList();
            valuesVez = new ConnectorMetaList();
        }
        /// <summary>
        /// Skips Init and gets its parameters only from the base copy constructor; the offset lists
        /// start empty and materials are set again on the next Insert.
        /// </summary>
        public MTconnConnector(MTconnConnector other) : base(other)
        {
            valuesMoz = new ConnectorMetaList();
            valuesVez = new ConnectorMetaList();
            DefaultSides = other.DefaultSides;
        }
        #endregion
        #region Virtual Properties
        public override MelbeMex.DrillTypes Type
        {
            get { return MelbeMex.DrillTypes.Connector; }
        }
        #endregion
        #region Virtual Methods
        public override NodeObject Clone()
        {
            return new MTconnConnector(this);
        }
        #endregion
        #region Virtual Properties
        public override int ImageIndex
        {
            get { return 26; }
        }
        #endregion
        #region Protected Virtual Methods
        /// <summary>
        /// Adds every parameter the wrappers and Insert read. Flag parameters use the
        /// DefBoolCaption yes/no caption and are read through ValueBool. The default material keys
        /// depend on the UI language.
        /// </summary>
        protected virtual void Init()
        {
            var materialConn = "7MS";
            var materialConnG = "7MSZ";
            var materialConnSlave = "7MSS";
            var materialConnBacka1 = "7MSR";
            var materialConnBacka2 = "7MSR";
            var materialConnBacka2TN = "7V0H";
            // German and Croatian settings swap in their own default keys; any other language
            // keeps the first set.
            if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Deutsch)
            {
                materialConn = "7DUBS";
                materialConnG = "7DUBSG";
                materialConnSlave = "7DUBSS";
                materialConnBacka1 = "7DUBS";
                materialConnBacka2 = "7DUBS";
                materialConnBacka2TN = "7S";
            }
            else if (MelbeMex.Global.Params.Language == VelraLin.LanguageSupport.Languages.Hrvatski)
            {
                materialConn = "7TS";
                materialConnG = "7TSG";
                materialConnSlave = "7TSS";
                materialConnBacka1 = "7TS";
                materialConnBacka2 = "7TS";
                materialConnBacka2TN = "7VIJ";
            }
            Parameters.Add(new ParString("Mat", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Mat", "Material"), materialConn));
            Parameters.Add(new ParString("MatGer", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MatGer", "Material v zajeri"), materialConnG));
            Parameters.Add(new ParString("MatSlt", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MatSlt", "Material za poševni spoj"), materialConn));
            Parameters.Add(new ParString("MatTwM", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MatTwM", "Material za dvojček master"), materialConn));
            Parameters.Add(new ParString("MatTwS", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MatTwS", "Material za dvojček slave"), materialConnSlave));
            Parameters.Add(new ParString("MatBac", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MatBac", "Material za debelo hrbtišče 1"), materialConnBacka1));
            Parameters.Add(new ParString("MatBa2Tk", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MatBa2Tk", "Material za debelo hrbtišče 2"), materialConnBacka2));
            Parameters.Add(new ParString("MatBa2Tn", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MatBa2Tn", "Material za tanko hrbtišče 2"), materialConnBacka2TN));
            Parameters.Add(new ParFloat("Num", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Num", "Število"), 4));
            Parameters.Add(new ParFloat("OfF", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfF", "Odmik spredaj"), 25));
            Parameters.Add(new ParFloat("OfB", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfB", "Odmik zadaj"), 25));
            Parameters.Add(new ParFloat("Ras", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Ras", "Raster"), 128));
            Parameters.Add(new ParFloat("Mid", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Mid", "Sredinsko"), 0));
            Parameters.Add(new ParFloat("NRas", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("NRas", "Ne upoštevaj rastra"), 0));
            Parameters.Add(new ParFloat("AddF", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("AddF", "Dodatni spredaj"), 0));
            Parameters.Add(new ParFloat("AddB", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("AddB", "Dodatni zadaj"), 0));
            Parameters.Add(new ParFloat("AddR", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("AddR", "Dodatni med raster"), 0));
            Parameters.Add(new ParFloat("AddO", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("AddO", "Odmik dodatnega"), 32));
            Parameters.Add(new ParString("Raz", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Raz", "Razporeditev"), ""));
            Parameters.Add(new ParString("HC", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("HC", "Popravek lukenj"), ""));
            Parameters.Add(new ParFloat("OfTh", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfTh", "Odmik moznika po debelini"), 0));
            Parameters.Add(new ParFloat("Mir", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Mir", "Druga stran"), 0));
            Parameters.Add(new ParFloat("Rev", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Rev", "Izračun od zadaj"), 0));
            Parameters.Add(new ParFloat("OfLon", true, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("OfLon", "Vzdolžni premik"), 0));
            Parameters.Add(new ParFloat("CDiv", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("CDiv", "Delitev na podspoje"), 1));
            Parameters.Add(new ParFloat("RefEl", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("PrimarySecondary", "Prvi/Drugi"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("RefEl", "Referenčni element"), 0));
            Parameters.Add(new ParFloat("LimEl2", false, "Povezava na drug element.", 0));
            Parameters.Add(new ParString("LimEl2P", VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LimEl2P", "Pozicija drugega elementa"), ""));
            Parameters.Add(new ParString("LimEl2path", "LimEl2path", ""));
            Parameters.Add(new ParFloat("FJoint", false, VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("FJoint", "Stik po celotni debelini"), 0));
        }
        #endregion
        /// <summary>
        /// Passed to ring.getEdgesForNode; falls back to 1 before Primary is chosen.
        /// </summary>
        private int PrimaryKs
        {
            get
            {
                if (Primary != null)
                    return Primary.Ks.ValueInt;
                return 1;
            }
        }

        #region MP (MAscine)

        /// <summary>
        /// Perpendicular distance from point to the line through pa and pb: the cross product
        /// length is the parallelogram area, divided by the base. For example, pa (0,0,0), pb
        /// (2,0,0) and point (1,3,0) give area 6 and distance 3.
        /// </summary>
        private static double GetShortDistance(CPoint3D pa, CPoint3D pb, CPoint3D point)
        {
            CVector3D v1 = pb - pa;
            CVector3D v2 = point - pa;
            double area = (v1 * v2).GetLength();
            return area / v1.GetLength();
        }

        /// <summary>
        /// Returns the ring index of the node where connectors start. It takes the ring point
        /// nearest the bounding-box minimum and uses tie-breaks and an edge-length check to settle
        /// on it. It may then step to the other end of the short edge, depending on which side
        /// connectors go. It also resets joint.Type to Regular, so Insert always classifies the
        /// joint again.
        /// </summary>
        private int GetInitialNode(Joint joint, LinearIndexRing ring, CVector3D orientedJointNormal, CMat44 primaryEcs, CMat44 secondaryEcs)
        {
            // Points are rotated by -phi about Z before the box is taken, so "minimum" is measured
            // in the rotated frame; the rotation is undone at the side test below.
            var phi = Poz == null ? 0 : Poz.Phi;
            var pozEcs = new CMat44();
            if (phi != 0)
            {
                pozEcs.RotateAxisZ(-phi);
            }
            // ps is sorted by distance, while ps2 keeps ring order so that IndexOf on ps2 yields
            // the ring index.
            var ps = ring.getPoints(joint).Select(p => pozEcs * p).ToList().Cast<CPoint3D>().ToList();
            var ps2 = new List<CPoint3D>(ps);
            var box = new Box3(ps);
            var pMin = box.Min.Clone();
            ps.Sort((p1, p2) => p1.DistanceToPoint(pMin).CompareTo(p2.DistanceToPoint(pMin)));
            var minDistPoint = ps[0].Clone();

            // The count check also guarantees that ps[2] exists for the second tie-break.
            if (RobustInitialNodeCheck && ps.Count > 2)
            {
                var equalMinDistances = Compare.IsEqual(pMin.DistanceToPoint(ps[0]), pMin.DistanceToPoint(ps[1]));
                if (equalMinDistances)
                {
                    // Finds the direction of the longest ring edge, including the closing edge
                    // through the modulo.
                    var maxDiff = double.MinValue;
                    CVector3D maxUD = null;
                    for (int i = 0; i < ps2.Count; i++)
                    {
                        var diff = ps2[i].DistanceToPoint(ps2[(i + 1) % ps2.Count]);
                        if (diff > maxDiff)
                        {
                            maxDiff = diff;
                            maxUD = (ps2[(i + 1) % ps2.Count] - ps2[i]).CreateUnitVector();
                        }
                    }
                    // A very long line through pMin along that direction; the tied points are
                    // ranked by their distance to it. If they tie again, the second and third
                    // nearest points are compared instead.
                    var ray1 = pMin + maxUD * 1000000;
                    var ray2 = pMin + maxUD * -1000000;
                    var dist1 = GetShortDistance(ray1, ray2, ps[0]);
                    var dist2 = GetShortDistance(ray1, ray2, ps[1]);
                    if (Compare.IsEqual(dist1, dist2))
                    {
                        var dist3 = GetShortDistance(ray1, ray2, ps[2]);
                        minDistPoint = dist2 < dist3 ? ps[1].Clone() : ps[2].Clone();
                    }
                    else
                    {
                        minDistPoint = dist1 < dist2 ? ps[0].Clone() : ps[1].Clone();
                    }
                }
            }
            int result = ps2.IndexOf(minDistPoint);

            var ne = ring.getEdgesForNode(result, joint, PrimaryKs);
            var shortEdge = ne.ShortEdge;
            var longEdge = ne.LongEdge;
            // Smallest of the primary element's three dimensions, used as its thickness.
            double thk = Math.Min(Primary.L.Value, Math.Min(Primary.W.Value, Primary.T.Value));
            // Both edges at the node are short (at most twice the thickness) and unequal, for
            // example thk 18 with edges 16 and 30, both at most 36. The start then moves to ps[1],
            // the second-nearest point in the sorted list.
            var errorDistance = shortEdge.length <= thk * 2.0 && longEdge.length <= thk * 2.0 && shortEdge.length != longEdge.length;
            if (errorDistance)
            {
                minDistPoint = ps[1].Clone();
                result = ps2.IndexOf(minDistPoint);

                ne = ring.getEdgesForNode(result, joint, PrimaryKs);
                shortEdge = ne.ShortEdge;
                longEdge = ne.LongEdge;
            }
            //pogled iz obeh strani MP, kako vstavljamo moznik, levo/desno
            bool moveMP = false;
            // True when neither element's Z axis passes Utils.isQuadAligned against the joint
            // normal; such joints use a geometric side test, others an angle test.
            var forwardDotZero = !Utils.isQuadAligned(primaryEcs.VectorZ, orientedJointNormal) && !Utils.isQuadAligned(secondaryEcs.VectorZ, orientedJointNormal);
            if (forwardDotZero)
            {
                // The surfaces are not rotated, so the chosen point is turned back by +phi before
                // it is compared with their boxes.
                if (phi != 0)
                {
                    pozEcs = new CMat44();
                    pozEcs.RotateAxisZ(phi);
                    minDistPoint = pozEcs * minDistPoint;
                }
                var adf1 = joint.SurfaceA.adf;
                var adf2 = joint.SurfaceB.adf;
                var bbox1 = new Box3(adf1.pnt_lst.ToList());
                var bbox2 = new Box3(adf2.pnt_lst.ToList());
                bbox1.update(bbox2);
                // Center of the combined box of both surfaces; the side test compares it with the
                // short edge in the plane normal to the long edge.
                var centerLamelo = bbox1.center - minDistPoint;
                var centerLameloUD = centerLamelo.CreateUnitVector();
                var planeY = new Plane(longEdge.dir, minDistPoint);
                var proj = (planeY.project(bbox1.center) - minDistPoint).CreateUnitVector();
                var shortEdgeDir = (planeY.project(shortEdge.b) - minDistPoint).CreateUnitVector();
                // (-s)%p equals -(s%p), so moveMP is true exactly when the projected short edge
                // points toward the combined center.
                moveMP = shortEdgeDir % proj > -shortEdgeDir % proj;
            }
            else
            {
                // Compares the reference direction against +shortEdge and -shortEdge; moveMP is
                // true when the negated short edge gives the smaller angle.
                var forwardDotY = (longEdge.dir * primaryEcs.VectorZ).CreateUnitVector();
                var rearDotY = (longEdge.dir * secondaryEcs.VectorZ).CreateUnitVector();
                var forwardReverseNormal = -align(forwardDotY, orientedJointNormal);
                var rearReverseNormal = -align(rearDotY, shortEdge.dir);
                var angle1 = CVector3DExtension.AngleDegTo(forwardReverseNormal, rearReverseNormal);
                var forwardReverseNormal2 = -align(forwardDotY, orientedJointNormal);
                var rearReverseNormal2 = -align(rearDotY, -shortEdge.dir);
                var angle2 = CVector3DExtension.AngleDegTo(forwardReverseNormal2, rearReverseNormal2);
                moveMP = angle2 < angle1;
            }
            // Steps to the other endpoint of the short edge: the node's index edge matching
            // shortEdge is found, and its opposite node becomes the result.
            if (moveMP)
            {
                var nodeEdges = ring.getIndexEdgesForNode(result);
                var indexEdge = nodeEdges[shortEdge.equals(ne.Edges[0]) ? 0 : 1];
                result = ring.nodes.IndexOf(ring.nodes[result] == indexEdge.a ? indexEdge.b : indexEdge.a);
                ne = ring.getEdgesForNode(result, joint, PrimaryKs);
                shortEdge = ne.ShortEdge;
                longEdge = ne.LongEdge;
            }
            joint.Type = JointTypes.Regular;
            return result;
        }

        /// <summary>
        /// Flips a to lie in the same half-space as b (non-negative dot product); otherwise returns
        /// a copy, so callers never alias the input.
        /// </summary>
        private CVector3D align(CVector3D a, CVector3D b)
        {
            if (a % b < 0)
                return -a;
            return a.Clone();
        }
        #endregion
        #region Virtual Methods
        /// <summary>
        /// Returns true when at least one ring reports success. An inactive node, a missing joint,
        /// a joint with no cycles, or any exception (shown in a message box) gives false. With
        /// FJoint set, the original rings receive only the first kind and the expanded joint's
        /// rings only the second.
        /// </summary>
        public bool Insert(bool auto, bool prepareOnly, bool newConnector = true, bool writeEinfo = true, bool fromHolesWizard = false)
        {
            try
            {
                if (!Act.ValueBool)
                    return false;
                if (Joint == null)
                    return false;
                var rings = Joint.Cycles;
                if (rings.Count == 0)
                    return false;
                var result = false;
                var createMoz = true;
                var createVez = true;
                var hasExpansion = Parameters["FJoint"].ValueBool;
                Joint expandedJoint = null;
                if (hasExpansion)
                {
                    expandedJoint = ExpandJoint(Joint);
                    createMoz = true;
                    createVez = false;
                }
                foreach (var ring in rings)
                {
                    result |= Insert(ring, Joint, prepareOnly, auto, newConnector, writeEinfo, fromHolesWizard, createMoz, createVez);
                }
                if (hasExpansion)
                {
                    createMoz = false;
                    createVez = true;
                    foreach (var ring in expandedJoint.Cycles)
                    {
                        result |= Insert(ring, expandedJoint, prepareOnly, auto, newConnector, writeEinfo, fromHolesWizard, createMoz, createVez);
                    }
                }
                return result;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Error InsertConnector: " + this.FullPath);
                return false;
            }
        }

        /// <summary>
        /// A ring is usable only when its longest edge reaches the element thickness, within EPS.
        /// For example, with thk 18 and edges of 10 and 17 it fails.
        /// </summary>
        private bool isValid(LinearIndexRing ring, Joint joint, double thk)
        {
            var maxj = 0.0;
            for (int i = 0; i < ring.nodes.Count; i++)
            {
                var edges = ring.getEdgesForNode(i, joint, PrimaryKs).Edges;
                maxj = Math.Max(maxj, edges[0].length);
                maxj = Math.Max(maxj, edges[1].length);
            }

            return maxj >= thk - Compare.EPS;
        }

        /// <summary>
        /// Fills the geometry inputs for one ring and sets Primary and Secondary as a side effect.
        /// Every out value is assigned before the first early return, which happens on an invalid
        /// ring or a prepare-only run; in those cases alpha stays 0 and elemEcs stays newly
        /// constructed.
        /// </summary>
        private void PrepareJointGeometryData(LinearIndexRing ring, Joint joint, bool prepareOnly,
                                                out int dirNodeIndex, out CMat44 primaryEcs, out CMat44 secondaryEcs, out CAdf adf1, out CAdf adf2,
                                                out double alpha, out CVector3D dir, out double dirEdgeLength, out double elemThk, out double elem2thk,
                                                out CVector3D n, out CPoint3D pos, out CMat44 elemEcs, out bool within, out CAdf primaryAdf)
        {
            alpha = 0;
            elemEcs = new CMat44();

            primaryEcs = null;
            secondaryEcs = null;

            n = joint.SurfaceA.plane.n.Clone();

            adf1 = joint.SurfaceA.adf;
            adf2 = joint.SurfaceB.adf;
            double distA = Utils.GetMaximumDistance(n, adf1.ecs.VectorZ);
            double distB = Utils.GetMaximumDistance(n, adf2.ecs.VectorZ);
            CMat44 primaryEcsFull = null;
            primaryAdf = null;
            var ElementNode1 = joint.SurfaceA.ElementNode;
            var ElementNode2 = joint.SurfaceB.ElementNode;
            // The surface whose ecs Z gives the larger Utils.GetMaximumDistance against the normal
            // becomes Primary; on a tie surface A is Primary.
            if (distA < distB)
            {
                primaryAdf = adf2;
                Primary = ElementNode2;
                primaryEcs = (Poz == null) ? adf2.ecs.Clone() : Poz.GetEcs(Primary);
                Secondary = ElementNode1;
                secondaryEcs = (Poz == null) ? adf1.ecs.Clone() : Poz.GetEcs(Secondary);
            }
            else
            {
                primaryAdf = adf1;
                Primary = ElementNode1;
                primaryEcs = (Poz == null) ? adf1.ecs.Clone() : Poz.GetEcs(Primary);
                Secondary = ElementNode2;
                secondaryEcs = (Poz == null) ? adf2.ecs.Clone() : Poz.GetEcs(Secondary);
            }
            // Joint points are snapped onto the plane of the reference element chosen by RefEl
            // before any geometry is read from them.
            if (refEl.ValueBool)
                SnapJointToSurface(joint, Secondary);
            else
                SnapJointToSurface(joint, Primary);
            // Vector from the primary surface center toward the ring head point; n is flipped so
            // it points the same way.
            var offsetVector = -(Utils.getCenter(primaryAdf.pnt_lst) - joint.indexToPoint(ring.head)).CreateUnitVector();
            var dotOffNorm = CVector3D.DotProduct(offsetVector, n);
            if (dotOffNorm <= 0)
            {
                n = n * -1;
            }
            #region INITIAL NODE
            dirNodeIndex = GetInitialNode(joint, ring, n, primaryEcs, secondaryEcs);
            var nodeEdges = ring.getEdgesForNode(dirNodeIndex, joint, PrimaryKs);
            var edgeLong = nodeEdges.LongEdge;
            dir = edgeLong.dir;
            pos = joint.indexToPoint(ring.nodes[dirNodeIndex]).Clone();
            within = isWithin(joint, ring, adf1, adf2);

            primaryEcsFull = primaryEcs.Clone();
            dirEdgeLength = edgeLong.length;

            elemThk = Math.Min(Primary.L.Value, Math.Min(Primary.W.Value, Primary.T.Value));
            elem2thk = Secondary.T.Value;

            // Returning here skips the length adjustments and the DefaultSides step; Insert then
            // continues with the raw long-edge length.
            if (!isValid(ring, joint, elemThk))
                return;

            // Raises dirEdgeLength to the longest edge parallel to the start long edge that does
            // not touch it.
            if (startWithLongestSegment)
            {
                for (int i = 0; i < ring.nodes.Count; i++)
                {
                    var ne = ring.getEdgesForNode(i, joint, PrimaryKs);
                    foreach (var e in ne.Edges)
                    {
                        if (!edgeLong.touches(e))
                        {
                            var u = edgeLong.dir;
                            var v = e.dir;
                            var parallel = (u == v || -u == v);
                            if (parallel)
                            {
                                if (!(e.length <= dirEdgeLength))
                                    dirEdgeLength = e.length;
                            }
                        }
                    }
                }
            }
            {
                // Then lowers dirEdgeLength to the first parallel edge shorter than it whose
                // length is within 2*elemThk+EPS of the long edge. For example, long 600 raised to
                // 620 by an opposite edge, thk 18: the 600 edge itself gives diff 0 ≤ 36, so 600
                // is used.
                Edge edgeShorter = null;
                for (int i = 0; i < ring.nodes.Count; i++)
                {
                    var ne = ring.getEdgesForNode(i, joint, PrimaryKs);
                    foreach (var e in ne.Edges)
                    {
                        var u = edgeLong.dir;
                        var v = e.dir;
                        var parallel = (u == v || -u == v);
                        if (parallel && !(e.length >= dirEdgeLength))
                        {
                            var diff = Math.Abs(edgeLong.length - e.length);
                            if (!(diff > elemThk * 2 + Compare.EPS))
                            {
                                edgeShorter = e;
                                break;
                            }
                        }
                    }
                    if (edgeShorter != null)
                        break;
                }
                if (edgeShorter != null)
                    dirEdgeLength = edgeShorter.length;
            }
            // Prepare-only runs stop after choosing Mir from the DefaultSides entry whose Type
            // matches the primary element, and build no element frame.
            if (prepareOnly)
            {
                {
                    var defaultSide = DefaultSides.FirstOrDefault((s) => s.Type == Primary.Type);
                    if (defaultSide != null)
                    {
                        Parameters["Mir"].Value = Convert.ToDouble(defaultSide.Side);
                        if (defaultSide.Limit > 0)
                        {
                            // Side flips past the limit on the axis picked by Ks: Z ≥ Limit for 1
                            // and 6, Y ≤ -Limit for 2 and 4, X ≥ Limit for 3 and 5. For example,
                            // Limit 500, Ks 1, Z 700 inverts Side.
                            switch (this.Primary.Ks.ValueInt)
                            {
                                case 1:
                                case 6:
                                    if (this.Primary.Z.Value >= defaultSide.Limit)
                                        Parameters["Mir"].Value = Convert.ToDouble(!defaultSide.Side);
                                    break;
                                case 2:
                                case 4:
                                    if (this.Primary.Y.Value <= -defaultSide.Limit)
                                        Parameters["Mir"].Value = Convert.ToDouble(!defaultSide.Side);
                                    break;
                                case 3:
                                case 5:
                                    if (this.Primary.X.Value >= defaultSide.Limit)
                                        Parameters["Mir"].Value = Convert.ToDouble(!defaultSide.Side);
                                    break;
                            }
                        }
                    }
                }
                return;
            }
            primaryEcsFull.Origin = new CPoint3D();
            #region ELEMENT ECS
            var edgeShort = nodeEdges.ShortEdge;
            pos = joint.indexToPoint(ring.nodes[dirNodeIndex]).Clone();
            // Element frame: Z is the primary Z turned to agree with the short edge, Y = n × Z, X
            // = Y × Z.
            elemEcs.VectorZ = primaryEcsFull.VectorZ.Clone().CreateUnitVector();
            if (edgeShort.dir % elemEcs.VectorZ < 0)
                elemEcs.VectorZ *= -1;
            elemEcs.VectorY = (n * elemEcs.VectorZ).CreateUnitVector();
            elemEcs.VectorX = (elemEcs.VectorY * elemEcs.VectorZ).CreateUnitVector();
            var offVec = elemEcs.VectorX.Clone();
            if (CVector3D.DotProduct(offVec, -n) <= 0)
                offVec *= -1;
            // Angle between -n and X after X is turned to face -n; it is 0 when the frame is
            // square to the normal, and Cut_D_holeConnector acts on any nonzero value.
            alpha = (-n).AngleTo(offVec);
            var unitVectorDotZ = CVector3D.DotProduct(-n, primaryEcs.VectorZ);
            #endregion
            #endregion
        }
        #region Expand
        /// <summary>
        /// New joint sharing both surfaces, whose outline Expand stretches to the thinner surface;
        /// cycles are rebuilt on the axis of the normal's largest component.
        /// </summary>
        private Joint ExpandJoint(Joint joint)
        {
            int maxIdx = Utils.getMaxAbsComponentIndex(joint.SurfaceA.plane.n);
            Joint result = new Joint();
            result.SurfaceA = joint.SurfaceA;
            result.SurfaceB = joint.SurfaceB;
            var poly = Expand(joint.SurfaceA.Poly, joint.SurfaceB.Poly, joint.x);
            result.x = poly;
            result.buildCycles(poly, maxIdx);
            return result;
        }

        /// <summary>
        /// Replaces the rectangle with the axis-aligned box of its points, ordered (minX,minY),
        /// (maxX,minY), (maxX,maxY), (minX,maxY); Expand relies on that corner order.
        /// </summary>
        private void AlignMBR(MelbeMex.MTpro.Locator.MBR mbr)
        {
            var minX = mbr.Points.Min(p => p.x);
            var minY = mbr.Points.Min(p => p.y);
            var maxX = mbr.Points.Max(p => p.x);
            var maxY = mbr.Points.Max(p => p.y);
            mbr.Points = new CPoint2D[]
            {
                new CPoint2D(minX, minY),
                new CPoint2D(maxX, minY),
                new CPoint2D(maxX, maxY),
                new CPoint2D(minX, maxY)
            };
        }

        /// <summary>
        /// Stretches the joint outline across its narrow direction to the bounds of the surface
        /// rectangle with the smaller minimum dimension (mbr2 on a tie). It returns x unchanged
        /// when the widths already match.
        /// </summary>
        private NetTopologySuite.Geometries.Geometry Expand(NetTopologySuite.Geometries.Polygon poly1, NetTopologySuite.Geometries.Polygon poly2, NetTopologySuite.Geometries.Geometry x)
        {
            var mbr1 = MelbeMex.MTpro.Locator.MinimumBoundingRectangle.GetMBR(poly1.ExteriorRing.Coordinates.Select(c => c.ToPoint2D()).ToList());
            var mbr2 = MelbeMex.MTpro.Locator.MinimumBoundingRectangle.GetMBR(poly2.ExteriorRing.Coordinates.Select(c => c.ToPoint2D()).ToList());

            var perpModelA = mbr1.MinDimension < mbr2.MinDimension ? mbr1 : mbr2;

            var unmodelX = MelbeMex.MTpro.Locator.MinimumBoundingRectangle.GetMBR((x as NetTopologySuite.Geometries.Polygon).ExteriorRing.Coordinates.Select(c => c.ToPoint2D()).ToList());

            if (Compare.IsEqual(unmodelX.MinDimension, perpModelA.MinDimension))
                return x;
            AlignMBR(perpModelA);
            AlignMBR(unmodelX);
            // Narrow in x: the edge that already matches is kept and the other x edge is moved.
            // For example, x 0..5 with the surface at 0..18 moves corners 1 and 2 to x 18.
            if (unmodelX.Width < unmodelX.Height)
            {
                if (Compare.IsEqual(unmodelX.Points[0].x, perpModelA.Points[0].x))
                {
                    unmodelX.Points[1].x = perpModelA.Points[1].x;
                    unmodelX.Points[2].x = perpModelA.Points[2].x;
                }
                else
                {
                    unmodelX.Points[0].x = perpModelA.Points[0].x;
                    unmodelX.Points[3].x = perpModelA.Points[3].x;
                }
            }
            else
            {
                if (Compare.IsEqual(unmodelX.Points[0].y, perpModelA.Points[0].y))
                {
                    unmodelX.Points[3].y = perpModelA.Points[3].y;
                    unmodelX.Points[2].y = perpModelA.Points[2].y;
                }
                else
                {
                    unmodelX.Points[0].y = perpModelA.Points[0].y;
                    unmodelX.Points[1].y = perpModelA.Points[1].y;
                }
            }

            var coords = unmodelX.Points.Select(p => p.ToCoordinate()).ToList();
            // NTS polygon shells must be closed, so the first corner is repeated at the end.
            coords.Add(unmodelX.Points[0].ToCoordinate());
            return factory.CreatePolygon(coords.ToArray());
        }
        #endregion
        /// <summary>
        /// The primary element is tested first (with adf1 when there is no Poz). The secondary uses
        /// its own tree's object when that tree has a different macro, otherwise adf2 when Poz is
        /// null, otherwise Poz's object.
        /// </summary>
        private bool isWithin(Joint joint, LinearIndexRing ring, CAdf adf1, CAdf adf2)
        {
            if (isWithin(Poz == null ? null : Poz.GetMegacadObject(Primary.Eid, null) as CMegaObj3D, joint, ring, adf1))
                return true;
            CMegaObj3D obj = null;
            if (Secondary.Root != null)
            {
                var mm = Secondary.Root.MTproMac;
                if (mm != null && (Poz == null || mm.id != Poz.id))
                {
                    obj = Secondary.Root.MTproMac.GetMegacadObject(Secondary.Eid, null) as CMegaObj3D;
                    return isWithin(obj, joint, ring);
                }
            }
            if (Poz == null)
                return isWithin(null, joint, ring, adf2);
            return isWithin(Poz.GetMegacadObject(Secondary.Eid, null) as CMegaObj3D, joint, ring);
        }

        /// <summary>
        /// Casts a ray along the surface normal through the joint center and meshes the element
        /// from its adf. The joint counts as inside the element when the center sits between two
        /// distinct hits on opposite sides, no more than 200 apart, with neither outer hit within 1
        /// of the center.
        /// </summary>
        private bool isWithin(CMegaObj3D obj, Joint joint, LinearIndexRing ring, CAdf adf = null)    //metoda preveri ce je polozena v kosu
        {
            if (obj == null && adf == null)
                return false;

            var cycle = joint.points;
            var center = new CPoint3D();
            foreach (var c in cycle)
                center += c;
            center *= 1.0 / cycle.Count;

            var ucross = joint.SurfaceA.plane.n;
            center += ucross;
            // The ray starts far out along +normal and points back, so it crosses every face of
            // the element on that line.
            var ray = new ElvoRix.Locator.Ray(center + ucross * 1000000, -ucross);

            if (obj != null)
                adf = obj.ToAdf();

            var cuboids = new global::MTpro.PovRay.ObjectList();
            var adfObj = new global::MTpro.PovRay.AdfObject();
            adfObj.parse(adf);
            adfObj.convertToObject3D(cuboids, 1, true, false);
            var result = new List<CPoint3D>();
            foreach (var cuboid in cuboids)
            {
                var verts = cuboid.getVertices(false);
                foreach (var mesh in cuboid.getMeshes())
                {
                    foreach (var triangle in mesh.getTriangles())
                    {
                        var a = verts[triangle.a].ToPoint3D();
                        var b = verts[triangle.b].ToPoint3D();
                        var c = verts[triangle.c].ToPoint3D();
                        var res = Utils.RayTriangleIntersection(ray.origin, ray.direction, a, b, c);
                        if (res.hit)
                        {
                            result.Add(res.CalculateIntersection(ray.origin, ray.direction));
                        }
                    }
                }
            }
            // Distinct relies on the tolerant comparer, so near-equal hits from shared triangle
            // edges collapse into one.
            result = result.Distinct(new CPoint3DEqualityComparer()).ToList();
            if (result.Count < 2)
                return false;
            result.Sort((a, b) => a.DistanceToPoint(ray.origin).CompareTo(b.DistanceToPoint(ray.origin)));
            if (center.DistanceToPoint(result[0]) <= 1 + Compare.EPS)
                return false;
            if (center.DistanceToPoint(result[result.Count - 1]) <= 1 + Compare.EPS)
                return false;
            result.Sort((a, b) => a.DistanceToPoint(center).CompareTo(b.DistanceToPoint(center)));
            var pa = result[0];
            var pb = result[0];
            var index = 1;
            while (index < result.Count)
            {
                pb = result[index++];
                if (pa != pb)
                    break;
            }
            if (pa == pb)
                return false;
            // If the two nearest hits are not on opposite sides, the center is moved by -2·normal
            // to the other side of the surface and tested once more.
            var dirmatch = (pa - center).CreateUnitVector() == -(pb - center).CreateUnitVector();
            if (!dirmatch)
            {
                center += -2 * ucross;
                dirmatch = (pa - center).CreateUnitVector() == -(pb - center).CreateUnitVector();
                if (!dirmatch)
                    return false;
            }
            var len = pa.DistanceToPoint(pb);
            if (len > 200)
                return false;
            return true;
        }

        /// <summary>
        /// Miter setup. It builds the lamelo frame (X along the long edge, Z = n × long turned
        /// toward the short edge) and the frame elemEcsV (Y along the long edge, Z from the
        /// secondary element). It moves the caller's pos across the short edge and sets
        /// elemEcsMozVez to the rotation that takes world Z onto n.
        /// </summary>
        private void ProcessMiterJointData(LinearIndexRing ring, Joint joint, bool auto,
                                            ref int dirNodeIndex, ref CPoint3D posL, ref CPoint3D posV, ref CAdf adf1, ref CAdf adf2,
                                            ref CMat44 elemEcsMozVez, ref CMat44 elemEcsV, ref CMat44 elemEcsLamelo, ref CVector3D n, CMat44 secondaryEcs, bool newConnector)
        {
            var ne = ring.getEdgesForNode(dirNodeIndex, joint, PrimaryKs);
            var edgeShort = ne.ShortEdge;
            var box = new Box3();
            box.update(adf1.pnt_lst);
            box.update(adf2.pnt_lst);
            var center = box.center;
            var v = (center - posL).CreateUnitVector();
            // posV keeps the unshifted start point; the second loop in Insert uses it as its
            // offset origin.
            posV = posL.Clone();
            var edgeLong = ne.LongEdge;
            elemEcsLamelo.VectorX = edgeLong.dir.CreateUnitVector();
            elemEcsLamelo.VectorZ = (n * edgeLong.dir).CreateUnitVector();
            if (CVector3DExtension.AngleTo(elemEcsLamelo.VectorZ, edgeShort.dir) > CVector3DExtension.AngleTo(elemEcsLamelo.VectorZ, -edgeShort.dir))
                elemEcsLamelo.VectorZ *= -1;
            elemEcsLamelo.VectorY = (elemEcsLamelo.VectorX * elemEcsLamelo.VectorZ).CreateUnitVector();

            elemEcsV.VectorY = edgeLong.dir;
            var adjust1 = true;
            if (adjust1)
            {
                // Z is taken from the secondary element and turned toward the short edge, and X =
                // Y × Z is turned against it.
                elemEcsV.VectorZ = secondaryEcs.VectorZ;
                if (elemEcsV.VectorZ % edgeShort.dir < 0)
                    elemEcsV.VectorZ *= -1;
                elemEcsV.VectorX = (elemEcsV.VectorY * elemEcsV.VectorZ).CreateUnitVector();
                if (elemEcsV.VectorX % edgeShort.dir > 0)
                    elemEcsV.VectorX *= -1;
            }
            else
            {
                elemEcsV.VectorX = secondaryEcs.VectorX.Clone();
                if (elemEcsV.VectorX % edgeShort.dir > 0)
                    elemEcsV.VectorX *= -1;
                elemEcsV.VectorZ = (elemEcsV.VectorX * elemEcsV.VectorY).CreateUnitVector();
                if (elemEcsV.VectorZ % edgeShort.dir < 0)
                    elemEcsV.VectorZ *= -1;
            }

            // Writes 6 into the OfTh parameter itself, so the value persists on the node after
            // this call.
            if (newConnector)
                this.Parameters["OfTh"].Value = 6.0;

            double odmikDebeline = ofTh.Value;
            // The short edge is projected square to the long edge; the start then moves along it
            // by OfTh, or to its middle when OfTh is 0.
            var planeL = new Plane(edgeLong.dir, edgeShort.a);
            var pointL = planeL.project(edgeShort.b);
            var alignedEdgeShort = new Edge(edgeShort.a, pointL);
            if (odmikDebeline != 0)
                posL = posL + alignedEdgeShort.dir * odmikDebeline;
            else
                posL = posL + alignedEdgeShort.dir * alignedEdgeShort.length * 0.5;

            var vz = new CVector3D(0, 0, 1);
            var normal = (n * vz).CreateUnitVector();
            var angle = vz.AngleTo(n);
            // Rotation about n × Z by the angle between Z and n, which turns world Z onto n.
            elemEcsMozVez = normal.GetRotationMatrix(angle);
        }

        /// <summary>
        /// In auto or wizard runs, the joint type rewrites Mat from the type-specific parameters:
        /// miter, slant, or twin and back-panel keys for regular joints. It then creates the
        /// materials and fills and finalises both offset lists for the given length.
        /// </summary>
        private void ProcessMaterialData(double dirEdgeLength, bool auto, bool fromHolesWizard, Joint joint)
        {
            if ((auto || fromHolesWizard) && joint.Type == JointTypes.Miter)
            {
                mat.Value = matGer.Value;
            }
            else if ((auto || fromHolesWizard) && joint.Type == JointTypes.Slant)
            {
                mat.Value = matSlt.Value;
            }
            else if ((auto || fromHolesWizard) && joint.Type == JointTypes.Regular)
            {
                switch (joint.TwinType)
                {
                    case ElvoRix.Locator.TwinTypes.Master:
                        if (string.IsNullOrEmpty(matTwM.Value) == false)
                            mat.Value = matTwM.Value;
                        break;

                    case ElvoRix.Locator.TwinTypes.Slave:
                        if (string.IsNullOrEmpty(matTwS.Value) == false)
                            mat.Value = matTwS.Value;
                        break;

                    case ElvoRix.Locator.TwinTypes.Single:
                        // Back-panel order: primary back thicker than 12, then secondary back
                        // thicker than 12, then secondary back from 8 to 12. Other cases leave Mat
                        // as it is.
                        if (Primary.Type == MelbeMex.ElementTypes.Back || Secondary.Type == MelbeMex.ElementTypes.Back)
                        {
                            if (Primary.Type == MelbeMex.ElementTypes.Back && Primary.T.Value > 12.0)
                            {
                                if (string.IsNullOrEmpty(matBack.Value) == false)
                                    mat.Value = matBack.Value;
                            }
                            else if (Secondary.Type == MelbeMex.ElementTypes.Back && Secondary.T.Value > 12.0)
                            {
                                if (string.IsNullOrEmpty(matBack.Value) == false)
                                    mat.Value = matBa2Tk.Value;
                            }
                            else if (Secondary.Type == MelbeMex.ElementTypes.Back && Secondary.T.Value >= 8.0 && Secondary.T.Value <= 12.0)
                            {
                                if (string.IsNullOrEmpty(matBack.Value) == false)
                                    mat.Value = matBa2Tn.Value;
                            }
                        }
                        break;
                }
            }

            // matMoz is recreated only when Mat changed above.
            if (matMoz.Key != mat.Value)
            {
                matMoz = MelbeMex.Material.Create(mat.Value, null, null, 0);
            }
            matVez = matMoz;
            // A key material looks up, by joint length, separate dowel and connector materials,
            // each with its own distribution string. With no match the method returns before the
            // lists are snapshot or finalised.
            if (matMoz is MelbeMex.MaterialConnectorKey)
            {
                var matKey = matMoz as MelbeMex.MaterialConnectorKey;
                var conn = matKey.FindKey(dirEdgeLength);
                if (conn == null) return;
                if (!string.IsNullOrEmpty(conn.Dowel))
                {
                    matMoz = MelbeMex.Material.Create(conn.Dowel, null, null, 0);
                    // The dowel distribution is parsed first, so the connector pass right after
                    // can read the still-absolute valuesMoz through CollectValuesMoz.
                    ParseRazporeditev(dirEdgeLength, conn.DowelDistribution, false);
                }
                if (!string.IsNullOrEmpty(conn.Connector))
                {
                    matVez = MelbeMex.Material.Create(conn.Connector, null, null, 0);
                    ParseRazporeditev(dirEdgeLength, conn.ConnectorDistribution, true);
                }
            }
            else
            {
                // Without a key, the Raz string is parsed when set; otherwise ConnValues computes
                // the offsets from the numeric parameters. The list is chosen by whether the
                // material drills as a dowel.
                var connValues = new ConnValues(dirEdgeLength, mat.StringValue);
                if (!string.IsNullOrEmpty(razporeditev.Value))
                    ParseRazporeditev(dirEdgeLength, razporeditev.Value, !(matMoz.MatDrill == MelbeMex.DrillTypes.Dowel));
                else
                {
                    connValues.Num = num.ValueInt;
                    connValues.OdmikS = odmikS.Value;
                    connValues.OdmikZ = odmikZ.Value;
                    connValues.OdmDodat = odmDodat.Value;
                    connValues.Raster = raster.Value;
                    connValues.Sredinsko = sredinsko.ValueBool;
                    connValues.NoRaster = noRaster.ValueBool;
                    connValues.DodatSpr = dodatSpr.ValueBool;
                    connValues.DodatZad = dodatZad.ValueBool;
                    connValues.Calculate();
                }
                if (matMoz.MatDrill == MelbeMex.DrillTypes.Dowel)
                    valuesMoz.AddRange(connValues.Values);
                else
                    valuesVez.AddRange(connValues.Values);
            }
            // Snapshot of the absolute dowel offsets, taken before SetValuesFinal rewrites
            // valuesMoz into increments.
            _valuesMoz = new ConnectorMetaList();
            _valuesMoz.AddRange(valuesMoz);
            SetValuesFinal(dirEdgeLength, false);
            SetValuesFinal(dirEdgeLength, true);
        }

        /// <summary>
        /// Moves posLamelo along the short edge by OfTh from its start (Mir off), by length-OfTh
        /// (Mir on), or to its middle when OfTh is 0. For example, an 18 edge with OfTh 6 gives 6
        /// or 12. It then builds the lamelo frame and gives it a quarter turn about its Z.
        /// </summary>
        private void ProcessPosForLamelo(LinearIndexRing ring, Joint joint, int dirNodeIndex, ref CPoint3D posLamelo, ref CMat44 elemEcsLamelo, CVector3D n, ref bool negMoveL2)
        {
            var ne = ring.getEdgesForNode(dirNodeIndex, joint, PrimaryKs);
            var edgeShort = ne.ShortEdge;

            var edgeLong = ne.LongEdge;
            if (ofTh.Value != 0)
            {
                if (mir.ValueBool)
                    posLamelo = posLamelo + edgeShort.dir * (edgeShort.length - ofTh.Value);
                else
                    posLamelo = posLamelo + edgeShort.dir * ofTh.Value;
            }
            else
                posLamelo = posLamelo + edgeShort.dir * edgeShort.length * 0.5;
            if (rotation2)
            {
                var a = edgeShort.dir;
                var b = edgeLong.dir;

                // On a non-right corner the short direction is replaced by one square to the long
                // edge, so the frame stays orthogonal.
                var notRect = !Compare.IsEqual(Math.Abs(CVector3DExtension.AngleDegTo(a, b)), 90);
                var normal = (a * b).CreateUnitVector();
                if (notRect)
                    a = (b * normal).CreateUnitVector();
                elemEcsLamelo = new CMat44();
                elemEcsLamelo.VectorX = normal;
                elemEcsLamelo.VectorY = b;
                elemEcsLamelo.VectorZ = a;
            }
            // Flags that the lamelo X axis differs from the joint normal; MTConnector receives it
            // for the second kind.
            negMoveL2 = elemEcsLamelo.VectorX != n;
            elemEcsLamelo.RotateAxisRelZ(Math.PI / 2);
        }

        /// <summary>
        /// For connector-drilled second materials, returns the transform from the element frame at
        /// posStart to the frame of surface A's first three outline points. It does so when alpha
        /// is nonzero or the first hole's Double1 is below half its diameter, and otherwise returns
        /// null.
        /// </summary>
        private CMat44 Cut_D_holeConnector(Joint joint, double alpha, CPoint3D posStart, CMat44 elemEcs)
        {
            bool disableCutD = false;
            CMat44 ecsMoveForCutD = null;
            if (matVez.MatDrill == MelbeMex.DrillTypes.Connector)
            {
                if (matVez.HoleData1.Count > 0 && matVez.HoleData1[0].Double1 < matVez.HoleData1[0].Dia / 2)
                    disableCutD = true;
                if (alpha != 0 || disableCutD)
                {
                    var localElemEcs = elemEcs.Clone();
                    localElemEcs.Origin = posStart.Clone();
                    ecsMoveForCutD = CMat44.FromPoints(joint.SurfaceA.adf.pnt_lst[joint.SurfaceA.getOutline()[0]],
                                                        joint.SurfaceA.adf.pnt_lst[joint.SurfaceA.getOutline()[1]],
                                                        joint.SurfaceA.adf.pnt_lst[joint.SurfaceA.getOutline()[2]]) * localElemEcs.GetInverse();
                }
            }
            return ecsMoveForCutD;
        }

        /// <summary>
        /// Per-ring insertion. Outcomes: true when Poz skips drawing, when Mat is empty, after a
        /// prepare-only material pass, or after creating connectors. False for full-face joints,
        /// auto runs inside an element or below size limits, and rings with no offsets.
        /// </summary>
        private bool Insert(LinearIndexRing ring, Joint joint, bool prepareOnly, bool auto, bool newConnector, bool writeEinfo, bool fromHolesWizard, bool createMoz, bool createVez)
        {
            if (Poz != null && !Poz.BasicInfo.DrawHoles)
                return true;
            int dirNodeIndex;

            CMat44 primaryEcs, secondaryEcs;
            CAdf adf1, adf2;
            double alpha, dirEdgeLength, elemThk, elem2thk;
            CVector3D dir, n;
            CPoint3D pos;
            CMat44 elemEcs;
            bool within;
            CAdf primaryAdf;

            PrepareJointGeometryData(ring, joint, prepareOnly, out dirNodeIndex, out primaryEcs, out secondaryEcs, out adf1, out adf2,
                                     out alpha, out dir, out dirEdgeLength, out elemThk, out elem2thk, out n, out pos, out elemEcs,
                                     out within, out primaryAdf);

            if (string.IsNullOrEmpty(mat.Value))
                return true;
            matMoz = MelbeMex.Material.Create(mat.Value, null, null, 0);
            // When the normal lies along both elements' Z axes the joint is marked FullFace and
            // gets nothing.
            if (n == primaryEcs.VectorZ || n == -primaryEcs.VectorZ)
            {
                if (n == secondaryEcs.VectorZ || n == -secondaryEcs.VectorZ)
                {
                    joint.Type = JointTypes.FullFace;
                    return false;
                }
            }

            // GetInitialNode always leaves Regular here, so each ring is classified again: neither
            // Z aligned gives Miter, only the secondary aligned gives Slant.
            if (joint.Type == JointTypes.Regular)
            {
                if (!Utils.isQuadAligned(primaryEcs.VectorZ, n) && !Utils.isQuadAligned(secondaryEcs.VectorZ, n))
                    joint.Type = JointTypes.Miter;
                else if (!Utils.isQuadAligned(primaryEcs.VectorZ, n) && Utils.isQuadAligned(secondaryEcs.VectorZ, n))
                    joint.Type = JointTypes.Slant;
                else
                    joint.Type = JointTypes.Regular;
            }
            // The lists are cleared per ring because ProcessMaterialData only appends to them.
            valuesMoz.Clear();
            valuesVez.Clear();
            ProcessMaterialData(dirEdgeLength, auto, fromHolesWizard, joint);
            if (within)
                if (auto)
                    return false;
            double t = 0;
            if (auto)
            {
                // Auto runs skip small joints; a joint between the two minimum sizes is kept only
                // when the secondary element is a back panel.
                if ((t = joint.GetT()) < JointLocator.minimumJointSizeAuto)
                {
                    if (!(t >= JointLocator.minimumJointSize && Secondary.Type == MelbeMex.ElementTypes.Back))
                        return false;
                }
            }

            if (valuesMoz.Count + valuesVez.Count == 0)
                return false;
            if (prepareOnly)
                return true;
            var elemEcsMozVez = elemEcs.Clone();
            var elemEcsV = elemEcs.Clone();
            var elemEcsLamelo = elemEcs.Clone();
            var posL = pos.Clone();
            CPoint3D posV = new CPoint3D();
            var negMoveL2 = false;

            // For miters, pos is passed by ref and shifted while posL keeps the start point;
            // otherwise posL is shifted and pos is kept.
            if (joint.Type == JointTypes.Miter)
                ProcessMiterJointData(ring, joint, auto, ref dirNodeIndex, ref pos, ref posV, ref adf1, ref adf2,
                                        ref elemEcsMozVez, ref elemEcsV, ref elemEcsLamelo, ref n, secondaryEcs, newConnector);
            else
                ProcessPosForLamelo(ring, joint, dirNodeIndex, ref posL, ref elemEcsLamelo, n, ref negMoveL2);

            var posStart = pos.Clone();

            uint eidLinked = Poz == null ? 0 : SetEid(Poz.NodeData as ComplexNode);

            CMat44 ecsMoveForCutD = Cut_D_holeConnector(joint, alpha, posStart, elemEcsMozVez);

            var ne = ring.getEdgesForNode(dirNodeIndex, joint, PrimaryKs);
            var edgeShort = ne.ShortEdge;
            // Inside an element, the short edge length stands in for the element thickness passed
            // to MTConnector.
            if (within)
                elemThk = edgeShort.length;
            if (auto && minShortEdgeLength > 0 && edgeShort.length < minShortEdgeLength)
                return false;
            // When the element Z points against the short edge, non-miter joints start at the
            // other end of that edge.
            bool dotZ = elemEcsMozVez.VectorZ % edgeShort.dir > 0;
            if (joint.Type != JointTypes.Miter && !dotZ)
            {
                if (posStart == edgeShort.a)
                    posStart = edgeShort.b;
                else
                    posStart = edgeShort.a;
            }
            #region connector
            // Each Val is an increment from SetValuesFinal, so posStart walks along dir. For
            // example, absolute 32 and 160 become 32 and 128, giving holes at 32 and 160. Deleted
            // entries still advance the position and Idx.
            foreach (var m in valuesMoz)
            {
                var odmikNajVertikalna = m.Val;
                posStart += dir * odmikNajVertikalna;
                var mc = new MTConnector(matMoz, mir.ValueBool, ofTh.Value, Idx++, elemThk, edgeShort.length, alpha, eidLinked, joint, dirEdgeLength, null, elem2thk, offLon.Value, this, null, false, false);
                if (!m.Deleted)
                {
                    var elemEcsMzMozVez = elemEcsMozVez.Clone();
                    elemEcsMzMozVez.Origin = posStart.Clone();
                    if (createMoz)
                        mc.Create(elemEcsMzMozVez, elemEcsMzMozVez, Poz);
                }
            }
            //WRITE EINFO
            if (valuesMoz.Count > 0)
            {
                // Records the material key and the number of non-deleted offsets against the
                // primary element's EInfo.
                if (writeEinfo)
                {
                    var eInfoMoz = new EInfo(Primary.iID);
                    eInfoMoz.ExtraMat.AddAuto1Material(matMoz.Key, valuesMoz.GetNonDeletedCount());
                    eInfoMoz.ExChangeInfo();
                }
            }
            #endregion
            #region connectorDowel
            posStart = null;
            elemEcsMozVez = elemEcsV.Clone();

            // temp is the origin of the lamelo frame and offTmp the origin of the other frame;
            // both advance by the same increments.
            var temp = joint.Type == JointTypes.Miter ? pos.Clone() : posL.Clone();
            var offTmp = joint.Type == JointTypes.Miter ? posV.Clone() : pos.Clone();

            var cutD = false;
            foreach (var m in valuesVez)
            {
                var odmikNajVertikalna = m.Val;
                // A first hole marked "L" with a negative diameter places a single connector at
                // mid length, breaks after the first non-deleted entry, and is counted as 1.
                if (matVez.HoleData1.Count > 0)
                    cutD = matVez.HoleData1[0].String1 == "L" && matVez.HoleData1[0].Dia < 0d;
                if (cutD)
                    temp += dir * (dirEdgeLength / 2);
                else
                    temp += dir * odmikNajVertikalna;
                offTmp += dir * odmikNajVertikalna;
                bool negElemEcs = false;
                bool negMoveY = false;
                // offTmp is reduced to 2D by dropping the normal's dominant axis and compared with
                // every primary point; invertRotation is set when neither coordinate matches any
                // of them.
                if (primaryAdf != null)
                {
                    int maxIdx = Utils.getMaxAbsComponentIndex(joint.SurfaceA.plane.n);
                    var aux = Utils.reduce(offTmp, maxIdx);
                    foreach (var p in primaryAdf.pnt_lst)
                    {
                        var p2 = Utils.reduce(p, maxIdx);
                        negElemEcs |= Compare.IsEqual(aux.x, p2.x);
                        negMoveY |= Compare.IsEqual(aux.y, p2.y);
                        if (negElemEcs)
                        {
                            if (negMoveY)
                                break;
                        }
                    }
                }
                var invertRotation = !negElemEcs && !negMoveY;
                // Offset 0 is passed instead of OfTh, along with the cut transform and lamelo flag
                // that the first loop does not use.
                var mc = new MTConnector(matVez, mir.ValueBool, 0, Idx++, elemThk, edgeShort.length, alpha, eidLinked, joint, dirEdgeLength, ecsMoveForCutD, elem2thk, offLon.Value, this, matVez, negMoveL2, invertRotation);

                if (!m.Deleted)
                {
                    var elemEcsMzMozGer = elemEcsLamelo.Clone();
                    var elemEcsMzVezGer = elemEcsMozVez.Clone();
                    elemEcsMzMozGer.Origin = temp.Clone();
                    elemEcsMzVezGer.Origin = offTmp.Clone();
                    if (createVez)
                        mc.Create(elemEcsMzVezGer, elemEcsMzMozGer, Poz);
                    if (cutD)
                        break;
                }
            }
            //WRITE EINFO
            if (valuesVez.Count > 0)
            {
                if (writeEinfo)
                {
                    var eInfoVez = new EInfo(Primary.iID);
                    eInfoVez.ExtraMat.AddAuto1Material(matVez.Key, cutD ? 1 : valuesVez.GetNonDeletedCount());
                    eInfoVez.ExChangeInfo();
                }
            }
            #endregion
            return true;
        }
        #endregion

        #region PrenosVeznika
        /// <summary>
        /// Unless the two surface planes coincide, each joint point has its dominant-axis
        /// coordinate zeroed and is then set to where a ray along that axis meets the target plane;
        /// joint.points is changed in place.
        /// </summary>
        private void SnapJointToSurface(Joint joint, ElementNode targetNode)
        {
            if (Compare.IsZero(joint.SurfaceA.plane.getDistance(joint.SurfaceB.plane.p)))
                return;
            var targetPlane = joint.SurfaceA.ElementNode == targetNode ? joint.SurfaceA.plane : joint.SurfaceB.plane;
            var maxIdx = Utils.getMaxAbsComponentIndex(targetPlane.n);
            foreach (var v in joint.points)
            {
                v.Set(maxIdx, 0);
                v.Set(targetPlane.intersect(new Ray(v, Joint.unit(maxIdx))));
            }
        }

        /// <summary>
        /// Returns the point with the largest getDistance value, or null for an empty array.
        /// </summary>
        private CPoint3D getMaxDistancePoint(Plane testPlane, CPoint3D[] points)
        {
            CPoint3D maxDistancePoint = null;
            double maxDist = Double.MinValue;
            double distance;

            foreach (var point in points)
            {
                distance = testPlane.getDistance(point);
                if (distance > maxDist)
                {
                    maxDist = distance;
                    maxDistancePoint = point;
                }
            }

            return maxDistancePoint;
        }
        #endregion

        #region Povezava in razporeditev

        /// <summary>
        /// Finalises one list against length lenSpoj. It applies the HC corrections, mirrors for
        /// Rev, then turns absolute offsets into increments. The whole list is cleared when its
        /// first value lies outside 0..lenSpoj.
        /// </summary>
        private void SetValuesFinal(double lenSpoj, bool veznik)
        {
            ConnectorMetaList vals = veznik ? valuesVez : valuesMoz;
            if (vals.Count == 0) return;
            if (vals[0].Val < 0 || vals[0].Val > lenSpoj)
            {
                vals.Clear();
                return;
            }
            bool areValues = valuesMoz.Count > 0 && valuesVez.Count > 0;
            // HC is a comma list of "index:amount" with 1-based indices. A nonzero amount shifts
            // the offset and zero marks it deleted. An item that fails to parse or points out of
            // range is skipped by the catch, as is an empty HC, which has no ':' part.
            var toReplace = hc.Value.Split(',');
            for (int i = 0; i < toReplace.Length; i++)
            {
                try
                {
                    var arr = toReplace[i].Split(':');
                    var idx = VelraLin.MtConvert.StrToInt(arr[0]);
                    var toAdd = VelraLin.MtConvert.StrToFloat(arr[1]);

                    // With both lists filled, indices run through valuesMoz first and continue
                    // into valuesVez. For example, with 3 and 2 entries, "2:5,4:0" adds 5 to
                    // Moz[1] and deletes Vez[0].
                    if (areValues && idx > valuesMoz.Count && !veznik)
                        continue;
                    if (areValues && idx <= valuesMoz.Count)
                        if (veznik)
                            continue;
                    if (areValues && idx > valuesMoz.Count)
                        if (veznik)
                            idx -= valuesMoz.Count;

                    if (toAdd != 0)
                        vals[idx - 1].Val += toAdd;
                    else
                        vals[idx - 1].Deleted = true;
                }
                catch { }
            }
            // Measures from the other end and reverses, so the list stays ascending: 600 with
            // [32,160] becomes [440,568].
            if (rev.ValueBool)
            {
                for (int i = 0; i < vals.Count; i++)
                {
                    vals[i].Val = lenSpoj - vals[i].Val;
                }
                vals.Reverse();
            }
            // Each value becomes its distance from the previous absolute one, since odmik
            // accumulates back to that absolute: [32,160,568] gives 32,128,408.
            var odmik = 0.0;
            int index = 0;
            while (index < vals.Count)
            {
                vals[index].Val -= odmik;
                odmik += vals[index].Val;
                index++;
            }
        }

        /// <summary>
        /// Splits a distribution string. Items with the localised S prefix are placed relative to
        /// the middle and Z items from the end. F and L items offset from the first or last
        /// collected dowel offset, or from the start or end when there is none. The remaining items
        /// are used as given. Results are appended, and the list is sorted.
        /// </summary>
        private void ParseRazporeditev(double lenSpoj, string razporeditev, bool veznik)
        {
            if (string.IsNullOrEmpty(razporeditev)) return;
            var toParse = razporeditev.Split(',');
            var objValuesNorm = new List<string>();
            var objValuesS = new List<string>();
            var objValuesZad = new List<string>();
            var objValuesLF = new List<string>();
            var objValuesLR = new List<string>();
            var ConnValuesNorm = new ConnValues(lenSpoj, mat.StringValue);
            var ConnValuesS = new ConnValues(lenSpoj, mat.StringValue);
            var ConnValuesZad = new ConnValues(lenSpoj, mat.StringValue);
            var S = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("S", "S");
            var Z = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Z2", "Z");
            foreach (var item in toParse)
            {
                // S and Z items keep their prefix when handed to ConnValues; F and L lose their
                // first character.
                if (item.StartsWith(S)) objValuesS.Add(item);
                else if (item.StartsWith(Z)) objValuesZad.Add(item);
                else if (item.StartsWith("F")) objValuesLF.Add(item.Substring(1));
                else if (item.StartsWith("L")) objValuesLR.Add(item.Substring(1));
                else objValuesNorm.Add(item);
            }
            ConnValuesNorm.ParseRazporeditev(objValuesNorm);
            ConnValuesS.ParseRazporeditev(objValuesS);
            ConnValuesZad.ParseRazporeditev(objValuesZad);
            if (veznik)
            {
                valuesVez.AddRange(ConnValuesNorm.Values);
                valuesVez.AddRange(ConnValuesS.Values.Select((val) => val + lenSpoj / 2));
                valuesVez.AddRange(ConnValuesZad.Values.Select((val) => lenSpoj - val));
                var collectedValuesMoz = CollectValuesMoz();
                foreach (var item in objValuesLF)
                {
                    if (collectedValuesMoz.Count > 0)
                        valuesVez.Add(collectedValuesMoz[0].Val + VelraLin.MtConvert.StrToFloat(item));
                    else
                        valuesVez.Add(VelraLin.MtConvert.StrToFloat(item));
                }
                foreach (var item in objValuesLR)
                {
                    // Needs at least two collected offsets. For example, absolute dowels [32,568]
                    // with items F64 and L64 give 96 and 504.
                    if (collectedValuesMoz.Count > 1)
                        valuesVez.Add(collectedValuesMoz.Last() - VelraLin.MtConvert.StrToFloat(item));
                    else
                        valuesVez.Add(lenSpoj - VelraLin.MtConvert.StrToFloat(item));
                }
                valuesVez.Sort();
            }
            else
            {
                valuesMoz.AddRange(ConnValuesNorm.Values);
                valuesMoz.AddRange(ConnValuesS.Values.Select((val) => val + lenSpoj / 2));
                valuesMoz.AddRange(ConnValuesZad.Values.Select((val) => lenSpoj - val));
                valuesMoz.Sort();
            }
        }

        /// <summary>
        /// Without an MTconnConnector parent, returns this node's own valuesMoz. Otherwise it
        /// climbs to the topmost MTconnConnector ancestor and merges the _valuesMoz snapshots of
        /// that whole subtree, sorted.
        /// </summary>
        private ConnectorMetaList CollectValuesMoz()
        {
            var parent = Parent;
            if (parent == null)
                parent = _Parent == null ? null : _Parent();
            if (!(parent is MTconnConnector))
                return valuesMoz;
            var mtconnParent = parent as MTconnConnector;
            while (mtconnParent.Parent is MTconnConnector)
            {
                mtconnParent = mtconnParent.Parent as MTconnConnector;
            }

            var mergedValues = new ConnectorMetaList();
            CollectValuesMoz(mtconnParent, mergedValues);
            mergedValues.Sort();
            return mergedValues;
        }

        /// <summary>
        /// Depth-first walk that appends copies, so the merged list never aliases any connector's
        /// snapshot.
        /// </summary>
        private void CollectValuesMoz(MTconnConnector conn, ConnectorMetaList result)
        {
            result.AddRange(conn._valuesMoz);
            foreach (var node in conn.Nodes)
            {
                if (node is MTconnConnector)
                    CollectValuesMoz(node as MTconnConnector, result);
            }
        }
        #endregion

        /// <summary>
        /// Equality delegates to the point == operator; Distinct in isWithin uses it to merge ray
        /// hits.
        /// </summary>
        public class CPoint3DEqualityComparer : IEqualityComparer<CPoint3D>
        {
            public bool Equals(CPoint3D x, CPoint3D y)
            {
                return x == y;
            }

            /// <summary>
            /// All points share one hash, so near-equal points always meet in the tolerant Equals
            /// and Distinct keeps only one of them.
            /// </summary>
            public int GetHashCode(CPoint3D obj)
            {
                return 0;
            }
        }

        public class CPoint2DEqualityComparer : IEqualityComparer<CPoint2D>
        {
            public bool Equals(CPoint2D x, CPoint2D y)
            {
                return x == y;
            }

            /// <summary>
            /// Same constant hash as the 3D comparer, so every pair of points is decided by Equals.
            /// </summary>
            public int GetHashCode(CPoint2D obj)
            {
                return 0;
            }
        }
    }
}
