/*
 * Builds one polygon from the adf data held by its MRadf owner, then gives it texture coordinates,
 * a side label and a material. GetData fills pListPoints with scaled vertices. CalcTexture then
 * needs at least three of them. It takes u and v from the two free axes when all vertices share
 * one rounded coordinate, or from a frame built by GetTransformMatrix otherwise, and sets
 * plane_type by testing the last vertex against the owner's bounds. SetPlaneMat reads plane_type,
 * so it yields a side material only after CalcTexture has run with def_texture true.
 */
using System;
using System.Collections.Generic;

namespace MTpro
{
    public class MRplane
    {
        /// <summary>
        /// Owner whose Adf supplies pol_lst, pnt_lst and ecs.Scale, and whose minX to maxZ bounds
        /// classify the plane.
        /// </summary>
        MRadf pAdfObj;
        public List<MRvertex> pListPoints;
        /// <summary>
        /// Starts as SPEC. Only CalcTexture changes it, and only when the polygon lies on one of
        /// the owner's bounds.
        /// </summary>
        public PlaneTypes plane_type;
        public string mat;

        public MRplane(MRadf pAdf)
        {
            pAdfObj = pAdf;
            pListPoints = new List<MRvertex>();
            plane_type = PlaneTypes.SPEC;
        }

        /// <summary>
        /// Reads pol_lst from start onward. A positive entry is a 1-based index into pnt_lst. A 0
        /// closes the current contour by repeating its first point, and the next entry starts a new
        /// contour. A -1 or -3 closes the contour the same way and stops. Example: pol_lst
        /// [3,5,7,0,2,4,-1] read from 0 gives points 3,5,7,3,2,4,2 and leaves start at 6.
        /// </summary>
        internal void GetData(ref int start)
        {
            long pointR;
            long pointF = pAdfObj.Adf.pol_lst[0];
            bool first = true;
            // Every point is multiplied by this scale, so vertices are in scaled units rather than
            // raw pnt_lst units.
            double scale = pAdfObj.Adf.ecs.Scale;

            while (start < pAdfObj.Adf.pol_lst.Length)           // Zusammenstellung der Position
            {
                AlsaZo.CPoint3D p;
                MRvertex vertex;

                pointR = pAdfObj.Adf.pol_lst[start];
                // pointF keeps the first index of the current contour, so the closing entry can
                // repeat that point.
                if (first)
                {
                    pointF = pAdfObj.Adf.pol_lst[start];
                }

                if (pointR == 0)
                {
                    p = pAdfObj.Adf.pnt_lst[pointF - 1]; ;
                    vertex = new MRvertex();
                    vertex.pnt.x = p.x * scale;
                    vertex.pnt.y = p.y * scale;
                    vertex.pnt.z = p.z * scale;
                    vertex.md = true;
                    pListPoints.Add(vertex);
                    first = true;
                }
                else if ((pointR == -1) || (pointR == -3))
                {
                    p = pAdfObj.Adf.pnt_lst[pointF - 1];
                    vertex = new MRvertex();
                    vertex.pnt.x = p.x * scale;
                    vertex.pnt.y = p.y * scale;
                    vertex.pnt.z = p.z * scale;
                    vertex.md = true;
                    pListPoints.Add(vertex);
                    break;
                }
                else
                {
                    p = pAdfObj.Adf.pnt_lst[pointR - 1];
                    vertex = new MRvertex();
                    vertex.pnt.x = p.x * scale;
                    vertex.pnt.y = p.y * scale;
                    vertex.pnt.z = p.z * scale;
                    // md is false only on a contour's first vertex. Every later vertex, including
                    // the closing repeat, gets true.
                    if (first)
                    {
                        vertex.md = false;
                    }
                    else
                    {
                        vertex.md = true;
                    }
                    pListPoints.Add(vertex);
                    if (first)
                    {
                        first = false;
                    }
                }
                // Skipped after a -1 or -3 break, so the caller's start is left on the terminator.
                // Without a terminator the loop ends with start equal to pol_lst.Length.
                start++;

            }
        }

