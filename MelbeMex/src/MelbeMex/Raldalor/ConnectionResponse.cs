namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the Connection operation; its ConnectionResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ConnectionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConnectionResponse", Namespace="http://tempuri.org/", Order=0)]
        public ConnectionResponseBody Body;
        
        public ConnectionResponse() {
        }
        
        public ConnectionResponse(ConnectionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ConnectionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ConnectionResult ConnectionResult;
        
        public ConnectionResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the Connection operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ConnectionResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public data result;
    }
}
