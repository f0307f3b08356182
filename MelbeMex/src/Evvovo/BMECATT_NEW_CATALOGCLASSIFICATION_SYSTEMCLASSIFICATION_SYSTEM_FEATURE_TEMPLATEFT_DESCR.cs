/*
 * Maps one FT_DESCR element of a feature template. The lang attribute fills lang and the element's
 * own text fills Value, so each language needs its own instance.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFT_DESCR {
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
        /// XmlText binds the element's inner text itself, not a child element named Value.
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
