namespace MelbeMex.ServiceReference1 {
    
    
    /// <summary>
    /// SOAP request of the Isci (search) operation: the search text, e.g. a VAT number.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IsciRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Isci", Namespace="http://ddv.inetis.com/", Order=0)]
        public IsciRequestBody Body;
        
        public IsciRequest() {
        }
        
        public IsciRequest(IsciRequestBody Body) {
            this.Body = Body;
        }
    }
}
