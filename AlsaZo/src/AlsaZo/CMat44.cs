namespace AlsaZo
{
	using System;

	public partial class CMat44
	{
		/// <summary>
		/// The product ecs1 x ecs2 in the row layout of this class: a point transformed by the
		/// result is transformed by ecs1 first, then by ecs2.
		/// </summary>
		public static CMat44 Superposition(CMat44 ecs1, CMat44 ecs2)
		{
			CMat44 ret = new CMat44();
			for (int row = 0; row < 4; ++row)
			{
				for (int col = 0; col < 4; ++col)
				{
					double sum = 0.0;
					for (int k = 0; k < 4; ++k)
						sum += ecs1.m_mat[row, k] * ecs2.m_mat[k, col];
					ret.m_mat[row, col] = sum;
				}
			}
			return ret;
		}

		/// <summary>
		/// Solves akt x X = res for X (Gauss-Jordan with pivoting), so Solve(akt, identity) is the
		/// inverse of akt. A singular akt gives null.
		/// </summary>
		public static CMat44 Solve(CMat44 akt, CMat44 res)
		{
			double[,] a = (double[,])akt.m_mat.Clone();
			double[,] b = (double[,])res.m_mat.Clone();
			for (int col = 0; col < 4; ++col)
			{
				int piv = col;
				for (int row = col + 1; row < 4; ++row)
					if (Math.Abs(a[row, col]) > Math.Abs(a[piv, col])) piv = row;
				if (Math.Abs(a[piv, col]) < 1e-12)
					return null;
				for (int k = 0; k < 4; ++k)
				{
					double t = a[col, k]; a[col, k] = a[piv, k]; a[piv, k] = t;
					t = b[col, k]; b[col, k] = b[piv, k]; b[piv, k] = t;
				}
				double d = a[col, col];
				for (int k = 0; k < 4; ++k)
				{
					a[col, k] /= d;
					b[col, k] /= d;
				}
				for (int row = 0; row < 4; ++row)
				{
					if (row == col) continue;
					double f = a[row, col];
					for (int k = 0; k < 4; ++k)
					{
						a[row, k] -= f * a[col, k];
						b[row, k] -= f * b[col, k];
					}
				}
			}
			CMat44 ret = new CMat44();
			ret.m_mat = b;
			return ret;
		}

		/// <summary>
		/// Coordinate system with its x axis along xvec and its xy plane through yvec; z is x cross y,
		/// and y is made square to x.
		/// </summary>
		public static CMat44 FromPlane(CVector3D xvec, CVector3D yvec, CPoint3D origin)
		{
			CVector3D x = xvec.CreateUnitVector();
			CVector3D z = CVector3D.CrossProduct(x, yvec).CreateUnitVector();
			CVector3D y = CVector3D.CrossProduct(z, x);
			CMat44 ret = new CMat44();
			ret.SetVector(0, x);
			ret.SetVector(1, y);
			ret.SetVector(2, z);
			ret.SetVector(3, origin.ToVector3D());
			return ret;
		}

		/// <summary>
		/// Coordinate system at pt1 with its x axis towards pt2 and pt3 on the side of its y axis.
		/// </summary>
		public static CMat44 FromPoints(CPoint3D pt1, CPoint3D pt2, CPoint3D pt3)
		{
			return FromPlane(pt2 - pt1, pt3 - pt1, pt1);
		}

		/// <summary>
		/// A valid coordinate system has axes that span space (determinant of the axes not 0).
		/// </summary>
		public bool Check()
		{
			return Math.Abs(this.DeterminantRotation()) > 1e-10;
		}

		public CPoint3D Transformed(CPoint3D pnt)
		{
			return this * pnt;
		}

		public CPoint3D Transformed(CPoint2D pnt)
		{
			return this * pnt.ToPoint3D();
		}

		/// <summary>
		/// Reads 16 doubles, row by row.
		/// </summary>
		internal unsafe void TransferFromUnmanaged(double* pEcs)
		{
			for (int i = 0; i < 16; ++i)
				this.m_mat[i / 4, i % 4] = pEcs[i];
		}
	}
}
