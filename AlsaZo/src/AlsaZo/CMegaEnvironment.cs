using System;

namespace AlsaZo
{
  /// <summary>
  /// What a loaded add-on gets in its constructor: the host's interface handles and the loader's
  /// entry for the add-on.
  /// </summary>
  public class CMegaEnvironment
  {
    internal ulong m_IF;
    internal ulong m_ptr;
    private CLoadedDll m_dll;

    public CMegaEnvironment(ulong IF, ulong ptr)
    {
      m_IF = IF;
      m_ptr = ptr;
    }

    public CLoadedDll dll
    {
      get { return m_dll; }
      set { m_dll = value; }
    }
  }
}
