using System;
using System.Collections.Generic;
using System.Linq;
using AlsaZo;

namespace MelbeMex.MTpro.Locator
{
    /// <summary>
    /// A rotating caliper on a convex hull, used to calculate the corners of bounding rectangles
    /// </summary>
    public class Caliper
    {
        /// <summary>
        /// Tolerance, in degrees, for treating a caliper as horizontal or vertical.
        /// </summary>
        private static double SIGMA = 1E-11;

        private List<CPoint2D> convexHull;

        private int pointIndex;

        public double currentAngle;

        public Caliper(List<CPoint2D> convexHull, int pointIndex, double currentAngle)
        {
            this.convexHull = convexHull;
            this.pointIndex = pointIndex;
            this.currentAngle = currentAngle;
        }

        // get the angle of the edge to the next convex hull point
        private double getAngleNextPoint()
        {
            CPoint2D p1 = convexHull[pointIndex];
            CPoint2D p2 = convexHull[(pointIndex + 1) % convexHull.Count];
            double deltaX = p2.x - p1.x;
            double deltaY = p2.y - p1.y;
            double radian = System.Math.Atan2(deltaY, deltaX);
            double angle = radian * 180 / System.Math.PI;
            // Maps the Atan2 result into the range [0, 360).
            return angle >= 0 ? angle : 360 + angle;
        }

        // y = m * x + c
        // get c
        private double getConstant()
        {
            CPoint2D point = convexHull[pointIndex];
            return point.y - getSlope() * point.x;
        }

        // angle in degrees between the caliper and the edge to the next hull point
        public double getDeltaAngleNextPoint()
        {
            double deltaAngle = getAngleNextPoint();
            deltaAngle = deltaAngle < 0 ? 360 + deltaAngle - currentAngle : deltaAngle - currentAngle;
            // A caliper already past its next edge reports 360, so it is never chosen as the
            // smallest turn. For example, an edge at 30 degrees with the caliper at 0 gives 30.
            return deltaAngle >= 0 ? deltaAngle : 360;
        }

        // get intersection with another caliper that was initialized with a convex hull point
        public CPoint2D getIntersection(Caliper that)
        {
            double x;
            double y;

            //this hack for right angle
            if (this.isVertical())
            {
                x = this.convexHull[this.pointIndex].x;
            }
            else if (this.isHorizontal())
            {
                x = that.convexHull[that.pointIndex].x;
            }
            else
            {
                x = (that.getConstant() - this.getConstant()) / (this.getSlope() - that.getSlope());
            }

            if (this.isVertical())
            {
                y = that.getConstant();
            }
            else if (this.isHorizontal())
            {
                y = this.getConstant();
            }
            else
            {
                y = this.getSlope() * x + this.getConstant();
            }

            return new CPoint2D(x, y);
        }

        private double getSlope()
        {
            return System.Math.Tan(VelraLin.MtConvert.DegToRad(currentAngle));
        }

        private bool isHorizontal()
        {
            return System.Math.Abs(currentAngle) < SIGMA || System.Math.Abs(currentAngle - 180) < SIGMA;
        }

        private bool isVertical()
        {
            return System.Math.Abs(currentAngle - 90) < SIGMA || System.Math.Abs(currentAngle - 270) < SIGMA;
        }

        public void rotateBy(double angle)
        {
            // Exact equality means only a caliper whose own gap equals the turn advances to its
            // next hull point. Callers pass the value returned by getSmallestTheta.
            if (this.getDeltaAngleNextPoint() == angle)
            {
                pointIndex++;
                if (pointIndex >= convexHull.Count)
                {
                    pointIndex = 0;
                }
            }
            // The angle wraps at 360.
            currentAngle = (currentAngle + angle) % 360;
        }
    }
}
