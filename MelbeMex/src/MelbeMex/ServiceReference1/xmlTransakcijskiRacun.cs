namespace MelbeMex.ServiceReference1 {
    
    
    /// <summary>
    /// A bank account of a taxpayer (xmlTRR, the domestic account number).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="xmlTransakcijskiRacun", Namespace="http://ddv.inetis.com/")]
    public class xmlTransakcijskiRacun {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string xmlTRR { get; set; }
    }
}
