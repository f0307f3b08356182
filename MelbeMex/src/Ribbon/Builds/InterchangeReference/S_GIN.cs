#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class S_GIN
    {
        
        private string d_7405Field;
        
        private C_C208 c_C208Field;
        
        private C_C208_2 c_C208_2Field;
        
        private C_C208_3 c_C208_3Field;
        
        private C_C208_4 c_C208_4Field;
        
        private C_C208_5 c_C208_5Field;
        
        /// <remarks/>
        public string D_7405
        {
            get
            {
                return this.d_7405Field;
            }
            set
            {
                this.d_7405Field = value;
            }
        }
        
        /// <remarks/>
        public C_C208 C_C208
        {
            get
            {
                return this.c_C208Field;
            }
            set
            {
                this.c_C208Field = value;
            }
        }
        
        /// <remarks/>
        public C_C208_2 C_C208_2
        {
            get
            {
                return this.c_C208_2Field;
            }
            set
            {
                this.c_C208_2Field = value;
            }
        }
        
        /// <remarks/>
        public C_C208_3 C_C208_3
        {
            get
            {
                return this.c_C208_3Field;
            }
            set
            {
                this.c_C208_3Field = value;
            }
        }
        
        /// <remarks/>
        public C_C208_4 C_C208_4
        {
            get
            {
                return this.c_C208_4Field;
            }
            set
            {
                this.c_C208_4Field = value;
            }
        }
        
        /// <remarks/>
        public C_C208_5 C_C208_5
        {
            get
            {
                return this.c_C208_5Field;
            }
            set
            {
                this.c_C208_5Field = value;
            }
        }
    }
}

#pragma warning restore 1591
