#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class G_SG28
    {
        
        private S_PAT s_PATField;
        
        private S_DTM[] s_DTMField;
        
        private S_PCD[] s_PCDField;
        
        private S_MOA s_MOAField;
        
        /// <remarks/>
        public S_PAT S_PAT
        {
            get
            {
                return this.s_PATField;
            }
            set
            {
                this.s_PATField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("S_PCD")]
        public S_PCD[] S_PCD
        {
            get
            {
                return this.s_PCDField;
            }
            set
            {
                this.s_PCDField = value;
            }
        }
        
        /// <remarks/>
        public S_MOA S_MOA
        {
            get
            {
                return this.s_MOAField;
            }
            set
            {
                this.s_MOAField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class G_SG29
    {
        
        private S_PRI s_PRIField;
        
        private S_APR s_APRField;
        
        /// <remarks/>
        public S_PRI S_PRI
        {
            get
            {
                return this.s_PRIField;
            }
            set
            {
                this.s_PRIField = value;
            }
        }
        
        /// <remarks/>
        public S_APR S_APR
        {
            get
            {
                return this.s_APRField;
            }
            set
            {
                this.s_APRField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class S_PRI
    {
        
        private C_C509 c_C509Field;
        
        private string d_5213Field;
        
        /// <remarks/>
        public C_C509 C_C509
        {
            get
            {
                return this.c_C509Field;
            }
            set
            {
                this.c_C509Field = value;
            }
        }
        
        /// <remarks/>
        public string D_5213
        {
            get
            {
                return this.d_5213Field;
            }
            set
            {
                this.d_5213Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class C_C509
    {
        
        private string d_5125Field;
        
        private decimal d_5118Field;
        
        private bool d_5118FieldSpecified;
        
        private string d_5375Field;
        
        private string d_5387Field;
        
        private decimal d_5284Field;
        
        private bool d_5284FieldSpecified;
        
        private string d_6411Field;
        
        /// <remarks/>
        public string D_5125
        {
            get
            {
                return this.d_5125Field;
            }
            set
            {
                this.d_5125Field = value;
            }
        }
        
        /// <remarks/>
        public decimal D_5118
        {
            get
            {
                return this.d_5118Field;
            }
            set
            {
                this.d_5118Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool D_5118Specified
        {
            get
            {
                return this.d_5118FieldSpecified;
            }
            set
            {
                this.d_5118FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string D_5375
        {
            get
            {
                return this.d_5375Field;
            }
            set
            {
                this.d_5375Field = value;
            }
        }
        
        /// <remarks/>
        public string D_5387
        {
            get
            {
                return this.d_5387Field;
            }
            set
            {
                this.d_5387Field = value;
            }
        }
        
        /// <remarks/>
        public decimal D_5284
        {
            get
            {
                return this.d_5284Field;
            }
            set
            {
                this.d_5284Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool D_5284Specified
        {
            get
            {
                return this.d_5284FieldSpecified;
            }
            set
            {
                this.d_5284FieldSpecified = value;
            }
        }
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class S_APR
    {
        
        private string d_4043Field;
        
        private C_C138 c_C138Field;
        
        private C_C960 c_C960Field;
        
        /// <remarks/>
        public string D_4043
        {
            get
            {
                return this.d_4043Field;
            }
            set
            {
                this.d_4043Field = value;
            }
        }
        
        /// <remarks/>
        public C_C138 C_C138
        {
            get
            {
                return this.c_C138Field;
            }
            set
            {
                this.c_C138Field = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class C_C138
    {
        
        private string d_5394Field;
        
        private string d_5393Field;
        
        /// <remarks/>
        public string D_5394
        {
            get
            {
                return this.d_5394Field;
            }
            set
            {
                this.d_5394Field = value;
            }
        }
        
        /// <remarks/>
        public string D_5393
        {
            get
            {
                return this.d_5393Field;
            }
            set
            {
                this.d_5393Field = value;
            }
        }
    }
}

#pragma warning restore 1591
