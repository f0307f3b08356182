namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the TypeOrderItem operation; its TypeOrderItemResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class TypeOrderItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TypeOrderItemResponse", Namespace="http://tempuri.org/", Order=0)]
        public TypeOrderItemResponseBody Body;
        
        public TypeOrderItemResponse() {
        }
        
        public TypeOrderItemResponse(TypeOrderItemResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class TypeOrderItemResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public TypeOrderItemResult TypeOrderItemResult;
        
        public TypeOrderItemResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the TypeOrderItem operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class TypeOrderItemResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public typeorderitem result;
    }
}
