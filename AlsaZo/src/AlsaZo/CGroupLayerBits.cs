using System.Collections;

namespace AlsaZo
{
  /// <summary>
  /// One bit for each of the 65536 layers or groups.
  /// </summary>
  public class CGroupLayerBits
  {
    private BitArray m_bits;

    public CGroupLayerBits(bool bAllSet)
    {
      m_bits = new BitArray(65536, bAllSet);
    }

    public void SetAll(bool value)
    {
      m_bits.SetAll(value);
    }

    public bool this[ushort num]
    {
      get { return m_bits[num]; }
      set { m_bits[num] = value; }
    }
  }
}
