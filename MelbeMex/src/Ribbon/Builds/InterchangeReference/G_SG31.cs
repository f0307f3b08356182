#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class G_SG31
    {
        
        private S_PAC s_PACField;
        
        private S_MEA[] s_MEAField;
        
        private G_SG32[] g_SG32Field;
        
        /// <remarks/>
        public S_PAC S_PAC
        {
            get
            {
                return this.s_PACField;
            }
            set
            {
                this.s_PACField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("S_MEA")]
        public S_MEA[] S_MEA
        {
            get
            {
                return this.s_MEAField;
            }
            set
            {
                this.s_MEAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("G_SG32")]
        public G_SG32[] G_SG32
        {
            get
            {
                return this.g_SG32Field;
            }
            set
            {
                this.g_SG32Field = value;
            }
        }
    }
}

#pragma warning restore 1591
