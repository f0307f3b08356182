/*
 * A tree node that stores a cutting plane as named float parameters and applies it to a 3D body.
 * CutBodyPlane builds the plane matrix from three rotations and an offset. Depending on OnRot and
 * the parent chain, it may combine that matrix with a rotation taken around a parent point, then
 * asks the body to cut itself. Highlight draws the plane as a thin red cuboid placed by the
 * machine's angle and position, waits for one point pick, and then removes it.
 */
using System;
using AlsaZo;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public class CutNode : NodeObject
    {
        /// <summary>
        /// Individualen indeks v Tree image listu
        /// </summary>
        public override int ImageIndex
        {
            get { return 11; }
        }

        #region Parametri
        /// <summary>
        /// The getters are kept out of XML serialization; each reads its value from Parameters by
        /// name, so they work only after Init (or whatever filled Parameters) has added that name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ParFloat Act
        {
            get { return Parameters.Get<ParFloat>("Act"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ParFloat RotX
        {
            get { return Parameters.Get<ParFloat>("RotX"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ParFloat RotY
        {
            get { return Parameters.Get<ParFloat>("RotY"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ParFloat RotZ
        {
            get { return Parameters.Get<ParFloat>("RotZ"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ParFloat OffX
        {
            get { return Parameters.Get<ParFloat>("OffX"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ParFloat OffY
        {
            get { return Parameters.Get<ParFloat>("OffY"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ParFloat OffZ
        {
            get { return Parameters.Get<ParFloat>("OffZ"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ParFloat Side
        {
            get { return Parameters.Get<ParFloat>("Side"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public ParFloat OnRot
        {
            get { return Parameters.Get<ParFloat>("OnRot"); }
        }

        #endregion

        public CutNode()
        {
            Name = LanguageSupport.LangSupp.MTpro.LoadString("Rez", "Rez");
            // The default and name constructors both call Init; the copy constructor below does
            // not, so it adds no parameters of its own.
            Init();
        }

        public CutNode(string name) : base(name)
        {
            Init();
        }

        public CutNode(NodeObject node) : base(node)
        { }

        #region INodeObject Members

        public override NodeObject Clone()
        {
            return new CutNode(this);
        }

        /// <summary>
        /// Origin and rotation are always zero, whatever the plane parameters hold.
        /// </summary>
        public override CVector3D GetOrigin()
        {
            return new CVector3D(0, 0, 0);
        }

        public override CVector3D GetRotation()
        {
            return new CVector3D(0, 0, 0);
        }

        #endregion

        void Init()
        {
            // Act and OnRot start at 1 and Side starts at 0, so a new node cuts by default.
            Parameters.Add(new ParFloat("Act", false, LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"),
                                        LanguageSupport.LangSupp.MTpro.LoadString("Act", "Aktivnost"), 1));
            Parameters.Add(new ParFloat("RotX", true, LanguageSupport.LangSupp.MTpro.LoadString("RotX", "Rotacija ravnine okrog x"), 0));
            Parameters.Add(new ParFloat("RotY", true, LanguageSupport.LangSupp.MTpro.LoadString("RotY", "Rotacija ravnine okrog y"), 0));
            Parameters.Add(new ParFloat("RotZ", true, LanguageSupport.LangSupp.MTpro.LoadString("RotZ", "Rotacija ravnine okrog z"), 0));
            Parameters.Add(new ParFloat("OffX", true, LanguageSupport.LangSupp.MTpro.LoadString("OffX", "Premik po x"), 0));
            Parameters.Add(new ParFloat("OffY", true, LanguageSupport.LangSupp.MTpro.LoadString("OffY", "Premik po y"), 0));
            Parameters.Add(new ParFloat("OffZ", true, LanguageSupport.LangSupp.MTpro.LoadString("OffZ", "Premik po z"), 0));
            Parameters.Add(new ParFloat("Side", false, "0/1", LanguageSupport.LangSupp.MTpro.LoadString("Side", "Stran izdelave"), 0));
            Parameters.Add(new ParFloat("OnRot", false, LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LanguageSupport.LangSupp.MTpro.LoadString("OnRot", "Rez za rotacijo"), 1));
        }

        /// <summary>
        /// The matrix is built as rotate X, then Y, then Z, then move. CutBodyPlane and Highlight
        /// repeat this sequence, so a change to the order here must be made there too.
        /// </summary>
        public CMat44 GetPlane()
        {
            CMat44 mtrans = new CMat44();
            mtrans.RotateAxisX(MtConvert.DegToRad(RotX.Value));
            mtrans.RotateAxisY(MtConvert.DegToRad(RotY.Value));
            mtrans.RotateAxisZ(MtConvert.DegToRad(RotZ.Value));
            mtrans.Move(OffX.Value, OffY.Value, OffZ.Value);
            return mtrans;
        }

        public CMegaObj3D CutBodyPlane(CMegaObj3D obj)
        {
            // An inactive node hands back the same body without disposing it.
            if (Act.ValueBool == false)
                return obj;

            CMat44 mtrans = new CMat44();
            mtrans.RotateAxisX(MtConvert.DegToRad(RotX.Value));
            mtrans.RotateAxisY(MtConvert.DegToRad(RotY.Value));
            mtrans.RotateAxisZ(MtConvert.DegToRad(RotZ.Value));
            mtrans.Move(OffX.Value, OffY.Value, OffZ.Value);

            // The pivot stays at the origin when there is no parent or the parent has no X
            // parameter.
            double cx = 0;
            double cy = 0;
            double cz = 0;
            if (Parent != null)
            {
                // Only X is checked; Y and Z are read on the assumption that they exist as
                // ParFloat.
                if (Parent.Parameters.Contains("X"))
                {
                    cx = (Parent.Parameters["X"] as ParFloat).Value;
                    cy = (Parent.Parameters["Y"] as ParFloat).Value;
                    cz = (Parent.Parameters["Z"] as ParFloat).Value;
                }

                // With OnRot off, the body's transform is stripped of translation and scale so
                // that only its rotation remains. That rotation is applied about the pivot: for a
                // pivot of (10,0,0), the plane is shifted by -10 in x, rotated, and shifted back
                // by 10.
                if (!OnRot.ValueBool)
                {
                    CMat44 christrans = obj.GetBodyTransform().Clone();
                    christrans.Translation = new CVector3D();
                    christrans.Scale = 1;
                    mtrans.Move(-cx, -cy, -cz);
                    mtrans = mtrans * christrans;
                    mtrans.Move(cx, cy, cz);
                }

                else if (Parent.Parent is ComplexNode && Parent.Parent.Parameters.Contains("X"))
                {
                    ComplexNode node = Parent.Parent as ComplexNode;
                    cx = node.X.Value;
                    cy = node.Y.Value;
                    cz = node.Z.Value;

                    CMat44 christrans = new CMat44();
                    christrans.RotateAxisX(MtConvert.DegToRad(node.Rx.Value));
                    christrans.RotateAxisY(MtConvert.DegToRad(node.Ry.Value));
                    christrans.RotateAxisZ(MtConvert.DegToRad(node.Rz.Value));
                    christrans = christrans.GetInverse();

                    mtrans.Move(-cx, -cy, -cz);
                    mtrans = mtrans * christrans;
                    mtrans.Move(cx, cy, cz);

                }
            }

            // Side 0 gives false and any nonzero value gives true.
            CMegaObj3D newbody = obj.CutBodyPlane(Convert.ToBoolean(Side.Value), mtrans);
            // On success the input body is disposed and replaced. On a null result the method
            // returns null and leaves the input undisposed.
            if (newbody != null)
            {
                obj.Dispose();
                return newbody;
            }
            return null;
        }

        public bool Highlight()
        {
            // Returns true when the point pick does not succeed.
            bool esc = false;
            CMat44 mtrans = new CMat44();
            double ang = 0;
            CPoint3D point = new CPoint3D();
            // Without a machine, the extra Z angle is 0 and the position is a new default point.
            if (Root.MTproMac != null)
            {
                ang = Root.MTproMac.Phi;
                point = Root.MTproMac.Position.Clone();
            }
            mtrans.RotateAxisX(MtConvert.DegToRad(RotX.Value));
            mtrans.RotateAxisY(MtConvert.DegToRad(RotY.Value));
            mtrans.RotateAxisZ(MtConvert.DegToRad(RotZ.Value));
            mtrans.Move(OffX.Value, OffY.Value, OffZ.Value);

            // Phi is passed to RotateAxisZ as is, without DegToRad, and the machine position is
            // added after the plane's own offset.
            mtrans.RotateAxisZ(ang);
            mtrans.Move(point);

            // A 500 by 500 by 0.1 cuboid stands in for the plane on screen.
            CMegaObj3D obj = Obj3D.CreateCuboid(500, 500, 0.1, mtrans);
            obj.ecs = mtrans;
            obj.attr.rgb = System.Drawing.Color.Red;
            obj.attr.wid = 5;
            obj.CreateAndDispose();
            Megacad.Redraw();

            // The plane stays drawn until the pick returns, and it is deleted whether or not the
            // pick succeeded.
            if (!Megacad.Call.GetPnt3D(new CPoint3D(), false))
                esc = true;

            obj.Delete();
            Megacad.Redraw();
            return esc;
        }
    }

}
