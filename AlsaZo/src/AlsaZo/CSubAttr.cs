namespace AlsaZo
{
    /// <summary>
    /// Sub attributes are additional special attributes that are available to entities.
    /// They are aimed at: 
    /// - backup/restore point symbol attributes. These are some kind of spin-offs needed for a smooth representation/information for the user.
    /// They used to be part of the Drawing Preferences as of Trident, but as Crystal we store them in attribute files
    /// - imported attributes, f.i. DXF line types & non-displayed text attributes
    /// - gl-renderer attributes, where the viewport only distingush between rendering-wise similar attributes
    /// </summary>
    public class CSubAttr
    {
        /// type Otherwise the whole thing does not make sense.
        private SubAttrType m_type;

        /// name Users might want to identify attributes also by a name, so we provide this (ASCII because of compatibility, for the time being)
        private string m_name;

        /// color The color of a subattribute.
        private System.Drawing.Color m_col;

        /// Integer value The value for INT, or line style as fallback for OTHER
        private int m_iValue;

        /// Floating point value The value for DOUBLE, or line thickness as fallback for OTHER
        private double m_dValue;

        /// String value The value for STRING, or description as fallback for OTHER
        private string m_strValue;

        /// glMaterial Internal ID coded value (star gazing notation)
        private uint m_glMaterial;

        /// <summary>
        /// The type decides how iValue, dValue and strValue are read; under OTHER they hold line
        /// style, thickness and description.
        /// </summary>
        public SubAttrType type
        {
            get => m_type;
            set => m_type = value;
        }

        public string name
        {
            get => m_name;
            set => m_name = value;
        }

        /// <summary>
        /// col holds a System.Drawing color value.
        /// </summary>
        public System.Drawing.Color col
        {
            get => m_col;
            set => m_col = value;
        }

        /// <summary>
        /// For INT this is the value; for OTHER it holds the line style.
        /// </summary>
        public int iValue
        {
            get => m_iValue;
            set => m_iValue = value;
        }

        /// <summary>
        /// For DOUBLE this is the value; for OTHER it holds the line thickness.
        /// </summary>
        public double dValue
        {
            get => m_dValue;
            set => m_dValue = value;
        }

        /// <summary>
        /// For STRING this is the value; for OTHER it holds the description.
        /// </summary>
        public string strValue
        {
            get => m_strValue;
            set => m_strValue = value;
        }

        /// <summary>
        /// An internal encoded id; this class neither checks nor decodes it.
        /// </summary>
        public uint glMaterial
        {
            get => m_glMaterial;
            set => m_glMaterial = value;
        }
    }
}
