/*
 * Limit collects a box of bounds taken from up to seven neighbouring element nodes: the numbers
 * X1..Z2, formula text Sx1..Sz2 and flags. CalcLimit derives the numbers from the neighbours'
 * positions and sizes. SetMinY2 and CorrectFrontLimit adjust single bounds and record where each
 * value came from. GetYformula turns a recorded @-tag back into a formula relative to a given
 * node. Assign shares neighbour references, while Clone gives the copy cloned neighbours.
 */
#region Using directives

using System.Collections.Generic;



#endregion



namespace ElvoRix.MTpro

{

    public class Limit

    {

        /// <summary>
        /// Starts as an empty list in both constructors, and neither Assign nor Clone copies its
        /// entries.
        /// </summary>
        public List<ElementNode> Hors;

        public double X1;

        public double X2;

        public double Y1;

        public double Y2;

        public double Z1;

        public double Z2;

        /// <summary>
        /// In this class, only SetMinY2 (Sy2) and CorrectFrontLimit (Sz1, Sz2) write these formula
        /// strings; CalcLimit leaves them alone.
        /// </summary>
        public string Sx1;

        public string Sx2;

        public string Sy1;

        public string Sy2;

        public string Sz1;

        public string Sz2;

        public ElementNode Left;

        public ElementNode Right;

        public ElementNode Bottom;

        public ElementNode Top;

        public ElementNode Front;

        public ElementNode Back;

        public ElementNode Shelf;

        /// <summary>
        /// Chooses which rules CalcLimit uses for the Y bounds.
        /// </summary>
        public bool FromBehind;

        public bool Joined { get; set; }



        public Limit()
        {

            this.Hors = new List<ElementNode>();
        }



        /// <summary>
        /// The copy shares the source's neighbour nodes and starts with an empty Hors.
        /// </summary>
        public Limit(Limit lim)
        {

            this.Hors = new List<ElementNode>();

            this.Assign(lim);
        }



        /// <summary>
        /// Unlike the copy constructor, each non-null neighbour is replaced with the result of its
        /// Clone, and Eid is then set from the source node, so both copies carry the same Eid.
        /// </summary>
        public Limit Clone()
        {

            var kvo = new Limit();

            kvo.Assign(this);

            if (this.Left != null)
            {

                kvo.Left = this.Left.Clone() as ElementNode;

                kvo.Left.Eid = this.Left.Eid;
            }

            if (this.Right != null)
            {

                kvo.Right = this.Right.Clone() as ElementNode;

                kvo.Right.Eid = this.Right.Eid;
            }

            if (this.Bottom != null)
            {

                kvo.Bottom = this.Bottom.Clone() as ElementNode;

                kvo.Bottom.Eid = this.Bottom.Eid;
            }

            if (this.Top != null)
            {

                kvo.Top = this.Top.Clone() as ElementNode;

                kvo.Top.Eid = this.Top.Eid;
            }

            if (this.Front != null)
            {

                kvo.Front = this.Front.Clone() as ElementNode;

                kvo.Front.Eid = this.Front.Eid;
            }

            if (this.Back != null)
            {

                kvo.Back = this.Back.Clone() as ElementNode;

                kvo.Back.Eid = this.Back.Eid;
            }

            if (this.Shelf != null)
            {

                kvo.Shelf = this.Shelf.Clone() as ElementNode;

                kvo.Shelf.Eid = this.Shelf.Eid;
            }

            return kvo;

        }



        /// <summary>
        /// Copies bounds, formulas, flags and neighbour references, but not Hors.
        /// </summary>
        private void Assign(Limit lim)
        {

            this.X1 = lim.X1;

            this.X2 = lim.X2;

            this.Y1 = lim.Y1;

            this.Y2 = lim.Y2;

            this.Z1 = lim.Z1;

            this.Z2 = lim.Z2;

            this.Sx1 = lim.Sx1;

            this.Sx2 = lim.Sx2;

            this.Sy1 = lim.Sy1;

            this.Sy2 = lim.Sy2;

            this.Sz1 = lim.Sz1;

            this.Sz2 = lim.Sz2;

            this.Left = lim.Left;

            this.Right = lim.Right;

            this.Bottom = lim.Bottom;

            this.Top = lim.Top;

            this.Front = lim.Front;

            this.Back = lim.Back;

            this.Shelf = lim.Shelf;

            this.FromBehind = lim.FromBehind;

            this.Joined = lim.Joined;

        }



        public void SetMinY2(double tollerance)
        {

            if (this.Left != null && this.Left.Y.Value - this.Left.W.Value - tollerance > this.Y2)
            {

                this.Y2 = this.Left.Y.Value - this.Left.W.Value;

                this.Sy2 = "@Left";
            }

            if (this.Right != null && this.Right.Y.Value - this.Right.W.Value - tollerance > this.Y2)
            {

                this.Y2 = this.Right.Y.Value - this.Right.W.Value;

                this.Sy2 = "@Right";
            }

            if (this.Bottom != null && this.Bottom.Y.Value - this.Bottom.W.Value - tollerance > this.Y2)
            {

                this.Y2 = this.Bottom.Y.Value - this.Bottom.W.Value;

                this.Sy2 = "@Bottom";
            }

            if (this.Top != null && this.Top.Y.Value - this.Top.W.Value - tollerance > this.Y2)
            {

                this.Y2 = this.Top.Y.Value - this.Top.W.Value;

                this.Sy2 = "@Top";
            }

        }



        /// <summary>
        /// Maps an @-tag written by SetMinY2 back to its node; an unknown tag falls back to Left.
        /// </summary>
        private ElementNode GetMinY2Node(string name)
        {

            switch (name)
            {

                case "@Left":

                    return this.Left;

                case "@Right":

                    return this.Right;

                case "@Top":

                    return this.Top;

                case "@Bottom":

                    return this.Bottom;
            }

            return this.Left;
        }



