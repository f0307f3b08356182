/*
 * Describes one PRODUCT of the new catalog as XmlSerializer maps it. SUPPLIER_PID is a child
 * element, mode is an attribute, and there are three wrapped lists of DESCRIPTION_SHORT, FEATURE
 * and MIME items. ImportEvvovo walks these objects and takes the supplier id, a short description
 * and chosen feature values for each product.
 */
using System.Xml.Serialization;

namespace Evvovo {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGPRODUCT {
        string sUPPLIER_PIDField;
        BMECATT_NEW_CATALOGPRODUCTDESCRIPTION_SHORT[] pRODUCT_DETAILSField;
        BMECATT_NEW_CATALOGPRODUCTFEATURE[] pRODUCT_FEATURESField;
        BMECATT_NEW_CATALOGPRODUCTMIME[] mIME_INFOField;
        string modeField;
        public string SUPPLIER_PID {
            get {
                return this.sUPPLIER_PIDField;
            }
            set {
                this.sUPPLIER_PIDField = value;
            }
        }
        /// <summary>
        /// PRODUCT_DETAILS is the wrapper element and DESCRIPTION_SHORT is its repeated child. If
        /// the wrapper is absent, the property stays null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DESCRIPTION_SHORT", IsNullable=false)]
        public BMECATT_NEW_CATALOGPRODUCTDESCRIPTION_SHORT[] PRODUCT_DETAILS {
            get {
                return this.pRODUCT_DETAILSField;
            }
            set {
                this.pRODUCT_DETAILSField = value;
            }
        }
        [System.Xml.Serialization.XmlArrayItemAttribute("FEATURE", IsNullable=false)]
        public BMECATT_NEW_CATALOGPRODUCTFEATURE[] PRODUCT_FEATURES {
            get {
                return this.pRODUCT_FEATURESField;
            }
            set {
                this.pRODUCT_FEATURESField = value;
            }
        }
        /// <summary>
        /// The property name MIME_INFO is also the wrapper element's name, and each item comes from
        /// a MIME child inside it.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("MIME", IsNullable=false)]
        public BMECATT_NEW_CATALOGPRODUCTMIME[] MIME_INFO {
            get {
                return this.mIME_INFOField;
            }
            set {
                this.mIME_INFOField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
}
