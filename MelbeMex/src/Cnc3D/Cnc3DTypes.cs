/*
 * Describes machining data for a CNC layout: straight cuts with a second "T" point set, vacuum
 * cups grouped on a console, and lamello slots. MtcCut keeps its coordinates as public fields and
 * exposes them as CPoint3D properties. Start and end share one z, and the T points share one zT.
 * Offset, Extend and Reverse change a cut in place, while Clone builds a separate copy. Cup sizes
 * come from Cnc.Settings when a cup is added to a console.
 */
using System;
using AlsaZo;

namespace Cnc3D
{
	
	public class MtcCut
	{
		public double xs, ys, xe, ye, z;
		/// <summary>
		/// Second set of endpoints. Extend and Reverse move these along with the main points, but
		/// Offset does not.
		/// </summary>
		public double xsT, ysT, xeT, yeT, zT;
		
		public AlsaZo.CPoint3D PntStart
		{
			get { return new AlsaZo.CPoint3D(xs, ys, z); }
			// Writes the shared z, so setting PntEnd afterwards with another z leaves both points
			// at the later value.
			set { xs=value.x; ys=value.y; z=value.z; }
		}

		public AlsaZo.CPoint3D PntEnd
		{
			get { return new AlsaZo.CPoint3D(xe, ye, z); }
			set { xe=value.x; ye=value.y; z=value.z; }
		}

		public AlsaZo.CPoint3D PntStartT
		{
			get { return new AlsaZo.CPoint3D(xsT, ysT, zT); }
			set { xsT=value.x; ysT=value.y; zT=value.z; }
		}

		public AlsaZo.CPoint3D PntEndT
		{
			get { return new AlsaZo.CPoint3D(xeT, yeT, zT); }
			set { xeT=value.x; yeT=value.y; zT=value.z;}
		}

		public CutTypes Type { get; set; }
		public double AngA { get; set; } 

		public ToolCorrection Corr { get; set; }

		public AlsaZo.CVector3D Dir
		{
			get { return (PntEnd - PntStart).CreateUnitVector(); }
		}

		public double AngC { get { return Dir.AngleOfVector_XY(); } }

        /// <summary>
        /// Shifts the cut sideways by off. Left uses the CCW perpendicular of Dir, Right uses the
        /// CW one, and any other correction leaves the cut unchanged.
        /// </summary>
        internal void Offset(double off)
        {
            AlsaZo.CVector3D pVect = null;

            if (Corr == ToolCorrection.Left)
            {
                pVect = Dir.PerpendicularCCW();
            }
            else if (Corr == ToolCorrection.Right)
            {
                pVect = Dir.PerpendicularCW();
            }
            else return;

            PntStart += pVect * off;
            PntEnd += pVect * off;
        }




        public MtcCut()
        { }

        public MtcCut(MtcCut cut)
        {
            Type = cut.Type;
            PntStart = cut.PntStart.Clone();
            PntEnd = cut.PntEnd.Clone();
            PntStartT = cut.PntStartT.Clone();
            PntEndT = cut.PntEndT.Clone();
            AngA = cut.AngA;
            Corr = cut.Corr;
        }

        internal MtcCut Clone()
        {
            return new MtcCut(this);
        }

        /// <summary>
        /// Coordinates arrive grouped by axis (x1, x2, then y1, y2), not by point. Corr starts as
        /// Right.
        /// </summary>
        public MtcCut(double aA, double x1, double x2, double y1, double y2, double z1, CutTypes t,
            double x1T, double x2T, double y1T, double y2T, double z1T)
        {
            Type = t;
            AngA = aA;
            xs = x1; xe = x2; ys = y1; ye = y2; z = z1;
            xsT = x1T; xeT = x2T; ysT = y1T; yeT = y2T; zT = z1T;
            Corr = ToolCorrection.Right;

            // A front cut whose start y is not 0 becomes a rear cut. For example, ys=0 stays
            // CUT_FRONT, while ys=600 becomes CUT_REAR.
            if (Type == CutTypes.CUT_FRONT && ys != 0)
            {
                Type = CutTypes.CUT_REAR;
            }
            // Likewise, a left cut whose start x is not 0 becomes CUT_RIGHT.
            if (Type == CutTypes.CUT_LEFT && xs != 0)
            {
                Type = CutTypes.CUT_RIGHT;
            }
        }

