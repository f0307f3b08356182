#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class C_C174
    {
        
        private string d_6411Field;
        
        private string d_6314Field;
        
        private string d_6162Field;
        
        private string d_6152Field;

        private string d_6432Field;
        
        /// <remarks/>
        public string D_6411
        {
            get
            {
                return this.d_6411Field;
            }
            set
            {
                this.d_6411Field = value;
            }
        }
        
        /// <remarks/>
        public string D_6314
        {
            get
            {
                return this.d_6314Field;
            }
            set
            {
                this.d_6314Field = value;
            }
        }
        
        /// <remarks/>
        public string D_6162
        {
            get
            {
                return this.d_6162Field;
            }
            set
            {
                this.d_6162Field = value;
            }
        }
        
        /// <remarks/>
        public string D_6152
        {
            get
            {
                return this.d_6152Field;
            }
            set
            {
                this.d_6152Field = value;
            }
        }
        
        /// <remarks/>
        public string D_6432
        {
            get
            {
                return this.d_6432Field;
            }
            set
            {
                this.d_6432Field = value;
            }
        }
    }
}

#pragma warning restore 1591
