namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the InventoryItem operation; its InventoryItemResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class InventoryItemResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="InventoryItemResponse", Namespace="http://tempuri.org/", Order=0)]
        public InventoryItemResponseBody Body;
        
        public InventoryItemResponse() {
        }
        
        public InventoryItemResponse(InventoryItemResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class InventoryItemResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public InventoryItemResult InventoryItemResult;
        
        public InventoryItemResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the InventoryItem operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class InventoryItemResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public inventoryitem result;
    }
}
