namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the WorkRegistration operation; its WorkRegistrationResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class WorkRegistrationResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WorkRegistrationResponse", Namespace="http://tempuri.org/", Order=0)]
        public WorkRegistrationResponseBody Body;
        
        public WorkRegistrationResponse() {
        }
        
        public WorkRegistrationResponse(WorkRegistrationResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WorkRegistrationResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public WorkRegistrationResult WorkRegistrationResult;
        
        public WorkRegistrationResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the WorkRegistration operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WorkRegistrationResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public data result;
    }
}
