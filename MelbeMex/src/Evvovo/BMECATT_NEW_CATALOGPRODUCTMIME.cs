/*
 * Maps one MIME entry of a product's MIME_INFO list. MIME_TYPE, MIME_SOURCE and MIME_DESCR are
 * each read as text from a child element of the same name, and any missing child leaves its
 * property null. ImportEvvovo builds its rows without these values.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGPRODUCTMIME {
        string mIME_TYPEField;
        string mIME_SOURCEField;
        string mIME_DESCRField;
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
        public string MIME_DESCR {
            get {
                return this.mIME_DESCRField;
            }
            set {
                this.mIME_DESCRField = value;
            }
        }
    }
}
