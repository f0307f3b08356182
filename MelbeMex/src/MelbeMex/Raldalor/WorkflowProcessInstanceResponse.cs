namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the WorkflowProcessInstance operation; its WorkflowProcessInstanceResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class WorkflowProcessInstanceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WorkflowProcessInstanceResponse", Namespace="http://tempuri.org/", Order=0)]
        public WorkflowProcessInstanceResponseBody Body;
        
        public WorkflowProcessInstanceResponse() {
        }
        
        public WorkflowProcessInstanceResponse(WorkflowProcessInstanceResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WorkflowProcessInstanceResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public WorkflowProcessInstanceResult WorkflowProcessInstanceResult;
        
        public WorkflowProcessInstanceResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the WorkflowProcessInstance operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WorkflowProcessInstanceResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public wfprocessinstance result;
    }
}