        /// <summary>
        /// Does nothing when def_texture is false, which leaves u, v and plane_type untouched.
        /// Otherwise it needs at least three vertices, because GetTransformMatrix reads the first
        /// three even when an axis-aligned case leaves its result unused.
        /// </summary>
        internal void CalcTexture(bool def_texture, bool rot90)
        {
            int i;
            bool sameCoordinatesX;
            bool sameCoordinatesY;
            bool sameCoordinatesZ;
            MRvertex vertex = null;

            if (def_texture == false)
                return;

            sameCoordinatesX = SameCoordinatesX();
            sameCoordinatesY = SameCoordinatesY();
            sameCoordinatesZ = SameCoordinatesZ();

            AlsaZo.CMat44 ecs;
            this.GetTransformMatrix(out ecs);

            for (i = 0; i < pListPoints.Count; i++)
            {
                vertex = pListPoints[i];

                // The checks run X, then Y, then Z, so a polygon flat on more than one axis, such
                // as all points equal, takes the first match.
                if (sameCoordinatesX)
                {
                    vertex.u = vertex.pnt.y;
                    vertex.v = vertex.pnt.z;
                }
                else if (sameCoordinatesY)
                {
                    vertex.u = vertex.pnt.x;
                    vertex.v = vertex.pnt.z;
                }
                else if (sameCoordinatesZ)
                {
                    if (rot90 == false)
                    {
                        vertex.u = vertex.pnt.x;
                        vertex.v = vertex.pnt.y;
                    }
                    else
                    {
                        // rot90 turns the mapping by 90 degrees: the point x=2, y=5 gives u=-5,
                        // v=2 instead of u=2, v=5.
                        vertex.u =  - vertex.pnt.y;
                        vertex.v = vertex.pnt.x;
                    }
                }
                else
                {
                    // For a polygon not flat on any axis, u and v are the x and y of the point
                    // multiplied by ecs and shifted by ecs.Origin. The z of the result is not
                    // used.
                    AlsaZo.CPoint3D pnt = (ecs * vertex.pnt.ToVector3D()).ToPoint3D();
                    pnt += ecs.Origin;
                    vertex.u = pnt.x;
                    vertex.v = pnt.y;
                }
            }

            // vertex still holds the last vertex from the loop, and its rounded coordinate is
            // matched against the owner's bounds. Example: if all X round to 0 and minX is 0, the
            // type is RL. If the coordinate matches neither bound, plane_type keeps its earlier
            // value.
            if (sameCoordinatesX)
            {
                if (Math.Round(vertex.pnt.x) == pAdfObj.minX)
                {
                    this.plane_type = PlaneTypes.RL;
                }
                else if (Math.Round(vertex.pnt.x) == pAdfObj.maxX)
                {
                    this.plane_type = PlaneTypes.RD;
                }
            }
            else if (sameCoordinatesY)
            {
                if (Math.Round(vertex.pnt.y) == pAdfObj.minY)
                {
                    this.plane_type = PlaneTypes.RS;
                }
                else if (Math.Round(vertex.pnt.y) == pAdfObj.maxY)
                {
                    this.plane_type = PlaneTypes.RZ;
                }
            }
            else if (sameCoordinatesZ)
            {
                if (Math.Round(vertex.pnt.z) == pAdfObj.minZ)
                {
                    this.plane_type = PlaneTypes.PZ;
                }
                else if (Math.Round(vertex.pnt.z) == pAdfObj.maxZ)
                {
                    this.plane_type = PlaneTypes.PS;
                }
            }
        }

