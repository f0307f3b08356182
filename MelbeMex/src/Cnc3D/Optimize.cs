/*
 * Reorders holes and lamello slots so that the open path through their center points gets shorter,
 * using two forms of the 2-opt segment-reversal heuristic for each element type. TwoOpt and
 * TwoOptLamellos keep a working order and a candidate order, rebuild the candidate with segment
 * i..k reversed, and adopt it when its length from TourDistance drops. Opt2 and Opt2Lamellos
 * instead precompute a pairwise distance matrix, permute an index array by comparing only the two
 * edges a reversal replaces, and map the indices back to elements. Each class copies its input
 * into its own list, so the caller's list order is not changed.
 */
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;

namespace Cnc3D
{
    /// <summary>
    /// Ordered copy of the holes whose length can be measured; AddRange copies the references into
    /// this new list, so reordering it leaves the source list alone.
    /// </summary>
    internal class Tour : List<MtcHole>
    {
        public Tour(List<MtcHole> list)
        {
            AddRange(list);
        }

        /// <summary>
        /// Sums center-to-center distances of consecutive entries as an open path with no closing
        /// edge back to the start. For example, centers at x=0, 3 and 7 give 3 + 4 = 7. An empty or
        /// one-item tour yields 0.
        /// </summary>
        internal double TourDistance()
        {
            double distance = 0;
            for (int i=0;  i < Count - 1; i++)
            {
                distance += this[i].PntCenter.DistanceToPoint(this[i + 1].PntCenter);
            }
            return distance;
        }
    }
    /// <summary>
    /// Same measure as Tour, for lamello slots.
    /// </summary>
    internal class TourLamellos : List<MtcLamello>
    {
        public TourLamellos(List<MtcLamello> list)
        {
            AddRange(list);
        }

        internal double TourDistance()
        {
            double distance = 0;
            for (int i = 0; i < Count - 1; i++)
            {
                distance += this[i].PntCenter.DistanceToPoint(this[i + 1].PntCenter);
            }
            return distance;
        }
    }

    public class TwoOpt : List<MtcHole>
    {
        /// <summary>
        /// _tour holds the best order found so far; _newTour is rebuilt from it for each trial
        /// swap. They are separate lists that share element references.
        /// </summary>
        private Tour _tour;
        private Tour _newTour;

        public TwoOpt(List<MtcHole> list)
        {
            _tour = new Tour(list);
            _newTour = new Tour(list);
        }

        /// <summary>
        /// Writes into _newTour a copy of _tour with positions i..k reversed and everything else
        /// kept. For example, i=1, k=3 on [A,B,C,D,E] gives [A,D,C,B,E]. Both indices must be
        /// within the tour and i &lt;= k.
        /// </summary>
        private void TwoOptSwap(int i, int k)
        {
            int size = _tour.Count;
            for (int c = 0; c <= i - 1; ++c)
            {
                _newTour[c] = _tour[c];
            }
            // reverse the order of the vertices between i and k
            int dec = 0;
            for (int c = i; c <= k; ++c)
            {
                _newTour[c] = _tour[k - dec];
                dec++;
            }
            // copy the rest of vertices from the best path
            for (int c = k + 1; c < size; ++c)
            {
                _newTour[c] = _tour[c];
            }
        }

