/*
 * Maps one DESCRIPTION_SHORT element, with the lang attribute in lang and the element text in
 * Value. Each language in PRODUCT_DETAILS becomes a separate instance.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    /// <summary>
    /// Short description in one language; ImportEvvovo picks the entry whose lang is "ger".
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGPRODUCTDESCRIPTION_SHORT {
        string langField;
        string valueField;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
        /// <summary>
        /// ImportEvvovo compares lang with ==, which is exact and case-sensitive, so "GER" would
        /// not match.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
