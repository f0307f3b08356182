/*
 * Provides double-precision geometry values: a 4x4 coordinate-system matrix, 2D points and
 * vectors, and two small holder types. CMat44 keeps one 4x4 array whose rows 0 to 2 act as the X,
 * Y and Z axis vectors and row 3 as the translation, with cell [3,3] exposed as Scale; every
 * constructor starts from identity. Moves and rotations build a helper matrix, combine it with
 * this one through Superposition, and copy the result back into the existing array. CPoint2D and
 * CVector2D share an invariant-culture "x, y" text form, and CVector2D parsing goes through
 * CPoint2D's parsers.
 */
namespace AlsaZo
{
	using System;

	using System.Collections.Generic;
	using System.Xml.Serialization;
	using System.Runtime.InteropServices;
	using System.Xml;


	/// <summary>
	/// THE 4 x 4 UNIT MATRÓ
	/// </summary>
	[Serializable()]
	public partial class CMat44
	{
		/// <summary>
		/// Backing store for every member: rows 0 to 2 are axis vectors, row 3 is the translation,
		/// and [3,3] is the scale. All loops here index 0 to 3, so it must stay a 4x4 array.
		/// </summary>
		private double[,] m_mat;

		/// <summary>
		/// ================================================================
		/// ================================================================
		/// ============================================================<para />
		/// MANAGED PROPERTIES
		/// </summary>
		[XmlIgnore()]
		public double[,] mat
		{
			// Returns the live array rather than a copy, so writes through it change this matrix.
			get
			{
				return this.m_mat;
			}
			set
			{
				// Stores the caller's array itself as this matrix's storage, so it must be 4x4 and
				// later writes to it show up here.
				this.m_mat = value;
			}
		}



		/// <summary>
		/// ================================================================
		/// ============================================================<para />
		/// MANAGED CONSTRUCTORS and Co
		/// </summary>
		public CMat44(CPoint3D origin)
		{
			this.PseudoConstructor();
			// Identity is set first, so only row 3 changes and the axes stay unit X, Y and Z.
			this.SetVector(3, origin.ToVector3D());
		}

		public CMat44()
		{
			this.PseudoConstructor();
		}

		// A copy of src.
		public CMat44(CMat44 src)
		{
			this.PseudoConstructor();
			// Copies cell by cell into the fresh array from PseudoConstructor, so later changes to
			// src do not reach this matrix.
			CMat44.Copy(this, src);
		}

