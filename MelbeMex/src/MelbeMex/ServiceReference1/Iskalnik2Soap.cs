namespace MelbeMex.ServiceReference1 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ddv.inetis.com/", ConfigurationName="ServiceReference1.Iskalnik2Soap")]
    public interface Iskalnik2Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ddv.inetis.com/Isci", ReplyAction="*")]
        IsciResponse Isci(IsciRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://ddv.inetis.com/Isci", ReplyAction="*")]
        System.Threading.Tasks.Task<IsciResponse> IsciAsync(IsciRequest request);
    }
}
