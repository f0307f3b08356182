namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// Record of an employee as the write_ws service takes it. Nothing in the add-on fills its fields
    /// yet, so it carries none of its own.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class employee {
    }
}
