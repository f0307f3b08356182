using System.Linq;
using NetTopologySuite.Geometries;

namespace AlsaZo
{
	/// <summary>
	/// Class for extending the <see cref="Coordinate"/> class.
	/// </summary>
	public static class CoordinateExtension
	{
		/// <summary>
		/// Returns a 2D point from a coordinate.
		/// </summary>
		/// <param name="c">The coordinate.</param>
		/// <returns>The 2D point.</returns>
		public static CPoint2D ToPoint2D(this Coordinate c)
		{
			// Only X and Y are taken; Z is dropped.
			return new CPoint2D(c.X, c.Y);
		}
	}
}
