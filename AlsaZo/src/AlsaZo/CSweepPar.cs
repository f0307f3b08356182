/*
 * Two plain holders of sweep settings with no logic. CSweepRotate keeps a rotation kind, an angle
 * and a 4×4 orientation; CSweepPar groups alignment, scaling, rotation, a solid flag and a
 * start/end integer array.
 */
using System.Runtime.InteropServices;

namespace AlsaZo
{
  /// <summary>
  /// dPhi and orient are stored independently of RotateType; setting one does not change the
  /// others.
  /// </summary>
  public class CSweepRotate
  {
    private eRotateType m_rotateType;
    private double m_dPhi;
    private CMat44 m_orient;

    public eRotateType RotateType
    {
      get
      {
        return this.m_rotateType;
      }
      set
      {
        this.m_rotateType = value;
      }
    }


    public double dPhi
    {
      get
      {
        return this.m_dPhi;
      }
      set
      {
        this.m_dPhi = value;
      }
    }

    public CMat44 orient
    {
      get
      {
        return this.m_orient;
      }
      set
      {
        this.m_orient = value;
      }
    }
  }

  /// <summary>
  /// Every reference member starts null and Solid starts false until assigned; Solid is marshalled
  /// as one byte.
  /// </summary>
  public class CSweepPar
  {
    private CSweepAlign m_align;
    private CSweepScale m_scale;
    private CSweepRotate m_rotate;
    private bool m_bSolid;
    private int[] m_startEnd;

    public CSweepAlign Align
    {
      get
      {
        return this.m_align;
      }
      set
      {
        this.m_align = value;
      }
    }

    public CSweepScale Scale
    {
      get
      {
        return this.m_scale;
      }
      set
      {
        this.m_scale = value;
      }
    }

    public CSweepRotate Rotate
    {
      get
      {
        return this.m_rotate;
      }
      set
      {
        this.m_rotate = value;
      }
    }

    public bool Solid
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.m_bSolid;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.m_bSolid = value;
      }
    }

    public int[] StartEnd
    {
      get
      {
        return this.m_startEnd;
      }
      set
      {
        this.m_startEnd = value;
      }
    }
  }
}
