namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the TimeRegistration operation; its TimeRegistrationResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class TimeRegistrationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TimeRegistrationResponse", Namespace="http://tempuri.org/", Order=0)]
        public TimeRegistrationResponseBody Body;
        
        public TimeRegistrationResponse() {
        }
        
        public TimeRegistrationResponse(TimeRegistrationResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class TimeRegistrationResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TimeRegistrationResult TimeRegistrationResult;
        
        public TimeRegistrationResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the TimeRegistration operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class TimeRegistrationResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public data result;
    }
}
