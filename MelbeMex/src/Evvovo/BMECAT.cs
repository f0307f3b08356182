/*
 * Object model that XmlSerializer maps to and from a BMEcat catalog document. A BMECAT root holds
 * a HEADER, which describes the catalog and the supplier, and a T_NEW_CATALOG, which holds a
 * classification system and the products. Each nested element has its own class, named by joining
 * the names of its ancestors. Every class is a plain field-backed property bag with no logic, so
 * the XML shape comes entirely from the serialization attributes. Unmarked properties become child
 * elements of the same name, and attribute-marked ones become XML attributes. Arrays become either
 * repeated sibling elements or a wrapper element with item children, depending on the attribute
 * used.
 */
using System;

namespace Evvovo
{
    /// <summary>
    /// Root element type. Because every type shares one XML namespace, reading rejects a document
    /// whose root element sits in another namespace. IsNullable = false means a null root is not
    /// written as an xsi:nil element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.bmecat.org/bmecat/2005.1", IsNullable = false)]
    public class BMECAT
    {
        /// <summary>
        /// Stays null when the document has no HEADER element. A null reference here is simply left
        /// out when writing.
        /// </summary>
        private BMECATHEADER hEADERField;

        /// <summary>
        /// Stays null when T_NEW_CATALOG is absent, so callers must check it before walking
        /// products or classification data.
        /// </summary>
        private BMECATT_NEW_CATALOG t_NEW_CATALOGField;

        /// <summary>
        /// A value type, so it defaults to 0 when the attribute is missing from the input.
        /// </summary>
        private decimal versionField;

        public BMECATHEADER HEADER
        {
            get
            {
                return this.hEADERField;
            }
            set
            {
                this.hEADERField = value;
            }
        }

        public BMECATT_NEW_CATALOG T_NEW_CATALOG
        {
            get
            {
                return this.t_NEW_CATALOGField;
            }
            set
            {
                this.t_NEW_CATALOGField = value;
            }
        }

        /// <summary>
        /// Written as an attribute of the root element, not as a child element. Being a decimal, it
        /// is always emitted, as 0 if never assigned, and a value such as 2005.1 round-trips as the
        /// text 2005.1.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }

    /// <summary>
    /// Content of the HEADER element: free generator text, the catalog identity block and the
    /// supplier block, each of which may be null when its element is absent.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATHEADER
    {
        private string gENERATOR_INFOField;

        private BMECATHEADERCATALOG cATALOGField;

        private BMECATHEADERSUPPLIER sUPPLIERField;

        /// <summary>
        /// Plain element text; null when the element is missing, and then not written.
        /// </summary>
        public string GENERATOR_INFO
        {
            get
            {
                return this.gENERATOR_INFOField;
            }
            set
            {
                this.gENERATOR_INFOField = value;
            }
        }

        public BMECATHEADERCATALOG CATALOG
        {
            get
            {
                return this.cATALOGField;
            }
            set
            {
                this.cATALOGField = value;
            }
        }

        public BMECATHEADERSUPPLIER SUPPLIER
        {
            get
            {
                return this.sUPPLIERField;
            }
            set
            {
                this.sUPPLIERField = value;
            }
        }
    }

    /// <summary>
    /// Catalog identity block. Identifiers and version are kept as raw strings, so no format is
    /// checked on read or write.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATHEADERCATALOG
    {
        private string[] lANGUAGEField;

        private string cATALOG_IDField;

        private string cATALOG_VERSIONField;

        private string cATALOG_NAMEField;

        private BMECATHEADERCATALOGDATETIME dATETIMEField;

        /// <summary>
        /// With XmlElement on an array there is no wrapper element: each string becomes its own
        /// LANGUAGE sibling inside CATALOG, and reading collects all of them in document order. The
        /// array stays null when none are present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LANGUAGE")]
        public string[] LANGUAGE
        {
            get
            {
                return this.lANGUAGEField;
            }
            set
            {
                this.lANGUAGEField = value;
            }
        }

        public string CATALOG_ID
        {
            get
            {
                return this.cATALOG_IDField;
            }
            set
            {
                this.cATALOG_IDField = value;
            }
        }

        public string CATALOG_VERSION
        {
            get
            {
                return this.cATALOG_VERSIONField;
            }
            set
            {
                this.cATALOG_VERSIONField = value;
            }
        }

        public string CATALOG_NAME
        {
            get
            {
                return this.cATALOG_NAMEField;
            }
            set
            {
                this.cATALOG_NAMEField = value;
            }
        }

        /// <summary>
        /// Nested element carrying a date plus a type attribute; null when DATETIME is absent.
        /// </summary>
        public BMECATHEADERCATALOGDATETIME DATETIME
        {
            get
            {
                return this.dATETIMEField;
            }
            set
            {
                this.dATETIMEField = value;
            }
        }
    }

