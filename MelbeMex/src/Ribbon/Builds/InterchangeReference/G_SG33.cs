#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class G_SG33
    {
        
        private S_LOC s_LOCField;
        
        private S_QTY[] s_QTYField;
        
        private S_DTM[] s_DTMField;
        
        /// <remarks/>
        public S_LOC S_LOC
        {
            get
            {
                return this.s_LOCField;
            }
            set
            {
                this.s_LOCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("S_QTY")]
        public S_QTY[] S_QTY
        {
            get
            {
                return this.s_QTYField;
            }
            set
            {
                this.s_QTYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("S_DTM")]
        public S_DTM[] S_DTM
        {
            get
            {
                return this.s_DTMField;
            }
            set
            {
                this.s_DTMField = value;
            }
        }
    }
}

#pragma warning restore 1591
