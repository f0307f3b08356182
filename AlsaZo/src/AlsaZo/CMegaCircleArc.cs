/*
 * A circular arc entity with a center, a radius and start and end angles; dRadius is a second name
 * for the same radius field. Every constructor goes through the parameterless PseudoConstructor,
 * which creates the center, loads the default arc attributes and sets the type, and the overloads
 * then store their values. If a constructor throws, Dispose(true) runs before the exception
 * leaves. MakeMegaCadData sizes the unmanaged block by CUnmanagedCircleArc.
 */
using AlsaZo;


namespace AlsaZo
{
    public class CMegaCircleArc : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedCircleArc));
        }

        /// <summary>
        /// The arc's length: the radius times the sweep from a1 anticlockwise to a2 (radians); a
        /// whole turn when they meet.
        /// </summary>
        public override double GetLength()
        {
            // C# % keeps the sign of the dividend, hence the correction below. Example: a1 = 3π/2
            // and a2 = π/2 give −π, which becomes π, so rd = 2 yields a length of 2π. Equal
            // angles, or a difference of exactly 2π, give 0 and so a full 2π turn.
            double sweep = (m_a2 - m_a1) % (2.0 * System.Math.PI);
            if (sweep <= 0.0) sweep += 2.0 * System.Math.PI;
            return m_rd * sweep;
        }



        public CMegaCircleArc(CPoint2D pnt, double rd, double a1, double a2)
    : base()
    {
      bool constructed = false;
      try
      {
        // Only the point's coordinates are copied into a new center. A null pnt throws here, and
        // the finally block then runs Dispose.
        double ym = pnt.m_y;
        double xm = pnt.m_x;
        this.PseudoConstructor(xm, ym, rd, a1, a2);
        constructed = true;
      }
      finally
      {
        if (!constructed)
          this.Dispose(true);
      }
    }


        public CMegaCircleArc(double xm, double ym, double rd, double a1, double a2)
    : base()
    {
      bool constructed = false;
      try
      {
        this.PseudoConstructor(xm, ym, rd, a1, a2);
        constructed = true;
      }
      finally
      {
        if (!constructed)
          this.Dispose(true);
      }
    }

        public CMegaCircleArc()
    : base()
    {
      bool constructed = false;
      try
      {
        this.PseudoConstructor();
        constructed = true;
      }
      finally
      {
        if (!constructed)
          this.Dispose(true);
      }
    }
    private CPoint2D m_pntCenter;
    public CPoint2D pntCenter
    {
      get
      {
        return this.m_pntCenter;
      }
      set
      {
        this.m_pntCenter = value;
      }
    }
    private double m_rd;
    public double rd
    {
      get
      {
        return this.m_rd;
      }
      set
      {
        this.m_rd = value;
      }
    }
    private double m_a1;
    public double a1
    {
      get
      {
        return this.m_a1;
      }
      set
      {
        this.m_a1 = value;
      }
    }
    private double m_a2;
    public double a2
    {
      get
      {
        return this.m_a2;
      }
      set
      {
        this.m_a2 = value;
      }
    }
    public double dRadius
    {
      get
      {
        return this.m_rd;
      }
      set
      {
        this.m_rd = value;
      }
    }

    private void PseudoConstructor(double xm, double ym, double rd, double a1_in, double a2_in)
    {
      this.PseudoConstructor();
      this.m_pntCenter.m_x = xm;
      this.m_pntCenter.m_y = ym;
      this.m_rd = rd;
      this.m_a1 = a1_in;
      this.m_a2 = a2_in;
    }

    private void PseudoConstructor()
    {
      this.m_pntCenter = new CPoint2D();
      this.m_rd = 0.0;
      this.attr = new CMegaAttributes();
      this.attr.ReadDefaultAttributes(MegaType.MT_C_ARC);
      this.type = MegaType.MT_C_ARC;
    }
    }
}