    /// <summary>
    /// Date entry that pairs a DATE child element with a type attribute on the DATETIME element
    /// itself.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATHEADERCATALOGDATETIME
    {
        private System.DateTime dATEField;

        private string typeField;

        /// <summary>
        /// DataType "date" serializes only the calendar date in the form yyyy-MM-dd, so any time of
        /// day on the DateTime is dropped when writing and comes back as midnight. A missing DATE
        /// element leaves DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime DATE
        {
            get
            {
                return this.dATEField;
            }
            set
            {
                this.dATEField = value;
            }
        }

        /// <summary>
        /// Becomes an attribute of DATETIME. It is null and omitted when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <summary>
    /// Supplier block: a name string and an address element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATHEADERSUPPLIER
    {
        private string sUPPLIER_NAMEField;

        private BMECATHEADERSUPPLIERADDRESS aDDRESSField;

        public string SUPPLIER_NAME
        {
            get
            {
                return this.sUPPLIER_NAMEField;
            }
            set
            {
                this.sUPPLIER_NAMEField = value;
            }
        }

        public BMECATHEADERSUPPLIERADDRESS ADDRESS
        {
            get
            {
                return this.aDDRESSField;
            }
            set
            {
                this.aDDRESSField = value;
            }
        }
    }

    /// <summary>
    /// Postal and e-mail data for the supplier, with its own type attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATHEADERSUPPLIERADDRESS
    {
        private string sTREETField;

        /// <summary>
        /// Because ZIP is a ushort, it accepts only whole numbers from 0 to 65535. Input text with
        /// letters or outside that range makes deserialization throw, and the value is written back
        /// as plain digits.
        /// </summary>
        private ushort zIPField;

        private string cITYField;

        private string cOUNTRYField;

        private string eMAILField;

        private string typeField;

        public string STREET
        {
            get
            {
                return this.sTREETField;
            }
            set
            {
                this.sTREETField = value;
            }
        }

        public ushort ZIP
        {
            get
            {
                return this.zIPField;
            }
            set
            {
                this.zIPField = value;
            }
        }

        public string CITY
        {
            get
            {
                return this.cITYField;
            }
            set
            {
                this.cITYField = value;
            }
        }

        public string COUNTRY
        {
            get
            {
                return this.cOUNTRYField;
            }
            set
            {
                this.cOUNTRYField = value;
            }
        }

        /// <summary>
        /// Stored as raw text; nothing here checks its format.
        /// </summary>
        public string EMAIL
        {
            get
            {
                return this.eMAILField;
            }
            set
            {
                this.eMAILField = value;
            }
        }

        /// <summary>
        /// Attribute on ADDRESS rather than a child element. It is null and omitted when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <summary>
    /// Body of the new-catalog section: one classification system plus the product list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOG
    {
        private BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEM cLASSIFICATION_SYSTEMField;

        private BMECATT_NEW_CATALOGPRODUCT[] pRODUCTField;

        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEM CLASSIFICATION_SYSTEM
        {
            get
            {
                return this.cLASSIFICATION_SYSTEMField;
            }
            set
            {
                this.cLASSIFICATION_SYSTEMField = value;
            }
        }

        /// <summary>
        /// No wrapper element: every PRODUCT child of T_NEW_CATALOG becomes one array entry, in
        /// document order. The array is null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PRODUCT")]
        public BMECATT_NEW_CATALOGPRODUCT[] PRODUCT
        {
            get
            {
                return this.pRODUCTField;
            }
            set
            {
                this.pRODUCTField = value;
            }
        }
    }

    /// <summary>
    /// Classification system: a name, feature groups and feature templates.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEM
    {
        private string cLASSIFICATION_SYSTEM_NAMEField;

        private BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMFT_GROUP[] fT_GROUPSField;

        private BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATE[] cLASSIFICATION_SYSTEM_FEATURE_TEMPLATESField;

        public string CLASSIFICATION_SYSTEM_NAME
        {
            get
            {
                return this.cLASSIFICATION_SYSTEM_NAMEField;
            }
            set
            {
                this.cLASSIFICATION_SYSTEM_NAMEField = value;
            }
        }

        /// <summary>
        /// XmlArrayItem makes this a wrapper FT_GROUPS element whose FT_GROUP children fill the
        /// array. A missing wrapper leaves null, while an empty wrapper yields an empty array.
        /// IsNullable = false means null entries are skipped rather than written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("FT_GROUP", IsNullable = false)]
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMFT_GROUP[] FT_GROUPS
        {
            get
            {
                return this.fT_GROUPSField;
            }
            set
            {
                this.fT_GROUPSField = value;
            }
        }

        /// <summary>
        /// Same wrapper-and-items layout as FT_GROUPS: a CLASSIFICATION_SYSTEM_FEATURE_TEMPLATES
        /// element containing CLASSIFICATION_SYSTEM_FEATURE_TEMPLATE children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("CLASSIFICATION_SYSTEM_FEATURE_TEMPLATE", IsNullable = false)]
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATE[] CLASSIFICATION_SYSTEM_FEATURE_TEMPLATES
        {
            get
            {
                return this.cLASSIFICATION_SYSTEM_FEATURE_TEMPLATESField;
            }
            set
            {
                this.cLASSIFICATION_SYSTEM_FEATURE_TEMPLATESField = value;
            }
        }
    }

    /// <summary>
    /// A feature group, identified by a string id and described once per language. Nothing in these
    /// classes ties FT_GROUP_IDREF values in templates to these ids, so any matching is left to
    /// callers.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMFT_GROUP
    {
        private string fT_GROUP_IDField;

        private BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMFT_GROUPFT_GROUP_DESCR[] fT_GROUP_DESCRField;

        public string FT_GROUP_ID
        {
            get
            {
                return this.fT_GROUP_IDField;
            }
            set
            {
                this.fT_GROUP_IDField = value;
            }
        }

        /// <summary>
        /// Repeated directly inside FT_GROUP without a wrapper, typically one entry per lang value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FT_GROUP_DESCR")]
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMFT_GROUPFT_GROUP_DESCR[] FT_GROUP_DESCR
        {
            get
            {
                return this.fT_GROUP_DESCRField;
            }
            set
            {
                this.fT_GROUP_DESCRField = value;
            }
        }
    }

    /// <summary>
    /// Language-tagged text: the lang attribute plus the element's own text content.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMFT_GROUPFT_GROUP_DESCR
    {
        private string langField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang
        {
            get
            {
                return this.langField;
            }
            set
            {
                this.langField = value;
            }
        }

        /// <summary>
        /// XmlText maps the element's inner text to Value, so an element such as FT_GROUP_DESCR
        /// with lang set and the text Weight fills lang and Value = Weight.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Feature template: a name, short names and descriptions per language, a group reference
    /// string and a content element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATE
    {
        private string fT_NAMEField;

        private BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFT_SHORTNAME[] fT_SHORTNAMEField;

        private BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFT_DESCR[] fT_DESCRField;

        private string fT_GROUP_IDREFField;

        private BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENT fEATURE_CONTENTField;

        public string FT_NAME
        {
            get
            {
                return this.fT_NAMEField;
            }
            set
            {
                this.fT_NAMEField = value;
            }
        }

        /// <summary>
        /// Repeated FT_SHORTNAME siblings without a wrapper; each carries its own lang attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FT_SHORTNAME")]
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFT_SHORTNAME[] FT_SHORTNAME
        {
            get
            {
                return this.fT_SHORTNAMEField;
            }
            set
            {
                this.fT_SHORTNAMEField = value;
            }
        }

        /// <summary>
        /// Repeated FT_DESCR siblings without a wrapper; the array is null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FT_DESCR")]
        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFT_DESCR[] FT_DESCR
        {
            get
            {
                return this.fT_DESCRField;
            }
            set
            {
                this.fT_DESCRField = value;
            }
        }

        /// <summary>
        /// Kept as a plain string; it is neither resolved nor validated against the FT_GROUPS list.
        /// </summary>
        public string FT_GROUP_IDREF
        {
            get
            {
                return this.fT_GROUP_IDREFField;
            }
            set
            {
                this.fT_GROUP_IDREFField = value;
            }
        }

        public BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFEATURE_CONTENT FEATURE_CONTENT
        {
            get
            {
                return this.fEATURE_CONTENTField;
            }
            set
            {
                this.fEATURE_CONTENTField = value;
            }
        }
    }

    /// <summary>
    /// Same lang-attribute-plus-text layout as FT_GROUP_DESCR, used for short feature names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.bmecat.org/bmecat/2005.1")]
    public class BMECATT_NEW_CATALOGCLASSIFICATION_SYSTEMCLASSIFICATION_SYSTEM_FEATURE_TEMPLATEFT_SHORTNAME
    {
        private string langField;

        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang
        {
            get
            {
                return this.langField;
            }
            set
            {
                this.langField = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
