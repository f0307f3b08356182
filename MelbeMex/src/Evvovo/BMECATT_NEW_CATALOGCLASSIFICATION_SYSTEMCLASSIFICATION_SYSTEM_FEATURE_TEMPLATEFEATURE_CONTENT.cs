/*
 * Holds one FEATURE_CONTENT entry of a classification feature template, as XmlSerializer maps it
 * in the BMEcat namespace. FT_DATATYPE and FT_UNIT are plain text child elements, FT_VALUES is a
 * list of allowed values, and MIME_INFO is a nested block.
 */
namespace Evvovo {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENT {
        string fT_DATATYPEField;
        BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTFT_VALUE[] fT_VALUESField;
        string fT_UNITField;
        BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTMIME_INFO mIME_INFOField;
        public string FT_DATATYPE {
            get {
                return this.fT_DATATYPEField;
            }
            set {
                this.fT_DATATYPEField = value;
            }
        }
        /// <summary>
        /// XmlSerializer reads and writes this array as an FT_VALUES wrapper element with one
        /// FT_VALUE child per item. Because IsNullable is false, null items are left out rather
        /// than written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("FT_VALUE", IsNullable=false)]
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTFT_VALUE[] FT_VALUES {
            get {
                return this.fT_VALUESField;
            }
            set {
                this.fT_VALUESField = value;
            }
        }
        public string FT_UNIT {
            get {
                return this.fT_UNITField;
            }
            set {
                this.fT_UNITField = value;
            }
        }
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENTMIME_INFO MIME_INFO {
            get {
                return this.mIME_INFOField;
            }
            set {
                this.mIME_INFOField = value;
            }
        }
    }
}
