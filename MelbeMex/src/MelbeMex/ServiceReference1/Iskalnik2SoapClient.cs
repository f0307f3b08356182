namespace MelbeMex.ServiceReference1 {
    
    
    /// <summary>
    /// Client of the taxpayer search service (Iskalnik2Soap); FindData calls Isci with a VAT
    /// number.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Iskalnik2SoapClient : System.ServiceModel.ClientBase<Iskalnik2Soap>, Iskalnik2Soap {
        
        public Iskalnik2SoapClient() {
        }
        
        public Iskalnik2SoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public Iskalnik2SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsciResponse Iskalnik2Soap.Isci(IsciRequest request) {
            return base.Channel.Isci(request);
        }
        
        public ArrayOfXmlZavezanec Isci(string iskalni_niz) {
            IsciRequest inValue = new IsciRequest();
            inValue.Body = new IsciRequestBody();
            inValue.Body.iskalni_niz = iskalni_niz;
            IsciResponse retVal = ((Iskalnik2Soap)(this)).Isci(inValue);
            return retVal.Body.IsciResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsciResponse> Iskalnik2Soap.IsciAsync(IsciRequest request) {
            return base.Channel.IsciAsync(request);
        }
    }
}
