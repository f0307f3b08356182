namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the ContactPerson operation; its ContactPersonResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ContactPersonResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ContactPersonResponse", Namespace="http://tempuri.org/", Order=0)]
        public ContactPersonResponseBody Body;
        
        public ContactPersonResponse() {
        }
        
        public ContactPersonResponse(ContactPersonResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ContactPersonResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ContactPersonResult ContactPersonResult;
        
        public ContactPersonResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the ContactPerson operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ContactPersonResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public data result;
    }
}
