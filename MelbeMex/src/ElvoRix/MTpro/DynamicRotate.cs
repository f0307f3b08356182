/*
 * Lets the user rotate an element's solid interactively: a copy of the body is shown as a preview
 * that turns about one axis as the pointer moves, then the chosen angle can be edited in an input
 * box. Rotate sets up a temporary UCS and the preview, hands a CParaRotate to the point-picking
 * call, and DrwObj uses that shared state on each callback to compute the angle and redraw.
 * Afterwards the old UCS is restored, the preview and body copy are disposed, and the angle is
 * returned, plus the moved element origin when a rotation origin was given.
 */
using VelraLin;
using VelraLin.LanguageSupport;
using System;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// State shared between Rotate and the DrwObj callback: Rotate fills basePoint, ks, axis,
    /// rotationOrigin and drwobj, pntMouse is passed to the picking call and read by DrwObj, and
    /// DrwObj writes ang and ecs, of which Rotate reads ang after picking.
    /// </summary>
    class CParaRotate
    {
        internal AlsaZo.CPoint3D pntMouse = new AlsaZo.CPoint3D();
        internal AlsaZo.CPoint3D basePoint = new AlsaZo.CPoint3D();
        internal AlsaZo.CMat44 ecs;
        internal AlsaZo.CDrawInvObj drwobj;
        internal double ang;
        internal string axis;
        internal int ks;
        internal AlsaZo.CPoint3D rotationOrigin;
    }

    /// <summary>
    /// Ang is in degrees as accepted in the input box, or 0; NewOrigin stays null unless an origin
    /// was passed to Rotate, and is then relative to the macro position.
    /// </summary>
    public class RotationResult
    {
        public double Ang { get; set; }
        public AlsaZo.CPoint3D NewOrigin { get; set; }
    }

    public static class DynamicRotate
    {
        public static RotationResult Rotate(AlsaZo.CMegaEntity ent, string axis /*tip osi vrtenja*/, ElementNode elem, MTproMacro mac, AlsaZo.CPoint3D origin /*origin of rotation*/)
        {
            var body = AlsaZo.Megacad.Call.CopyBody(ent as AlsaZo.CMegaObj3D);

            CParaRotate par = new CParaRotate();

            double ang = 0;
            var oldUcs = AlsaZo.Megacad.Call.GetUcs();

            // The element's absolute position, macro position plus element offsets; the preview is
            // drawn there and, with an origin given, this point is rotated.
            par.basePoint.x = mac.Position.x + elem.X.Value;
            par.basePoint.y = mac.Position.y + elem.Y.Value;
            par.basePoint.z = mac.Position.z + elem.Z.Value;

            var origOrigin = par.basePoint.Clone();

            par.rotationOrigin = origin;

            // ks selects both the body offset below and the angle offsets in DrwObj.
            par.ks = elem.Ks.ValueInt;

            // Postavimo ecs, da brez vrtenja najprej ne bi delali napacnega risanja
            if (axis == "Y")
            {
                AlsaZo.CMat44 e = new AlsaZo.CMat44();
                e.RotateAxisX(Math.PI / 2);
                e.Origin = par.basePoint;
                AlsaZo.Megacad.Call.SetUcs(e);
            }
            else if (axis == "X")
            {
                AlsaZo.CMat44 e = new AlsaZo.CMat44();
                e.RotateAxisY(-Math.PI / 2);
                e.Origin = par.basePoint;
                AlsaZo.Megacad.Call.SetUcs(e);
            }
            else
            {
                AlsaZo.CMat44 e = new AlsaZo.CMat44();
                e.Origin = par.basePoint;
                AlsaZo.Megacad.Call.SetUcs(e);
            }

            // The body copy's transform origin is shifted by the element's dimensions per type and
            // ks, e.g. ks 3 on a cuboid gives (T, -W, 0). Sweeps always get 0; ks values outside 1
            // to 6, and other element types, keep the transform as read.
            AlsaZo.CMat44 trans = AlsaZo.Megacad.Call.GetBodyTransform(body);
            if (elem is CuboidNode)
            {
                switch (elem.Ks.ValueInt)
                {
                    case 1:
                        trans.Origin = new AlsaZo.CPoint3D(0, -elem.W.Value, 0);
                        break;
                    case 2:
                        trans.Origin = new AlsaZo.CPoint3D(0, 0, 0);
                        break;
                    case 3:
                        trans.Origin = new AlsaZo.CPoint3D(elem.T.Value, -elem.W.Value, 0);
                        break;
                    case 4:
                        trans.Origin = new AlsaZo.CPoint3D(elem.W.Value, 0, 0);
                        break;
                    case 5:
                        trans.Origin = new AlsaZo.CPoint3D(elem.T.Value, -elem.L.Value, 0);
                        break;
                    case 6:
                        trans.Origin = new AlsaZo.CPoint3D(elem.W.Value, -elem.L.Value, 0);
                        break;

                }
            }
            else if (elem is PrismNode)
            {
                switch (elem.Ks.ValueInt)
                {
                    case 1:
                        trans.Origin = new AlsaZo.CPoint3D(0, 0, 0);
                        break;
                    case 2:
                        trans.Origin = new AlsaZo.CPoint3D(0, 0, 0);
                        break;
                    case 3:
                        trans.Origin = new AlsaZo.CPoint3D(elem.T.Value, 0, 0);
                        break;
                    case 4:
                        trans.Origin = new AlsaZo.CPoint3D(0, 0, 0);
                        break;
                    case 5:
                        trans.Origin = new AlsaZo.CPoint3D(0, 0, 0);
                        break;
                    case 6:
                        trans.Origin = new AlsaZo.CPoint3D(0, 0, 0);
                        break;
                }
            }
            else if (elem is SweepNode)
            {
                trans.Origin = new AlsaZo.CPoint3D(0, 0, 0);
            }

            AlsaZo.Megacad.Call.SetBodyTransform(body, trans);

            par.drwobj = AlsaZo.Megacad.Call.BegDrawInvObj3D(body);

            par.axis = axis;

            // If picking does not succeed, ang stays 0 and no input box is shown.
            if (AlsaZo.Megacad.Call.GetPntInv3D(par.pntMouse, false, new AlsaZo.StandardCallback(DrwObj), par))
            {
                ang = par.ang;
                var caption = LangSupp.MTpro.LoadString("Msg.Angle", "Kot");
                // par.ang is in radians; it is shown in degrees rounded to 5 places, e.g. π/2 as
                // 90. Cancelling gives 0, and from here on ang holds degrees.
                var tmp = Math.Round(MtConvert.RadToDeg(ang), 5).ToString();
                if (InputBox.Show(null, caption, caption + ":", ref tmp, false, 0) == System.Windows.Forms.DialogResult.OK)
                {
                    ang = MtConvert.StrToFloatCC(tmp, 0);
                }
                else
                {
                    ang = 0;
                }
            }

            // Restored before the result math, whether or not picking succeeded.
            AlsaZo.Megacad.Call.SetUcs(oldUcs);
            par.drwobj.Dispose();
            body.Dispose();

            RotationResult result = new RotationResult();
            result.Ang = ang;
            // With an origin, the absolute base point is rotated about it by the final angle,
            // converted back to radians, then made relative to the macro again. Example: axis Z,
            // 180°, base point (10,0,0), origin (0,0,0), macro at (5,0,0): the point becomes
            // (-10,0,0) and NewOrigin is (-15,0,0). An axis other than X, Y or Z applies no
            // rotation call.
            if (origin != null)
            {
                AlsaZo.CMat44 ecs = new AlsaZo.CMat44();
                ang = MtConvert.DegToRad(ang);
                if (par.axis == "Z")
                {
                    ecs.RotateAxisZ(ang);
                }
                else if (par.axis == "Y")
                {
                    ecs.RotateAxisY(ang);
                }
                else if (par.axis == "X")
                {
                    ecs.RotateAxisX(ang);
                }

                AlsaZo.CPoint3D pp = (origOrigin - par.rotationOrigin).ToPoint3D();
                pp = ecs * pp;
                pp += par.rotationOrigin;
                pp.x -= mac.Position.x;
                pp.y -= mac.Position.y;
                pp.z -= mac.Position.z;
                result.NewOrigin = pp;
            }

            return result;
        }

        /// <summary>
        /// Callback for the picking call: reads the current pointer point from par, computes the
        /// angle and preview placement, draws the preview and returns 0.
        /// </summary>
        static private AlsaZo.CB_Return DrwObj(object oPara)
        {
            CParaRotate par = (CParaRotate)oPara;
            par.drwobj.pnt.x = par.pntMouse.x;
            par.drwobj.pnt.y = par.pntMouse.y;
            par.drwobj.pnt.z = par.pntMouse.z;
            AlsaZo.CPoint3D curPoint = par.basePoint.Clone();
            AlsaZo.CPoint3D ptEnd = par.pntMouse;
            // The angle is measured on the vector to the pointer, starting at the base point, or
            // at the rotation origin when one is set.
            AlsaZo.CVector3D vecMouseNow = ptEnd - curPoint;
            if (par.rotationOrigin != null)
            {
                vecMouseNow = ptEnd - par.rotationOrigin;
            }
            par.ecs = new AlsaZo.CMat44();

            if (par.axis == "Z")
            {
                // Angle of the projection on the XY plane, plus a quarter turn for ks 3, 5 and 6;
                // other ks values get no offset, and the adjusted value is what Rotate later shows
                // in degrees.
                par.ang = vecMouseNow.AngleOfVector_XY();
                switch (par.ks)
                {
                    case 3:
                    case 5:
                    case 6:
                        par.ang += Math.PI / 2;
                        break;
                }

                par.ecs.RotateAxisZ(par.ang);
            }
            else if (par.axis == "Y")
            {
                // For Y the XZ angle is negated, and ks 3 and 5 add a quarter turn.
                par.ang = -vecMouseNow.AngleOfVector_XZ();
                switch (par.ks)
                {
                    case 3:
                    case 5:
                        par.ang += Math.PI / 2;
                        break;
                }
                par.ecs.RotateAxisY(par.ang);
            }
            else if (par.axis == "X")
            {
                // Here ks 1, 5 and 6 add a half turn and ks 2, 3 and 4 subtract a quarter turn;
                // any other axis string leaves ang unchanged and ecs unrotated.
                par.ang = vecMouseNow.AngleOfVector_YZ();
                // Za X je potrebno nastimat stvari glede na orientacijo Ks-a
                switch (par.ks)
                {
                    case 1:
                        par.ang += Math.PI;
                        break;

                    case 2:
                        par.ang -= Math.PI / 2; ;
                        break;
                    case 3:
                        par.ang -= Math.PI / 2; ;
                        break;
                    case 4:
                        par.ang -= Math.PI / 2; ;
                        break;
                    case 5:
                        par.ang += Math.PI;
                        break;
                    case 6:
                        par.ang += Math.PI;
                        break;
                }

                par.ecs.RotateAxisX(par.ang);
            }

            // With an origin set, the base point's offset from it is rotated and the origin added
            // back, so the preview moves along an arc; tt has its origin zeroed so the
            // multiplication applies only the rotation. Without one the preview only turns in
            // place at the base point.
            if (par.rotationOrigin != null)
            {
                AlsaZo.CVector3D rotVec = curPoint - par.rotationOrigin;
                AlsaZo.CPoint3D pp = rotVec.ToPoint3D();
                AlsaZo.CMat44 tt = par.ecs.Clone();
                tt.Origin = new AlsaZo.CPoint3D();
                pp = tt * pp;
                pp += par.rotationOrigin;

                par.ecs.Origin = pp;
            }
            else
            {
                par.ecs.Origin = curPoint;
            }

            AlsaZo.Megacad.Call.DrawInvObj3D(par.drwobj, par.ecs);

            return 0;
        }
    }
}
