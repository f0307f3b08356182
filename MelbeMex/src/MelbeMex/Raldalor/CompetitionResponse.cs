namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the Competition operation; its CompetitionResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CompetitionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CompetitionResponse", Namespace="http://tempuri.org/", Order=0)]
        public CompetitionResponseBody Body;
        
        public CompetitionResponse() {
        }
        
        public CompetitionResponse(CompetitionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CompetitionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public CompetitionResult CompetitionResult;
        
        public CompetitionResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the Competition operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CompetitionResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public data result;
    }
}