        /// <summary>
        /// Tries every segment reversal in full passes, re-measuring the whole tour for each trial.
        /// The counter is reset on any gain and incremented at pass end, so a pass with a gain
        /// leaves it at 1. The loop then ends after 499 further passes with no gain. With fewer
        /// than three entries, no swap is tried, but the passes still run.
        /// </summary>
        public List<MtcHole> Optimize()
        {
            int size = _tour.Count;
            int stops = 0;
            int swapCounter = 0;
            // stop after 500 iterations without improvement
            for (; stops < 500; stops++)
            {
                // distance of initial solution
                double bestDistance = _tour.TourDistance();
                // i starts at 1, so the first entry never moves. k can reach the last index, so
                // the end of the path can move.
                for (int i = 1; i < size - 1; i++)
                {
                    for (int k = i + 1; k < size; k++)
                    {
                        TwoOptSwap(i, k);
                        ++swapCounter;
                        double newDistance = _newTour.TourDistance();
                        // A gain is copied into _tour at once and bestDistance is lowered. Later
                        // trials in the same pass start from the improved order.
                        if (newDistance < bestDistance)
                        {
                            stops = 0;
                            for (int b = 0; b < size; b++)
                            {
                                _tour[b] = _newTour[b];
                            }
                            bestDistance = newDistance;
                        }
                    }
                }
            }
            // swap the last two points
            MtcHole temp = _newTour[_newTour.Count - 1];
            // This exchange indexes Count-1 and Count-2, so it needs at least two entries. An
            // empty or one-item list throws ArgumentOutOfRangeException here.
            _newTour[_newTour.Count - 1] = _newTour[_newTour.Count - 2];
            _newTour[_newTour.Count - 2] = temp;

            // Returns a fresh list, so later changes by the caller do not touch _newTour.
            List<MtcHole> retVal = new List<MtcHole>();
            for (int d = 0; d < _newTour.Count; d++)
            {
                retVal.Add(_newTour[d]);
            }
            return retVal;
        }
    }

    /// <summary>
    /// Lamello-slot copy of TwoOpt with the same pass, stop and final-swap behavior.
    /// </summary>
    public class TwoOptLamellos : List<MtcLamello>
    {
        private TourLamellos _tour;
        private TourLamellos _newTour;

        public TwoOptLamellos(List<MtcLamello> list)
        {
            _tour = new TourLamellos(list);
            _newTour = new TourLamellos(list);
        }

        private void TwoOptSwap(int i, int k)
        {
            int size = _tour.Count;
            for (int c = 0; c <= i - 1; ++c)
            {
                _newTour[c] = _tour[c];
            }
            // reverse the order of the vertices between i and k
            int dec = 0;
            for (int c = i; c <= k; ++c)
            {
                _newTour[c] = _tour[k - dec];
                dec++;
            }
            // copy the rest of vertices from the best path
            for (int c = k + 1; c < size; ++c)
            {
                _newTour[c] = _tour[c];
            }
        }

        /// <summary>
        /// Same steps as TwoOpt.Optimize, including the need for at least two entries at the final
        /// exchange.
        /// </summary>
        public List<MtcLamello> Optimize()
        {
            int size = _tour.Count;
            int stops = 0;
            int swapCounter = 0;
            // stop after 500 iterations without improvement
            for (; stops < 500; stops++)
            {
                // distance of initial solution
                double bestDistance = _tour.TourDistance();
                for (int i = 1; i < size - 1; i++)
                {
                    for (int k = i + 1; k < size; k++)
                    {
                        TwoOptSwap(i, k);
                        ++swapCounter;
                        double newDistance = _newTour.TourDistance();
                        if (newDistance < bestDistance)
                        {
                            stops = 0;
                            for (int b = 0; b < size; b++)
                            {
                                _tour[b] = _newTour[b];
                            }
                            bestDistance = newDistance;
                        }
                    }
                }
            }
            // swap the last two points
            MtcLamello temp = _newTour[_newTour.Count - 1];
            _newTour[_newTour.Count - 1] = _newTour[_newTour.Count - 2];
            _newTour[_newTour.Count - 2] = temp;

            List<MtcLamello> retVal = new List<MtcLamello>();
            for (int d = 0; d < _newTour.Count; d++)
            {
                retVal.Add(_newTour[d]);
            }
            return retVal;
        }
    }

    /// <summary>
    /// Holds its own copy of the holes. Optimize reorders indices into that copy rather than the
    /// elements themselves.
    /// </summary>
    public class Opt2 : List<MtcHole>
    {
        public Opt2(List<MtcHole> list)
        {
            AddRange(list);
        }


