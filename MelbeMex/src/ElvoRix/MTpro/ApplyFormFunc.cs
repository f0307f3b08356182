/*
 * Applies a boolean shape to selected parts. The user draws an area, then selects entities that
 * must all belong to one master macro, then picks sum, subtraction or intersection. For each
 * entity, Apply passes a fresh copy of the outline to ApplyToElement. ApplyToElement adds an
 * operation node under the element and places a prism, built from the outline, beneath it. The
 * prism's position is given by formulas on the parent's X, Y, Z and T. An empty selection, mixed
 * macros or cancel ends the command before any node is added.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using ElvoRix.MTpro;
using ElvoRix.Locator;
using AlsaZo;
using VelraLin;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// Apply form shape over the selected parts.
    /// </summary>
    public static class ApplyFormFunc
    {
        #region Apply

        /// <summary>
        /// Apply form shape over the selected parts.
        /// </summary>
        public static void Apply()
        {
            AlsaZo.Megacad.Call.MegaCMD("PushFunc mArea");
            CMat44 ecsMatrix = new CMat44();

            // SelectArea fills ecsMatrix, which later serves as the coordinate system of the drawn
            // outline. A null result stops the command.
            CPolyPt[] polys = Megacad.Call.SelectArea(SelectAreaOptions.InsideArea, ecsMatrix);
            if (polys == null) return;

            EntityList elemList = new EntityList(MegaTypeFlags.AllVisible);
            elemList.SelectEntities();
            if (elemList.Items.Count == 0) return;

            MtEntity mte = null;
            uint macId = 0;

            // Every entity must share the master macro id of the first one. A mismatch shows a
            // message and stops before anything changes, so a single entity always passes.
            for (int i = 0; i < elemList.Items.Count; i++)
            {

            mte = new MtEntity();
            mte.GetEntity(elemList.Items[i].id);
            if (i == 0)
            {
                macId = mte.MasterMacId;
            }
            else
            {
                if (mte.MasterMacId != macId)
                {
                    MessageBox.Show(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString(
                        "Message.NotSamePos2",
                        "Izbrani elementi ne pripadajo isti poziciji!"));
                    return;
                }
            }

            }

            // mte is the last entity read; the loop above guarantees it shares its master macro
            // with all the others.
            MTproMacro mac = MTproMacro.Create(mte);
            if (mac == null) return;

            Operations op = Operations.Undefined;

            using (VelraLin.CustomMessageBox msg =
                new VelraLin.CustomMessageBox(VelraLin.CustomMessageBoxTypes.ThreeButtons))
            {
                msg.Message = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString(
                    "Msg.WhichOperation",
                    "Katero operacijo želite izvesti?");
                msg.Btn1Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Vsota", "Vsota");
                msg.Btn1Tag = VelraLin.ButtonActions.Vsota;
                msg.Btn2Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Razlika", "Razlika");
                msg.Btn2Tag = VelraLin.ButtonActions.Razlika;
                msg.Btn3Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Presek", "Presek");
                msg.Btn3Tag = VelraLin.ButtonActions.Presek;

                // Cancel, or an action outside the three mapped buttons, returns with the model
                // unchanged.
                if (msg.ShowDialog() == DialogResult.Cancel) return;

                switch (msg.ButtonAction)
                {
                    case VelraLin.ButtonActions.Vsota:
                        op = Operations.Sum; break;
                    case VelraLin.ButtonActions.Razlika:
                        op = Operations.Subtract; break;
                    case VelraLin.ButtonActions.Presek:
                        op = Operations.Intersect; break;
                    default:
                        return;
                }
            }

            ElementNode node;
            foreach (var item in elemList.Items)
            {
                node = mac.GetNode(item) as ElementNode;
                // Each element gets new CPolyPt objects because ApplyToElement overwrites pnt on
                // every entry, and those edits must not carry into the next element.
                ApplyToElement(op, mac, node, ecsMatrix, Array.ConvertAll(polys, p => new CPolyPt(p)));
            }

            mac.Redraw();
            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Adds one operation node of kind op under elem, with a prism child whose outline is ppt.
        /// The outline is projected onto the element's plane and made relative to its first point.
        /// </summary>
        private static void ApplyToElement(Operations op, MTproMacro mac, ElementNode elem, CMat44 ecs, CPolyPt[] ppt)
        {
            NodeObject op3D = null;
            switch (op)
            {
                case Operations.Sum: op3D = elem.Nodes.Add(new OperationNode(Operations.Sum)); break;
                case Operations.Subtract: op3D = elem.Nodes.Add(new OperationNode(Operations.Subtract)); break;
                case Operations.Intersect: op3D = elem.Nodes.Add(new OperationNode(Operations.Intersect)); break;
                default: return;
            }

            List<CPoint3D> pts3D = new List<CPoint3D>();

            // With a macro rotation, each point is turned by Phi about the macro position: shifted
            // so that position is the origin, multiplied by the rotation, then shifted back.
            if (mac.Phi != 0)
            {
                CMat22 m = new CMat22();
                m.MakeRotation(mac.Phi);
                CPoint2D p0 = mac.Position.reduce();

                foreach (CPolyPt pt in ppt)
                {
                    pt.pnt = (pt.pnt - p0).ToPoint2D();
                    pt.pnt = m * pt.pnt;
                    pt.pnt = pt.pnt + p0;
                }
            }

            // amax is the axis (0 x, 1 y, 2 z) where the plane normal is largest. That coordinate
            // of every 3D point is replaced by the element's X, Y or Z, so a normal (0,0,-1) puts
            // every point at elem.Z.
            int amax = ecs.VectorZ.getMaxAbsComponentIndex();

            for (int i = 0; i < ppt.Length; i++)
            {
                pts3D.Add(ppt[i].pnt.ToPoint3D(ecs)); // pts3D glej glede na element - kje je točka

                if (amax == 0)
                    pts3D[i].x = elem.X.Value;

                else if (amax == 1)
                    pts3D[i].y = elem.Y.Value;

                else if (amax == 2)
                    pts3D[i].z = elem.Z.Value;
            }

            // Points (50,20) and (80,20) become (0,0) and (30,0). The first point's placement is
            // carried by the offsets below.
            CPoint2D start = ppt[0].pnt.Clone();
            foreach (CPolyPt pt in ppt)
                pt.pnt = (pt.pnt - start).ToPoint2D();

            var shiftInElemLocSys = (pts3D[0] - elem.GetOrigin().ToPoint3D()).ToPoint3D();
            var shiftToMacLocSys = (pts3D[0] - (elem.GetOrigin().ToPoint3D() + mac.Position)).ToPoint3D();

            var nless = "";
            var yplus = "";
            var zplus = "";

            // With a normal along -x and no x offset from the element origin, the thickness is
            // added through "+[..T]". When the offset equals T after rounding, it is dropped; the
            // -x case still adds "+[..T]". The z checks repeat this pattern.
            if (Math.Round(ecs.VectorZ.x) == -1 && shiftInElemLocSys.x == 0)
            {
                nless = "+[..T]";
            }
            else if (Math.Round(ecs.VectorZ.x) == -1 && Math.Round(shiftInElemLocSys.x) == elem.T.Value)
            {
                shiftToMacLocSys.x = 0;
                nless = "+[..T]";
            }
            else if (Math.Round(ecs.VectorZ.x) == 1 && Math.Round(shiftInElemLocSys.x) == elem.T.Value)
            {
                shiftToMacLocSys.x = 0;
            }
            if (Math.Round(ecs.VectorZ.y) == -1 && Math.Round(shiftInElemLocSys.y) == -elem.T.Value)
            {
                shiftToMacLocSys.y = 0;
            }
            if (Math.Round(ecs.VectorZ.z) == -1 && Math.Round(shiftInElemLocSys.z) == 0)
            {
                zplus = "+[..T]";
            }
            else if (Math.Round(ecs.VectorZ.z) == -1 && Math.Round(shiftInElemLocSys.z) == elem.T.Value)
            {
                shiftToMacLocSys.z = 0;
                zplus = "+[..T]";
            }
            else if (Math.Round(ecs.VectorZ.z) == 1 && Math.Round(shiftInElemLocSys.z) == elem.T.Value)
            {
                shiftToMacLocSys.z = 0;
            }

            // The offset along the normal axis is cleared in every case, leaving only the parent's
            // coordinate and any thickness suffix on that axis.
            if (amax == 0)
            {
                shiftToMacLocSys.x = 0;
            }
            else if (amax == 1)
            {
                shiftToMacLocSys.y = 0;
            }
            else if (amax == 2)
            {
                shiftToMacLocSys.z = 0;
            }

            PrismNode shape = new PrismNode("AEl");
            shape.X.Formula = "[..X]+(" + (shiftToMacLocSys.x).FormatUni() + ")" + nless;
            shape.Y.Formula = "[..Y]+(" + (shiftToMacLocSys.y).FormatUni() + ")" + yplus;
            shape.Z.Formula = "[..Z]+(" + (shiftToMacLocSys.z).FormatUni() + ")" + zplus;


            shape.Ks.Value = 1;
            // The ECS Euler angles are converted from radians to degrees so the prism lies in the
            // drawn plane.
            shape.Rx.Value = MtConvert.RadToDeg(ecs.GetEulerX());
            shape.Ry.Value = MtConvert.RadToDeg(ecs.GetEulerY());
            shape.Rz.Value = MtConvert.RadToDeg(ecs.GetEulerZ());
            shape.T.Formula = "[..T]";
            shape.Ppt.FromArray(ppt);
            shape.Type = MelbeMex.ElementTypes.Other;

            op3D.Nodes.Add(shape);

            elem.Parameters["Vis"].Changed = true;
        }

        #endregion
    }
}
