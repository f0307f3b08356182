/*
 * Builds parametric dimension nodes whose endpoint and placement coordinates are formula strings
 * that refer to element parameters. The solver can therefore recompute a dimension whenever the
 * elements change. Each of the three public entry points creates a DimensionNode and adds it to an
 * element's Nodes list. Each then gathers two endpoint formulas through ParamFunc, from
 * interactive picks, the extreme markers of one element, or indexed markers on two elements.
 * UpdateDimension then fills in the remaining coordinates from the element bounds that the Ks
 * orientation code selects, and the caller copies the settings, appends the dimension to the macro
 * and saves. A shared ConflictResolution object lets a series of CreateDimensionTwoElements calls
 * drop duplicates and push overlapping dimensions further out.
 */
namespace ElvoRix.MTpro
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using AlsaZo;
    using static AlsaZo.Megacad;

    using static global::MTpro.FormDimension;

    using VelraLin.LanguageSupport;
    using ElvoRix.SelroDor;
    using MegaCAD.SelroDor;

    /// <summary>
    /// Class that provides parametric dimensions.
    /// </summary>
    public static class ParamDimension
    {
        /// <summary>
        /// Chooses which of the two elements receives the new dimension in its Nodes list.
        /// OptimizeFor also uses that element's name when it shortens formula references.
        /// </summary>
        public enum AttachInfo
        {
            ATTACH_TO_FIRST,
            ATTACH_TO_SECOND
        }
        /// <summary>
        /// Selects which overlap passes CreateDimensionTwoElements runs; RESOLVE_ON_XZ runs both
        /// passes, the X pass first.
        /// </summary>
        public enum ConflictResolutionType
        {
            RESOLVE_ON_X,
            RESOLVE_ON_Z,
            RESOLVE_ON_XZ
        }
        /// <summary>
        /// Becomes the dimension's Rdw value: RDW_YES stores 1 and RDW_NO stores 0. The X- and
        /// Y-axis placement formulas multiply a term by [Rdw], so 0 removes that term.
        /// </summary>
        public enum RdwOptions
        {
            RDW_YES,
            RDW_NO
        }
        /// <summary>
        /// Used only for X-axis dimensions. MAX_Z places the line at GetMaxZ and negates the
        /// offset, while MIN_Z and NONE both use GetMinZ.
        /// </summary>
        public enum XDimensionOptions
        {
            MIN_Z,
            MAX_Z,
            NONE
        }
        /// <summary>
        /// Used only for Z-axis dimensions. MAX_X places the line at GetMaxX and negates the
        /// offset, while MIN_X and NONE both use GetMinX.
        /// </summary>
        public enum ZDimensionOptions
        {
            MIN_X,
            MAX_X,
            NONE
        }

        /// <summary>
        /// Conflict resolution used by CreateDimensionTwoElements method
        /// </summary>
        public class ConflictResolution
        {
            /// <summary>
            /// Holds the dimensions from earlier calls that share this object; every call that gets
            /// past resolution adds its own dimension here. The list must be non-null whenever a
            /// ConflictResolution is passed.
            /// </summary>
            public List<DimensionNode> Dimensions { get; set; }
            public ConflictResolutionType ResolutionType { get; set; }

        }

        /// <summary>
        /// Create dimension
        /// </summary>
        /// <param name="type">X, Y or Z axis</param>
        /// <param name="mac">Mtpro macro</param>
        /// <param name="settings">Dimension settings</param>
        /// <returns></returns>
        public static bool CreateDimension(string type, MTproMacro mac, ElementNode _first, MtEntity _ent, SettingsFormDimension settings)
        {
            double offset = 0;
            // 99 means no cuboid side was picked, and values below 99 are CuboidEdges indexes.
            // When _first is supplied, the first pass keeps 99 and so goes through marker
            // selection.
            uint markerSide = 99;
            // markerIdx and markerRnd stay zero in this method and go unchanged into every
            // ParamFunc formula call.
            uint markerIdx = 0;
            uint markerRnd = 0;
            List<string> formulas = new List<string>();

            // Shows the function title with the axis letter and the mouse hints for picking a
            // boundary element or cancelling.
            Call.SetFuncText($"{LangSupp.MTpro.LoadString("Msg.ParameterCoordinate", "Parametrizacija koordinate")} {type}");
            Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.ElementBorder", "Mejni element"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);
            ElementNode first = null;
            ElementNode second = null;
            DimensionNode dim = null;

            // One pass per end of the dimension; each pass adds at most one formula.
            for (int pp = 0; pp < 2; pp++)
            {
                MtEntity ent;
                ElementNode node;

                /******** EXTREME LINE ********/

                if (pp == 0 && _first != null)
                {
                    // A caller-supplied element and entity replace the interactive pick, but only
                    // on the first pass.
                    node = _first;
                    ent = _ent;
                }
                else
                {
                    // The entity is created with the 3D-object type flag before the pick; the
                    // selection fills ent and returns the picked side in markerSide.
                    ent = new MtEntity(MegaTypeFlags.MEGA_TYPE_OBJECT_3D);
                    node = Parametrise.EditSelectElementWithTools(mac, ref ent, out markerSide);
                }
                // A cancelled pick also takes back the dimension that the first pass already
                // attached to the first element.
                if (node == null)
                {
                    if (dim != null)
                    {
                        first.Nodes.Remove(dim);
                    }

                    return false;
                }
                // The first successful pick creates the dimension. Its suffix is the element's
                // node count plus one, so an element with 2 nodes gets "_3". Act stays 0 until the
                // dimension is complete.
                if (first == null)
                {
                    first = node;
                    dim = new DimensionNode($"{LangSupp.MTpro.LoadString("Msg.Kota", "Kotiranje")}_{first.Nodes.Count + 1}");
                    dim.Act.Value = 0;
                    first.Nodes.Add(dim);
                }
                else if (second == null)
                {
                    second = node;
                }

                /******** EXTREME MARKER ********/

                if (markerSide < 99)
                {
                    // A picked cuboid side gives the formula directly from that edge, with no
                    // marker point needed.
                    CuboidEdges outSide = (CuboidEdges)markerSide;
                    switch (type)
                    {
                        case "X":
                            formulas.Add(ParamFunc.GetFormulaX(dim, markerIdx, markerRnd, outSide, offset));
                            break;
                        case "Y":
                            formulas.Add(ParamFunc.GetFormulaY(dim, markerIdx, markerRnd, outSide, offset));
                            break;
                        case "Z":
                            formulas.Add(ParamFunc.GetFormulaZ(dim, markerIdx, markerRnd, outSide, offset));
                            break;
                    }

                    mac.Redraw(false);
                    Megacad.Savecount();
                }
                else
                {
                    // Without a side, the user picks a marker point on the selected entity; a null
                    // result cancels the command.
                    CMegaEntity outPoint = Parametrise.EditSelectMarker(node, ent.Ent, type, false);
                    if (outPoint == null)
                    {
                        return false;
                    }

                    // Only points with application id 2 yield a formula. Any other point leaves
                    // this pass without one, and the count check after the loop catches that.
                    if (outPoint.appl.id == 2)
                    {
                        switch (type)
                        {
                            case "X":
                                formulas.Add(ParamFunc.GetFormulaX(dim, markerIdx, markerRnd, node, outPoint.appl.L1, outPoint.appl.L2, offset));
                                break;
                            case "Y":
                                formulas.Add(ParamFunc.GetFormulaY(dim, markerIdx, markerRnd, node, outPoint.appl.L1, outPoint.appl.L2, offset));
                                break;
                            case "Z":
                                formulas.Add(ParamFunc.GetFormulaZ(dim, markerIdx, markerRnd, node, outPoint.appl.L1, outPoint.appl.L2, offset));
                                break;
                        }

                        mac.Redraw(false);
                        Megacad.Savecount();
                    }
                }
            }

            // Fewer than two formulas means a pick gave no formula or type was not X, Y or Z; the
            // half-built dimension is removed.
            if (formulas.Count < 2)
            {
                first.Nodes.Remove(dim);
                return false;
            }

            // enableSide is false here, so no Side value is computed and the placement formulas
            // get no Side term for the picked axis.
            if (!UpdateDimension(dim, first, second, type, formulas, false, AttachInfo.ATTACH_TO_FIRST))
            {
                return false;
            }

            dim.OfD.Value = settings.OfD;
            dim.Lay.Value = settings.Lay;
            dim.Grp.Value = settings.Grp;
            dim.Pref.Value = settings.Pref;
            dim.Post.Value = settings.Post;
            // Act is set to 1 only now, after the formulas and settings are complete.
            dim.Act.Value = 1;

            // The dimension is appended to the macro, the embedded data is saved, and then
            // Savecount runs; CreateDimensionSingleElement and CreateDimensionTwoElements end in
            // the same order.
            mac.Append(dim);
            mac.SaveEmbededData();
            Megacad.Savecount();

            return true;
        }
        /// <summary>
        /// Create dimension from single point 
        /// </summary>
        /// <param name="side">L - Left, W - Width, T - Top</param>
        /// <param name="mac"></param>
        /// <param name="elem"></param>
        /// <param name="entity"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static bool CreateDimensionSingleElement(string side, MTproMacro mac, ElementNode elem, CMegaEntity entity, SettingsFormDimension settings)
        {
            // The marker index, rounding and offset stay zero and are passed unchanged to every
            // formula call.
            uint markerIdx = 0;
            uint markerRnd = 0;
            double offset = 0;
            List<string> formulas = new List<string>();

            Call.SetFuncText($"{LangSupp.MTpro.LoadString("Msg.ParameterCoordinate", "Parametrizacija koordinate")} {side}");
            Call.MouseHelp(LangSupp.MTpro.LoadString("Msg.ElementBorder", "Mejni element"), LangSupp.MTpro.LoadString("Msg.Cancel", "Prekliči"), 0);

            // The dimension is attached before any formulas are built, because the Get* helpers
            // build relative paths from dim.FullPath.
            DimensionNode dim = new DimensionNode($"{LangSupp.MTpro.LoadString("Msg.Kota", "Kotiranje")}_{elem.Nodes.Count + 1}");
            elem.Nodes.Add(dim);

            // The side letter becomes an axis through the element's orientation. For example, if
            // the element's first Ks vector is (0,1,0), "L" becomes "Y".
            string type = SideToType(side, elem);
            // The extreme markers returned for that axis give the two ends of the dimension.
            List<CMegaPoint> extPoints = ParamFunc.PrepareExtremeMarkers(entity as CMegaObj3D, elem, type);

            if (extPoints == null)
            {
                return false;
            }

            /******** EXTREME POINTS ********/

            foreach (CMegaPoint entity2 in extPoints)
            {
                // Formulas are added in marker order, so the first two become X1/X2 or Y1/Y2 in
                // UpdateDimension. The same element is then passed as both ends, so the Get*
                // helpers return single references rather than MIN/MAX pairs.
                switch (type)
                {
                    case "X":
                        formulas.Add(ParamFunc.GetFormulaX(dim, markerIdx, markerRnd, elem, entity2.appl.L1, entity2.appl.L2, offset));
                        break;
                    case "Y":
                        formulas.Add(ParamFunc.GetFormulaY(dim, markerIdx, markerRnd, elem, entity2.appl.L1, entity2.appl.L2, offset));
                        break;
                    case "Z":
                        formulas.Add(ParamFunc.GetFormulaZ(dim, markerIdx, markerRnd, elem, entity2.appl.L1, entity2.appl.L2, offset));
                        break;
                }
            }

            /******** EXTREME POINTS ********/

            if (!UpdateDimension(dim, elem, elem, type, formulas, true, AttachInfo.ATTACH_TO_FIRST))
            {
                return false;
            }

            // Unlike CreateDimension, this method does not set Act.
            dim.OfD.Value = settings.OfD;
            dim.Lay.Value = settings.Lay;
            dim.Grp.Value = settings.Grp;
            dim.Pref.Value = settings.Pref;
            dim.Post.Value = settings.Post;

            mac.Append(dim);
            mac.SaveEmbededData();
            Megacad.Savecount();

            return true;
        }
        /// <summary>
        /// Create dimension from 2 points
        /// </summary>
        /// <param name="mac"></param>
        /// <param name="elemA"></param>
        /// <param name="typeA"></param>
        /// <param name="markerIdxA"></param>
        /// <param name="elemB"></param>
        /// <param name="typeB"></param>
        /// <param name="markerIdxB"></param>
        /// <param name="attInfo">Attach dimension to whose list</param>
        /// <param name="rdwopts">Dimension RDW factor</param>
        /// <param name="zopts">Z axis dimension direction</param>
        /// <param name="xopts">X axis dimension direction</param>
        /// <param name="settings"></param>
        /// <param name="cres"></param>
        /// <param name="onBeforeMegacadSave">Call this function on dimension before saving context.</param>
        public static void CreateDimensionTwoElements(MTproMacro mac, ElementNode elemA, string typeA, int markerIdxA, ElementNode elemB, string typeB, int markerIdxB, AttachInfo attInfo, string dimensionType, RdwOptions rdwopts, ZDimensionOptions zopts, XDimensionOptions xopts, SettingsFormDimension settings, ConflictResolution cres = null, Action<DimensionNode> onBeforeMegacadSave = null)
        {
            // attInfo decides both which element's Nodes list receives the dimension and whose
            // name OptimizeFor strips from references.
            bool attachToFirst = attInfo == AttachInfo.ATTACH_TO_FIRST;
            uint markerRnd = 0;
            uint markerIdx = 0;
            double offset = 0;
            List<string> formulas = new List<string>();

            // The name suffix counts the nodes of the element that will own the dimension.
            int number = 0;
            if (attachToFirst)
            {
                number = elemA.Nodes.Count;
            }
            else
            {
                number = elemB.Nodes.Count;

            }
            DimensionNode dim = new DimensionNode($"{LangSupp.MTpro.LoadString("Msg.Kota", "Kotiranje")}_{number + 1}");

            // The dimension is attached before its formulas are built, so its FullPath reflects
            // its place in the tree.
            if (attachToFirst)
            {
                elemA.Nodes.Add(dim);
            }
            else
            {
                elemB.Nodes.Add(dim);
            }

            // Parallel arrays let the loop below treat end A and end B the same way.
            string[] types = { typeA, typeB };
            ElementNode[] elems = { elemA, elemB };
            CMegaObj3D[] entities = {
                GetMegacadObject(mac, elemA),
                GetMegacadObject(mac, elemB)
            };

            // Each element's marker list is built for its own type, and the caller's index picks
            // one point from it, so markerIdxA must be valid for A's list.
            CMegaPoint[] extPoints = {
                    ParamFunc.PrepareMarkers(entities[0], elems[0], types[0])[markerIdxA],
                    ParamFunc.PrepareMarkers(entities[1], elems[1], types[1])[markerIdxB],
                };

            for (int i = 0; i < 2; i++)
            {
                // typeA and typeB choose the axis of each endpoint formula. dimensionType
                // separately chooses the axis of the dimension itself in UpdateDimension.
                string type = types[i];
                ElementNode elem = elems[i];
                CMegaPoint entity = extPoints[i];

                switch (type)
                {
                    case "X":
                        formulas.Add(ParamFunc.GetFormulaX(dim, markerIdx, markerRnd, elem, entity.appl.L1, entity.appl.L2, offset));
                        break;
                    case "Y":
                        formulas.Add(ParamFunc.GetFormulaY(dim, markerIdx, markerRnd, elem, entity.appl.L1, entity.appl.L2, offset));
                        break;
                    case "Z":
                        formulas.Add(ParamFunc.GetFormulaZ(dim, markerIdx, markerRnd, elem, entity.appl.L1, entity.appl.L2, offset));
                        break;
                }

            }

            // enableSide is true, so UpdateDimension computes Side from the parent complex. zopts
            // and xopts choose the min or max edge for the line position.
            if (!UpdateDimension(dim, elemA, elemB, dimensionType, formulas, true, attInfo, zopts, xopts))
            {
                return;
            }


            dim.OfD.Value = settings.OfD;
            dim.Lay.Value = settings.Lay;
            dim.Grp.Value = settings.Grp;
            dim.Pref.Value = settings.Pref;
            dim.Post.Value = settings.Post;
            // Rdw is 1 only for RDW_YES.
            dim.Rdw.Value = rdwopts == RdwOptions.RDW_YES ? 1 : 0;

            // When the line sits on the max edge, the offset sign is flipped. For example, OfD 10
            // becomes -10.
            if (zopts == ZDimensionOptions.MAX_X || xopts == XDimensionOptions.MAX_Z)
            {
                dim.OfD.Value = -settings.OfD;
            }

            // The tree is solved first so that the numeric X1, X2, Y1, Y2, Z and OfD values
            // compared during resolution are current.
            if (cres != null)
            {
                ParametersSolver.SolveNodeObject(elemA.Root);
                ConflictResolutionType xzres = cres.ResolutionType;

                // A false result means an equal dimension already exists; the new one has been
                // removed again and is neither recorded nor appended.
                if (xzres == ConflictResolutionType.RESOLVE_ON_X || xzres == ConflictResolutionType.RESOLVE_ON_XZ)
                {
                    if (!ResolveOnX(cres, elemA, elemB, attachToFirst, dim))
                    {
                        return;
                    }
                }

                if (xzres == ConflictResolutionType.RESOLVE_ON_Z || xzres == ConflictResolutionType.RESOLVE_ON_XZ)
                {
                    if (!ResolveOnZ(cres, elemA, elemB, attachToFirst, dim))
                    {
                        return;
                    }
                }

                // The new dimension is recorded so that later calls sharing cres compare against
                // it.
                cres.Dimensions.Add(dim);
            }

            // The callback sees the finished dimension before it is appended to the macro and
            // saved.
            if (onBeforeMegacadSave != null)
            {
                onBeforeMegacadSave.Invoke(dim);
            }


            mac.Append(dim);
            mac.SaveEmbededData();
            Megacad.Savecount();
        }
        /// <summary>
        /// Returns the 3D object for the node's Eid. The macro is chosen in this order: the root's
        /// macro, then the node's own macro, then the one passed in. Returns null when the entity
        /// is not a CMegaObj3D.
        /// </summary>
        public static CMegaObj3D GetMegacadObject(MTproMacro mac, ElementNode node)
        {
            if (node.MTproMac != null)
            {
                mac = node.MTproMac;
            }
            if (node.Root.MTproMac != null)
            {
                mac = node.Root.MTproMac;
            }

            CMegaEntity entity = mac.GetMegacadObject(node.Eid);
            if (entity is CMegaObj3D)
            {
                return entity as CMegaObj3D;
            }
            return null;
        }
        /// <summary>
        /// Applies only to X-axis dimensions. First, if an earlier X dimension spans the same X
        /// range (ends compared in either order), the new one is removed from its owner and false
        /// is returned. Then, while the new dimension's line position (Z+OfD) equals that of an X
        /// dimension whose X range overlaps its own, it moves out by one more step of its original
        /// offset.
        /// </summary>
        private static bool ResolveOnX(ConflictResolution cres, ElementNode elemA, ElementNode elemB, bool attachToFirst, DimensionNode dim)
        {
            if (dim.GetAxisFromKs() != DimensionNode.DimensionAxis.X)
            {
                return true;
            }

            foreach (DimensionNode dimension in cres.Dimensions)
            {
                if (dimension.GetAxisFromKs() != DimensionNode.DimensionAxis.X)
                {
                    continue;
                }

                // Comparing min against min and max against max makes [0,50] match an earlier
                // [50,0].
                bool lmin = Compare.IsEqual(Math.Min(dimension.X1.Value, dimension.X2.Value), Math.Min(dim.X1.Value, dim.X2.Value));
                bool lmax = Compare.IsEqual(Math.Max(dimension.X1.Value, dimension.X2.Value), Math.Max(dim.X1.Value, dim.X2.Value));

                if (lmin && lmax)
                {
                    if (attachToFirst)
                    {
                        elemA.Nodes.Remove(dim);
                    }
                    else
                    {
                        elemB.Nodes.Remove(dim);
                    }

                    return false;
                }
            }

            // offd is the step size for moving the line. With a zero offset the step would not
            // move the line, and the restart below would never end, so the method returns here.
            double offd = dim.OfD.Value;
            if (Compare.IsEqual(offd, 0))
            {
                return true;
            }

            for (int i = 0; i < cres.Dimensions.Count; i++)
            {
                DimensionNode dimension = cres.Dimensions[i];

                if (dimension.GetAxisFromKs() != DimensionNode.DimensionAxis.X)
                    continue;

                // Only dimensions drawn at the same line position can collide; Z plus OfD is that
                // position.
                if (!Compare.IsEqual(dimension.Z.Value + dimension.OfD.Value, dim.Z.Value + dim.OfD.Value))
                {
                    continue;
                }

                double minxa = Math.Min(dimension.X1.Value, dimension.X2.Value);
                double minxd = Math.Min(dim.X1.Value, dim.X2.Value);
                double maxxa = Math.Max(dimension.X1.Value, dimension.X2.Value);
                double maxxd = Math.Max(dim.X1.Value, dim.X2.Value);

                // Both tests are strict, so ranges that merely touch still count as overlapping:
                // [0,50] and [50,80] collide.
                if (maxxd < minxa)
                {
                    continue;
                }

                if (minxd > maxxa)
                {
                    continue;
                }

                // For example, with offd 10, Z 100 and an earlier dimension at 110, OfD goes from
                // 10 to 20, giving 120. The tree is re-solved so the new value is seen.
                dim.OfD.Value += offd;
                ParametersSolver.SolveNodeObject(elemA.Root);
                // Setting i to -1 restarts the scan at index 0 after the increment, because the
                // moved line may now hit a dimension that was already checked.
                i = -1;
                continue;
            }

            return true;
        }
        /// <summary>
        /// The Z-axis counterpart of ResolveOnX. Z dimensions keep their ends in Y1/Y2 and their
        /// line in X1, so duplicates are matched on the Y range and collisions on X1 plus OfD.
        /// </summary>
        private static bool ResolveOnZ(ConflictResolution cres, ElementNode elemA, ElementNode elemB, bool attachToFirst, DimensionNode dim)
        {
            if (dim.GetAxisFromKs() != DimensionNode.DimensionAxis.Z)
            {
                return true;
            }

            foreach (DimensionNode dimension in cres.Dimensions)
            {
                if (dimension.GetAxisFromKs() != DimensionNode.DimensionAxis.Z)
                {
                    continue;
                }

                bool lmin = Compare.IsEqual(Math.Min(dimension.Y1.Value, dimension.Y2.Value), Math.Min(dim.Y1.Value, dim.Y2.Value));
                bool lmax = Compare.IsEqual(Math.Max(dimension.Y1.Value, dimension.Y2.Value), Math.Max(dim.Y1.Value, dim.Y2.Value));

                if (lmin && lmax)
                {
                    if (attachToFirst)
                    {
                        elemA.Nodes.Remove(dim);
                    }
                    else
                    {
                        elemB.Nodes.Remove(dim);
                    }

                    return false;
                }
            }

            // A zero offset returns early, for the same reason as in ResolveOnX: the restart loop
            // would otherwise never end.
            double offd = dim.OfD.Value;
            if (Compare.IsEqual(offd, 0))
            {
                return true;
            }

            for (int i = 0; i < cres.Dimensions.Count; i++)
            {
                DimensionNode dimension = cres.Dimensions[i];

                if (dimension.GetAxisFromKs() != DimensionNode.DimensionAxis.Z)
                {
                    continue;
                }

                // Only X1 is used for the line position, because UpdateDimension gives X1 and X2
                // the same formula.
                if (!Compare.IsEqual(dimension.X1.Value + dimension.OfD.Value, dim.X1.Value + dim.OfD.Value))
                {
                    continue;
                }

                double miny1 = Math.Min(dimension.Y1.Value, dimension.Y2.Value);
                double miny2 = Math.Min(dim.Y1.Value, dim.Y2.Value);
                double maxy1 = Math.Max(dimension.Y1.Value, dimension.Y2.Value);
                double maxy2 = Math.Max(dim.Y1.Value, dim.Y2.Value);

                if (maxy2 < miny1)
                {
                    continue;
                }

                if (miny2 > maxy1)
                {
                    continue;
                }

                // The line moves out by one more original offset step, and the rescan restarts at
                // index 0.
                dim.OfD.Value += offd;
                ParametersSolver.SolveNodeObject(elemA.Root);
                i = -1;
                continue;
            }

            return true;
        }
        /// <summary>
        /// Maps the L, W and T side letters to Ks vectors 0, 1 and 2 and returns the world axis of
        /// that vector. An unknown side letter gives "X", and a vector with no ±1 component gives
        /// null.
        /// </summary>
        private static string SideToType(string side, ElementNode elem)
        {
            CMat44 ks = Matrix4x4.GetKs(elem.Ks.ValueInt);

            switch (side)
            {
                case "L":
                    return GetSelectedAxisName(ks, 0);
                case "W":
                    return GetSelectedAxisName(ks, 1);
                case "T":
                    return GetSelectedAxisName(ks, 2);
            }
            return "X";
        }
        /// <summary>
        /// Checks x, then y, then z, and the first component whose absolute value equals 1 names
        /// the axis. This only works for axis-aligned orientations.
        /// </summary>
        private static string GetSelectedAxisName(CMat44 m, int component)
        {
            CVector3D v = m.GetVector(component);
            if (Compare.IsEqual(Math.Abs(v.x), 1))
            {
                return "X";
            }
            if (Compare.IsEqual(Math.Abs(v.y), 1))
            {
                return "Y";
            }
            if (Compare.IsEqual(Math.Abs(v.z), 1))
            {
                return "Z";
            }
            return null;
        }
        /// <summary>
        /// The inverse of SideToType: it finds which element side lies along the world axis. An
        /// unknown type gives "L".
        /// </summary>
        private static string TypeToSide(string type, ElementNode elem)
        {
            CMat44 ks = Matrix4x4.GetKs(elem.Ks.ValueInt);

            switch (type)
            {
                case "X":
                    return GetSelectedSideName(ks, 0);

                case "Y":
                    return GetSelectedSideName(ks, 1);

                case "Z":
                    return GetSelectedSideName(ks, 2);

            }
            return "L";
        }
        /// <summary>
        /// Looks at the given component of each of the three Ks vectors in turn. For vectors
        /// (1,0,0), (0,0,1) and (0,1,0) and component 2, vector 1 is the first with ±1, so the
        /// result is "W". Returns null when none matches.
        /// </summary>
        private static string GetSelectedSideName(CMat44 m, int component)
        {
            if (Compare.IsEqual(Math.Abs(m.GetVector(0).Get(component)), 1))
            {
                return "L";
            }
            if (Compare.IsEqual(Math.Abs(m.GetVector(1).Get(component)), 1))
            {
                return "W";
            }
            if (Compare.IsEqual(Math.Abs(m.GetVector(2).Get(component)), 1))
            {
                return "T";
            }
            return null;
        }
        /// <summary>
        /// Walks from the node up through its parents and collects ComplexNode ancestors, nearest
        /// first, including the node itself if it is one. Returns null for none and the single
        /// entry for one. Otherwise it returns the entry just below the topmost, so [C3,C2,C1]
        /// gives C2.
        /// </summary>
        private static ComplexNode GetTopComplexParent(ElementNode node)
        {
            List<ComplexNode> path = new List<ComplexNode>();

            for (NodeObject i = node; i != null; i = i.Parent)
            {
                if (i is ComplexNode)
                {
                    path.Add(i as ComplexNode);
                }
            }

            if (path.Count == 0)
            {
                return null;
            }
            else if (path.Count == 1)
            {
                return path[0];
            }
            else
            {
                return path[path.Count - 2];
            }

        }
        /// <summary>
        /// Fills the coordinate formulas for the axis given by type. The two endpoint formulas go
        /// on that axis, and the other coordinates come from the combined bounds of both elements,
        /// so formulas must hold at least two entries. When enableSide is set and a parent complex
        /// exists, it solves the tree, reads the numeric position, stores Side, and appends a
        /// Side-dependent term. Returns false only for an unknown type.
        /// </summary>
        private static bool UpdateDimension(DimensionNode dim, ElementNode first, ElementNode second, string type, List<string> formulas, bool enableSide, AttachInfo attachInfo, ZDimensionOptions zopts = ZDimensionOptions.MIN_X, XDimensionOptions xopts = XDimensionOptions.MIN_Z)
        {

            // The parent complex is the reference for deciding which side of the assembly the
            // dimension lies on.
            ComplexNode parent = GetTopComplexParent(first);

            switch (type)
            {
                case "X":
                    {
                        // Both ends share the lowest Y, so the dimension runs parallel to X at the
                        // bottom of the two elements.
                        string miny = GetMinY(dim, first, second);
                        string minz = GetMinZ(dim, first, second);

                        if (xopts == XDimensionOptions.MAX_Z)
                        {
                            minz = GetMaxZ(dim, first, second);
                        }

                        dim.X1.Formula = formulas[0];
                        dim.Y1.Formula = miny;
                        dim.X2.Formula = formulas[1];
                        dim.Y2.Formula = miny;
                        // The Z position gets a term that depends on Rdw and Side, scaled by the
                        // element parameter named by the side letter lying along Z.
                        dim.Z.Formula = minz + "+[Rdw]*[Side]*[." + TypeToSide("Z", first) + "]";
                        dim.Ks.Value = DimensionNode.GetKsFromAxis(DimensionNode.DimensionAxis.X);

                        if (enableSide && parent != null)
                        {
                            // Side needs numeric values, so the tree is solved. The second root is
                            // solved only when it differs, which avoids solving the same tree
                            // twice.
                            ParametersSolver.SolveNodeObject(first.Root);

                            if (first.Root != second.Root)
                            {
                                ParametersSolver.SolveNodeObject(second.Root);
                            }
                            double dy = dim.Y1.Value;
                            // The threshold is the parent's Y minus half its D. With Y 1000 and D
                            // 400 it is 800, so a dimension at Y1 850 gets Side 1.
                            double ay = (parent is PositionNode ? (parent as PositionNode).Y : parent.Y.Value) - parent.D.Value / 2;

                            dim.Side.Value = (dy > ay) ? 1 : 0;
                            dim.Y1.Formula = miny + "+NEG([Rdw])*[Side]*[." + TypeToSide("Y", first) + "]";
                            dim.Y2.Formula = miny + "+NEG([Rdw])*[Side]*[." + TypeToSide("Y", first) + "]";
                        }
                    }
                    break;

                case "Y":
                    {
                        string minx = GetMinX(dim, first, second);
                        string minz = GetMinZ(dim, first, second);

                        dim.X1.Formula = minx;
                        dim.Y1.Formula = formulas[0];
                        dim.X2.Formula = minx;
                        dim.Y2.Formula = formulas[1];
                        dim.Z.Formula = minz + "+[Rdw]*[Side]*[." + TypeToSide("Z", first) + "]";
                        dim.Ks.Value = DimensionNode.GetKsFromAxis(DimensionNode.DimensionAxis.Y);
                        if (enableSide && parent != null)
                        {
                            ParametersSolver.SolveNodeObject(first.Root);

                            if (first.Root != second.Root)
                            {
                                ParametersSolver.SolveNodeObject(second.Root);
                            }
                            double dx = dim.X1.Value;
                            // The threshold is the parent's X plus half its W. With X 0 and W 600
                            // it is 300, so a dimension at X1 250 gets Side 0.
                            double ax = (parent is PositionNode ? (parent as PositionNode).X : parent.X.Value) + parent.W.Value / 2;

                            dim.Side.Value = (dx > ax) ? 1 : 0;
                            dim.X1.Formula = minx + "+NEG([Rdw])*[Side]*[." + TypeToSide("X", first) + "]";
                            dim.X2.Formula = minx + "+NEG([Rdw])*[Side]*[." + TypeToSide("X", first) + "]";
                        }
                    }
                    break;

                // Z-axis dimensions store their two ends in Y1/Y2 and take the element maximum Y
                // as Z; ResolveOnZ relies on this layout.
                case "Z":
                    {
                        string minx = GetMinX(dim, first, second);
                        if (zopts == ZDimensionOptions.MAX_X)
                        {
                            minx = GetMaxX(dim, first, second);
                        }
                        string maxy = GetMaxY(dim, first, second);

                        dim.X1.Formula = minx;
                        dim.Y1.Formula = formulas[0];
                        dim.X2.Formula = minx;
                        dim.Y2.Formula = formulas[1];
                        dim.Z.Formula = maxy;
                        dim.Ks.Value = DimensionNode.GetKsFromAxis(DimensionNode.DimensionAxis.Z);

                        if (enableSide && parent != null)
                        {
                            ParametersSolver.SolveNodeObject(first.Root);

                            if (first.Root != second.Root)
                            {
                                ParametersSolver.SolveNodeObject(second.Root);
                            }
                            double dx = dim.X1.Value;
                            double ax = (parent is PositionNode ? (parent as PositionNode).X : parent.X.Value) + parent.W.Value / 2;

                            dim.Side.Value = (dx > ax) ? 1 : 0;
                            // Unlike the X and Y cases, this Side term has no Rdw factor.
                            dim.X1.Formula = minx + "+[Side]*[." + TypeToSide("X", first) + "]";
                            dim.X2.Formula = minx + "+[Side]*[." + TypeToSide("X", first) + "]";
                        }
                    }
                    break;
                default:
                    return false;
            }
            // The owner element's name is stripped from all five formulas, leaving shorter
            // self-relative references.
            ElementNode path = attachInfo == AttachInfo.ATTACH_TO_FIRST ? first : second;
            dim.X1.Formula = OptimizeFor(path, dim.X1.Formula);
            dim.Y1.Formula = OptimizeFor(path, dim.Y1.Formula);
            dim.X2.Formula = OptimizeFor(path, dim.X2.Formula);
            dim.Y2.Formula = OptimizeFor(path, dim.Y2.Formula);
            dim.Z.Formula = OptimizeFor(path, dim.Z.Formula);

            return true;


        }
        /// <summary>
        /// Removes every occurrence of "." plus the node name from each formula token that starts
        /// with it. A token such as ".Plate.X" in a node named Plate becomes ".X" everywhere in the
        /// formula.
        /// </summary>
        private static string OptimizeFor(ElementNode node, string f)
        {
            string current = node.Name;
            List<string> tokens = Parameter.ExtractFormulaComponents(f);

            for (int i = 0; i < tokens.Count; i++)
            {
                string token = tokens[i];
                if (token.StartsWith("." + current))
                {
                    string changed = token.Replace("." + current, "");
                    f = f.Replace(token, changed);
                }

            }

            return f;
        }
        /// <summary>
        /// Ks codes 1 to 6 all give the element's bare X as its minimum X; any other code returns
        /// null.
        /// </summary>
        private static string GetMinX(DimensionNode dim, ElementNode node)
        {
            string dpath = dim.FullPath;
            string epath = node.FullPath;

            switch (node.Ks.ValueInt)
            {
                case 1:
                case 3:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".X]";
                case 2:
                case 4:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".X]";
                case 5:
                case 6:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".X]";
            }

            return null;
        }
        /// <summary>
        /// Returns a single reference when both ends are the same element. Otherwise it wraps both
        /// references in MIN(a;b), using ';' as the argument separator.
        /// </summary>
        private static string GetMinX(DimensionNode dim, ElementNode node1, ElementNode node2)
        {
            return (node1 == node2) ? GetMinX(dim, node1) : "MIN(" + GetMinX(dim, node1) + ";" + GetMinX(dim, node2) + ")";
        }
        /// <summary>
        /// The element's Y is its top edge, and the minimum subtracts the extent along Y: W for
        /// codes 1 and 3, T for 2 and 4, L for 5 and 6. With Y 500 and W 200 the result is 300.
        /// </summary>
        private static string GetMinY(DimensionNode dim, ElementNode node)
        {
            string dpath = dim.FullPath;
            string epath = node.FullPath;

            switch (node.Ks.ValueInt)
            {
                case 1:
                case 3:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Y]-[" + TreeIO.GetRelPath(dpath, epath) + ".W]";
                case 2:
                case 4:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Y]-[" + TreeIO.GetRelPath(dpath, epath) + ".T]";
                case 5:
                case 6:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Y]-[" + TreeIO.GetRelPath(dpath, epath) + ".L]";
            }

            return null;
        }
        /// <summary>
        /// Same pairing rule as GetMinX: one reference, or MIN of both.
        /// </summary>
        private static string GetMinY(DimensionNode dim, ElementNode node1, ElementNode node2)
        {
            return (node1 == node2) ? GetMinY(dim, node1) : "MIN(" + GetMinY(dim, node1) + ";" + GetMinY(dim, node2) + ")";
        }

        /// <summary>
        /// For every code from 1 to 6 the maximum Y is the bare Y, which matches the subtraction in
        /// GetMinY.
        /// </summary>
        private static string GetMaxY(DimensionNode dim, ElementNode node)
        {
            string dpath = dim.FullPath;
            string epath = node.FullPath;

            switch (node.Ks.ValueInt)
            {
                case 1:
                case 3:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Y]";
                case 2:
                case 4:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Y]";
                case 5:
                case 6:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Y]";
            }

            return null;
        }
        /// <summary>
        /// Same pairing rule, using MAX for two different elements.
        /// </summary>
        private static string GetMaxY(DimensionNode dim, ElementNode node1, ElementNode node2)
        {
            return (node1 == node2) ? GetMaxY(dim, node1) : "MAX(" + GetMaxY(dim, node1) + ";" + GetMaxY(dim, node2) + ")";
        }
        /// <summary>
        /// Adds the extent along Z to the element's Z: T for codes 1 and 6, W for 2 and 5, L for 3
        /// and 4. With Z 0 and T 18 the result is 18.
        /// </summary>
        private static string GetMaxZ(DimensionNode dim, ElementNode node)
        {
            string dpath = dim.FullPath;
            string epath = node.FullPath;

            switch (node.Ks.ValueInt)
            {
                case 1:
                case 6:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Z]+[" + TreeIO.GetRelPath(dpath, epath) + ".T]";
                case 2:
                case 5:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Z]+[" + TreeIO.GetRelPath(dpath, epath) + ".W]";
                case 3:
                case 4:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Z]+[" + TreeIO.GetRelPath(dpath, epath) + ".L]";
            }

            return null;
        }
        /// <summary>
        /// Same pairing rule, using MAX.
        /// </summary>
        private static string GetMaxZ(DimensionNode dim, ElementNode node1, ElementNode node2)
        {
            return (node1 == node2) ? GetMaxZ(dim, node1) : "MAX(" + GetMaxZ(dim, node1) + ";" + GetMaxZ(dim, node2) + ")";
        }
        /// <summary>
        /// For every code from 1 to 6 the minimum Z is the bare Z; any other code returns null.
        /// </summary>
        private static string GetMinZ(DimensionNode dim, ElementNode node)
        {
            string dpath = dim.FullPath;
            string epath = node.FullPath;

            switch (node.Ks.ValueInt)
            {
                case 1:
                case 6:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Z]";
                case 2:
                case 5:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Z]";
                case 3:
                case 4:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".Z]";
            }

            return null;
        }
        /// <summary>
        /// Same pairing rule, using MIN.
        /// </summary>
        private static string GetMinZ(DimensionNode dim, ElementNode node1, ElementNode node2)
        {
            return (node1 == node2) ? GetMinZ(dim, node1) : "MIN(" + GetMinZ(dim, node1) + ";" + GetMinZ(dim, node2) + ")";
        }
        /// <summary>
        /// Adds the extent along X to the element's X: L for codes 1 and 2, W for 4 and 6, T for 3
        /// and 5.
        /// </summary>
        private static string GetMaxX(DimensionNode dim, ElementNode node)
        {
            string dpath = dim.FullPath;
            string epath = node.FullPath;

            switch (node.Ks.ValueInt)
            {
                case 1:
                case 2:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".X]+[" + TreeIO.GetRelPath(dpath, epath) + ".L]";
                case 4:
                case 6:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".X]+[" + TreeIO.GetRelPath(dpath, epath) + ".W]";
                case 3:
                case 5:
                    return "[" + TreeIO.GetRelPath(dpath, epath) + ".X]+[" + TreeIO.GetRelPath(dpath, epath) + ".T]";
            }

            return null;
        }
        /// <summary>
        /// Same pairing rule, using MAX; UpdateDimension uses it for Z-axis dimensions when MAX_X
        /// is requested.
        /// </summary>
        private static string GetMaxX(DimensionNode dim, ElementNode node1, ElementNode node2)
        {
            return (node1 == node2) ? GetMaxX(dim, node1) : "MAX(" + GetMaxX(dim, node1) + ";" + GetMaxX(dim, node2) + ")";
        }
    }
}
