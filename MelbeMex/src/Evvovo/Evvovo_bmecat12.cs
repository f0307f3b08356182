/*
 * Holds the MIME_TYPE and MIME_SOURCE text of a feature content's MIME element. It has no
 * description property, unlike the product-level MIME class, so XmlSerializer skips a MIME_DESCR
 * child here.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTMIME_INFOMIME {
        string mIME_TYPEField;
        string mIME_SOURCEField;
        public string MIME_TYPE {
            get {
                return this.mIME_TYPEField;
            }
            set {
                this.mIME_TYPEField = value;
            }
        }
        public string MIME_SOURCE {
            get {
                return this.mIME_SOURCEField;
            }
            set {
                this.mIME_SOURCEField = value;
            }
        }
    }
}
