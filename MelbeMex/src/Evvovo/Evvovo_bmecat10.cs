/*
 * Holds the bounds of a feature value range, read from the STARTVALUE and ENDVALUE child elements
 * as decimal.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTFT_VALUEVALUE_RANGE {
        /// <summary>
        /// Decimal is not nullable, so a missing bound reads as 0, the same as an explicit 0. Text
        /// that is not a number makes deserialization throw.
        /// </summary>
        decimal sTARTVALUEField;
        decimal eNDVALUEField;
        public decimal STARTVALUE {
            get {
                return this.sTARTVALUEField;
            }
            set {
                this.sTARTVALUEField = value;
            }
        }
        public decimal ENDVALUE {
            get {
                return this.eNDVALUEField;
            }
            set {
                this.eNDVALUEField = value;
            }
        }
    }
}