		/// <summary>
		/// Overwrites all 16 cells, including the translation row, and sets the scale cell back to
		/// 1.
		/// </summary>
		public void SetToIdentity()
		{
			int row;
			int col;

			for (row = 0; row < 4; ++row)
			{
				for (col = 0; col < 4; ++col)
				{
					if (row == col)
						this.m_mat[row, col] = 1.0;
					else
						this.m_mat[row, col] = 0.0;
				}
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsIdentity()
		{
			int row;
			int col;

			bool bRet = true;

			for (row = 0; row < 4; ++row)
			{
				for (col = 0; col < 4; ++col)
				{
					if (row == col)
					{
						// Exact comparison: a diagonal value of 0.9999999 left by rounding counts
						// as not identity.
						if (this.m_mat[row, col] != 1.0)
						{
							bRet = false;
							// This break leaves only the inner loop; the outer loop keeps
							// scanning, but bRet stays false, so the result still holds.
							break;
						}
					}
					else
					{
						if (this.m_mat[row, col] != 0.0)
						{
							bRet = false;
							break;
						}
					}
				}
			}
			return bRet;
		}

		public void SetTranslation(double dx, double dy, double dz)
		{
			// Replaces the x, y and z of row 3 and leaves the scale cell [3,3] as it is.
			this.m_mat[3, 0] = dx;
			this.m_mat[3, 1] = dy;
			this.m_mat[3, 2] = dz;
		}

		public void AddTranslation(double dx, double dy, double dz)
		{
			// Adds in stored coordinates without going through the axes. For example, a
			// translation of (1,2,3) plus (1,0,0) becomes (2,2,3) whatever the rotation is.
			this.m_mat[3, 0] += dx;
			this.m_mat[3, 1] += dy;
			this.m_mat[3, 2] += dz;
		}

		public CVector3D Transformed(CVector3D vec)
		{
			return this * vec;
		}

		public void AssignFrom(CMat44 src)
		{
			// Copies from src into this matrix; AssignTo below copies in the other direction.
			CMat44.Copy(this, src);
		}

		public void AssignTo(CMat44 dest)
		{
			CMat44.Copy(dest, this);
		}

		public CMat44 Clone()
		{
			CMat44 Ret = new CMat44();
			if (this != null)
			{
				CMat44.Copy(Ret, this);
			}
			return Ret;
		}

		public double DeterminantRotation()
		{
			// Determinant of the upper-left 3x3 (the axis rows), expanded along column 0. For the
			// identity it gives 1·(1·1−0·0) = 1.
			double[,] dm = this.m_mat;

			return dm[0,0] * (dm[2,2] * dm[1,1] - dm[1,2] * dm[2,1])
				- dm[1,0] * (dm[2,2] * dm[0,1] - dm[0,2] * dm[2,1])
				+ dm[2,0] * (dm[1,2] * dm[0,1] - dm[0,2] * dm[1,1]);
		}

		/// <summary>
		/// Laplace expansion of the full 4x4 along column 0. Each row goes into its own array so
		/// that SubDeterminant can take the 3x3 minor of the other three rows over columns 1 to 3.
		/// </summary>
		public double Determinant()
		{
			double[] vx = new double[4];
			vx[0] = this.m_mat[0, 0];
			vx[1] = this.m_mat[0, 1];
			vx[2] = this.m_mat[0, 2];
			vx[3] = this.m_mat[0, 3];

			double[] vy = new double[4];
			vy[0] = this.m_mat[1, 0];
			vy[1] = this.m_mat[1, 1];
			vy[2] = this.m_mat[1, 2];
			vy[3] = this.m_mat[1, 3];

			double[] vz = new double[4];
			vz[0] = this.m_mat[2, 0];
			vz[1] = this.m_mat[2, 1];
			vz[2] = this.m_mat[2, 2];
			vz[3] = this.m_mat[2, 3];

			double[] vw = new double[4];
			vw[0] = this.m_mat[3, 0];
			vw[1] = this.m_mat[3, 1];
			vw[2] = this.m_mat[3, 2];
			vw[3] = this.m_mat[3, 3];

			double x = SubDeterminant(vy, vz, vw, 1);
			double y = vx[0];
			double z = SubDeterminant(vx, vz, vw, 1);
			double w = vy[0];
			double u = SubDeterminant(vx, vy, vw, 1);
			double v = vz[0];
			double t = SubDeterminant(vx, vy, vz, 1);
			double s = vw[0];

			// The signs alternate +, −, +, − by row. For the identity only y·x = 1·1 survives,
			// because w, v and s are 0.
			return y * x - w * z + u * v - s * t;
		}

		public CVector3D GetVector(int i)
		{
			// Reads row i, columns 0 to 2 only, so column 3 is never part of the vector. i must be
			// 0 to 3.
			return new CVector3D(this.m_mat[i, 0], this.m_mat[i, 1], this.m_mat[i, 2]);
		}

		public void SetVector(int i, CVector3D v)
		{
			this.m_mat[i, 0] = v.m_x;
			this.m_mat[i, 1] = v.m_y;
			this.m_mat[i, 2] = v.m_z;
		}

		/// <summary>
		/// ================================================================
		/// ============================================================<para />
		/// MANAGED PROPERTIES
		/// </summary>
		[XmlElement(Order = 1)]
		public CVector3D VectorX
		{
			get
			{
				return this.GetVector(0);
			}
			set
			{
				this.SetVector(0, value);
			}
		}

		[XmlElement(Order = 2)]
		public CVector3D VectorY
		{
			get
			{
				return this.GetVector(1);
			}
			set
			{
				this.SetVector(1, value);
			}
		}

		[XmlElement(Order = 3)]
		public CVector3D VectorZ
		{
			get
			{
				return this.GetVector(2);
			}
			set
			{
				this.SetVector(2, value);
			}
		}

		/// <summary>
		/// XML writes the three axis rows, then this row, then Scale at order 5. Column 3 of rows 0
		/// to 2 is never written, so after loading those cells keep the identity value 0 from the
		/// parameterless constructor.
		/// </summary>
		[XmlElement(Order = 4)]
		public CVector3D Translation
		{
			get
			{
				return this.GetVector(3);
			}
			set
			{
				this.SetVector(3, value);
			}
		}

		[XmlIgnore()]
		public CPoint3D Origin
		{
			get
			{
				// Reads the same row 3 as Translation, as a point. Because it is marked XmlIgnore,
				// the row is serialized only once.
				return this.GetVector(3).ToPoint3D();
			}
			set
			{
				this.SetVector(3, value.ToVector3D());
			}
		}

		[XmlElement(Order = 5)]
		public double Scale
		{
			get
			{
				// Cell [3,3], which SetToIdentity sets to 1.
				return this.m_mat[3, 3];
			}
			set
			{
				this.m_mat[3, 3] = value;
			}
		}

		public CMat44 GetInverse()
		{
			var ret = new CMat44();
			// Hands a fresh identity matrix to Solve as the second argument and returns whatever
			// Solve returns.
			return CMat44.Solve(this, ret);
		}


		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object mat)
		{
			return (CMat44)mat == this;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(CMat44 mat1, CMat44 mat2)
		{
			// Exactly one null gives false and both null gives true. Cells are read only after
			// these checks, so neither operand is dereferenced when null.
			if (object.ReferenceEquals(mat1, null) != object.ReferenceEquals(mat2, null))
				return false;

			if (object.ReferenceEquals(mat1, null) && object.ReferenceEquals(mat2, null))
				return true;

			int row, col;
			for (row = 0; row < 4; ++row)
			{
				for (col = 0; col < 4; ++col)
				{
					var m2 = mat2.m_mat;
					// Exact comparison of all 16 cells, so values that differ only by rounding
					// compare unequal.
					if (mat1.m_mat[row, col] != m2[row, col])
					{
						return false;
					}
				}
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(CMat44 mat1, CMat44 mat2)
		{
			return !(mat1 == mat2);
		}

		public static CMat44 operator *(CMat44 ecs1, CMat44 ecs2)
		{
			// Passes the operands to Superposition in the order given, so a * b and b * a are
			// separate compositions.
			return CMat44.Superposition(ecs1, ecs2);
		}

		public void Move(CPoint3D pnt)
		{
			// Uses the point's coordinates as an offset added to the translation; it does not set
			// the origin. Origin (1,0,0) moved by point (1,0,0) becomes (2,0,0).
			this.AddTranslation(pnt.m_x, pnt.m_y, pnt.m_z);
		}

		public void Move(CVector3D vec)
		{
			this.AddTranslation(vec.m_x, vec.m_y, vec.m_z);
		}

		public void Move(double x, double y, double z)
		{
			this.AddTranslation(x, y, z);
		}

		/// <summary>
		/// =============================================================<para />
		/// CHANGE ORIGIN BASE CLASS 3D METH<para />
		/// =============================================================<para />
		/// </summary>
		/// <param name="distY">
		/// distance to move ECS origin relative to its current position
		/// </param>
		public void MoveRel(double distX, double distY, double distZ)
		{
			var mat = new CMat44();
			var pnt = new CPoint3D(distX, distY, distZ);
			mat.SetVector(3, pnt.ToVector3D());
            // The translation-only matrix is the first operand, the same order RotateAxis uses for
            // relative turns. The result is then copied into this matrix's array.
            var ret = Superposition(mat, this);


            Copy(this, ret);
		}


		public void MoveRelDir(double dist, CVector3D dir)
		{
			this.MoveRelDir(dist, dir.m_x, dir.m_y, dir.m_z);
		}

		public void MoveRelDir(double dist, double dirX, double dirY, double dirZ)
		{
			var vTemp1 = new CVector3D(dirX, dirY, dirZ);

			// The direction is first mapped through this matrix by the * operator, so the step
			// follows the matrix rather than the stored axes. It is then scaled by dist and added
			// to the translation.
			vTemp1 = this * vTemp1;

			AddTranslation(vTemp1.m_x * dist, vTemp1.m_y * dist, vTemp1.m_z * dist);
		}

		public void SetRotMatX(double dPhi)
		{
			this.SetRotMat(0, dPhi);
		}

		public void SetRotMatY(double dPhi)
		{
			this.SetRotMat(1, dPhi);
		}

		public void SetRotMatZ(double dPhi)
		{
			this.SetRotMat(2, dPhi);
		}

		/// <summary>
		/// ================================================================
		/// ============================================================<para />
		/// ROTATE EXPLICITLY
		/// </summary>
		public void RotateAxisX(double dPhi)
		{
			// The absolute variants pass false, which puts this matrix first in Superposition; the
			// Rel variants below pass true, which puts the rotation first.
			this.RotateAxis(0, dPhi, false);
		}

		public void RotateAxisY(double dPhi)
		{
			this.RotateAxis(1, dPhi, false);
		}

		public void RotateAxisZ(double dPhi)
		{
			this.RotateAxis(2, dPhi, false);
		}

		public void RotateAxisRelX(double dPhi)
		{
			this.RotateAxis(0, dPhi, true);
		}

		public void RotateAxisRelY(double dPhi)
		{
			this.RotateAxis(1, dPhi, true);
		}

		public void RotateAxisRelZ(double dPhi)
		{
			this.RotateAxis(2, dPhi, true);
		}

		public double GetEulerX()
		{
			var dm = this.m_mat;
			// Rounding to 5 decimals treats |[0,2]| of 0.999999999 as 1. That triggers the locked
			// case, where X is read from column 0 of rows 1 and 2 instead.
			if (Math.Round(Math.Abs(dm[0,2]), 5) != 1.0)
				return Math.Atan2(dm[1,2], dm[2,2]);
			else
				return Math.Atan2(this.GetVector(1).m_x, this.GetVector(2).m_x);
		}

		public double GetEulerY()
		{
			var dm = this.m_mat;
			if (Math.Round(Math.Abs(dm[0,2]), 5) != 1.0)
				return Math.Atan2(-dm[0,2], Math.Sqrt(dm[1,2] * dm[1,2] + dm[2,2] * dm[2,2]));
			else if (Math.Round(dm[0,2], 5) == -1.0)
				return 90.0 * Math.PI / 180.0;
			else
				return -90.0 * Math.PI / 180.0;
		}

		public double GetEulerZ()
		{
			var dm = this.m_mat;
			if (Math.Round(Math.Abs(dm[0,2]), 5) != 1.0)
				return Math.Atan2(dm[0,1], dm[0,0]);
			else
				return 0.0;
		}

		/// <summary>
		/// =============================================================<para />
		/// IMPLEMENTATION
		/// =============================================================<para />
		/// </summary>
		internal void PseudoConstructor()
		{
			// Every constructor calls this first, so m_mat always exists and starts as identity
			// before any other member touches it.
			this.m_mat = new double[4, 4];
			this.SetToIdentity();
		}

		internal void SetRotMat(int iAxis, double dPhi)
		{
			// The two other axes in cyclic order: axis 0 uses 1 and 2, axis 1 uses 2 and 0, and
			// axis 2 uses 0 and 1.
			var iNext = (iAxis+1) % 3;
			var iNextNext = (iNext + 1) % 3;
			// Only four cells are written and the rest keep their values, so a pure rotation needs
			// a fresh identity matrix, as RotateAxis uses. For axis 2 with φ = π/2, row 0 becomes
			// about (0,1,0) and row 1 about (−1,0,0).
			this.m_mat[iNext, iNext] = Math.Cos(dPhi);
			this.m_mat[iNextNext,iNextNext] = Math.Cos(dPhi);
			this.m_mat[iNextNext,iNext] = -Math.Sin(dPhi);
			this.m_mat[iNext,iNextNext] = Math.Sin(dPhi);
		}

		internal void RotateAxis(int iAxis, double dPhi, [MarshalAs(UnmanagedType.U1)] bool bRel)
		{
			var mat = new CMat44();
			mat.SetRotMat(iAxis, dPhi);

            CMat44 ret;

			if (bRel)
			{
				ret = CMat44.Superposition(mat, this);
			}
			else
			{
				ret = CMat44.Superposition(this, mat);
			}

            // The composed result is copied into the existing array, so anyone holding this object
            // or its mat array sees the rotation.
            Copy(this, ret);
		}

		internal static void Copy(CMat44 dst, CMat44 src)
		{
			int row, col;


			// dst's array must already exist, since only its cells are written. Copying a matrix
			// onto itself leaves it unchanged.
			var m2 = src.m_mat;
			for (row = 0; row < 4; ++row)
			{
				for (col = 0; col < 4; ++col)
				{
					dst.m_mat[row, col] = m2[row, col];
				}
			}
		}

		internal double SubDeterminant(double[] vx, double[] vy, double[] vz, int i)
		{
			// Uses indices i, i+1 and i+2 of 4-element arrays, so i can be at most 1; Determinant
			// always passes 1.
			int j = i + 1;
			int k = i + 2;

			return vx[i] * (vy[j] * vz[k] - vz[j] * vy[k]) - vy[i] * (vx[j] * vz[k] - vx[k] * vz[j]) + vz[i] * (vx[j] * vy[k] - vx[k] * vy[j]);
		}


		internal unsafe void TransferFromUnmanaged(_mat44* pEcs)
		{
			// A null pointer resets this matrix to identity instead of reading memory.
			if (pEcs == null)
			{
				SetToIdentity();
				return;
			}

			// Hands the same address to the overload that takes a plain double pointer.
			TransferFromUnmanaged((double*)pEcs);
		}

	}

    /// <summary>
    /// SIMPLE 2D POINT
    /// </summary>
	public partial class CPoint2D
	{
		/// <summary>
		/// Internal, so the operators of both 2D classes read these fields directly.
		/// </summary>
		internal double m_x;
		internal double m_y;



		/// <summary>
		/// ================================================================
		/// ============================================================<para />
		/// MANAGED CONSTRUCTORS and Co.
		/// </summary>
		/// <param name="other"> SUSET REIKŠMIÅ² </param>
		public CPoint2D(CPoint2D other)
		{
				// other must not be null, because its fields are read directly.
				this.m_x = other.m_x;
				this.m_y = other.m_y;
		}

		public CPoint2D()
		{
			this.m_x = 0.0;
			this.m_y = 0.0;
		}

		public CPoint2D(double px, double py)
		{
			this.m_x = px;
			this.m_y = py;
		}

		// Conversion-Factory Methods
		public CPoint2D Clone()
		{
			return new CPoint2D(this);
		}

		public CVector2D ToVector2D()
		{
			return new CVector2D(this.m_x, this.m_y);
		}

		public CPoint3D ToPoint3D(CMat44 lcs)
		{
			// The matrix's Transformed overload decides how the 2D point is placed in 3D.
			return lcs.Transformed(this);
		}

		public CPoint3D ToPoint3D()
		{
			// Sets z to 0 with no transform; the x and y values are copied unchanged.
			return new CPoint3D(this.m_x, this.m_y, 0.0);
		}

		// OPERATORS
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object pnt)
		{
			return (CPoint2D)pnt == this;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(CPoint2D pnt1, CPoint2D pnt2)
		{
			if (object.ReferenceEquals(pnt1, null) != object.ReferenceEquals(pnt2, null))
				return false;

			if (object.ReferenceEquals(pnt1, null) && object.ReferenceEquals(pnt2, null))
				return true;

			// Exact comparison of both coordinates, with no tolerance.
			if ((pnt1.m_x == pnt2.m_x) && (pnt1.m_y == pnt2.m_y))
				return true;

			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(CPoint2D pnt1, CPoint2D pnt2)
		{
			return !(pnt1 == pnt2);
		}

		public static CPoint2D operator +(CPoint2D pnt, CVector2D v)
		{
			return new CPoint2D(pnt.m_x + v.m_x, pnt.m_y + v.m_y);
		}

		public static CPoint2D operator +(CPoint2D pnt1, CPoint2D pnt2)
		{
			return new CPoint2D(pnt1.m_x + pnt2.m_x, pnt1.m_y + pnt2.m_y);
		}

		public static CPoint2D operator -(CPoint2D pnt)
		{
			return new CPoint2D(-pnt.m_x, -pnt.m_y);
		}

		public static CVector2D operator -(CPoint2D pnt1, CPoint2D pnt2)
		{
			return new CVector2D(pnt1.m_x - pnt2.m_x, pnt1.m_y - pnt2.m_y);
		}

		public static CPoint2D operator *(CMat22 ecs, CPoint2D pnt)
		{
			CPoint2D ret = new CPoint2D();

			// Row-vector form: row 0 of the matrix is the X axis and row 1 the Y axis. With row 0
			// = (0,1) and row 1 = (−1,0), the point (1,0) maps to (0,1). A 2x2 matrix carries no
			// translation.
			ret.m_x = ecs.mat[0, 0] * pnt.m_x + ecs.mat[1, 0] * pnt.m_y;
			ret.m_y = ecs.mat[0, 1] * pnt.m_x + ecs.mat[1, 1] * pnt.m_y;

			return ret;
		}

		/// <summary>
		/// friend
		/// </summary>
		public static CPoint2D operator *(double fac, CPoint2D pnt)
		{
			// Scalar-first multiplication reuses the point-first operator, so both orders give the
			// same result.
			return pnt * fac;
		}

		public static CPoint2D operator *(CPoint2D pnt, double fac)
		{
			return new CPoint2D(pnt.m_x * fac, pnt.m_y * fac);
		}

		public static double DistanceBetween(CPoint2D pnt1, CPoint2D pnt2)
		{
			double dx = pnt2.m_x - pnt1.m_x;
			double dy = pnt2.m_y - pnt1.m_y;

			// Euclidean distance: from (0,0) to (3,4), dx = 3 and dy = 4, which gives 5.
			return Math.Sqrt(dy * dy + dx * dx);
		}

		public double DistanceToPoint(CPoint2D pnt)
		{
			return DistanceBetween(this, pnt);
		}

		public double DistanceToOrigin()
		{
			double x = this.m_x;
			double y = this.m_y;

			return Math.Sqrt(y * y + x * x);
		}

		/// <summary>
		/// USAGE: point = GetPnt();
		/// </summary>
		public CPoint2D GetPnt()
		{
			return GetPnt(true);
		}


		/// <summary>
		/// USAGE: pnt = GetPnt();
		/// </summary>
		public static CPoint2D GetPoint()
		{
			return GetPoint(true);
		}

		/// <summary>
		/// Asks the host for a point; this point takes its x and y. Null when the pick is cancelled.
		/// </summary>
		public CPoint2D GetPnt(bool setinc)
		{
			// A null pick leaves this point untouched and returns null. Otherwise this instance is
			// overwritten and returned, not a copy.
			CPoint2D pnt = GetPoint(setinc);
			if (object.ReferenceEquals(pnt, null))
				return null;
			this.m_x = pnt.m_x;
			this.m_y = pnt.m_y;
			return this;
		}

		public static CPoint2D GetPoint(bool setinc)
		{
			CPoint3D pnt = CPoint3D.Click(setinc);
			// Keeps x and y of the clicked point and drops z; setinc is passed through unchanged.
			return object.ReferenceEquals(pnt, null) ? null : new CPoint2D(pnt.m_x, pnt.m_y);
		}

        public override int GetHashCode()
        {
			// Combines the two coordinate hashes by multiplication, using the same two fields that
			// == compares.
			return this.m_x.GetHashCode() * this.m_y.GetHashCode();
        }

		public override string ToString()
		{
			// Uses invariant culture for formatting, matching Parse, so the output parses back to
			// the same point under any current culture.
			string result = "" + this.m_x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + this.m_y.ToString(System.Globalization.CultureInfo.InvariantCulture);
			// Keeps this instance reachable until the string has been built.
			GC.KeepAlive(this);
			return result;
		}

		public static CPoint2D Parse(string str)
		{
			char[] ch = new char[2]{' ', ','};
			// Splits on spaces and commas and drops empty entries, so "1.5, 2" gives "1.5" and
			// "2". Fewer than two tokens make coords[1] throw, and any extra tokens are ignored.
			var coords = str.Split(ch, StringSplitOptions.RemoveEmptyEntries);

			CPoint2D pnt = new CPoint2D();
			pnt.m_x = double.Parse(coords[0], System.Globalization.CultureInfo.InvariantCulture);
			pnt.m_y = double.Parse(coords[1], System.Globalization.CultureInfo.InvariantCulture);

			return pnt;
		}

		public static CPoint2D TryParse(string str)
		{
			CPoint2D pt = null;
			// Also accepts ';', so "1;2" parses here although Parse would fail on it. Bad input
			// returns null instead of throwing.
			char[] ch = new char[3]{';', ' ', ','};
			var coords = str.Split(ch, StringSplitOptions.RemoveEmptyEntries);

			double x,y;
			// The checks short-circuit, so the tokens are parsed only when at least two exist, and
			// x and y are read only when both parses succeed.
			if (coords != null && coords.Length >= 2
				&& double.TryParse(coords[0], System.Globalization.NumberStyles.Float,
					System.Globalization.CultureInfo.InvariantCulture, out x) &&
				double.TryParse(coords[1], System.Globalization.NumberStyles.Float,
					System.Globalization.CultureInfo.InvariantCulture, out y)
			)
			{
				pt = new CPoint2D(x, y);
			}

			return pt;
		}

		/// <summary>
		/// ================================================================
		/// ============================================================
		/// MANAGED PROPERTIES
		/// </summary>
		[XmlElement(Order = 1)]
		public double x
		{
			get
			{
				return this.m_x;
			}
			set
			{
				this.m_x = value;
			}
		}

		[XmlElement(Order = 2)]
		public double y
		{
			get
			{
				return this.m_y;
			}
			set
			{
				this.m_y = value;
			}
		}
	}


    /// <summary>
    /// SIMPLE 2D VECTOR
    /// </summary>
	public class CVector2D
	{
		internal double m_x;
		internal double m_y;



		/// <summary>
		/// ================================================================
		/// ============================================================
		/// MANAGED CONSTRUCTORS and Co.<para />
		/// </summary>
		/// <param name="other"> SUSET REIKŠMIÅ² </param>
		public CVector2D(CVector2D other)
		{
				this.m_x = other.m_x;
				this.m_y = other.m_y;
		}
		
		/// <summary>
		/// USES: replacement of C constructors....
		/// </summary>
		public CVector2D()
		{
			this.m_x = 0.0;
			this.m_y = 0.0;
		}

		public CVector2D(double px, double py)
		{
			this.m_x = px;
			this.m_y = py;
		}

		// Conversion-Factory Methods
		public CVector2D Clone()
		{
			return new CVector2D(this);
		}
		// OPERATORS
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object vec)
		{
			return (CVector2D)vec == this;
		}

		public override int GetHashCode()
		{
			// XOR of the coordinate hashes, so any vector with x equal to y, such as (3,3), hashes
			// to 0.
			return this.m_x.GetHashCode() ^ this.m_y.GetHashCode();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(CVector2D vec1, CVector2D vec2)
		{
			if (object.ReferenceEquals(vec1, null) != object.ReferenceEquals(vec2, null))
				return false;

			if (object.ReferenceEquals(vec1, null) && object.ReferenceEquals(vec2, null))
				return true;

			if ((vec1.m_x == vec2.m_x) && (vec1.m_y == vec2.m_y))
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(CVector2D vec1, CVector2D vec2)
		{
			return !(vec1 == vec2);
		}

		public static CVector2D operator *(CMat22 ecs, CVector2D pnt)
		{
			// Reuses the point transform, so vectors map through the same row-vector form.
			CPoint2D p = new CPoint2D(pnt.m_x, pnt.m_y);

			p = ecs * p;

			return new CVector2D(p.m_x, p.m_y);
		}

		public static CVector3D operator *(CVector2D lhs, CVector2D rhs)
		{
			// Both vectors are lifted into the XY plane with z 0 before being passed to
			// CrossProduct.
			CVector3D vec1 = new CVector3D(lhs.m_x, lhs.m_y, 0.0);
			CVector3D vec2 = new CVector3D(rhs.m_x, rhs.m_y, 0.0);

			return CVector3D.CrossProduct(vec1, vec2);
		}

		public static CVector2D operator *(CVector2D vec, double f)
		{
			return f * vec;
		}

		/// <summary>
		/// friend
		/// </summary>
		public static CVector2D operator *(double f, CVector2D vec)
		{
			return new CVector2D(vec.m_x * f, vec.m_y * f);
		}

		public static CVector2D operator +(CVector2D lhs, CVector2D rhs)
		{
			return new CVector2D(lhs.m_x + rhs.m_x, lhs.m_y + rhs.m_y);
		}

		public static CPoint2D operator -(CPoint2D pnt, CVector2D vec)
		{
			return new CPoint2D(pnt.m_x - vec.m_x, pnt.m_y - vec.m_y);
		}

		public static CVector2D operator -(CVector2D v)
		{
			return new CVector2D(-v.m_x, -v.m_y);
		}

		public static CVector2D operator -(CVector2D lhs, CVector2D rhs)
		{
			return new CVector2D(lhs.m_x - rhs.m_x, lhs.m_y - rhs.m_y);
		}

		/// <summary>
		/// dot product
		/// </summary>
		public static double operator %(CVector2D v1, CVector2D v2)
		{
			// Dot product: (1,2) % (3,4) = 2·4 + 1·3 = 11.
			return v1.m_y * v2.m_y + v1.m_x * v2.m_x;
		}

		public CPoint2D ToPoint2D()
		{
			return new CPoint2D(this.m_x, this.m_y);
		}

		public CVector3D ToVector3D()
		{
			return new CVector3D(this.m_x, this.m_y, 0.0);
		}

		public double GetLength()
		{
			double dx = this.m_x;
			double dy = this.m_y;

			return Math.Sqrt(dy * dy + dx * dx);
		}

		public CVector2D CreateUnitVector()
		{
			CVector2D vec = new CVector2D(this.m_x, this.m_y);
			// Normalize's result is ignored, so a zero vector comes back as (0,0) instead of
			// failing.
			vec.Normalize();
			return vec;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Normalize()
		{
			bool bRet = true;

			double d = GetLength();
			// A zero length leaves the vector unchanged and returns false, which avoids dividing
			// by zero. For example, (3,4) becomes (0.6, 0.8).
			if(d != 0)
			{
				this.m_x /= d;
				this.m_y /= d;
			}

			if(d == 0)
				bRet = false;

			return bRet;
		}

		public double AngleOfVector()
		{
			// Angle in radians from +X, in the range −π to π. (0,1) gives π/2, and (0,0) gives 0.
			return Math.Atan2(this.m_y, this.m_x);
		}

		public override string ToString()
		{
			string result = "" + this.m_x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + this.m_y.ToString(System.Globalization.CultureInfo.InvariantCulture);
			GC.KeepAlive(this);
			return result;
		}



		public static CVector2D Parse(string str)
		{
			// Uses the same parsing rules and exceptions as CPoint2D.Parse.
			return (CPoint2D.Parse(str)).ToVector2D();
		}

		public static CVector2D TryParse(string str)
		{
			// Null from the point parser passes through as null, and the separators are the same
			// as CPoint2D.TryParse.
			var v = CPoint2D.TryParse(str);
			if (!object.ReferenceEquals(v, null))
			{
				return v.ToVector2D();
			}

			return null;
		}


		/// <summary>
		/// ================================================================
		/// ============================================================
		/// MANAGED PROPERTIES
		/// </summary>
		[XmlElement(Order = 1)]
		public double x
		{
			get
			{
				return this.m_x;
			}
			set
			{
				this.m_x = value;
			}
		}

		[XmlElement(Order = 2)]
		public double y
		{
			get
			{
				return this.m_y;
			}
			set
			{
				this.m_y = value;
			}
		}


	}


	/// <summary>
	/// SKIN SPTIDAL KURVE
	/// </summary>
	public class CSkinCurv
	{
		/// <summary>
		/// Auto-property with no initializer, so it is null until assigned.
		/// </summary>
		public IEnumerable<CPolyPt> ppt
		   { get; set; }
		public CMat44 ecs
		   { get; set; }

		/// <summary>
		/// Leaves both ppt and ecs null, so callers must assign them before use.
		/// </summary>
		public CSkinCurv()
		{

		}


	} // end of class CSkinCurv

    /// <summary>
    /// ITEM OF A GIGANIMATE
    /// </summary>
	public class CLGItem
	{
		/// <summary>
		/// Raw value set by the constructors, with no range check.
		/// </summary>
		internal uint item;

		/// <summary>
		/// Only code in the same assembly can choose the value; outside code gets 0 from the public
		/// constructor.
		/// </summary>
		internal CLGItem(uint it)
		{
				this.item = it;
		}

		public CLGItem()
		{
			this.item = 0;
		}


	} // end of class CLGItem
}
