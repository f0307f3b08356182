/*
 * Classifies the contour of a face, stored with a rounded normal and base point, as a cut,
 * checking coordinates against LenElem, WidElem and ThkElem. FillValLists must run first: it
 * builds the sorted coordinate lists and the IsCut flag that the cut queries read. IsVerticalCut,
 * IsSideCut and IsFrontRearCut each accept one normal orientation and return extreme coordinates;
 * the side and front/rear queries also return a tilt angle in degrees. GetCustomCutData handles a
 * tilted normal by flattening it and reusing IsVerticalCut. IncludesLine and IncludesPoint match
 * line entities by their endpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelraLin;
using AlsaZo;

namespace Cnc3D
{
    public class Plane : TraverseObj
    {
        /// <summary>
        /// Set by FillValLists when any contour endpoint touches x = 0, y = 0, x ≈ LenElem or y ≈
        /// WidElem; the cut queries return true only when it is set.
        /// </summary>
        public bool IsCut;

        /// <summary>
        /// Distinct contour endpoint coordinates in ascending order, each stored as the value times
        /// 10000 truncated to an integer and read back with (int)v / 10000.0; e.g. 12.34567 is
        /// stored as 123456 and read as 12.3456.
        /// </summary>
        public List<double> pXvals;
        public List<double> pYvals;
        public List<double> pZvals;

        /// <summary>
        /// Same encoding; x or y of endpoints lying within 0.1 of the lowest (zmin) or highest
        /// (zmax) z in pZvals.
        /// </summary>
        public List<double> pXzmin;
        public List<double> pXzmax;
        public List<double> pYzmin;
        public List<double> pYzmax;
        public CVector3D Normal;
        public CPoint3D Bpt;

        /// <summary>
        /// The lists start empty, so each cut query returns false through its pXvals.Count check
        /// until FillValLists has run.
        /// </summary>
        public Plane(CPlane plane, double l, double w, double t, SubAttrData data)
            : base(l, w, t, plane.normal.Round())
        {
            Normal = plane.normal.Round();
            Bpt = plane.bpt.Round(6);

            this.SubData = data;

            pXvals = new List<double>();
            pYvals = new List<double>();
            pZvals = new List<double>();

            pXzmin = new List<double>();
            pXzmax = new List<double>();
            pYzmin = new List<double>();
            pYzmax = new List<double>();
        }

        internal void FillValLists()
        {
            bool xLeft = false;
            bool xRigth = false;
            bool yLeft = false;
            bool yRigth = false;
            double delta = 0.1;

            // Clearing first lets the method be called again after the contour changes without
            // mixing in old values.
            pXvals.Clear();
            pYvals.Clear();
            pZvals.Clear();

            pXzmin.Clear();
            pXzmax.Clear();
            pYzmin.Clear();
            pYzmax.Clear();

            foreach (var o in this.Kontura.Items)
            {
                AddVal(pXvals, o.x1);
                AddVal(pXvals, o.x2);
                AddVal(pYvals, o.y1);
                AddVal(pYvals, o.y2);
                AddVal(pZvals, o.z1);
                AddVal(pZvals, o.z2);

                // The left edges need an exact 0, while the right edges allow a 0.1 tolerance
                // against LenElem or WidElem.
                if (!xLeft)
                    xLeft = ((o.x1 == 0) || (o.x2 == 0));
                if (!xRigth)
                    xRigth = ((Math.Abs(o.x1 - LenElem) < delta) || (Math.Abs(o.x2 - LenElem) < delta));
                if (!yLeft)
                    yLeft = ((o.y1 == 0) || (o.y2 == 0));
                if (!yRigth)
                    yRigth = ((Math.Abs(o.y1 - WidElem) < delta) || (Math.Abs(o.y2 - WidElem) < delta));

            }

            IsCut = (xLeft || xRigth) || (yLeft || yRigth) ? true : false;

            // Kontura must hold at least one item, since pZvals[0] is read; first and last give
            // the lowest and highest z because AddVal keeps the list sorted.
            double minZ = (int)pZvals[0] / 10000.0;
            double maxZ = (int)pZvals[pZvals.Count - 1] / 10000.0;

            // Each of the four z lists gets at least one value: the endpoint whose z was stored is
            // within 0.0001 of minZ or maxZ, well inside the 0.1 tolerance.
            foreach (var o in this.Kontura.Items)
            {
                if (Math.Abs(o.z1 - minZ) < delta)
                    AddVal(pXzmin, o.x1);
                if (Math.Abs(o.z2 - minZ) < delta)
                    AddVal(pXzmin, o.x2);
                if (Math.Abs(o.z1 - maxZ) < delta)
                    AddVal(pXzmax, o.x1);
                if (Math.Abs(o.z2 - maxZ) < delta)
                    AddVal(pXzmax, o.x2);
                if (Math.Abs(o.z1 - minZ) < delta)
                    AddVal(pYzmin, o.y1);
                if (Math.Abs(o.z2 - minZ) < delta)
                    AddVal(pYzmin, o.y2);
                if (Math.Abs(o.z1 - maxZ) < delta)
                    AddVal(pYzmax, o.y1);
                if (Math.Abs(o.z2 - maxZ) < delta)
                    AddVal(pYzmax, o.y2);
            }
        }

        /// <summary>
        /// Inserts val before the first stored value it is smaller than, keeping the list
        /// ascending. Values sharing an integer part count as duplicates: with 5.0 stored, adding
        /// 5.7 does nothing, while 12.25 is appended as 122500.
        /// </summary>
        private void AddVal(List<double> pList, double val)
        {
            int i;
            for (i = 0; i < pList.Count; i++)
            {
                double v = (int)pList[i] / 10000.0;
                if (Math.Floor(val) == Math.Floor(v))
                    return;
                if (val < v)
                    break;
            }
            int w = (int)(val * 10000);
            pList.Insert(i, w);
        }


        internal bool IsNormX()
        {
            // Exact comparisons: the normal must be exactly a signed unit axis, with no tolerance.
            return (Math.Abs(Normal.x) == 1 && Normal.y == 0 && Normal.z == 0);
        }
        internal bool IsNormY()
        {
            return (Normal.x == 0 && Math.Abs(Normal.y) == 1 && Normal.z == 0);
        }
        internal bool IsNormZ()
        {
            return (Normal.x == 0 && Normal.y == 0 && Math.Abs(Normal.z) == 1);
        }

        internal bool IsVerticalCut(out double x1, out double x2, out double y1, out double y2, double angA, out double x1T,
                                                                                    out double x2T, out double y1T, out double y2T)
        {
            double lz, rz, dz, uz;
            double lzT, rzT, dzT, uzT;
            double angV = 0;
            x1 = 0;
            x2 = 0;
            y1 = 0;
            y2 = 0;
            x1T = 0;
            x2T = 0;
            y1T = 0;
            y2T = 0;

            // Only normals lying in the XY plane qualify; the outputs stay 0 otherwise.
            if (Normal.z == 0)
            {
                if (pXvals.Count < 2)
                    return false;

                // Start from the bounding box of the contour: lowest and highest x and y.
                x1 = (int)pXvals[0] / 10000.0;
                x2 = (int)pXvals[pXvals.Count - 1] / 10000.0;
                y1 = (int)pYvals[0] / 10000.0;
                y2 = (int)pYvals[pYvals.Count - 1] / 10000.0;

                x1T = x1;
                x2T = x2;
                y1T = y1;
                y2T = y2;

                // First and last entries of each z list are the smallest and largest x or y found
                // at the lowest (lz, dz) or highest (rz, uz) z.
                lz = (int)pXzmin[0] / 10000.0;
                lzT = (int)pXzmin[pXzmin.Count - 1] / 10000.0;

                dz = (int)pYzmin[0] / 10000.0;
                dzT = (int)pYzmin[pYzmin.Count - 1] / 10000.0;

                rz = (int)pXzmax[0] / 10000.0;
                rzT = (int)pXzmax[pXzmax.Count - 1] / 10000.0;
                uz = (int)pYzmax[0] / 10000.0;
                uzT = (int)pYzmax[pYzmax.Count - 1] / 10000.0;


                // angV is the normal's XY angle turned by a quarter turn and wrapped into [0, 2π).
                angV = Normal.AngleOfVector_XY() + Math.PI / 2;
                if (angV >= 2 * Math.PI)
                    angV -= 2 * Math.PI;
                if (angV < 0)
                    angV += 2 * Math.PI;

                // The quadrant of angV decides which pairs are reversed: above 3π/2 only y, above
                // π both, above π/2 only x, otherwise none; e.g. angV = 3π/4 swaps x1 and x2.
                if (angV > 3 * Math.PI / 2)
                    Utils2.Swap(ref y1, ref y2);
                else if (angV > Math.PI)
                {
                    Utils2.Swap(ref x1, ref x2);
                    Utils2.Swap(ref y1, ref y2);
                }
                else if (angV > Math.PI / 2)
                    Utils2.Swap(ref x1, ref x2);


                // A positive tilt takes the main coordinates from the lowest-z lists and the T
                // coordinates from the highest-z lists; a negative tilt reverses this, and a zero
                // tilt keeps the bounding box. Within each quadrant the first and last entries are
                // ordered by the same rules as the swaps above.
                if (angA > 0)
                {
                    if (angV > 3 * Math.PI / 2)
                    {
                        x1 = lz;
                        x2 = lzT;
                        y1 = dzT;
                        y2 = dz;
                        x1T = rz;
                        x2T = rzT;
                        y1T = uzT;
                        y2T = uz;
                    }
                    else if (angV > Math.PI)
                    {
                        x1 = lzT;
                        x2 = lz;
                        y1 = dzT;
                        y2 = dz;
                        x1T = rzT;
                        x2T = rz;
                        y1T = uzT;
                        y2T = uz;
                    }
                    else if (angV > Math.PI / 2)
                    {
                        x1 = lzT;
                        x2 = lz;
                        y1 = dz;
                        y2 = dzT;
                        x1T = rzT;
                        x2T = rz;
                        y1T = uz;
                        y2T = uzT;
                    }
                    else
                    {
                        x1 = lz;
                        x2 = lzT;
                        y1 = dz;
                        y2 = dzT;
                        x1T = rz;
                        x2T = rzT;
                        y1T = uz;
                        y2T = uzT;
                    }
                }
                else if (angA < 0)
                {
                    if (angV > 3 * Math.PI / 2)
                    {
                        x1 = rz;
                        x2 = rzT;
                        y1 = uzT;
                        y2 = uz;
                        x1T = lz;
                        x2T = lzT;
                        y1T = dzT;
                        y2T = dz;
                    }
                    else if (angV > Math.PI)
                    {
                        x1 = rzT;
                        x2 = rz;
                        y1 = uzT;
                        y2 = uz;
                        x1T = lzT;
                        x2T = lz;
                        y1T = dzT;
                        y2T = dz;
                    }
                    else if (angV > Math.PI / 2)
                    {
                        x1 = rzT;
                        x2 = rz;
                        y1 = uz;
                        y2 = uzT;
                        x1T = lzT;
                        x2T = lz;
                        y1T = dz;
                        y2T = dzT;
                    }
                    else
                    {
                        x1 = rz;
                        x2 = rzT;
                        y1 = uz;
                        y2 = uzT;
                        x1T = lz;
                        x2T = lzT;
                        y1T = dz;
                        y2T = dzT;
                    }
                }


                // Outputs are filled even when IsCut is false and the method returns false.
                if (IsCut)
                    return true;
            }

            return false;
        }

        internal bool IsSideCut(out double angA, out double x, out double y1, out double y2, out double z, out double x2, out double zT)
        {
            double fz, lz;
            CVector3D v = new CVector3D();
            double angV = 0;
            angA = 0;
            x = 0;
            y1 = 0;
            y2 = 0;
            z = 0;
            x2 = 0;
            zT = 0;
            // Only normals with no y part qualify.
            if (Normal.y == 0)
            {
                if (pXvals.Count < 2)
                    return false;

                // Note the order here: x2 receives the lowest x and x the highest.
                x2 = (int)pXvals[0] / 10000.0;
                x = (int)pXvals[pXvals.Count - 1] / 10000.0;
                y1 = (int)pYvals[0] / 10000.0;
                y2 = (int)pYvals[pYvals.Count - 1] / 10000.0;
                fz = (int)pZvals[0] / 10000.0;
                lz = (int)pZvals[pZvals.Count - 1] / 10000.0;

                v.x = Normal.x;
                v.y = Normal.y;
                v.z = 0;
                // angV is not wrapped here, so the swap test below checks both 3π/2 and -π/2.
                angV = v.AngleOfVector_XY() + Math.PI / 2;

                v.x = Normal.x;
                v.y = Normal.z;
                // angA is the normal's angle in the XZ plane, folded into [-π/2, π/2]; e.g. 2π/3
                // and 5π/3 both become -π/3.
                angA = v.AngleOfVector_XY();

                if (angA > 3 * Math.PI / 2)
                    angA -= 2 * Math.PI;
                else if (angA > Math.PI / 2)
                    angA -= Math.PI;
                else if (angA < -3 * Math.PI / 2)
                    angA += 2 * Math.PI;
                else if (angA < -Math.PI / 2)
                    angA += Math.PI;

                // For this direction the x and y pairs are reversed and the tilt sign is flipped.
                if (angV == 3 * Math.PI / 2 || angV == -Math.PI / 2)
                {
                    Utils2.Swap(ref x, ref x2);
                    Utils2.Swap(ref y1, ref y2);
                    angA = -angA;
                }

                angA = MtConvert.RadToDeg(angA);

                // A positive angle pairs z with the lowest z and zT with the highest; zero or
                // negative reverses them.
                if (angA > 0)
                {
                    z = fz;
                    zT = lz;
                }
                else
                {
                    z = lz;
                    zT = fz;
                }

                if (!TestZcoordinates(z, zT))
                    return false;

                if (IsCut)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false only when both z and zT lie strictly between 0 and ThkElem; e.g. with
        /// ThkElem 18, z 5 and zT 12 fail, while z 0 and zT 12 pass.
        /// </summary>
        private bool TestZcoordinates(double z, double zT)
        {
            if (z > 0 && z < ThkElem && zT > 0 && zT < ThkElem)
                return false;

            return true;
        }

        internal bool IsFrontRearCut(out double angA, out double x1, out double x2, out double y, out double z, out double y2, out double zT)
        {
            double fz, lz;
            CVector3D v = new CVector3D();
            double angV = 0;
            angA = 0;
            x1 = 0;
            x2 = 0;
            y = 0;
            z = 0;
            y2 = 0;
            zT = 0;
            // Only normals with no x part qualify.
            if (Normal.x == 0)
            {
                if (pXvals.Count < 2)
                    return false;

                x1 = (int)pXvals[0] / 10000.0;
                x2 = (int)pXvals[pXvals.Count - 1] / 10000.0;
                y = (int)pYvals[0] / 10000.0;
                y2 = (int)pYvals[pYvals.Count - 1] / 10000.0;
                fz = (int)pZvals[0] / 10000.0;
                lz = (int)pZvals[pZvals.Count - 1] / 10000.0;

                v.x = Normal.x;
                v.y = Normal.y;
                v.z = 0;
                angV = v.AngleOfVector_XY() + Math.PI / 2;
                if (angV >= 2 * Math.PI)
                    angV -= 2 * Math.PI;

                v.x = Normal.y;
                v.y = Normal.z;
                // Same folding as IsSideCut, using the normal's YZ angle.
                angA = v.AngleOfVector_XY();

                if (angA > 3 * Math.PI / 2)
                    angA -= 2 * Math.PI;
                else if (angA > Math.PI / 2)
                    angA -= Math.PI;
                else if (angA < -3 * Math.PI / 2)
                    angA += 2 * Math.PI;
                else if (angA < -Math.PI / 2)
                    angA += Math.PI;

                // Unlike IsSideCut, the direction that swaps the pairs keeps its angle, and all
                // other directions flip it.
                if (angV == Math.PI)
                {
                    Utils2.Swap(ref x1, ref x2);
                    Utils2.Swap(ref y, ref y2);
                }
                else
                    angA = -angA;

                angA = MtConvert.RadToDeg(angA);

                if (angA > 0)
                {
                    z = fz;
                    zT = lz;
                }
                else
                {
                    z = lz;
                    zT = fz;
                }

                if (!TestZcoordinates(z, zT))
                    return false;

                if (IsCut)
                    return true;
            }

            return false;
        }

        internal bool GetCustomCutData(
            out double angA, out double x1, out double x2, out double y1, out double y2, out double z, 
            out double x1T, out double x2T, out double y1T, out double y2T, out double zT)
        {
            double fz, lz;
            CVector3D v = new CVector3D();
            angA = 0;
            x1 = 0;
            x2 = 0;
            y1 = 0;
            y2 = 0;
            z = 0;
            x1T = 0;
            x2T = 0;
            y1T = 0;
            y2T = 0;
            zT = 0;

            if (pXvals.Count < 2)
                return false;

            // pZvals is read after only checking pXvals, so FillValLists must have filled both.
            fz = (int)pZvals[0] / 10000.0;
            lz = (int)pZvals[pZvals.Count - 1] / 10000.0;

            // Math.Acos gives [0, π], and values above π/2 are reduced by π into [-π/2, π/2]; e.g.
            // Normal.z = 0.5 gives 60°, and -0.5 gives 120° then -60°.
            angA = Math.Acos(Normal.z);

            if (angA > 3 * Math.PI / 2)
                angA -= 2 * Math.PI;
            else if (angA > Math.PI / 2)
                angA -= Math.PI;

            angA = MtConvert.RadToDeg(angA);

            // IsVerticalCut needs Normal.z == 0, so the normal is flattened temporarily. It is
            // restored before returning, on both success and failure.
            v = Normal.Clone();
            Normal.z = 0;

            // The sign of angA selects which z lists IsVerticalCut reads; a normal with z = ±1
            // gives angA 0, so the bounding box is kept and z takes the highest z.
            if (IsVerticalCut(out x1, out x2, out y1, out y2, angA, out x1T, out x2T, out y1T, out y2T))
            {
                if (angA > 0)
                {
                    z = fz;
                    zT = lz;
                }
                else
                {
                    z = lz;
                    zT = fz;
                }

                // Restoring before the z test keeps the normal intact even when TestZcoordinates
                // rejects the cut.
                Normal = v.Clone();
                if (!TestZcoordinates(z, zT))
                    return false;

                return true;
            }

            Normal = v.Clone();
            return false;
        }

        /// <summary>
        /// Only line entities are compared, by equal endpoints in either direction, so a line
        /// stored reversed still matches.
        /// </summary>
        internal bool IncludesLine(CLin3D l)
        {
            foreach (var o in this.Entities)
            {
                if (o is CLin3D)
                {
                    CLin3D li = o as CLin3D;
                    if (l.pntStart == li.pntStart &&
                        l.pntEnd == li.pntEnd)
                        return true;
                    else if (l.pntStart == li.pntEnd &&
                             l.pntEnd == li.pntStart)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches p against either endpoint of any line entity; other entity types are ignored.
        /// </summary>
        internal bool IncludesPoint(CPoint3D p)
        {
            foreach (var o in this.Entities)
            {
                if (o is CLin3D)
                {
                    CLin3D li = o as CLin3D;
                    if (li.pntStart == p || li.pntEnd == p)
                        return true;
                }
            }
            return false;
        }

    }
}
