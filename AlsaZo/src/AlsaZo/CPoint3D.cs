/*
 * Represents a mutable 3D point with value equality, arithmetic with vectors and scalars,
 * distances, a host pick and a culture-independent text form. The difference of two points is a
 * CVector3D. A matrix moves a point in two steps: the point is rotated as a vector, then the
 * matrix's translation row is added. ToString and Parse share the same comma-separated format, so
 * a written point reads back.
 */
namespace AlsaZo
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;

    /// <summary>
    /// SIMPLE 3D POINT
    /// </summary>
	[Serializable()]
	public partial class CPoint3D
	{
		/// <summary>
		/// Read directly by code in the assembly; x, y and z expose the same fields publicly and to
		/// XML.
		/// </summary>
		internal double m_x;
		internal double m_y;
		internal double m_z;

		public CPoint3D(CPoint3D other)
		{
			this.m_x = other.m_x;
			this.m_y = other.m_y;
			this.m_z = other.m_z;
		}

		public CPoint3D()
		{
		}

		public CPoint3D(double px, double py, double pz)
		{
			this.m_x = px;
			this.m_y = py;
			this.m_z = pz;
		}

		// Conversion-Factory Methods
		public CPoint3D Clone()
		{
			return new CPoint3D(this);
		}

		public CVector3D ToVector3D()
		{
			return new CVector3D(this.m_x, this.m_y, this.m_z);
		}

		public CPoint2D ToPoint2D()
		{
			return new CPoint2D(this.m_x, this.m_y);
		}

		/// <summary>
		/// The point without its z.
		/// </summary>
		public CPoint2D reduce()
		{
			return ToPoint2D();
		}

		// OPERATORS
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object pnt)
		{
			// The as cast turns any object that is not a CPoint3D into null, which == then reports
			// as unequal to this non-null point.
			return (pnt as CPoint3D) == this;
		}

		public static bool operator ==(CPoint3D pnt1, CPoint3D pnt2)
		{
			// Two nulls are equal, and one null against a point is unequal. ReferenceEquals is
			// used because == here would call this operator again.
			if (object.ReferenceEquals(pnt1, null) || object.ReferenceEquals(pnt2, null))
				return object.ReferenceEquals(pnt1, null) && object.ReferenceEquals(pnt2, null);

			// Doubles are compared exactly, without tolerance: (0.1 + 0.2, 0, 0) is not equal to
			// (0.3, 0, 0).
			return pnt1.m_x == pnt2.m_x && pnt1.m_y == pnt2.m_y && pnt1.m_z == pnt2.m_z;
		}

		public static bool operator !=(CPoint3D pnt1, CPoint3D pnt2)
		{
			return !(pnt1 == pnt2);
		}

		public static CPoint3D operator +(CPoint3D pnt, CVector3D v)
		{
			return new CPoint3D(pnt.m_x + v.m_x, pnt.m_y + v.m_y, pnt.m_z + v.m_z);
		}

		public static CPoint3D operator +(CPoint3D pnt1, CPoint3D pnt2)
		{
			return new CPoint3D(pnt1.m_x + pnt2.m_x, pnt1.m_y + pnt2.m_y, pnt1.m_z + pnt2.m_z);
		}

		public static CPoint3D operator -(CPoint3D pnt)
		{
			return new CPoint3D(-pnt.m_x, -pnt.m_y, -pnt.m_z);
		}

		/// <summary>
		/// Point minus point gives the vector from pnt2 to pnt1; point minus vector, below, gives a
		/// point.
		/// </summary>
		public static CVector3D operator -(CPoint3D pnt1, CPoint3D pnt2)
		{
			return new CVector3D(pnt1.m_x - pnt2.m_x, pnt1.m_y - pnt2.m_y, pnt1.m_z - pnt2.m_z);
		}

		public static CPoint3D operator -(CPoint3D pnt, CVector3D vec)
		{
			return new CPoint3D(pnt.m_x - vec.m_x, pnt.m_y - vec.m_y, pnt.m_z - vec.m_z);
		}

		/// <summary>
		/// A point is transformed with the translation row of the matrix.
		/// </summary>
		public static CPoint3D operator *(CMat44 ecs, CPoint3D pnt)
		{
			// Uses the row-vector convention: rows 0..2 are applied by the vector operator, then
			// row 3 is added. For example, identity axes with row 3 = (5, 0, 0) take (1, 2, 3) to
			// (6, 2, 3).
			CVector3D v = ecs * pnt.ToVector3D();
			double[,] m = ecs.mat;
			return new CPoint3D(v.m_x + m[3, 0], v.m_y + m[3, 1], v.m_z + m[3, 2]);
		}

		public static CPoint3D operator *(double fac, CPoint3D pnt)
		{
			// Both orders of the scalar product give the same point.
			return pnt * fac;
		}

		public static CPoint3D operator *(CPoint3D pnt, double fac)
		{
			return new CPoint3D(pnt.m_x * fac, pnt.m_y * fac, pnt.m_z * fac);
		}

		public static CPoint3D operator /(CPoint3D pnt, double fac)
		{
			// A fac of 0 gives infinite or NaN coordinates rather than an exception, as with any
			// division of doubles.
			return new CPoint3D(pnt.m_x / fac, pnt.m_y / fac, pnt.m_z / fac);
		}

		public static double DistanceBetween(CPoint3D pnt1, CPoint3D pnt2)
		{
			// The length of the difference vector: (3, 4, 0) and the origin are 5 apart.
			return (pnt2 - pnt1).GetLength();
		}

		public double DistanceToPoint(CPoint3D pnt)
		{
			return DistanceBetween(this, pnt);
		}

		public double DistanceToOrigin()
		{
			return this.ToVector3D().GetLength();
		}

		/// <summary>
		/// Asks the host for a point; this point takes its coordinates. Null when the pick is cancelled.
		/// </summary>
		public CPoint3D GetPnt3D(bool setinc)
		{
			// The pick happens first, and this point is overwritten only when the host returns
			// one. A cancel leaves the coordinates unchanged.
			CPoint3D pnt = Click(setinc);
			if (object.ReferenceEquals(pnt, null))
				return null;
			this.m_x = pnt.m_x;
			this.m_y = pnt.m_y;
			this.m_z = pnt.m_z;
			// Returns this rather than a new object, so the result and the caller's reference are
			// the same point.
			return this;
		}

		/// <summary>
		/// USAGE: pnt = CPoint3D.Click(true); null when the pick is cancelled.
		/// </summary>
		public static unsafe CPoint3D Click(bool setinc)
		{
			// Three doubles on the stack for the host to fill with x, y and z. They live only
			// during this call, so they are copied into a new point before returning.
			double* xyz = stackalloc double[3];
			// A host result of 0 means no point was given; setinc is passed as the short 1 or 0.
			if (Module1.GetPnt3D(xyz, (short)(setinc ? 1 : 0)) == 0)
				return null;
			return new CPoint3D(xyz[0], xyz[1], xyz[2]);
		}

		public override int GetHashCode()
		{
			return this.m_x.GetHashCode() ^ this.m_y.GetHashCode() ^ this.m_z.GetHashCode();
		}

		public override string ToString()
		{
			// Invariant culture keeps '.' as the decimal separator, so the ", " between numbers
			// stays unambiguous: (1.5, 2, -3) becomes "1.5, 2, -3".
			return "" + this.m_x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + this.m_y.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + this.m_z.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static CPoint3D Parse(string str)
		{
			// Spaces and commas both separate, and empty entries are dropped. "1.5, 2, -3" and
			// "1.5 2 -3" both give three tokens, and any tokens after the third are ignored.
			var coords = str.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			// Fewer than three tokens throw IndexOutOfRangeException; a token that is not a number
			// throws FormatException.
			return new CPoint3D(double.Parse(coords[0], System.Globalization.CultureInfo.InvariantCulture),
				double.Parse(coords[1], System.Globalization.CultureInfo.InvariantCulture),
				double.Parse(coords[2], System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Like Parse, also with ';' between the numbers; null instead of an exception.
		/// </summary>
		public static CPoint3D TryParse(string str)
		{
			// ';' is also a separator here, so "1;2;3" gives (1, 2, 3).
			var coords = str.Split(new char[] { ';', ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			double x, y, z;
			var ns = System.Globalization.NumberStyles.Float;
			var ci = System.Globalization.CultureInfo.InvariantCulture;
			// NumberStyles.Float allows a sign, a decimal point and an exponent, but no thousands
			// separators. The && chain stops at the first failure, and the out values of a failed
			// parse are never used.
			if (coords.Length >= 3 && double.TryParse(coords[0], ns, ci, out x)
				&& double.TryParse(coords[1], ns, ci, out y) && double.TryParse(coords[2], ns, ci, out z))
				return new CPoint3D(x, y, z);
			return null;
		}

		// MANAGED PROPERTIES
		[XmlElement(Order = 1)]
		public double x { get { return this.m_x; } set { this.m_x = value; } }

		/// <summary>
		/// Order on each property fixes the XML element sequence as x, y, z.
		/// </summary>
		[XmlElement(Order = 2)]
		public double y { get { return this.m_y; } set { this.m_y = value; } }

		[XmlElement(Order = 3)]
		public double z { get { return this.m_z; } set { this.m_z = value; } }
	}
}
