#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class C_C210
    {
        
        private string d_7102Field;
        
        private string d_7102_2Field;
        
        private string d_7102_3Field;
        
        private string d_7102_4Field;
        
        private string d_7102_5Field;
        
        private string d_7102_6Field;
        
        private string d_7102_7Field;
        
        private string d_7102_8Field;
        
        private string d_7102_9Field;
        
        private string d_7102_10Field;
        
        /// <remarks/>
        public string D_7102
        {
            get
            {
                return this.d_7102Field;
            }
            set
            {
                this.d_7102Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_2
        {
            get
            {
                return this.d_7102_2Field;
            }
            set
            {
                this.d_7102_2Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_3
        {
            get
            {
                return this.d_7102_3Field;
            }
            set
            {
                this.d_7102_3Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_4
        {
            get
            {
                return this.d_7102_4Field;
            }
            set
            {
                this.d_7102_4Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_5
        {
            get
            {
                return this.d_7102_5Field;
            }
            set
            {
                this.d_7102_5Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_6
        {
            get
            {
                return this.d_7102_6Field;
            }
            set
            {
                this.d_7102_6Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_7
        {
            get
            {
                return this.d_7102_7Field;
            }
            set
            {
                this.d_7102_7Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_8
        {
            get
            {
                return this.d_7102_8Field;
            }
            set
            {
                this.d_7102_8Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_9
        {
            get
            {
                return this.d_7102_9Field;
            }
            set
            {
                this.d_7102_9Field = value;
            }
        }
        
        /// <remarks/>
        public string D_7102_10
        {
            get
            {
                return this.d_7102_10Field;
            }
            set
            {
                this.d_7102_10Field = value;
            }
        }
    }
}

#pragma warning restore 1591