        /// <summary>
        /// Builds the axes from the first three points: X along the first edge, Z from the cross
        /// product of the first two edges, Y square to both. The three points must not lie on one
        /// line, or the cross product has zero length.
        /// </summary>
        void GetTransformMatrix(out AlsaZo.CMat44 curr_ecs)
        {
            MRvertex v1, v2, v3;
            AlsaZo.CVector3D direction1, direction2, direction3;
            AlsaZo.CMat44 def_ecs = new AlsaZo.CMat44();
            AlsaZo.CMat44 m = new AlsaZo.CMat44();

            // Only the first three vertices are read, so the list must hold at least three.
            v1 = pListPoints[0];
            v2 = pListPoints[1];
            v3 = pListPoints[2];
            direction1 = v2.pnt - v1.pnt;
            direction2 = v3.pnt - v2.pnt;
            direction3 = direction1 * direction2;
            direction2 = direction3 * direction1;

            direction1 = direction1.CreateUnitVector();
            direction2 = direction2.CreateUnitVector();
            direction3 = direction3.CreateUnitVector();

            // Y is made square to X and Z, so the axes are at right angles for any first two
            // edges.
            def_ecs.VectorX = direction1.Clone();
            def_ecs.VectorY = direction2.Clone();
            def_ecs.VectorZ = direction3.Clone();

			curr_ecs = AlsaZo.Megacad.Call.MatSolve(def_ecs, m);
        }

        /// <summary>
        /// Chooses mat from plane_type. PS prefers LSmat, then PSmat. PZ prefers LZmat, then PZmat.
        /// Each R type uses its own argument. An empty string falls through to osn_mat, which SPEC
        /// and any other type use directly.
        /// </summary>
        internal void SetPlaneMat(string osn_mat, string PSmat, string PZmat, string LSmat, string LZmat, string RSmat, string RZmat, string RLmat, string RDmat)
        {
            switch (plane_type)
            {
                case PlaneTypes.SPEC:
                    mat = osn_mat;
                    break;
                case PlaneTypes.PS:
                    if (LSmat != "")
                    {
                        mat = LSmat;
                    }
                    else if (PSmat != "")
                    {
                        mat = PSmat;
                    }
                    else mat = osn_mat;
                    break;
                case PlaneTypes.PZ:
                    if (LZmat != "")
                    {
                        mat = LZmat;
                    }
                    else if (PZmat != "")
                    {
                        mat = PZmat;
                    }
                    else mat = osn_mat;
                    break;
                case PlaneTypes.RS:
                    if (RSmat != "")
                    {
                        mat = RSmat;
                    }
                    else mat = osn_mat;
                    break;
                case PlaneTypes.RZ:
                    if (RZmat != "")
                    {
                        mat = RZmat;
                    }
                    else mat = osn_mat;
                    break;
                case PlaneTypes.RL:
                    if (RLmat != "")
                    {
                        mat = RLmat;
                    }
                    else mat = osn_mat;
                    break;
                case PlaneTypes.RD:
                    if (RDmat != "")
                    {
                        mat = RDmat;
                    }
                    else mat = osn_mat;
                    break;
                default:
                    mat = osn_mat;
                    break;
            }
        }

        /// <summary>
        /// True when every neighbouring pair of vertices has equal Math.Round(x). An empty or
        /// one-point list also gives true. Math.Round rounds halves to even, so 0.5 and 0.4 both
        /// become 0 and count as equal, while 1.5 becomes 2.
        /// </summary>
        bool SameCoordinatesX()
        {
            for (int i = 0; i < pListPoints.Count - 1; i++)
            {
                bool sameCoordinate;
                MRvertex point1 = pListPoints[i];
                MRvertex point2 = pListPoints[i + 1];
                sameCoordinate = (Math.Round(point1.pnt.x) == Math.Round(point2.pnt.x));
                if (sameCoordinate == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Same test as SameCoordinatesX, applied to y.
        /// </summary>
        bool SameCoordinatesY()
        {
            for (int i = 0; i < pListPoints.Count - 1; i++)
            {
                bool sameCoordinate;
                MRvertex point1 = pListPoints[i];
                MRvertex point2 = pListPoints[i + 1];
                sameCoordinate = (Math.Round(point1.pnt.y) == Math.Round(point2.pnt.y));
                if (sameCoordinate == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Same test as SameCoordinatesX, applied to z.
        /// </summary>
        bool SameCoordinatesZ()
        {
            for (int i = 0; i < pListPoints.Count - 1; i++)
            {
                bool sameCoordinate;
                MRvertex point1 = pListPoints[i];
                MRvertex point2 = pListPoints[i + 1];
                sameCoordinate = (Math.Round(point1.pnt.z) == Math.Round(point2.pnt.z));
                if (sameCoordinate == false)
                    return false;
            }
            return true;
        }
    }
}
