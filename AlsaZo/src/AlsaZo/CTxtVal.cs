/*
 * Six doubles exposed through same-named properties, with no checks or links between them; each
 * starts at 0.0.
 */
namespace AlsaZo
{
  /// <summary>
  /// Setting one value never adjusts another, so callers must fill every one they rely on.
  /// </summary>
  public class CTxtVal
  {
    private double m_w1;
    private double m_w2;
    private double m_dx;
    private double m_dy;
    private double m_sx;
    private double m_ld;

    public double w1
    {
      get
      {
        return this.m_w1;
      }
      set
      {
        this.m_w1 = value;
      }
    }

    public double w2
    {
      get
      {
        return this.m_w2;
      }
      set
      {
        this.m_w2 = value;
      }
    }

    public double dx
    {
      get
      {
        return this.m_dx;
      }
      set
      {
        this.m_dx = value;
      }
    }

    public double dy
    {
      get
      {
        return this.m_dy;
      }
      set
      {
        this.m_dy = value;
      }
    }

    public double sx
    {
      get
      {
        return this.m_sx;
      }
      set
      {
        this.m_sx = value;
      }
    }

    public double ld
    {
      get
      {
        return this.m_ld;
      }
      set
      {
        this.m_ld = value;
      }
    }
  }
}
