/*
 * Holds a rectangle's corner points and measures its sides: Width from corner 0 to 1, Height from
 * corner 0 to 3, so corners must follow the outline in order.
 */
using System;
using System.Linq;
using AlsaZo;


namespace MelbeMex.MTpro.Locator
{
    public class MBR
    {
        public CPoint2D[] Points;
        public double Width { get { return Points[0].DistanceToPoint(Points[1]); } }
        public double Height { get { return Points[0].DistanceToPoint(Points[3]); } }
        public double MinDimension { get { return Math.Min(Width, Height); } }

        public MBR(CPoint2D[] points)
        {
            this.Points = points;
        }
    }
}
