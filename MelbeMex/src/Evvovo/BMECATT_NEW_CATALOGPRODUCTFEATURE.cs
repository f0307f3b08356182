/*
 * Maps one FEATURE of a product: FNAME and FVALUE_TYPE as single child elements, and FVALUE as a
 * list.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGPRODUCTFEATURE {
        string fNAMEField;
        string[] fVALUEField;
        string fVALUE_TYPEField;
        public string FNAME {
            get {
                return this.fNAMEField;
            }
            set {
                this.fNAMEField = value;
            }
        }
        /// <summary>
        /// Without a wrapper, each FVALUE child goes straight into the array in document order, so
        /// two FVALUE elements a and b give { a, b }. ImportEvvovo reads only index 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FVALUE")]
        public string[] FVALUE {
            get {
                return this.fVALUEField;
            }
            set {
                this.fVALUEField = value;
            }
        }
        public string FVALUE_TYPE {
            get {
                return this.fVALUE_TYPEField;
            }
            set {
                this.fVALUE_TYPEField = value;
            }
        }

    }
}
