/*
 * Joins the CMegaLine items of an EntityList end to end into one Polyline. GetPolyline rejects
 * empty or mixed input, then calls FindFirstEntity to move a line with a free end to slot 0. It
 * then sweeps the list repeatedly, appending the far point of each line that touches the current
 * chain end, and removes and deletes that line. Lines that never connect to the chain stay in the
 * list.
 */
using System;
using System.Linq;
using AlsaZo;

namespace Telvoro
{
    public class FreeForm
    {
        EntityList entList;
        public FreeForm(EntityList entList)
        {
            this.entList = entList;
        }
        /// <summary>
        /// Looks for the first line, from index 0 up to Count − 2, that has an endpoint matching no
        /// other line. It calls Reverse on that line when only its start is matched, then swaps it
        /// into slot 0. If every line is matched at both ends, as in a closed loop, the order stays
        /// as it was.
        /// </summary>
        private void FindFirstEntity()
        {
            CMegaEntity entBaseOne;
            CMegaEntity entBase;

            bool blStart;
            bool blEnd;

            for (int index = 0; index < entList.Items.Count - 1; index++)
            {
                entBaseOne = entList.Items[index];
                blStart = false;
                blEnd = false;
                for (int indexOther = 0; indexOther < entList.Items.Count; indexOther++)
                {
                    if (indexOther != index)
                    {
                        entBase = entList.Items[indexOther];
                        // The casts assume that every item is a CMegaLine, as GetPolyline checks
                        // before this method runs.
                        if (!blStart)
                            blStart = (((CMegaLine)(entBaseOne)).pntStart == ((CMegaLine)(entBase)).pntStart) || (((CMegaLine)(entBaseOne)).pntStart == ((CMegaLine)(entBase)).pntEnd);
                        if (!blEnd)
                            blEnd = (((CMegaLine)(entBaseOne)).pntEnd == ((CMegaLine)(entBase)).pntEnd) || (((CMegaLine)(entBaseOne)).pntEnd == ((CMegaLine)(entBase)).pntStart);

                        if (blStart && blEnd)
                            break;
                    }
                }
                // Example: A (0,0)-(1,0) and B (1,1)-(1,0) give A blEnd true and blStart false, so
                // A is not reversed and is swapped with itself at slot 0.
                if (!(blStart && blEnd))
                {
                    if (blStart)
                        ((CMegaLine)(entBaseOne)).Reverse();
                    entList.Exchange(0, index);
                    break;
                }
            }
        
        }

        public Polyline GetPolyline()
        {
            // Empty input, or any non-line entity, yields null before the list is reordered.
            if (entList.Items.Count == 0 || entList.Items.Any(e => e.type != MegaType.MEGA_LINE))
                return null;
            Polyline newPolyline = new Polyline();
            int index;
            int maxIndex;
            bool blFirst = true;
            CPoint2D ptEnd;
            CPoint2D ptStart;
            CPoint2D ptNext = new CPoint2D();
            FindFirstEntity();
            index = 0;
            maxIndex = entList.Items.Count;
            CMegaEntity entBase;
            int indexSecond;
            while (entList.Items.Count > 0)
            {
                for (indexSecond = 0; indexSecond < entList.Items.Count; indexSecond++)
                {
                    entBase = entList.Items[indexSecond];
                    if (entBase.type != MegaType.MEGA_LINE)
                        return null;

                    ptStart = ((CMegaLine)(entBase)).pntStart;
                    ptEnd = ((CMegaLine)(entBase)).pntEnd;

                    // The line in slot 0 contributes both of its points. Each later line adds only
                    // the point away from ptNext, so lines may point either way along the chain.
                    if (blFirst)
                    {
                        newPolyline.AddPoint(new CPolyPt(0, ptStart));
                        newPolyline.AddPoint(new CPolyPt(0, ptEnd));
                        ptNext = ptEnd;
                        entBase.Delete();
                        entList.Items.RemoveAt(indexSecond);
                        // The sweep must stay on the same slot, because RemoveAt has just shifted
                        // the next item into it.
                        indexSecond--;
                        blFirst = false;
                    }
                    else
                    {
                        if (ptNext == ptStart)
                        {
                            newPolyline.AddPoint(new CPolyPt(0, ptEnd));
                            ptNext = ptEnd;
                            entBase.Delete();
                            entList.Items.RemoveAt(indexSecond);
                            indexSecond--;
                        }
                        else if (ptNext == ptEnd)
                        {
                            newPolyline.AddPoint(new CPolyPt(0, ptStart));
                            ptNext = ptStart;
                            entBase.Delete();
                            entList.Items.RemoveAt(indexSecond);
                            indexSecond--;
                        }

                    }

                }
                index++;
                // At most maxIndex + 1 sweeps run, and the loop ends early once the list is empty.
                if (index > maxIndex)
                    break;

            }
            // With C (1,1)-(0,1) added to the example, the points are (0,0), (1,0), (1,1), (0,1),
            // and their order is reversed when GetArea is positive.
            if (newPolyline.GetArea() > 0)
                newPolyline.Reverse();
            return newPolyline;
        }
    }
}
