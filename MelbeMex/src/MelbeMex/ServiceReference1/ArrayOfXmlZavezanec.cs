namespace MelbeMex.ServiceReference1 {
    
    
    /// <summary>
    /// The taxpayers an Isci search returns.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfXmlZavezanec", Namespace="http://ddv.inetis.com/", ItemName="xmlZavezanec")]
    public class ArrayOfXmlZavezanec : System.Collections.Generic.List<xmlZavezanec> {
    }
    
    /// <summary>
    /// The bank accounts of a taxpayer.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfXmlTransakcijskiRacun", Namespace="http://ddv.inetis.com/", ItemName="xmlTransakcijskiRacun")]
    public class ArrayOfXmlTransakcijskiRacun : System.Collections.Generic.List<xmlTransakcijskiRacun> {
    }
}
