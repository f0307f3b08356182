#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class C_C208_5
    {
        
        private string d_7402Field;
        
        private string d_7402_2Field;
        
        /// <remarks/>
        public string D_7402
        {
            get
            {
                return this.d_7402Field;
            }
            set
            {
                this.d_7402Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7402_2
        {
            get
            {
                return this.d_7402_2Field;
            }
            set
            {
                this.d_7402_2Field = value;
            }
        }
    }
}

#pragma warning restore 1591
