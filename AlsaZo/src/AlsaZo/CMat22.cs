/*
 * A 2×2 matrix of doubles that starts as the identity, can be overwritten with a rotation and
 * yields its determinant; equality compares the four entries pair by pair through Module1.xr.
 */
using System;

namespace AlsaZo
{
  public class CMat22
  {
    private double[,] m_mat;

    public double[,] mat
    {
      get
      {
        return this.m_mat;
      }
      set
      {
        this.m_mat = value;
      }
    }

    public CMat22()
    {
      this.m_mat = new double[2, 2]
            {
                {
                    1.0,
                    0.0
                },
                {
                    0.0,
                    1.0
                }
            };
    }
    /// <summary>
    /// Fills all four entries as [cos −sin; sin cos]. Example: dPhi = π/2 gives about [0 −1; 1 0],
    /// which turns (1,0) into (0,1); the determinant of any such matrix is cos² + sin² = 1.
    /// </summary>
    public void MakeRotation(double dPhi)
    {
      double dSin = Math.Sin(dPhi);
      this.m_mat[0, 0] = Math.Cos(dPhi);
      this.m_mat[1, 1] = this.m_mat[0, 0];
      this.m_mat[1, 0] = dSin;
      this.m_mat[0, 1] = -dSin;
    }
    public double Determinant()
    {
      return this.m_mat[1, 1] * this.m_mat[0, 0] - this.m_mat[0, 1] * this.m_mat[1, 0];
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool operator ==(CMat22 mat1, CMat22 mat2)
    {
      // If one side is null and the other is not, they are unequal; if both are null, they are
      // equal. Otherwise any entry pair for which Module1.xr returns false makes them unequal.
      if (object.ReferenceEquals(mat1, null) != object.ReferenceEquals(mat2, null))
        return false;
      if (object.ReferenceEquals(mat1, null) && object.ReferenceEquals(mat2, null))
        return true;
      for (int iRow = 0; iRow < 2; iRow++)
      {
        for (int iCol = 0; iCol < 2; iCol++)
        {
          if (!Module1.xr(mat1.m_mat[iRow, iCol], mat2.m_mat[iRow, iCol]))
            return false;
        }
      }
      return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static bool operator !=(CMat22 mat1, CMat22 mat2)
    {
        return !(mat1 == mat2);
    }
  }
}
