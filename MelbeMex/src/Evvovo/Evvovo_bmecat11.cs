/*
 * Wraps the MIME element inside a feature content's MIME_INFO. Unlike the product-level MIME_INFO
 * array, it holds one MIME object, which is null when the child is absent.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTMIME_INFO {
        BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTMIME_INFOMIME mIMEField;
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTMIME_INFOMIME MIME {
            get {
                return this.mIMEField;
            }
            set {
                this.mIMEField = value;
            }
        }
    }
}