        /// <summary>
        /// Swaps start and end and flips the correction. The perpendicular of the reversed
        /// direction points the other way, so the offset side stays physically the same. z needs no
        /// swap because it is shared.
        /// </summary>
        internal void Reverse()
        {
            if (Corr == ToolCorrection.Right)
                Corr = ToolCorrection.Left;
            else if (Corr == ToolCorrection.Left)
                Corr = ToolCorrection.Right;

            VelraLin.Utils2.Swap(ref xs, ref xe);
            VelraLin.Utils2.Swap(ref ys, ref ye);
            VelraLin.Utils2.Swap(ref xsT, ref xeT);
            VelraLin.Utils2.Swap(ref ysT, ref yeT);
        }

        internal bool CompareWith(MtcCut pCut)
        {
            if (this.PntStart != pCut.PntStart) return false;
            if (this.PntEnd != pCut.PntEnd) return false;
            if (this.PntStartT != pCut.PntStartT) return false;
            if (this.PntEndT != pCut.PntEndT) return false;
            // Type is not compared, so two cuts that differ only in type count as equal.
            if (this.AngA != pCut.AngA) return false;
            if (this.Corr != pCut.Corr) return false;
            return true;
        }

        /// <summary>
        /// Lengthens both ends by val along Dir. For example, (0,0)-(100,0) with val 5 becomes
        /// (-5,0)-(105,0), and a negative val shortens the cut. The T points use the main cut's
        /// direction, not their own.
        /// </summary>
        public void Extend(double val)
        {
            PntStart += (-val * (Dir));
            // Dir is read again after the start has moved, but moving along Dir keeps the same
            // direction.
            PntEnd += ((val) * Dir);

            PntStartT += (-val * (Dir));
            PntEndT += ((val) * Dir);
        }
    }

    public class MtcVakuum
    {
        public double xs, ys;
        public double dx, dy;
        public NVakuumType type;

        public MtcVakuum()
        {
            // Defaults to a 100 by 100 rectangular cup at the origin.
            xs = 0; ys = 0; dx = 100; dy = 100;
            type = NVakuumType.V_RECT;
        }
    }

    public class MtcConsole
    {
        System.Collections.Generic.List<MtcVakuum> pVakuums;
        public double xs, wid;

        public MtcConsole()
        {
            xs = 0;
            pVakuums = new System.Collections.Generic.List<MtcVakuum>();
        }

        public int VakuumCount()
        {
            return pVakuums.Count;
        }

        public MtcVakuum GetItem(int i)
        {
            return pVakuums[i];
        }

        /// <summary>
        /// Only ys is set, so xs stays 0. The small flag picks the VakuumSX/SY sizes over
        /// VakuumX/Y.
        /// </summary>
        public void AddVakuum(double y, bool small)
        {
            MtcVakuum pVakuum = new MtcVakuum();
            pVakuum.ys = y;
            if (small)
            {
                pVakuum.dx = Cnc.Settings.VakuumSX;
                pVakuum.dy = Cnc.Settings.VakuumSY;
            }
            else
            {
                pVakuum.dx = Cnc.Settings.VakuumX;
                pVakuum.dy = Cnc.Settings.VakuumY;
            }
            pVakuums.Add(pVakuum);
        }

        
    }

    public class MtcLamello
    {
        public double dep;
        public double AngC;
        public double AngA;
        public double xm, ym, zm;
        public string MatKey;
        public string Id;

        public AlsaZo.CPoint3D PntCenter
        {
            get { return new AlsaZo.CPoint3D(xm, ym, zm); }
            set { xm = value.x; ym = value.y; zm = value.z; }
        }

        public MtcLamello()
        { }

        public MtcLamello(MtcLamello lamello)
        {
            dep = lamello.dep;
            xm = lamello.xm; ym = lamello.ym; zm = lamello.zm;
            AngC = lamello.AngC;
            AngA = lamello.AngA;
            Id = lamello.Id;
            MatKey = lamello.MatKey;
        }

        internal MtcLamello Clone()
        {
            return new MtcLamello(this);
        }
    }

}
