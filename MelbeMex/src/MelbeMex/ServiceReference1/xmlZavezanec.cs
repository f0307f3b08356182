namespace MelbeMex.ServiceReference1 {
    
    
    /// <summary>
    /// A taxpayer: name, address ("street, postcode town"), VAT number and bank accounts.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="xmlZavezanec", Namespace="http://ddv.inetis.com/")]
    public class xmlZavezanec {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string xmlNaziv { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string xmlNaslov { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string xmlDavcnaStevilka { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public ArrayOfXmlTransakcijskiRacun xmlTransakcijskiRacuni { get; set; }
    }
}
