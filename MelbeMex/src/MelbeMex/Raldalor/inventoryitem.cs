namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// Material record of the InventoryItem operation, with the fields SendToRaldalor sends
    /// (MpSifra 0 asks the server for a new number, which comes back in the result).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class inventoryitem {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int MpSifra;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string MpStaraSif;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string MpNaziv;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string MpDoNaziv;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string MpSifEnoteMere1;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string MpSifEnoteMere2;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public decimal MpFaktPretEM12;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string MpSifKarKljInt;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string MpSifKarKlj;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string MpOzBlagSkup;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string Mp_Custom3;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Mp_Custom4;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string MpAktTeh;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int MpOsnSklad;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string MpOsnLokacija;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int MpSifProdSkup;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public short MpStatus;
    }
}
