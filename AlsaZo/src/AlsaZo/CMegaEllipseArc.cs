/*
 * Represents an elliptic arc as the ellipse plus a start angle a1 and an end angle a2, each with
 * its own default attributes, type and unmanaged record size.
 */
using System;

namespace AlsaZo
{
    /// <summary>
    /// Part of an ellipse between the angles a1 and a2.
    /// </summary>
    [Serializable()]
    public class CMegaEllipseArc : CMegaEllipse
    {
        private double m_a1;
        private double m_a2;

        /// <summary>
        /// The ellipse constructor reaches this override through virtual dispatch. The ellipse
        /// defaults are read first and are then replaced by those of the arc type.
        /// </summary>
        internal override void PseudoConstructor()
        {
            base.PseudoConstructor();
            attr.ReadDefaultAttributes(MegaType.MT_E_ARC);
            type = MegaType.MT_E_ARC;
        }

        /// <summary>
        /// No body is needed here, because the implicit call to the ellipse constructor already
        /// runs the overridden PseudoConstructor.
        /// </summary>
        public CMegaEllipseArc()
        {
        }

        public double a1
        {
            get { return m_a1; }
            set { m_a1 = value; }
        }

        public double a2
        {
            get { return m_a2; }
            set { m_a2 = value; }
        }

        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedEllipseArc));
        }
    }
}
