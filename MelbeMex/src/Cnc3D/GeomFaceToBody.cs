/*
 * Turns each contour into a point list, passes it with thk and the +Z vector to CreatePrism, and
 * returns MultiUnite applied to all non-null results.
 */
using System.Collections.Generic;
using System.Linq;
using VelraLin;
using AlsaZo;

namespace Cnc3D
{
    public static class GeomFaceToBody
    {
        public static CMegaObj3D GetFacedBodyNew(List<MtcKontura> pList, double thk)
        {
            MtcKontura k;
            MtcKonturaData d;
            CVector3D v = new CVector3D(0, 0, 1);

            List<CMegaObj3D> l = new List<CMegaObj3D>();

            for (int i = 0; i < pList.Count; i++ )
            {
                k = pList[i];

                var x = k.ParseKontura();

                List<CPolyPt> pp_List = new List<CPolyPt>();

                foreach (var f in x)
                {
                    for (int j = 0; j < f.Count; j++)
                    {
                        d = f[j];

                        // Each parsed piece starts with a JumpMPD point at its first segment's
                        // start, then adds one point per segment end carrying that segment's vt,
                        // so three segments give four points.
                        if (j == 0)
                            pp_List.Add(new CPolyPt(Megacad.Call.JumpMPD(), d.x1, d.y1));

                        pp_List.Add(new CPolyPt(d.vt, d.x2, d.y2));
                    }
                }

                CMegaObj3D b = Megacad.Call.CreatePrism(pp_List.ToArray(), thk, v, true, null);

                if( b != null )
                    l.Add(b);
            }

            return Megacad.Call.MultiUnite(l, true, true, null);
        }


    }

}
