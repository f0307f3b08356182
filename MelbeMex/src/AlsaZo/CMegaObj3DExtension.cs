using MTpro;
using System.Linq;
using MelbeMex;

using VelraLin;
using ElvoRix.Locator;

using static MelbeMex.Data;
using static ElvoRix.Locator.Utils;

namespace AlsaZo
{
    public static class CMegaObj3DExtension
    {
        /// <summary>
        /// Returns a box in the LOCAL coordinate system, transformed from the world coordinate system.
        /// </summary>
        public static Box3 GetCustomBox3(this CMegaObj3D obj)
        {

            // Produce local copy of the object
            CAdf lcBody = Megacad.Call.CopyBody(obj).ToAdf();

            // The box starts empty and grows with each point passed to update.
            Box3 box = new Box3();

            CPoint3D[] pointList = lcBody.pnt_lst;
            int pointCount = pointList.Length;

            // Just calculate on local object, and translate bounding box afterwards
            CMat44 currentMatrixReversed = lcBody.ecs.Clone();
            //Box3 itself is oriented positively in 3D space / object can be rotated in global cs, create box, return box oriented in global cs 
            for (int i = 0; i < pointCount; i++)
            {
                // Each vertex of the copy is transformed by its ecs matrix before it is added to
                // the box.
                box.update(currentMatrixReversed * pointList[i]);
            }

            return box;
        }
    }
}
