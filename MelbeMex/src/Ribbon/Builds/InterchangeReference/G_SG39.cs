#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class G_SG39
    {
        
        private S_ALC s_ALCField;
        
        private S_ALI[] s_ALIField;
        
        private S_DTM[] s_DTMField;
        
        private G_SG40 g_SG40Field;
        
        private G_SG41 g_SG41Field;
        
        private G_SG42[] g_SG42Field;
        
        private G_SG43 g_SG43Field;
        
        private G_SG44[] g_SG44Field;
        
        /// <remarks/>
        public S_ALC S_ALC
        {
            get
            {
                return this.s_ALCField;
            }
            set
            {
                this.s_ALCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("S_ALI")]
        public S_ALI[] S_ALI
        {
            get
            {
                return this.s_ALIField;
            }
            set
            {
                this.s_ALIField = value;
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
        public G_SG40 G_SG40
        {
            get
            {
                return this.g_SG40Field;
            }
            set
            {
                this.g_SG40Field = value;
            }
        }
        
        /// <remarks/>
        public G_SG41 G_SG41
        {
            get
            {
                return this.g_SG41Field;
            }
            set
            {
                this.g_SG41Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("G_SG42")]
        public G_SG42[] G_SG42
        {
            get
            {
                return this.g_SG42Field;
            }
            set
            {
                this.g_SG42Field = value;
            }
        }
        
        /// <remarks/>
        public G_SG43 G_SG43
        {
            get
            {
                return this.g_SG43Field;
            }
            set
            {
                this.g_SG43Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("G_SG44")]
        public G_SG44[] G_SG44
        {
            get
            {
                return this.g_SG44Field;
            }
            set
            {
                this.g_SG44Field = value;
            }
        }
    }
}

#pragma warning restore 1591
