/*
 * Sorts the two edges that meet at a node into ShortEdge and LongEdge by length. When the lengths
 * are equal, ks picks the tie-break: both edge directions are rotated by -phi about Z, and the
 * index that Utils.getMaxAbsComponentIndex returns for the normal n decides which rotated
 * component is compared.
 */
using System;
using AlsaZo;

namespace ElvoRix.Locator
{
    public class NodeEdges
    {
        public Edge[] Edges;
        public Edge ShortEdge { get; set; }
        public Edge LongEdge { get; set; }
        /// <summary>
        /// Only edges[0] and edges[1] are read. For example, lengths 3 and 5 make edges[0] short
        /// and edges[1] long.
        /// </summary>
        public NodeEdges(Edge[] edges, int ks, CVector3D n, double phi)
        {
            Edges = edges;
            Edge a = edges[0];
            Edge b = edges[1];
            CMat44 rz = new CMat44();
            rz.SetRotMatZ(-phi);

            if (Compare.IsEqual(a.length, b.length))
            {
                switch (ks)
                {
                    case 1:
                    case 6:
                        LongEdge = GetXY(a, b, n, rz);
                        break;
                    case 2:
                    case 4:
                        LongEdge = GetXZ(a, b, n, rz);
                        break;
                    case 3:
                    case 5:
                        LongEdge = GetYZ(a, b, n, rz);
                        break;
                }
                // For any ks outside 1 to 6, LongEdge stays null and Other returns a, so ShortEdge
                // is a.
                ShortEdge = Other(a, b, LongEdge);
                return;
            }

            if (a.length > b.length)
            {
                ShortEdge = b;
                LongEdge = a;
                return;
            }

            ShortEdge = a;
            LongEdge = b;
        }

        /// <summary>
        /// Index 0 compares the rotated |y| and index 1 the rotated |x|. The larger value marks the
        /// long edge and a tie goes to b, while any other index returns a.
        /// </summary>
        private Edge GetXY(Edge a, Edge b, CVector3D n, CMat44 rz)
        {
            int maxPos = Utils.getMaxAbsComponentIndex(n);
            CVector3D aAlignedDir = rz * a.dir;
            CVector3D bAlignedDir = rz * b.dir;
            switch (maxPos)
            {
                case 0:
                    return (System.Math.Abs(aAlignedDir.y) > System.Math.Abs(bAlignedDir.y)) ? a : b;
                case 1:
                    return (System.Math.Abs(aAlignedDir.x) > System.Math.Abs(bAlignedDir.x)) ? a : b;
                default:
                    return a;
            }
        }

        /// <summary>
        /// Index 0 compares the rotated |z| and index 2 the rotated |x|; index 1 and any other
        /// index return a.
        /// </summary>
        private Edge GetXZ(Edge a, Edge b, CVector3D n, CMat44 rz)
        {
            int maxPos = Utils.getMaxAbsComponentIndex(n);
            CVector3D aAlignedDir = rz * a.dir;
            CVector3D bAlignedDir = rz * b.dir;
            switch (maxPos)
            {
                case 0:
                    return (System.Math.Abs(aAlignedDir.z) > System.Math.Abs(bAlignedDir.z)) ? a : b;
                case 2:
                    return (System.Math.Abs(aAlignedDir.x) > System.Math.Abs(bAlignedDir.x)) ? a : b;
                case 1:
                default:
                    return a;
            }
        }

        /// <summary>
        /// Index 1 compares the rotated |z| and index 2 the rotated |y|; any other index returns a.
        /// </summary>
        private Edge GetYZ(Edge a, Edge b, CVector3D n, CMat44 rz)
        {
            int maxPos = Utils.getMaxAbsComponentIndex(n);
            CVector3D aAlignedDir = rz * a.dir;
            CVector3D bAlignedDir = rz * b.dir;
            switch (maxPos)
            {
                case 1:
                    return (System.Math.Abs(aAlignedDir.z) > System.Math.Abs(bAlignedDir.z)) ? a : b;
                case 2:
                    return (System.Math.Abs(aAlignedDir.y) > System.Math.Abs(bAlignedDir.y)) ? a : b;
                default:
                    return a;
            }
        }

        /// <summary>
        /// Compares by reference, so t must be one of the two edge objects passed in; a null t
        /// returns a.
        /// </summary>
        private Edge Other(Edge a, Edge b, Edge t)
        {
            return object.ReferenceEquals(a, t) ? b : a;
        }
    }
}
