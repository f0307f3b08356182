/*
 * Builds a body by sweeping a cross-section along a guide polyline. GetMegacadObject normalises Ks
 * and takes the cross-section from PptProf, or from a W×T rectangle when PptProf is empty.
 * GetKsProf orients the section from the first guide segment; the section is then swept along Ppt
 * and placed with a matrix built from rotation and position only. Each build also writes the guide
 * length into L, so L is an output of the build, not an input to the sweep.
 */
using System;
using System.Collections.Generic;
using MelbeMex;
using AlsaZo;
using VelraLin;
using System.Xml.Serialization;
using System.Linq;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public class SweepNode : ElementNode
    {
        public override int ImageIndex { get { return 21; } }
        [XmlIgnore]
        public ParPpt Ppt { get { return Parameters.Get<ParPpt>("Ppt"); } }             //točke črtovja
        [XmlIgnore]
        public ParPpt PptProf { get { return Parameters.Get<ParPpt>("PptProf"); } }     // velikost in oblika vodila
        [XmlIgnore]
        public ParFloat Mir { get { return Parameters.Get<ParFloat>("Mir"); } }         //druga stran

        public SweepNode()
            : base()
        {

        }

        public SweepNode(string name)
            : base(name)
        {
        }

        public SweepNode(SweepNode node)
            : base(node)
        {

        }

        public override NodeObject Clone()
        {
            return new SweepNode(this);
        }

        protected override void Init()
        {
            base.Init();
            Parameters.Add(new ParPpt("Ppt", LanguageSupport.LangSupp.MTpro.LoadString("Ppt", "Točke črtovja")));
            Parameters.Add(new ParPpt("PptProf", LanguageSupport.LangSupp.MTpro.LoadString("PptProf", "Točke črtovja profila")));
            Parameters.Add(new ParFloat("Mir", false, LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LanguageSupport.LangSupp.MTpro.LoadString("Mir", "Druga stran"), 0.0));
        }

        public override void InitializeEcs()
        {
            // Only shows a message and builds no matrix; this node's placement is computed inside
            // GetMegacadObject.
            System.Windows.Forms.MessageBox.Show("InitializeEcs not supported for SweepNode!");
        }

        /// <summary>
        /// sideSelecting is not used; this overload just forwards to the parameterless build.
        /// </summary>
        public virtual AlsaZo.CMegaObj3D GetMegacadObject(bool sideSelecting)
        {
            return GetMegacadObject();
        }

        public override AlsaZo.CMegaObj3D GetMegacadObject()
        {
            if (!Act.ValueBool)
                return null;

            // L here holds the length written by an earlier build. A node with an empty PptProf
            // and zero T therefore returns null until L has been set.
            if (string.IsNullOrWhiteSpace(PptProf.Value) && L.Value == 0 && T.Value == 0)
                return null;

            // These writes change the stored Ks parameter, so after a build only 1, 2, 5 or an
            // out-of-range value remains.
            if (Ks.ValueInt == 6) Ks.Value = 1;         //za sweep node ni 6
            else if (Ks.ValueInt == 4) Ks.Value = 2;    //za sweep node ni 4
            if (Ks.ValueInt == 3) Ks.Value = 5;         //za sweep node ni 3, bi bil xz

            CMat44 ksMat = Matrix4x4.GetKs(Ks.ValueInt);

            //ECS
            ElemEcs = new CMat44();
            
            // ElemEcs carries only rotation and position; the Ks orientation enters the sweep
            // through ksMat and ksProf instead.
            ElemEcs.RotateAxisX(MtConvert.DegToRad(Rx.Value));
            ElemEcs.RotateAxisY(MtConvert.DegToRad(Ry.Value));
            ElemEcs.RotateAxisZ(MtConvert.DegToRad(Rz.Value));
            ElemEcs.Move(X.Value, Y.Value, Z.Value);

            //profil
            List<CPolyPt> pptProf;
            // An empty PptProf falls back to an automatic W×T rectangle.
            if (string.IsNullOrEmpty(PptProf.Value))
                pptProf = GetAutoPptProf(W.Value, T.Value);
            else
                pptProf = PptProf.ToList();

            if (pptProf == null)
                return null;

            List<CPolyPt> ppts = Ppt.ToList();
            // At least two guide points are needed, because GetKsProf reads the first two.
            if (ppts.Count < 2)
                return null;
            CMat44 ksProf = GetKsProf(ppts);

            //telo iz sweepa
            CMegaObj3D body3D = Obj3D.CreateSweepBody(ppts, ksMat, pptProf, ksProf, false, true);

            if (body3D == null) //sweep izpalo
                return null;

            Polyline pp = new Polyline(ppts.ToArray());
            // Guide length is rounded to one decimal; for example, 1234.56 becomes 1234.6.
            L.Value = System.Math.Round(pp.GetLength(), 1);
          
            // Placement is applied to the finished body, after the sweep.
            body3D.ApplyBodyTransform(ElemEcs);

            return body3D;
        }

        private List<CPolyPt> GetAutoPptProf(double w, double t)
        {
            // A zero W or T returns null, which makes GetMegacadObject return null.
            if (w * t == 0) return null;

            // Mir flips the thickness to the negative Z side.
            if (Mir.ValueBool) t = -t;

            // Builds a closed rectangle in the YZ plane whose last point repeats the first. For
            // example, W 40 and T 18 give (0,0,0), (0,40,0), (0,40,18), (0,0,18), (0,0,0).
            List<CPolyPt> pptList = new List<CPolyPt>(5);
            pptList.Add(new CPolyPt(0, 0, 0));
            pptList.Add(new CPolyPt(0, w, 0));
            pptList.Add(new CPolyPt(0, w, t));
            pptList.Add(new CPolyPt(0, 0, t));
            pptList.Add(new CPolyPt(0, 0, 0));
            return pptList;
        }

        private CMat44 GetKsProf(List<CPolyPt> pptList)
        {
            // Only X and Y of the first two guide points count, so zi is the first segment's
            // direction in plan.
            CPoint3D p1 = new CPoint3D(pptList[0].pnt.x, pptList[0].pnt.y, 0);
            CPoint3D p2 = new CPoint3D(pptList[1].pnt.x, pptList[1].pnt.y, 0);
            CVector3D v = p2 - p1;
            double zi = v.AngleOfVector_XY();
            double alfa = 0;        //loko kota profila 1-se izravnava v polilinijo KS
            double beta = 0;        //vrtenje profila

            // A nonzero mpd on the second point corrects the direction by half of alfa =
            // 4·atan(2·mpd/dist). For example, dist 100 and mpd 50 give alfa π and a correction of
            // π/2, while a zero-length first segment leaves alfa at 0.
            if (pptList[1].mpd != 0)
            {
                double dist = CPoint3D.DistanceBetween(p1, p2);
                if (dist != 0)
                    alfa = 4 * System.Math.Atan(2 * pptList[1].mpd / dist);
            }

            
            CMat44 ksProf = new CMat44();
            // After the normalisation in GetMegacadObject, only Ks 1, 2, 5 or a value outside 1..6
            // reaches this switch. An out-of-range value leaves ksProf as a new matrix with no
            // rotation added.
            switch (Ks.ValueInt)
            {
                case 1:
                    ksProf.RotateAxisY(-System.Math.PI / 2);                    //naredimo profil na vodilu v isti KS, to se pomnoži z matmac na sweep nodu
                    beta = zi + (alfa / 2);
                    ksProf.RotateAxisZ(beta);
                    break;
                case 2:
                    ksProf.RotateAxisZ(-System.Math.PI / 2);                    //naredimo profil na vodilu v isti KS, to se pomnoži z matmac na sweep nodu
                    beta = -System.Math.PI / 2 - zi - alfa / 2;
                    ksProf.RotateAxisY(beta);
                    break;
                case 5:
                    beta = zi + (System.Math.PI / 2) + (alfa / 2);
                    ksProf.RotateAxisX(beta);
                    break;
            }
            return ksProf;
        }
    }
}
