/*
 * Maps one FT_VALUE of a feature template's value list: a VALUE_RANGE with numeric bounds, a
 * VALUE_SIMPLE text, and a DEFAULT_FLAG.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTFT_VALUE {
        BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTFT_VALUEVALUE_RANGE vALUE_RANGEField;
        string vALUE_SIMPLEField;
        string dEFAULT_FLAGField;
        /// <summary>
        /// Stays null when the FT_VALUE has no VALUE_RANGE child.
        /// </summary>
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTFT_VALUEVALUE_RANGE VALUE_RANGE {
            get {
                return this.vALUE_RANGEField;
            }
            set {
                this.vALUE_RANGEField = value;
            }
        }
        public string VALUE_SIMPLE {
            get {
                return this.vALUE_SIMPLEField;
            }
            set {
                this.vALUE_SIMPLEField = value;
            }
        }
        /// <summary>
        /// DEFAULT_FLAG is kept as raw element text rather than a bool, so its content is not
        /// checked while reading and passes through unchanged.
        /// </summary>
        public string DEFAULT_FLAG {
            get {
                return this.dEFAULT_FLAGField;
            }
            set {
                this.dEFAULT_FLAGField = value;
            }
        }
    }
}