        /// <summary>
        /// An @-tag becomes [path.Y]-[path.W], the same Y-W value SetMinY2 stored, with path
        /// running relative from node to the tagged neighbour. Any other string is returned as it
        /// is.
        /// </summary>
        public string GetYformula( string y,  ComplexNode node)
        {

            if (y.StartsWith("@"))
            {

                var path = TreeIO.GetRelPath(node.FullPath, this.GetMinY2Node(y).FullPath, true);

                return $"[{path}.Y]-[{path}.W]";
            }

            return y;

        }



        /// <summary>
        /// Missing neighbours give 0. In both modes X runs from Left's X+T to Right's X, and Z runs
        /// from Bottom's Z+T to Top's Z; only the Y bounds depend on FromBehind.
        /// </summary>
        public void CalcLimit(bool minDep = false)
        {

            if (this.FromBehind)
            {

                this.X1 = this.Left == null ? 0 : this.Left.X.Value + this.Left.T.Value;

                this.X2 = this.Right == null ? 0 : this.Right.X.Value;

                this.Y1 = this.Back == null ? 0 : this.Back.Y.Value;

                this.Y2 = this.Left == null ? 0 : this.Left.Y.Value;

                // Seen from behind, minDep makes Y2 the smaller of Left.Y and Right.Y.
                var ym = this.Right == null ? 0 : this.Right.Y.Value;

                if (minDep && this.Right != null && ym < this.Y2)
                {

                    this.Y2 = ym;
                }
            }
            else
            {

                this.X1 = this.Left == null ? 0 : this.Left.X.Value + this.Left.T.Value;

                this.X2 = this.Right == null ? 0 : this.Right.X.Value;

                if (this.Back == null)
                {

                    this.Y1 = 0;
                }
                else
                {

                    if (this.Back != null)

                        this.Y1 = this.Back.Y.Value - this.Back.T.Value;
                }

                this.Y2 = this.Left == null ? 0 : this.Left.Y.Value - this.Left.W.Value;

                // Here Y2 uses the edge Y-W, and minDep keeps the larger of the Left and Right
                // values, so -380 is kept over -400.
                var ym = this.Right == null ? 0 : this.Right.Y.Value - this.Right.W.Value;

                if (minDep && this.Right != null && ym > this.Y2)
                {

                    this.Y2 = ym;
                }

                // A Front whose Ks is 4 overrides Y2 with its own Y, even after the minDep choice.
                if (this.Front != null && this.Front.Ks.ValueInt == 4)

                {

                    this.Y2 = this.Front.Y.Value;
                }
            }

            this.Z1 = this.Bottom == null ? 0 : this.Bottom.Z.Value + this.Bottom.T.Value;

            this.Z2 = this.Top == null ? 0 : this.Top.Z.Value;
        }



        /// <summary>
        /// Raises Z2 to the Z+L of Left or Right when that value lies at or above Top.Z+Top.T by at
        /// most 20. Lowers Z1 to the Z of Left or Right when Bottom.Z lies at or above it by at
        /// most 20. For each bound Left is tried before Right, and the paths inside Sz1 and Sz2 are
        /// relative to path. Example: Top.Z=700, T=16, Left.Z=0 and L=730 give 730-716=14, so
        /// Z2=730; with L=740 the gap of 24 is too large.
        /// </summary>
        internal void CorrectFrontLimit(string path)
        {

            if (this.Left != null && this.Top != null
                &&

                this.Left.Z.Value + this.Left.L.Value - (this.Top.Z.Value + this.Top.T.Value) <= 20
                &&

                this.Left.Z.Value + this.Left.L.Value >= this.Top.Z.Value + this.Top.T.Value)
            {

                this.Z2 = this.Left.Z.Value + this.Left.L.Value;

                this.Sz2 = "[" + TreeIO.GetRelPath(path, this.Left.FullPath, true) + ".Z]+[" + TreeIO.GetRelPath(path, this.Left.FullPath, true) + ".L]";
            }
            else if (this.Right != null && this.Top != null
                     &&

                     this.Right.Z.Value + this.Right.L.Value - (this.Top.Z.Value + this.Top.T.Value) <= 20
                     &&

                     this.Right.Z.Value + this.Right.L.Value >= this.Top.Z.Value + this.Top.T.Value)
            {

                this.Z2 = this.Right.Z.Value + this.Right.L.Value;

                this.Sz2 = "[" + TreeIO.GetRelPath(path, this.Right.FullPath, true) + ".Z]+[" + TreeIO.GetRelPath(path, this.Right.FullPath, true) + ".L]";
            }

            // Example: with Left.Z=0 and Bottom.Z=18, 18 <= 20, so Z1 drops to 0 and Sz1 becomes a
            // [path.Z] reference to Left.
            if (this.Left != null && this.Bottom != null && this.Bottom.Z.Value - this.Left.Z.Value <= 20
                &&

                this.Bottom.Z.Value >= this.Left.Z.Value)
            {

                this.Z1 = this.Left.Z.Value;

                this.Sz1 = "[" + TreeIO.GetRelPath(path, this.Left.FullPath, true) + ".Z]";
            }

            else if (this.Right != null && this.Bottom != null && this.Bottom.Z.Value - this.Right.Z.Value <= 20
                     &&

                     this.Bottom.Z.Value >= this.Right.Z.Value)
            {

                this.Z1 = this.Right.Z.Value;

                this.Sz1 = "[" + TreeIO.GetRelPath(path, this.Right.FullPath, true) + ".Z]";
            }

        }

    }

}
