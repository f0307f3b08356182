/*
 * Represents a mutable 3D vector with value equality, arithmetic, dot and cross products, plane
 * angles, length and normalisation. Operators choose their meaning by operand type: vector *
 * vector is the cross product and % is the dot product. Matrix * vector applies only the rotation
 * rows; CPoint3D's matrix operator adds the translation on top. Text form and parsing go through
 * CPoint3D, so vectors and points share one format.
 */
namespace AlsaZo
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;

    /// <summary>
    /// SIMPLE 3D VECTOR
    /// </summary>
	[Serializable()]
	public partial class CVector3D
	{
		internal double m_x;
		internal double m_y;
		internal double m_z;

		public CVector3D(CVector3D other)
		{
			this.m_x = other.m_x;
			this.m_y = other.m_y;
			this.m_z = other.m_z;
		}

		public CVector3D()
		{
		}

		public CVector3D(double px, double py, double pz)
		{
			this.m_x = px;
			this.m_y = py;
			this.m_z = pz;
		}

		// Conversion-Factory Methods
		public CVector3D Clone()
		{
			return new CVector3D(this);
		}

		public CPoint3D ToPoint3D()
		{
			return new CPoint3D(this.m_x, this.m_y, this.m_z);
		}

		public CVector2D ToVector2D()
		{
			return new CVector2D(this.m_x, this.m_y);
		}

		// OPERATORS
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object vec)
		{
			// An argument that is not a vector becomes null through the as cast and so compares
			// unequal.
			return (vec as CVector3D) == this;
		}

		public static bool operator ==(CVector3D vec1, CVector3D vec2)
		{
			// ReferenceEquals avoids calling this operator again. Two nulls are equal, and one
			// null is unequal.
			if (object.ReferenceEquals(vec1, null) || object.ReferenceEquals(vec2, null))
				return object.ReferenceEquals(vec1, null) && object.ReferenceEquals(vec2, null);

			return vec1.m_x == vec2.m_x && vec1.m_y == vec2.m_y && vec1.m_z == vec2.m_z;
		}

		public static bool operator !=(CVector3D vec1, CVector3D vec2)
		{
			return !(vec1 == vec2);
		}

		/// <summary>
		/// Rotates the vector with the axes of the matrix (rows 0..2); the translation is not applied.
		/// </summary>
		public static CVector3D operator *(CMat44 ecs, CVector3D v)
		{
			double[,] m = ecs.mat;
			// Multiplies the row vector by the upper 3×3 block, each component summing x, y and z
			// against one column of rows 0..2. For example, rows (0, 1, 0), (−1, 0, 0), (0, 0, 1)
			// turn (1, 0, 0) into (0, 1, 0).
			return new CVector3D(v.m_x * m[0, 0] + v.m_y * m[1, 0] + v.m_z * m[2, 0],
				v.m_x * m[0, 1] + v.m_y * m[1, 1] + v.m_z * m[2, 1],
				v.m_x * m[0, 2] + v.m_y * m[1, 2] + v.m_z * m[2, 2]);
		}

		/// <summary>
		/// cross product
		/// </summary>
		public static CVector3D operator *(CVector3D lhs, CVector3D rhs)
		{
			// * between two vectors is the cross product, not a product of components. Order
			// matters, since a × b = −(b × a).
			return CrossProduct(lhs, rhs);
		}

		public static CVector3D operator *(CVector3D vec, double f)
		{
			return new CVector3D(vec.m_x * f, vec.m_y * f, vec.m_z * f);
		}

		public static CVector3D operator *(double f, CVector3D vec)
		{
			return vec * f;
		}

		public static CVector3D operator /(CVector3D vec, double f)
		{
			// An f of 0 gives infinite or NaN components.
			return new CVector3D(vec.m_x / f, vec.m_y / f, vec.m_z / f);
		}

		public static CVector3D operator +(CVector3D lhs, CVector3D rhs)
		{
			return new CVector3D(lhs.m_x + rhs.m_x, lhs.m_y + rhs.m_y, lhs.m_z + rhs.m_z);
		}

		public static CVector3D operator -(CVector3D v)
		{
			return new CVector3D(-v.m_x, -v.m_y, -v.m_z);
		}

		public static CVector3D operator -(CVector3D lhs, CVector3D rhs)
		{
			return new CVector3D(lhs.m_x - rhs.m_x, lhs.m_y - rhs.m_y, lhs.m_z - rhs.m_z);
		}

		/// <summary>
		/// dot product
		/// </summary>
		public static double operator %(CVector3D v1, CVector3D v2)
		{
			// % is the dot product: (1, 2, 3) % (4, 5, 6) = 4 + 10 + 18 = 32.
			return DotProduct(v1, v2);
		}

		public static double DotProduct(CVector3D v1, CVector3D v2)
		{
			return v1.m_x * v2.m_x + v1.m_y * v2.m_y + v1.m_z * v2.m_z;
		}

		public static CVector3D CrossProduct(CVector3D v1, CVector3D v2)
		{
			// Follows the right-hand rule: (1, 0, 0) × (0, 1, 0) = (0, 0, 1). Parallel vectors
			// give the zero vector.
			return new CVector3D(v1.m_y * v2.m_z - v1.m_z * v2.m_y,
				v1.m_z * v2.m_x - v1.m_x * v2.m_z,
				v1.m_x * v2.m_y - v1.m_y * v2.m_x);
		}

		public double DotProduct(CVector3D v)
		{
			return DotProduct(this, v);
		}

		public CVector3D CrossProduct(CVector3D v)
		{
			return CrossProduct(this, v);
		}

		/// <summary>
		/// The angle of the vector projected into the plane, in radians within (-pi, pi].
		/// </summary>
		public double AngleOfVector_XY() { return Math.Atan2(this.m_y, this.m_x); }
		/// <summary>
		/// Measured from +x toward +z: (1, 0, 1) gives π/4.
		/// </summary>
		public double AngleOfVector_XZ() { return Math.Atan2(this.m_z, this.m_x); }
		/// <summary>
		/// Measured from +y toward +z. A vector with zero y and z gives 0, as Atan2(0, 0) does.
		/// </summary>
		public double AngleOfVector_YZ() { return Math.Atan2(this.m_z, this.m_y); }

		/// <summary>
		/// 0, 1 or 2 for the component of the largest size (the first on a tie).
		/// </summary>
		public int getMaxAbsComponentIndex()
		{
			double ax = Math.Abs(this.m_x), ay = Math.Abs(this.m_y), az = Math.Abs(this.m_z);
			// The >= comparisons let x win ties over y and z, and y win over z. For example, (1,
			// −3, 3) gives 1, because |y| = |z| = 3.
			return ax >= ay && ax >= az ? 0 : (ay >= az ? 1 : 2);
		}

		public double GetLength()
		{
			// (3, 4, 0) has length 5.
			return Math.Sqrt(this.m_x * this.m_x + this.m_y * this.m_y + this.m_z * this.m_z);
		}

		public CVector3D CreateUnitVector()
		{
			// Works on a copy, so this vector is unchanged. A zero vector comes back as a zero
			// copy, because the false result of Normalize is not checked.
			CVector3D vec = new CVector3D(this);
			vec.Normalize();
			return vec;
		}

		/// <summary>
		/// A zero vector is left unchanged and reported as false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Normalize()
		{
			double d = GetLength();
			// Only an exact zero length is refused; any nonzero length, however small, is divided
			// through. For example, (3, 4, 0) becomes (0.6, 0.8, 0).
			if (d == 0)
				return false;
			this.m_x /= d;
			this.m_y /= d;
			this.m_z /= d;
			return true;
		}

		public override int GetHashCode()
		{
			return this.m_x.GetHashCode() ^ this.m_y.GetHashCode() ^ this.m_z.GetHashCode();
		}

		public override string ToString()
		{
			return "" + this.m_x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + this.m_y.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + this.m_z.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static CVector3D Parse(string str)
		{
			// Follows the same text rules as CPoint3D.Parse, including its exceptions.
			return CPoint3D.Parse(str).ToVector3D();
		}

		public static CVector3D TryParse(string str)
		{
			var p = CPoint3D.TryParse(str);
			// A failed point parse gives null instead of a vector.
			return object.ReferenceEquals(p, null) ? null : p.ToVector3D();
		}

		// MANAGED PROPERTIES
		[XmlElement(Order = 1)]
		public double x { get { return this.m_x; } set { this.m_x = value; } }

		[XmlElement(Order = 2)]
		public double y { get { return this.m_y; } set { this.m_y = value; } }

		[XmlElement(Order = 3)]
		public double z { get { return this.m_z; } set { this.m_z = value; } }
	}
}
