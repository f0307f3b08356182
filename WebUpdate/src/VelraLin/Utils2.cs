/*
 * Swap helpers exchange two variables or two list slots. RadiusToHeight returns the signed height
 * of an arc over the chord between two points.
 */
using System;
using System.Collections.Generic;

namespace VelraLin
{
    public static class Utils2
    {
        public static void Swap(ref string a, ref string b)
        {
            string temp = a;
            a = b;
            b = temp;
        }

        public static void Swap(ref double a, ref double b)
        {
            double temp = a;
            a = b;
            b = temp;
        }

        public static void Swap(ref bool a, ref bool b)
        {
            bool temp = a;
            a = b;
            b = temp;
        }

        public static void Swap(ref int a, ref int b)
        {
            int temp = a;
            a = b;
            b = temp;
        }

        public static void Swap<T>(IList<T> list, int a, int b)
        {
            T temp = list[a];
            list[a] = list[b];
            list[b] = temp;
        }

        /// <summary>
        /// Uses only the x and y coordinates. distToMid is the distance from the centre to the
        /// chord; h is rd minus it for the small arc or rd plus it for the large arc, negated when
        /// cw is false. Example: points (0,0) and (6,0) with rd 5 give distToMid 4, h 1 for the
        /// small arc and 9 for the large arc. A chord longer than the diameter returns 0.
        /// </summary>
        public static double RadiusToHeight(double[] pnt1, double[] pnt2, double rd, bool large, bool cw)
        {
            double chord = Math.Sqrt((pnt1[0] - pnt2[0]) * (pnt1[0] - pnt2[0]) + (pnt1[1] - pnt2[1]) * (pnt1[1] - pnt2[1]));

            double distToMid;
            if (rd * rd - (chord * chord) / 4 >= 0)
            {
                distToMid = Math.Sqrt(rd * rd - (chord * chord) / 4);
            }
            else return 0;
            double h;
            if (large) h = rd + distToMid;
            else h = rd - distToMid;

            if (!cw) return -h;
            return h;
        }
    }
}
