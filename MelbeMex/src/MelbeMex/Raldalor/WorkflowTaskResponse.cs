namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the WorkflowTask operation; its WorkflowTaskResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class WorkflowTaskResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WorkflowTaskResponse", Namespace="http://tempuri.org/", Order=0)]
        public WorkflowTaskResponseBody Body;
        
        public WorkflowTaskResponse() {
        }
        
        public WorkflowTaskResponse(WorkflowTaskResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WorkflowTaskResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public WorkflowTaskResult WorkflowTaskResult;
        
        public WorkflowTaskResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the WorkflowTask operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WorkflowTaskResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public wftask result;
    }
}
