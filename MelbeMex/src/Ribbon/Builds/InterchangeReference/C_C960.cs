#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class C_C960
    {
        
        private string d_4295Field;
        
        private string d_4294Field;
        
        /// <remarks/>
        public string D_4295
        {
            get
            {
                return this.d_4295Field;
            }
            set
            {
                this.d_4295Field = value;
            }
        }
        
        /// <remarks/>
        public string D_4294
        {
            get
            {
                return this.d_4294Field;
            }
            set
            {
                this.d_4294Field = value;
            }
        }
    }
}

#pragma warning restore 1591
