/*
 * Rounds chosen edges of a cuboid element's body by cutting material away along each edge. Edges
 * holds '#'-separated edge codes. For each code, RoundMegacadObject builds a closed profile
 * bounded by an arc of radius Rad. It places a coordinate system at the matching corner of the
 * parent ElementNode using its L, W and T, and extrudes the profile into a prism longer than the
 * edge. The prisms are merged and subtracted from the body in one step.
 */
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class Round3DNode : NodeObject
    {
        public override int ImageIndex => (int)GUIManager.IMAGES_MAIN.ROUND3D;

        [XmlIgnore]
        public ParFloat Act => Parameters.Get<ParFloat>("Act");

        [XmlIgnore]
        public ParFloat Rad => Parameters.Get<ParFloat>("Rad");

        [XmlIgnore]
        public ParEnum Edges => Parameters.Get<ParEnum>("Edges");

        public Round3DNode()
        {
            Init();
        }

        public Round3DNode(string name)
          : base(name)
        {
            Init();
        }

        /// <summary>
        /// Init is not called here; Act, Rad and Edges are read from whatever Parameters base(node)
        /// leaves.
        /// </summary>
        public Round3DNode(NodeObject node)
          : base(node)
        {
        }

        public override NodeObject Clone() => new Round3DNode(this);

        public override CVector3D GetOrigin() => new CVector3D(0.0, 0.0, 0.0);
        public override CVector3D GetRotation() => new CVector3D(0.0, 0.0, 0.0);

        /// <summary>
        /// Act defaults to 1 and Rad to 0, so a new node leaves the body unchanged until a radius
        /// and edges are set.
        /// </summary>
        private void Init()
        {
            Parameters.Add(new ParFloat("Act", false, LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LangSupp.MTpro.LoadString("Act", "Aktivnost"), 1.0));
            Parameters.Add(new ParFloat("Rad", true, LangSupp.MTpro.LoadString("Rad", "Polmer zaokrožitve"), 0.0));
            Parameters.Add(new ParEnum("Edges", LangSupp.MTpro.LoadString("Edges", "Robovi elementa")));
        }

        /// <summary>
        /// Returns the height of an arc of radius rd over the chord pnt1–pnt2. h1 is the centre's
        /// distance from the chord and h2 = |rd| − h1 is the sagitta, signed like rd. For the chord
        /// from (0, 10) to (10, 0) with rd 10, ll² is 200, h1 = sqrt(100 − 50) ≈ 7.071 and the
        /// result is ≈ 2.929. A chord longer than the diameter gives 0, a straight segment.
        /// </summary>
        private double radiusToHeight(CPoint2D pnt1, CPoint2D pnt2, double rd)
        {
            var ll = CPoint2D.DistanceBetween(pnt1, pnt2);
            if (rd * rd - (ll * ll) / 4.0 >= 0)
            {
                var h1 = System.Math.Sqrt(rd * rd - (ll * ll) / 4.0);
                var h2 = System.Math.Abs(rd) - h1;
                return (rd > 0) ? h2 : -h2;
            }
            else
                return 0;
        }

        /// <summary>
        /// Guards return obj unchanged when Act is off, no edges are listed or the radius is 0.
        /// Parent must be an ElementNode, since its size and coordinate system place every cutter.
        /// </summary>
        public CMegaObj3D RoundMegacadObject(CMegaObj3D obj)
        {
            if (!(Act.ValueBool))
                return obj;

            if (string.IsNullOrWhiteSpace(Edges.Value))
                return obj;

            if (Rad.Value == 0)
                return obj;

            double distanceAlongAxis = 0;

            // Each '#'-separated token is one edge, and a token that fails to parse becomes code
            // 1.
            var edgeTexts = this.Edges.Value.Split('#');
            List<CMegaObj3D> objs = new List<CMegaObj3D>(edgeTexts.Length);

            foreach (var txt in edgeTexts)
            {
                // The list starts and ends at the same origin point, which closes the profile.
                List<CPolyPt> points = new List<CPolyPt>(4);

                points.Add(new CPolyPt(0, 0, 0));
                points.Add(new CPolyPt(0, Rad.Value, 0));
                // The third vertex sits at (Rad, 0); CPolyPt takes the arc height first, then x and
                // y. The arc from (0, Rad) to (Rad, 0) bows towards the corner (anticlockwise, so
                // its height is negative), and the profile is the corner's waste.
                points.Add(new CPolyPt(-radiusToHeight(points[1].pnt, new CPoint2D(this.Rad.Value, 0), Rad.Value), Rad.Value, 0));
                points.Add(new CPolyPt(0, 0, 0));

                var edge = (CuboidEdges)MtConvert.StrToIntDef(txt, 1);
                var parentElement = Parent as ElementNode;
                // cube supplies only orientation: its translation is cleared and it is rotated per
                // edge. utilityObj keeps the element position and is moved to a corner at the
                // edge's end, and cube then takes that origin.
                var cube = parentElement.ElemEcs.Clone();
                cube.SetTranslation(0, 0, 0);

                var utilityObj = parentElement.ElemEcs.Clone();

                // distanceAlongAxis is the edge length: T for vertical edges, L for the front and
                // back top and bottom edges, W for the left and right ones. It is declared outside
                // the loop, so a code matching no case keeps the previous token's length (0 for
                // the first) and an unrotated cube.
                switch (edge)
                {
                    case CuboidEdges.VerticalLeftFront:
                        distanceAlongAxis = parentElement.T.Value;
                        utilityObj.MoveRel(-parentElement.L.Value / 2, -parentElement.W.Value / 2, -parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.FrontTop:
                        distanceAlongAxis = parentElement.L.Value;
                        cube.RotateAxisRelY(System.Math.PI / 2);
                        utilityObj.MoveRel(-parentElement.L.Value / 2, -parentElement.W.Value / 2, parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.VerticalRightFront:
                        distanceAlongAxis = parentElement.T.Value;
                        cube.RotateAxisRelZ(System.Math.PI / 2);
                        utilityObj.MoveRel(parentElement.L.Value / 2, -parentElement.W.Value / 2, -parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.FrontBottom:
                        distanceAlongAxis = parentElement.L.Value;
                        cube.RotateAxisRelY(-System.Math.PI / 2);
                        utilityObj.MoveRel(parentElement.L.Value / 2, -parentElement.W.Value / 2, -parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.LeftTop:
                        distanceAlongAxis = parentElement.W.Value;
                        cube.RotateAxisRelX(-System.Math.PI / 2);
                        utilityObj.MoveRel(-parentElement.L.Value / 2, -parentElement.W.Value / 2, parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.RightTop:
                        distanceAlongAxis = parentElement.W.Value;
                        cube.RotateAxisRelZ(System.Math.PI / 2);
                        cube.RotateAxisRelY(System.Math.PI / 2);
                        utilityObj.MoveRel(parentElement.L.Value / 2, -parentElement.W.Value / 2, parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.RightBottom:
                        distanceAlongAxis = parentElement.W.Value;
                        cube.RotateAxisRelZ(System.Math.PI / 2);
                        cube.RotateAxisRelY(-System.Math.PI / 2);
                        utilityObj.MoveRel(parentElement.L.Value / 2, parentElement.W.Value / 2, -parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.LeftBottom:
                        distanceAlongAxis = parentElement.W.Value;
                        cube.RotateAxisRelX(System.Math.PI / 2);
                        utilityObj.MoveRel(-parentElement.L.Value / 2, parentElement.W.Value / 2, -parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.VerticalLeftBack:
                        distanceAlongAxis = parentElement.T.Value;
                        cube.RotateAxisRelZ(-System.Math.PI / 2);
                        utilityObj.MoveRel(-parentElement.L.Value / 2, parentElement.W.Value / 2, -parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.BackTop:
                        distanceAlongAxis = parentElement.L.Value;
                        cube.RotateAxisRelX(-System.Math.PI / 2);
                        cube.RotateAxisRelY(System.Math.PI / 2);
                        utilityObj.MoveRel(-parentElement.L.Value / 2, parentElement.W.Value / 2, parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.VerticalRightBack:
                        distanceAlongAxis = parentElement.T.Value;
                        cube.RotateAxisRelZ(System.Math.PI);
                        utilityObj.MoveRel(parentElement.L.Value / 2, parentElement.W.Value / 2, -parentElement.T.Value / 2);
                        break;
                    case CuboidEdges.BackBottom:
                        distanceAlongAxis = parentElement.L.Value;
                        cube.RotateAxisRelX(System.Math.PI / 2);
                        cube.RotateAxisRelY(-System.Math.PI / 2);
                        utilityObj.MoveRel(parentElement.L.Value / 2, parentElement.W.Value / 2, -parentElement.T.Value / 2);
                        break;
                }

                cube.Origin = utilityObj.Origin;
                // Starting 300 back and extruding the edge length plus 600 makes the cutter
                // overrun each end by 300. For a FrontTop edge with L 800, the prism is 1400 long.
                cube.MoveRel(0, 0, -300);

                objs.Add(Obj3D.CreatePrism(points, distanceAlongAxis + 600, cube));
            }

            {
                // All cutters are merged and then subtracted in one step. On success obj is
                // disposed and the result returned; otherwise obj is returned.
                var tempObj = Megacad.Call.MultiUnite(objs, true, true, null);
                var result = Obj3D.BodySubtract(tempObj, obj, true, false, null);
                if (result != null)
                {
                    obj.Dispose();
                    return result;
                }
                else
                    return obj;
            }
        }
    }
}
