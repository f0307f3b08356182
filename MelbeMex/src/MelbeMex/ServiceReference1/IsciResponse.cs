namespace MelbeMex.ServiceReference1 {
    
    
    /// <summary>
    /// SOAP response of the Isci operation: the taxpayers found.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class IsciResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="IsciResponse", Namespace="http://ddv.inetis.com/", Order=0)]
        public IsciResponseBody Body;
        
        public IsciResponse() {
        }
        
        public IsciResponse(IsciResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ddv.inetis.com/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class IsciResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ArrayOfXmlZavezanec IsciResult;
        
        public IsciResponseBody() {
        }
        
        public IsciResponseBody(ArrayOfXmlZavezanec IsciResult) {
            this.IsciResult = IsciResult;
        }
    }
}
