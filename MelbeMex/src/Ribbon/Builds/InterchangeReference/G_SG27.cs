#pragma warning disable 1591

namespace Ribbon.Builds.InterchangeReference {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:eslog:2.00", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:eslog:2.00")]
    public partial class G_SG27
    {
        
        private S_MOA s_MOAField;
        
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
}

#pragma warning restore 1591
