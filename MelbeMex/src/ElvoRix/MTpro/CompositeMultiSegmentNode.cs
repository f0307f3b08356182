/*
 * Splits one flat point list held in the Crs parameter into closed contours and builds geometry
 * for each one through a temporary MultiSegmentNode, collecting the resulting child nodes.
 * GetDataFromCon cuts Crs wherever a point returns to the start of its group. GetThkFromPpt takes
 * the shortest edge of each contour as its thickness. GetElvorixObject combines the two. Crs is
 * read from Parameters by name, so Init must have registered it before any of these run.
 */
using System.Collections.Generic;
using System.Linq;
using AlsaZo;
using VelraLin.LanguageSupport;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class CompositeMultiSegmentNode : MultiSegmentNode
    {
        #region Parameters

        public override int ImageIndex { get { return 9; } }

        /// <summary>
        /// Excluded from XML serialization; the value itself lives in the Parameters collection
        /// under "Crs".
        /// </summary>
        [XmlIgnore]
        public ParPpt Crs { get { return Parameters.Get<ParPpt>("Crs"); } }

        #endregion

        #region Constructors

        public CompositeMultiSegmentNode()
            : base()
        {
            // The same string serves as both the lookup key and the fallback name.
            Name = LangSupp.MTpro.LoadString("CompositeMultiSegmentNode",
                                             "CompositeMultiSegmentNode");
            Init();
        }

        public CompositeMultiSegmentNode(string name)
            : base(name)
        {
            Init();
        }

        /// <summary>
        /// Does not call Init, so no second Crs parameter is added when copying.
        /// </summary>
        public CompositeMultiSegmentNode(CompositeMultiSegmentNode node)
            : base(node)
        { }

        #endregion

        #region Methods

        public override NodeObject Clone()
        {
            return new CompositeMultiSegmentNode(this);
        }

        protected override void Init()
        {
            base.Init();
            // Crs starts empty, so GetElvorixObject yields no child nodes until a contour is set.
            Parameters.Add(new ParPpt("Crs", ""));
        }

        /// <summary>
        /// Builds four fixed rectangles, swaps X and Y in each, then shifts them all so the point
        /// nearest the origin becomes the origin.
        /// </summary>
        private static List<ParPpt> GetTestData()
        {
            List<ParPpt> lppt = new List<ParPpt>();
            ParPpt pptCrs;
            pptCrs = new ParPpt();
            pptCrs.FromArray(
                    new CPolyPt(double.NaN, 918, 725),
                    new CPolyPt(0, 918, 700),
                    new CPolyPt(0, 1418, 700),
                    new CPolyPt(0, 1418, 725),
                    new CPolyPt(0, 918, 725));
            lppt.Add(pptCrs);


            pptCrs = new ParPpt();
            pptCrs.FromArray(
                new CPolyPt(double.NaN, 1380, 0),
                new CPolyPt(0, 1399, 0),
                new CPolyPt(0, 1399, 700),
                new CPolyPt(0, 1380, 700),
                new CPolyPt(0, 1380, 0));
            lppt.Add(pptCrs);

            pptCrs = new ParPpt();
            pptCrs.FromArray(new CPolyPt(double.NaN, 1399, 550),
                                new CPolyPt(0, 1418, 550),
                                new CPolyPt(0, 1418, 700),
                                new CPolyPt(0, 1399, 700),
                                new CPolyPt(0, 1399, 550));
            lppt.Add(pptCrs);

            pptCrs = new ParPpt();
            pptCrs.FromArray(new CPolyPt(double.NaN, 1399, 250),
                                new CPolyPt(0, 1418, 250),
                                new CPolyPt(0, 1418, 400),
                                new CPolyPt(0, 1399, 400),
                                new CPolyPt(0, 1399, 250));
            lppt.Add(pptCrs);

            // After the swap, the nearest point is (700, 918), about 1154 from the origin, so
            // every rectangle is translated by (-700, -918).
            CPoint2D minPntNull = new CPoint2D();

            double len = double.MaxValue;

            foreach (var item in lppt)
            {
                item.SwapXY();
                foreach (var pltpt in item.ToList())
                {
                    double dist = pltpt.pnt.ToVector2D().GetLength();
                    if (dist < len)
                    {
                        len = dist;
                        minPntNull = pltpt.pnt;
                    }
                }
            }

            foreach (var item in lppt)
            {
                item.Translate(-minPntNull);
            }

            return lppt;
        }

        /// <summary>
        /// The result is left in Nodes rather than returned; Nodes is cleared first, so repeated
        /// calls do not pile up children.
        /// </summary>
        public override CMegaObj3D GetElvorixObject()
        {
            List<ParPpt> lppt = GetDataFromCon();
            Nodes.Clear();
            foreach (var ppt in lppt)
            {
                MultiSegmentNode mSeg = new MultiSegmentNode(this);
                mSeg.PptProf.FromArray(ppt.ToList().ToArray());
                // For the first test rectangle the edges are 25, 500, 25 and 500, so T becomes 25.
                mSeg.T.Value = GetThkFromPpt(ppt);
                mSeg.GetElvorixObject();
                Nodes.AddRange(mSeg.Nodes);
            }
            return null;
        }

        /// <summary>
        /// Returns the shortest distance between consecutive points; with fewer than two points the
        /// loop never runs and double.MaxValue comes back.
        /// </summary>
        private double GetThkFromPpt(ParPpt ppt)
        {
            double ret = double.MaxValue;
            List<CPolyPt> llpt = ppt.ToList();

            for (int i = 0; i < llpt.Count - 1; i++)
            {
                double res = (llpt[i + 1].pnt - llpt[i].pnt).GetLength();
                if (res < ret)
                    ret = res;
            }
            return ret;
        }

        /// <summary>
        /// A group closes when a later point equals its first point. For A, B, C, A, D, E, one
        /// contour is A-B-C-A and D-E is left over.
        /// </summary>
        private List<ParPpt> GetDataFromCon()
        {
            List<CPolyPt> lpptResult = Crs.ToList();
            List<ParPpt> llppt = new List<ParPpt>();
            List<CPolyPt> llpt = new List<CPolyPt>();
            CPolyPt c1 = null;
            for (int i = 0; i < lpptResult.Count; i++)
            {
                llpt.Add(lpptResult[i]);
                if (c1 == null)
                    c1 = lpptResult[i];
                else
                {
                    if (c1.pnt == lpptResult[i].pnt)
                    {
                        ParPpt ppt_ = new ParPpt();
                        ppt_.FromArray(llpt.ToArray());
                        // Only closed contours get the X/Y swap here.
                        ppt_.SwapXY();
                        llppt.Add(ppt_);
                        llpt.Clear();
                        c1 = null;
                    }
                }
            }

            // Points after the last closure become a final contour without the swap.
            if (llpt.Count > 0)
            {
                ParPpt ppt_ = new ParPpt();
                ppt_.FromArray(llpt.ToArray());
                llppt.Add(ppt_);
            }

            return llppt;
        }
        #endregion
    }
}
