#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class G_SG40
    {
        
        private S_QTY s_QTYField;
        
        /// <remarks/>
        public S_QTY S_QTY
        {
            get
            {
                return this.s_QTYField;
            }
            set
            {
                this.s_QTYField = value;
            }
        }
    }
}

#pragma warning restore 1591
