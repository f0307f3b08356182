/*
 * Sets up a cross hatch entity in its constructor: a four-element rec array, a vec point, the
 * default MT_XHATCH attributes and the type tag, and disposes itself if any of these steps throws.
 * MakeMegaCadData sizes its unmanaged data by the cross hatch structure. The other members are
 * plain stored values with no checks.
 */
using AlsaZo;


namespace AlsaZo
{
    /// <summary>
    /// Cross hatch entity; vec and rec are created once and are only changed in place, while ppt
    /// stays null until assigned.
    /// </summary>
    public class CMegaCrossHatch : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedCrossHatch));
        }

        public CMegaCrossHatch()
    : base()
    {
      bool constructed = false;
      try
      {
        // The readonly fields can only be assigned here in the constructor.
        this.m_rec = new double[4];
        this.m_vec = new CPoint2D();
        this.attr = new CMegaAttributes();
        this.attr.ReadDefaultAttributes(MegaType.MT_XHATCH);
        this.type = MegaType.MT_XHATCH;
        constructed = true;
      }
      finally
      {
        // Reached when an exception leaves the try before constructed is set, so the partly built
        // entity is disposed before the exception continues.
        if (!constructed)
          this.Dispose(true);
      }
    }

        private double m_fac;
        public double fac
    {
      get
      {
        return this.m_fac;
      }
      set
      {
        this.m_fac = value;
      }
    }

        private double m_phi;
        public double phi
    {
      get
      {
        return this.m_phi;
      }
      set
      {
        this.m_phi = value;
      }
    }

        private string m_nam;
        public string nam
    {
      get
      {
        return this.m_nam;
      }
      set
      {
        this.m_nam = value;
      }
    }

        private CPolyPt[] m_ppt;
        public CPolyPt[] ppt
    {
      get
      {
        return this.m_ppt;
      }
      set
      {
        this.m_ppt = value;
      }
    }
        private readonly CPoint2D m_vec;
        public CPoint2D vec
    {
      get
      {
        return this.m_vec;
      }
    }
        private readonly double[] m_rec;
        public double[] rec
    {
      get
      {
        return this.m_rec;
      }
    }
    }
}
