/*
 * Holds default hole and groove dimensions, and defines a base object that collects line and arc
 * entities. Each added entity goes into Entities and, unless the object is a Cone, is also copied
 * into the Kontura contour, which is built from the same size and normal.
 */
using System;
using System.Collections.Generic;
using AlsaZo;

namespace Cnc3D
{
    public class FormHoleInfoData
    {
        public double VerDia { get; set; }
        public double VerDep { get; set; }
        public double HorDia { get; set; }
        public double HorDep { get; set; }
        public double HorZ { get; set; }
        public double UtorWid { get; set; }
        public double UtorDep { get; set; }
        public double CutZ { get; set; }
        public double CutAng { get; set; }

        public FormHoleInfoData()
        {
            VerDia = 8.0;
            VerDep = 14.0;
            HorDia = 8.0;
            HorDep = 22.0;
            HorZ = 0.0;
            UtorWid = 4.0;
            UtorDep = 12.0;
            CutZ = 0.0;
            CutAng = 0.0;
        }

    }

    public abstract class TraverseObj
    {
        public double LenElem { get; set; }
        public double WidElem { get; set; }
        public double ThkElem { get; set; }
        public List<CTraverseObject> Entities { get; private set; }
        public SubAttrData SubData { get; set; }
        public MtcKontura Kontura { get; private set; }

        /// <summary>
        /// Kontura is built from the same l, w, t and normal that become the element dimensions,
        /// and Entities starts empty.
        /// </summary>
        public TraverseObj(double l, double w, double t, CVector3D normal)
        {
            Entities = new List<CTraverseObject>();
            Kontura = new MtcKontura(l, w, t, normal);
            LenElem = l;
            WidElem = w;
            ThkElem = t;
        }

        internal void AddLine(CLin3D lin)
        {
            Entities.Add(lin);

            // A Cone keeps the line in Entities but adds nothing to Kontura.
            if (this is Cone)
                return;

            var konturaData = new MtcKonturaData();
            // Coordinates are rounded to five decimals before storage; for example, 12.3456789
            // becomes 12.34568.
            konturaData.SetLineData(
                Math.Round(lin.pntStart.x, 5), Math.Round(lin.pntStart.y, 5), Math.Round(lin.pntStart.z, 5),
                Math.Round(lin.pntEnd.x, 5), Math.Round(lin.pntEnd.y, 5), Math.Round(lin.pntEnd.z, 5));

            Kontura.Add(konturaData);
        }

        internal void AddArc(CElip ell)
        {
            Entities.Add(ell);

            if (this is Cone)
                return;

            var konturaData = new MtcKonturaData();
            // The normal is read through a Plane cast, so any caller that is not a Cone must be a
            // Plane.
            konturaData.SetArcData(ell, (this as Plane).Normal);

            Kontura.Add(konturaData);
        }
    }
}
