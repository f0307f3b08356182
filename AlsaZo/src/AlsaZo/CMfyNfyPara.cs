/*
 * A mutable parameter bag holding application data, an id and a boolean result, with retval
 * marshalled as one byte. The manager's DelEnt event hands one instance to each matching DLL in
 * turn, so a retval set by one handler carries over to the next.
 */
using System.Runtime.InteropServices;

namespace AlsaZo
{
  public class CMfyNfyPara
  {
    private CApplicationData m_appl;
    private uint m_id;
    private bool m_bRetval;

    public CMfyNfyPara()
    {
    }

    public CApplicationData appl
    {
      get
      {
        return this.m_appl;
      }
      set
      {
        this.m_appl = value;
      }
    }

    public uint id
    {
      get
      {
        return this.m_id;
      }
      set
      {
        this.m_id = value;
      }
    }

    public bool retval
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.m_bRetval;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.m_bRetval = value;
      }
    }
  }
}
