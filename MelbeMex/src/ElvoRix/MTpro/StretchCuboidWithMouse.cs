/*
 * Lets the user resize a cuboid solid with the mouse. DrawPoints places star markers tagged in
 * appl.L1 with the side each one moves, and the user clicks one. The UCS is then set to the
 * solid's frame, turned about y for the height sides, and GetPntInv3D runs StretchObj as a
 * callback that draws a red preview from the mouse point. CPara carries sizes, frame, side and
 * mouse point between caller and callback. The resulting size change can be edited in an input box
 * and comes back with the side and origin shift; the UCS is restored afterwards.
 */
using System;
using System.Drawing;
using AlsaZo;
using VelraLin.LanguageSupport;
using VelraLin;
using System.Windows.Forms;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// This is the callback argument of GetPntInv3D. w, d and h are the extents before stretching,
    /// and pntMouse is the point that input fills in. newW, newD and newH are the sizes StretchObj
    /// derives from that point; the caller reads them afterwards.
    /// </summary>
    internal class CPara
    {
        internal CMat44 ecs;
        internal CPoint3D pntMouse = new CPoint3D();
        internal CDrawInvObj drwobj;
        internal double w;
        internal double d;
        internal double h;
        internal double deltaW;
        internal double deltaD;
        internal double deltaH;
        internal CuboidSides side;
        internal double newW;
        internal double newD;
        internal double newH;
    }

    public static class DynamicCuboid
    {
        /// <summary>
        /// Returns false only when no marker was clicked. If point input or the input box is
        /// cancelled, it still returns true with diff 0 and newP zero.
        /// </summary>
        public static bool Stretch(CMegaEntity ent, bool hideH, bool hideD, out CuboidSides side, out double diff, out CVector3D newP)
        {
            var dif = new double[3];
            DrawPoints(ent, hideH, hideD);

            var indicator = (CMegaPoint)Megacad.Call.ClickEntity(MegaTypeFlags.M_POINT, true);
            // This is paired with the Savecount ending DrawPoints and runs before the null check,
            // so the markers are undone whether or not one was picked.
            Megacad.Undo();
            side = CuboidSides.BaseBack;
            diff = 0;
            newP = new CVector3D();
            if (indicator == null) return false;
            side = (CuboidSides)indicator.appl.L1;

            var normalUcs = Megacad.Call.GetUcs();
            var normalEcs = ent.ecs.Clone();
            var para = new CPara();
            para.side = side;
            // For the height sides the translation is cleared, the frame turned a quarter turn
            // about y, and the origin put back. That order rotates the frame about its own origin.
            if (para.side == CuboidSides.BaseBack || para.side == CuboidSides.BaseFront)
            {
                var origin = normalEcs.Origin.Clone();
                normalEcs.SetTranslation(0, 0, 0);
                normalEcs.RotateAxisY(-Math.PI / 2);
                normalEcs.Move(origin);
            }

            Megacad.Call.SetUcs(normalEcs);
            var box = ((CMegaObj3D)ent).GetBodyBox();
            para.w = box.UpperRight.x - box.LowerLeft.x;
            para.d = box.UpperRight.y - box.LowerLeft.y;
            para.h = box.UpperRight.z - box.LowerLeft.z;
            para.ecs = ent.ecs.Clone();
            if (Megacad.Call.GetPntInv3D(para.pntMouse, false, StretchObj, para))
            {
                // StretchObj changes only the picked side's size, so after rounding to three
                // decimals at most one entry is nonzero and the sum is that change. Example:
                // EdgeRight dragged from w=100 to 112.5 gives dif = (12.5, 0, 0) and diff = 12.5.
                dif[0] = Math.Round(para.newW - para.w, 3);
                dif[1] = Math.Round(para.newD - para.d, 3);
                dif[2] = Math.Round(para.newH - para.h, 3);
                diff = dif[0] + dif[1] + dif[2];
                string capt = LangSupp.MTpro.LoadString("Msg.Value","Vrednost");
                string txt = Math.Round(diff, 3).ToString();
                if (InputBox.Show(null, capt, capt + ":", ref txt, false, 0) == DialogResult.OK)
                {
                    decimal deltaVal = MathParser.ParseDecimal(txt);
                    diff = Convert.ToDouble(deltaVal);
                    // The typed value replaces each nonzero entry. If every entry was zero, it
                    // reaches none of them.
                    if (dif[0] != 0) dif[0] = diff;
                    if (dif[1] != 0) dif[1] = diff;
                    if (dif[2] != 0) dif[2] = diff;
                    var newEcs = ent.ecs.Clone();
                    // The shift uses -x, +y, -z. For dif = (12.5, 0, 0) the frame copy moves by
                    // MoveRel(-12.5, 0, 0), and newP is the difference between the two origins.
                    newEcs.MoveRel(-dif[0], dif[1], -dif[2]);
                    newP = newEcs.Origin - ent.ecs.Origin;
                }
                else
                {
                    diff = 0;
                }
            }
            Megacad.Call.SetUcs(normalUcs);
            return true;
        }

        /// <summary>
        /// Uses the same pick and drag as Stretch. Height markers are hidden when T's formula is
        /// "0" or the element is a ProfilNode, and depth markers are hidden for a ProfilNode. The
        /// input box appears only on UseRegularStretch. The result is whether outItem has a Parent,
        /// so outItem must not be null.
        /// </summary>
        public static bool StretchParametric(MtEntity ment, ElementNode elem, out CuboidSides side, out double diff, out CVector3D newP, out bool regularStretch,PointToElemParItem outItem)
        {
            var hideH = elem.T.Formula == "0" || elem is ProfilNode;
            var hideD = elem is ProfilNode;

            var ent = ment.Ent;
            var dif = new double[3];
            DrawPoints(ent, hideH, hideD);

            var indicator = (CMegaPoint)Megacad.Call.ClickEntity(MegaTypeFlags.M_POINT, true);
            Megacad.Undo();
            side = CuboidSides.BaseBack;
            diff = 0;
            newP = new CVector3D();
            regularStretch = false;
            if (indicator == null) return false;
            side = (CuboidSides)indicator.appl.L1;

            var normalUcs = Megacad.Call.GetUcs();
            var normalEcs = ent.ecs.Clone();
            var para = new CPara();
            para.side = side;
            if (para.side == CuboidSides.BaseBack || para.side == CuboidSides.BaseFront)
            {
                var origin = normalEcs.Origin.Clone();
                normalEcs.SetTranslation(0, 0, 0);
                normalEcs.RotateAxisY(-Math.PI / 2);
                normalEcs.Move(origin);
            }

            Megacad.Call.SetUcs(normalEcs);
            var box = ((CMegaObj3D)ent).GetBodyBox();
            para.w = box.UpperRight.x - box.LowerLeft.x;
            para.d = box.UpperRight.y - box.LowerLeft.y;
            para.h = box.UpperRight.z - box.LowerLeft.z;
            para.ecs = ent.ecs.Clone();
            if (Megacad.Call.GetPntInv3D(para.pntMouse, false, StretchObj, para))
            {
                dif[0] = Math.Round(para.newW - para.w, 3);
                dif[1] = Math.Round(para.newD - para.d, 3);
                dif[2] = Math.Round(para.newH - para.h, 3);
                var newEcs = ent.ecs.Clone();
                newEcs.MoveRel(-dif[0], dif[1], -dif[2]);
                newP = newEcs.Origin - ent.ecs.Origin;

                var macro = elem.Root.MTproMac;
                int ksNum = elem.Ks.ValueInt;
                var ksMat = Matrix4x4.GetKs(ksNum);
                // For example, if the Ks frame's VectorY is the first vector matched to x, sameOzX
                // tests dif[1].
                bool sameOzX = !Compare.IsZero(dif[getRelativeAxis(ksMat, 0)]);
                bool sameOzY = !Compare.IsZero(dif[getRelativeAxis(ksMat, 1)]);
                bool sameOzZ = !Compare.IsZero(dif[getRelativeAxis(ksMat, 2)]);
                var rc = new PointToElemPar(true).ShowOptions(para.pntMouse, macro, true, false, new PointToElemPar.ElemOrMacroNode(elem), sameOzX, sameOzY, sameOzZ, false, outItem, true, para.pntMouse);

                if (rc == PointToElemPar.ShowOptionsResponse.UseRegularStretch)
                {
                    regularStretch = true;
                    diff = dif[0] + dif[1] + dif[2];
                    string capt = LangSupp.MTpro.LoadString("Msg.Value","Vrednost");
                    string txt = Math.Round(diff, 3).ToString();
                    if (InputBox.Show(null, capt, capt + ":", ref txt, false, 0) == DialogResult.OK)
                    {
                        decimal deltaVal = MathParser.ParseDecimal(txt);
                        diff = Convert.ToDouble(deltaVal);
                        if (dif[0] != 0) dif[0] = diff;
                        if (dif[1] != 0) dif[1] = diff;
                        if (dif[2] != 0) dif[2] = diff;
                        newEcs = ent.ecs.Clone();
                        newEcs.MoveRel(-dif[0], dif[1], -dif[2]);
                        newP = newEcs.Origin - ent.ecs.Origin;
                    }
                    else
                    {
                        diff = 0;
                    }
                }
            }
            Megacad.Call.SetUcs(normalUcs);

            return outItem.Parent!=null;
        }

        /// <summary>
        /// Returns 0, 1 or 2 for the first of VectorX, VectorY, VectorZ whose
        /// getMaxAbsComponentIndex equals axis, or 0 when none matches.
        /// </summary>
        private static int getRelativeAxis(CMat44 mat, int axis)
        {
            var vects = new[] { mat.VectorX, mat.VectorY, mat.VectorZ };
            for (int i = 0; i < 3; i++)
            {
                if (ElvoRix.Locator.Utils.getMaxAbsComponentIndex(vects[i]) == axis)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Sizes are reset on each call, then only the picked side's size is recomputed from the
        /// mouse point, taken into local coordinates through the inverse of ecs. BaseBack, EdgeBack
        /// and EdgeRight keep the near face at 0. BaseFront, EdgeFront and EdgeLeft keep the far
        /// face and move the near one, stored in p2. Example: h = 20 and BaseFront at local z = 5
        /// give newH = 15 from z = 5.
        /// </summary>
        private static CB_Return StretchObj(object oPara)
        {
            var para = (CPara)oPara;
            para.newW = para.w;
            para.newD = para.d;
            para.newH = para.h;
            var p2 = new CPoint3D();
            var p0 = para.ecs.Origin.Clone();
            var p1 = para.ecs.GetInverse() * para.pntMouse;
            switch (para.side)
            {
                case CuboidSides.BaseBack:
                    para.deltaH = p1.z - p0.z;
                    para.newH = p1.z;
                    break;
                case CuboidSides.BaseFront:
                    para.deltaH = p1.z - p0.z;
                    para.newH = para.h - p1.z;
                    p2.z = p1.z;
                    break;
                case CuboidSides.EdgeFront:
                    para.deltaD = p1.y - p0.y;
                    para.newD = para.d - p1.y;
                    p2.y = p1.y;
                    break;
                case CuboidSides.EdgeBack:
                    para.deltaD = p1.y - p0.y;
                    para.newD = p1.y;
                    break;
                case CuboidSides.EdgeLeft:
                    para.deltaW = p1.x - p0.x;
                    para.newW = para.w - p1.x;
                    p2.x = p1.x;
                    break;
                case CuboidSides.EdgeRight:
                    para.deltaW = p1.x - p0.x;
                    para.newW = p1.x;
                    break;
            }
            // A negative size means the mouse crossed the fixed face, so nothing is drawn for that
            // position.
            if (para.newW < 0 || para.newD < 0 || para.newH < 0) return CB_Return.M_CALLBACK_NULL;

            // The point is the middle of the span from p2 to p2 plus the new size; for the
            // BaseFront example it is z = 15 / 2 + 5 = 12.5. The preview is drawn with para.ecs,
            // in the solid's frame.
            var ecs = new CMat44(new CPoint3D(para.newW / 2 + p2.x, para.newD / 2 + p2.y, para.newH / 2 + p2.z));
            var ent = Megacad.Call.CreateCuboid(para.newW, para.newD, para.newH, ecs);
            ent.attr.lay = 65535;
            ent.attr.wid = 5;
            ent.attr.rgb = Color.Red;
            para.drwobj = Megacad.Call.BegDrawInvObj3D(ent);
            Megacad.Call.DrawInvObj3D(para.drwobj, para.ecs);
            return CB_Return.M_CALLBACK_NULL;
        }

        /// <summary>
        /// EdgeLeft and EdgeRight markers (red) sit at (0, d, 0) and (w, d, 0). EdgeBack and
        /// EdgeFront (blue) sit at the bottom edge midpoints unless hideD. BaseFront and BaseBack
        /// (lime) sit at the origin and at height h above it unless hideH.
        /// </summary>
        private static void DrawPoints(CMegaEntity ent, bool hideH, bool hideD)
        {
            var box = ((CMegaObj3D)ent).GetBodyBox();
            var w = box.UpperRight.x - box.LowerLeft.x;
            var d = box.UpperRight.y - box.LowerLeft.y;
            var h = box.UpperRight.z - box.LowerLeft.z;

            var m = ent.ecs;
            var p010 = new CVector3D(0, d, 0);
            var p = (m * p010 + m.Translation).ToPoint3D();
            CreatePoint(p, Color.Red, CuboidSides.EdgeLeft);
            var p011 = new CVector3D(w, d, 0);
            p = (m * p011 + m.Translation).ToPoint3D();
            CreatePoint(p, Color.Red, CuboidSides.EdgeRight);
            if (!hideD)
            {
                var p110 = new CVector3D(w / 2, d, 0);
                p = (m * p110 + m.Translation).ToPoint3D();
                CreatePoint(p, Color.Blue, CuboidSides.EdgeBack);
                var p000 = new CVector3D(w / 2, 0, 0);
                p = (m * p000 + m.Translation).ToPoint3D();
                CreatePoint(p, Color.Blue, CuboidSides.EdgeFront);
            }
            if (!hideH)
            {
                var p000 = new CVector3D(0, 0, 0);
                p = (m * p000 + m.Translation).ToPoint3D();
                CreatePoint(p, Color.Lime, CuboidSides.BaseFront);
                var p0011 = new CVector3D(0, 0, h);
                p = (m * p0011 + m.Translation).ToPoint3D();
                CreatePoint(p, Color.Lime, CuboidSides.BaseBack);
            }
            Megacad.Savecount();
        }

        /// <summary>
        /// The side stored in L1 is cast back to CuboidSides after the click.
        /// </summary>
        private static void CreatePoint(CPoint3D p, Color col, CuboidSides side)
        {
            var ent = new CMegaPoint();
            ent.sym.pntType = PointSymbolType.PNT_STAR2;
            ent.attr.lay = 65535;
            ent.attr.wid = 5;
            ent.attr.rgb = col;
            ent.ecs.Origin = p;
            ent.appl.id = 1;
            ent.appl.L1 = (uint)side;
            ent.CreateEntity();
        }
    }
}
