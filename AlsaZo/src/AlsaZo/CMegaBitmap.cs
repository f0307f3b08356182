/*
 * A bitmap entity holding flags, a file name and a six-value box. The constructor creates the box
 * and the default bitmap attributes and sets the type; if any step throws, Dispose(true) runs
 * before the exception leaves. MakeMegaCadData sizes its unmanaged block by CUnmanagedBitmap.
 */
using AlsaZo;


namespace AlsaZo
{
    public class CMegaBitmap : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedBitmap));
        }

        public CMegaBitmap()
    : base()
    {
      bool constructed = false;
      try
      {
        this.m_box = new double[6];
        this.attr = new CMegaAttributes();
        this.attr.ReadDefaultAttributes(MegaType.MT_BITMAP);
        this.type = MegaType.MT_BITMAP;
        constructed = true;
      }
      finally
      {
        if (!constructed)
          this.Dispose(true);
      }
    }
    private BitmapFlags m_flags;
    public BitmapFlags flags
    {
      get
      {
        return this.m_flags;
      }
      set
      {
        this.m_flags = value;
      }
    }
    private string m_fname;
    public string fname
    {
      get
      {
        return this.m_fname;
      }
      set
      {
        this.m_fname = value;
      }
    }
    /// <summary>
    /// Readonly fixes only the reference: callers can still change the six entries through box.
    /// </summary>
    private readonly double[] m_box;
    public double[] box
    {
      get
      {
        return this.m_box;
      }
    }
  }
}
