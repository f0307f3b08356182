namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP request of the WorkflowTask operation: the login (db, uid, pwd), the action (ins/upd) and the
    /// record.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class WorkflowTaskRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="WorkflowTask", Namespace="http://tempuri.org/", Order=0)]
        public WorkflowTaskRequestBody Body;
        
        public WorkflowTaskRequest() {
        }
        
        public WorkflowTaskRequest(WorkflowTaskRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class WorkflowTaskRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string db;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uid;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string pwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string action;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public wftask wftask;
        
        public WorkflowTaskRequestBody() {
        }
    }
}
