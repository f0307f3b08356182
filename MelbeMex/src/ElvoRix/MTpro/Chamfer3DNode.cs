/*
 * Cuts triangular chamfers along chosen edges of the parent element's box. Init registers four
 * parameters: Act, Off1, Off2 and Edges. ChamferMegacadObject reads them and builds one prism per
 * listed edge. Each prism is placed from the parent ElementNode's ElemEcs and its L, W and T
 * sizes. The prisms are then united and subtracted from the object passed in. The copy constructor
 * used by Clone does not call Init.
 */
using System;
using System.Collections.Generic;
using AlsaZo;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public class Chamfer3DNode :NodeObject
    {

        public override Int32 ImageIndex => 20;

        #region Parameters
        [System.Xml.Serialization.XmlIgnore]
        public ParFloat Act { get { return Parameters.Get<ParFloat>("Act"); } }      
        [System.Xml.Serialization.XmlIgnore]
        public ParFloat Off1 { get { return Parameters.Get<ParFloat>("Off1"); } }
        [System.Xml.Serialization.XmlIgnore]
        public ParFloat Off2 { get { return Parameters.Get<ParFloat>("Off2"); } }
        [System.Xml.Serialization.XmlIgnore]
        public ParEnum Edges { get { return Parameters.Get<ParEnum>("Edges"); } }
        #endregion Parameters

        public Chamfer3DNode() : base()
        {
            Init();
        }

        public Chamfer3DNode(String name) : base(name)
        {
            Init();
        }

        public Chamfer3DNode(NodeObject node) : base(node)
        {
        }

        public override NodeObject Clone()
        {
            return new Chamfer3DNode(this);
        }

        public override CVector3D GetOrigin()
        {
            return new CVector3D(0, 0, 0);
        }

        public override CVector3D GetRotation()
        {
            return new CVector3D(0, 0, 0);
        }


        private void Init()
        {
            // Act is stored as a float with default 1 and is read as a yes/no switch through
            // ValueBool.
            Parameters.Add(new ParFloat("Act", false, LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LanguageSupport.LangSupp.MTpro.LoadString("Act","Aktivnost"), 1));
            Parameters.Add(new ParFloat("Off1", false, LanguageSupport.LangSupp.MTpro.LoadString("Off1","Odmik 1"), 0));
            Parameters.Add(new ParFloat("Off2", false, LanguageSupport.LangSupp.MTpro.LoadString("Off2", "Odmik 2"), 0));
            // Edges holds a '#'-separated list of edge numbers, which ChamferMegacadObject casts
            // to CuboidEdges.
            Parameters.Add(new ParEnum("Edges", LanguageSupport.LangSupp.MTpro.LoadString("Edges","Robovi elementa")));
        }

        /// <summary>
        /// Returns obj unchanged when Act is off, Edges is blank or either offset is zero.
        /// Otherwise it returns the subtraction result and disposes obj, unless the subtraction
        /// yields null.
        /// </summary>
        public CMegaObj3D ChamferMegacadObject(CMegaObj3D obj)
        {
            if (!Act.ValueBool)
                return obj;

            if (String.IsNullOrWhiteSpace(Edges.Value))
                return obj;

            // The product is zero whenever either offset is zero; for example, Off1 = 5 and Off2 =
            // 0 gives 0, so no chamfer is cut.
            if (Off1.Value * Off2.Value == 0)
                return obj;

            // These are declared outside the loop, so an entry that matches no case reuses the
            // previous edge's sizes, or zeros on the first pass.
            double l = 0;
            double w = 0;
            double h = 0;

            String[] values = Edges.Value.Split('#');
            List<CMegaObj3D> prisms = new List<CMegaObj3D>(values.Length);
            foreach (String str in values)
            {
                // 1 is passed to StrToIntDef as the default value for the conversion.
                CuboidEdges e =  (CuboidEdges)MtConvert.StrToIntDef(str, 1);
                ElementNode parent = (Parent as ElementNode);
                // ecs keeps only the element's orientation, because its translation is cleared.
                // Each case then rotates it so the profile faces along the chosen edge.
                CMat44 ecs = parent.ElemEcs.Clone();
                ecs.SetTranslation(0, 0, 0);

                // profileEcs keeps the full element transform and is moved to the start corner of
                // the chosen edge.
                CMat44 profileEcs = parent.ElemEcs.Clone();
                switch (e)
                {
                    case CuboidEdges.VerticalLeftFront:
                        // l is the prism length along the edge: T for vertical edges, L for front
                        // and back edges, and W for left and right edges.
                        l = parent.T.Value;
                        w = Off1.Value;
                        h = Off2.Value;
                        // The half-size offsets treat the element origin as the box centre; for L
                        // = 600, W = 400 and T = 18, the corner is reached with (-300, -200, -9).
                        profileEcs.MoveRel(-parent.L.Value / 2, -parent.W.Value / 2, -parent.T.Value / 2);
                        break;
                    case CuboidEdges.FrontTop:
                        l = parent.L.Value;
                        w = Off2.Value;
                        h = Off1.Value;

                        ecs.RotateAxisRelY(Math.PI / 2);
                        profileEcs.MoveRel(-parent.L.Value / 2, -parent.W.Value / 2, parent.T.Value / 2);
                        break;
                    case CuboidEdges.VerticalRightFront:
                        l = parent.T.Value;
                        w = Off2.Value;
                        h = Off1.Value;

                        ecs.RotateAxisRelZ(Math.PI / 2);
                        profileEcs.MoveRel(parent.L.Value / 2, -parent.W.Value / 2, -parent.T.Value / 2);
                        break;
                    case CuboidEdges.FrontBottom:
                        l = parent.L.Value;
                        w = Off2.Value;
                        h = Off1.Value;

                        ecs.RotateAxisRelY(-Math.PI / 2);
                        profileEcs.MoveRel(parent.L.Value / 2, -parent.W.Value / 2, -parent.T.Value / 2);
                        break;
                    case CuboidEdges.LeftTop:
                        l = parent.W.Value;
                        w = Off1.Value;
                        h = Off2.Value;

                        ecs.RotateAxisRelX(-Math.PI / 2);
                        profileEcs.MoveRel(-parent.L.Value / 2, -parent.W.Value / 2, parent.T.Value / 2);
                        break;
                    case CuboidEdges.RightTop:
                        l = parent.W.Value;
                        w = Off2.Value;
                        h = Off1.Value;

                        ecs.RotateAxisRelZ(Math.PI / 2);
                        ecs.RotateAxisRelY(Math.PI / 2);
                        profileEcs.MoveRel(parent.L.Value / 2, -parent.W.Value / 2, parent.T.Value / 2);
                        break;
                    case CuboidEdges.RightBottom:
                        l = parent.W.Value;
                        w = Off2.Value;
                        h = Off1.Value;

                        ecs.RotateAxisRelZ(Math.PI / 2);
                        ecs.RotateAxisRelY(-Math.PI / 2);
                        profileEcs.MoveRel(parent.L.Value / 2, parent.W.Value / 2, -parent.T.Value / 2);
                        break;
                    case CuboidEdges.LeftBottom:
                        l = parent.W.Value;
                        w = Off1.Value;
                        h = Off2.Value;

                        ecs.RotateAxisRelX(Math.PI / 2);
                        profileEcs.MoveRel(-parent.L.Value / 2, parent.W.Value / 2, -parent.T.Value / 2);
                        break;
                    case CuboidEdges.VerticalLeftBack:
                        l = parent.T.Value;
                        w = Off1.Value;
                        h = Off2.Value;
                        w = Off2.Value;
                        h = Off1.Value;

                        ecs.RotateAxisRelZ(-Math.PI / 2);
                        profileEcs.MoveRel(-parent.L.Value / 2, parent.W.Value / 2, -parent.T.Value / 2);
                        break;
                    case CuboidEdges.BackTop:
                        l = parent.L.Value;
                        w = Off1.Value;
                        h = Off2.Value;

                        ecs.RotateAxisRelX(-Math.PI / 2);
                        ecs.RotateAxisRelY(Math.PI / 2);
                        profileEcs.MoveRel(-parent.L.Value / 2, parent.W.Value / 2, parent.T.Value / 2);
                        break;
                    case CuboidEdges.VerticalRightBack:
                        l = parent.T.Value;
                        w = Off1.Value;
                        h = Off2.Value;

                        ecs.RotateAxisRelZ(Math.PI);
                        profileEcs.MoveRel(parent.L.Value / 2, parent.W.Value / 2, -parent.T.Value / 2);
                        break;
                    case CuboidEdges.BackBottom:
                        l = parent.L.Value;
                        w = Off1.Value;
                        h = Off2.Value;

                        ecs.RotateAxisRelX(Math.PI / 2);
                        ecs.RotateAxisRelY(-Math.PI / 2);
                        profileEcs.MoveRel(parent.L.Value / 2, parent.W.Value / 2, -parent.T.Value / 2);
                        break;
                }
                // The profile is a right triangle in the local YZ plane, with legs w along Y and h
                // along Z, closed back to the start point. For w = 3 and h = 5, the points are
                // (0,0,0), (0,3,0), (0,0,5), (0,0,0).
                List<CPolyPt> pl = new List<CPolyPt>(4);
                pl.Add(new CPolyPt(0, 0, 0));
                pl.Add(new CPolyPt(0, w, 0));
                pl.Add(new CPolyPt(0, 0, h));
                pl.Add(new CPolyPt(0, 0, 0));
                // The prism takes its orientation from ecs and its position from the edge corner
                // in profileEcs.
                ecs.Origin = profileEcs.Origin;
                // The profile is extruded by l in the frame ecs to form the material removed at
                // this edge.
                CMegaObj3D prism = Obj3D.CreatePrism(pl, l,ecs);
                prisms.Add(prism);
            }
            {
                // All edge prisms are merged into one body, so a single subtraction handles every
                // selected edge.
                CMegaObj3D uni = Megacad.Call.MultiUnite(prisms, true, true, null);
                {
                    // The union is removed from obj to produce the chamfered body.
                    CMegaObj3D newObj = Obj3D.BodySubtract(uni, obj, true, false, null);
                    // When the subtraction gives no body, the original obj is returned as it was.
                    if (newObj != null)
                    {
                        // obj is disposed only after a replacement body exists, so the caller
                        // receives newObj instead.
                        obj.Dispose();
                        return newObj;
                    }
                    return obj;
                }
            }
        }
    }
}