        // Optimize path using Opt 2 algorithm
        private int[] opt2(int[] path, double[,] dis)
        {
            // Edits path in place and returns the same array. size comes from the matrix, so path
            // must have that many entries. The loop repeats until a full scan finds no shortening.
            int size = dis.GetLength(0);
            bool improved = true;
            while (improved)
            {
                improved = false;
                // i+1 is at least 1 and j is at most size-2, so path[0] and path[size-1] never
                // move. The start and end of the route stay fixed.
                for (int i = 0; i < size - 2 && !improved; i++)
                {
                    for (int j = i + 2; j < size - 1; j++)
                    {

                        // dist2 is the current edges (i,i+1) and (j,j+1); dist1 is what they
                        // become after reversing i+1..j. For example, 5+5 now versus 3+4 after
                        // gives 7 < 10, so the reversal is made.
                        double dist1 = dis[path[i], path[j]] + dis[path[i + 1], path[j + 1]];
                        double dist2 = dis[path[i], path[i + 1]] + dis[path[j], path[j + 1]];
                        if (dist1 < dist2)
                        {
                            // Swaps (j-i)/2 pairs from both ends of the segment i+1..j, whose
                            // length is j-i. For example, i=0, j=3 swaps path[1] with path[3] once
                            // and leaves path[2] in the middle.
                            for (int k = 0; k < (j - i) / 2; k++)
                            {
                                int swap = path[i + 1 + k];
                                path[i + 1 + k] = path[j - k];
                                path[j - k] = swap;
                            }
                            improved = true;
                            // After a gain, the break and the !improved test end both loops, and
                            // the while restarts the scan from i=0.
                            break;
                        }
                    }
                }
            }

            return path;
        }

        public List<MtcHole> Optimize()
        {
            int size = Count;
            // Starts from the identity order, so the input order is the initial route.
            int[] path = new int[size];

            for (int i = 0; i < size; i++)
            {
                path[i] = i;
            }

            // Full n-by-n matrix with a zero diagonal. Each pair is computed in both directions,
            // which costs n*n distance calls and n*n doubles of memory.
            double[,] distArr = new double[size, size];
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    distArr[i, j] = this[i].PntCenter.DistanceToPoint(this[j].PntCenter);
                }
            }
            // An empty or small list passes through unchanged: with size below 4, no j satisfies
            // the loop bounds.
            int[] tour = opt2(path, distArr);
            List<MtcHole> retVal = new List<MtcHole>();

            for (int i = 0; i < tour.Length; i++)
            {
                retVal.Add(this[tour[i]]);
            }
            return retVal;
        }
    }
    /// <summary>
    /// Lamello-slot copy of Opt2 with the same fixed endpoints and restart behavior.
    /// </summary>
    public class Opt2Lamellos : List<MtcLamello>
    {
        public Opt2Lamellos(List<MtcLamello> list)
        {
            AddRange(list);
        }


        // Optimize path using Opt 2 algorithm
        private int[] opt2(int[] path, double[,] dis)
        {
            int size = dis.GetLength(0);
            bool improved = true;
            while (improved)
            {
                improved = false;
                for (int i = 0; i < size - 2 && !improved; i++)
                {
                    for (int j = i + 2; j < size - 1; j++)
                    {

                        double dist1 = dis[path[i], path[j]] + dis[path[i + 1], path[j + 1]];
                        double dist2 = dis[path[i], path[i + 1]] + dis[path[j], path[j + 1]];
                        if (dist1 < dist2)
                        {
                            for (int k = 0; k < (j - i) / 2; k++)
                            {
                                int swap = path[i + 1 + k];
                                path[i + 1 + k] = path[j - k];
                                path[j - k] = swap;
                            }
                            improved = true;
                            break;
                        }
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Same steps as Opt2.Optimize, for lamello slots.
        /// </summary>
        public List<MtcLamello> Optimize()
        {
            int size = Count;
            int[] path = new int[size];

            for (int i = 0; i < size; i++)
            {
                path[i] = i;
            }

            double[,] distArr = new double[size, size];
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    distArr[i, j] = this[i].PntCenter.DistanceToPoint(this[j].PntCenter);
                }
            }
            int[] tour = opt2(path, distArr);

            List<MtcLamello> retVal = new List<MtcLamello>();

            for (int i = 0; i < tour.Length; i++)
            {
                retVal.Add(this[tour[i]]);
            }

            return retVal;
        }
    }
}
