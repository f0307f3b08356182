#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class S_PCI
    {
        
        private string d_4233Field;
        
        private C_C210 c_C210Field;
        
        private string d_8275Field;
        
        private C_C827 c_C827Field;
        
        /// <remarks/>
        public string D_4233
        {
            get
            {
                return this.d_4233Field;
            }
            set
            {
                this.d_4233Field = value;
            }
        }
        
        /// <remarks/>
        public C_C210 C_C210
        {
            get
            {
                return this.c_C210Field;
            }
            set
            {
                this.c_C210Field = value;
            }
        }
        
        /// <remarks/>
        public string D_8275
        {
            get
            {
                return this.d_8275Field;
            }
            set
            {
                this.d_8275Field = value;
            }
        }
        
        /// <remarks/>
        public C_C827 C_C827
        {
            get
            {
                return this.c_C827Field;
            }
            set
            {
                this.c_C827Field = value;
            }
        }
    }
}

#pragma warning restore 1591
