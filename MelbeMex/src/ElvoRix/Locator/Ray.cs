/*
 * Holds an origin and a direction, and writes the ray out as one finite segment.
 */
using AlsaZo;
using System.IO;

namespace ElvoRix.Locator {
    public class Ray {
        public CPoint3D origin { get; set; }
        public CVector3D direction { get; set; }

        public Ray(CPoint3D origin, CVector3D direction) {
            this.origin = origin;
            this.direction = direction;
        }

        public void ToFile(string fileName, double scale, bool toGL) {
            using(StreamWriter sw = new StreamWriter(fileName)) {
                var pOrigin = origin;
                // The far end is the origin plus 500 direction units before scaling. Both points
                // then get the same scale and the optional ToGL, and are written in the six-number
                // line format that Edge.asLine uses.
                CVector3D cVec = new CVector3D(pOrigin.x, pOrigin.y, pOrigin.z) + direction.Clone()*500;
                pOrigin *= scale;
                cVec *= scale;
                if(toGL) {
                    pOrigin = pOrigin.ToGL();
                    cVec = cVec.ToGL();
                }
                sw.WriteLine($"{pOrigin.x} {pOrigin.y} {pOrigin.z} {cVec.x} {cVec.y} {cVec.z}");
            }
        }
    }
}
