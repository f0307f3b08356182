using System.Xml.Serialization;

namespace Cnc3D
{
    /// <summary>
    /// A point of a panel feature in the cabinet export, written as X and Y attributes.
    /// </summary>
    public class CabinetPoint2D
    {
        [XmlAttribute()]
        public double X { get; set; }

        [XmlAttribute()]
        public double Y { get; set; }

        public CabinetPoint2D()
        {
        }

        public CabinetPoint2D(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
