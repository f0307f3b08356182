/*
 * Holds a 3D point, an array of rectangles and an array of strings; only the point is created by
 * the constructor, so srec and info stay null until assigned.
 */
using AlsaZo;

namespace AlsaZo
{
  public class CMacInfo
  {
    private CPoint3D m_rpnt;
    private CMegaRect[] m_srec;
    private string[] m_info;

    public CMacInfo()
    {
      this.m_rpnt = new CPoint3D();
    }

    public CPoint3D rpnt
    {
      get
      {
        return this.m_rpnt;
      }
      set
      {
        this.m_rpnt = value;
      }
    }

    public CMegaRect[] srec
    {
      get
      {
        return this.m_srec;
      }
      set
      {
        this.m_srec = value;
      }
    }

    public string[] info
    {
      get
      {
        return this.m_info;
      }
      set
      {
        this.m_info = value;
      }
    }
  }
}
