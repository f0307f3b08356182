#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class S_QVR
    {
        
        private C_C279 c_C279Field;
        
        private string d_4221Field;
        
        private C_C960 c_C960Field;
        
        /// <remarks/>
        public C_C279 C_C279
        {
            get
            {
                return this.c_C279Field;
            }
            set
            {
                this.c_C279Field = value;
            }
        }
        
        /// <remarks/>
        public string D_4221
        {
            get
            {
                return this.d_4221Field;
            }
            set
            {
                this.d_4221Field = value;
            }
        }
        
        /// <remarks/>
        public C_C960 C_C960
        {
            get
            {
                return this.c_C960Field;
            }
            set
            {
                this.c_C960Field = value;
            }
        }
    }
}

#pragma warning restore 1591
