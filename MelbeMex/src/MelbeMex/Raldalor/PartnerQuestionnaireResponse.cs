namespace MelbeMex.Raldalor {
    
    
    /// <summary>
    /// SOAP response of the PartnerQuestionnaire operation; its PartnerQuestionnaireResult holds the record as the server stored
    /// it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PartnerQuestionnaireResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="PartnerQuestionnaireResponse", Namespace="http://tempuri.org/", Order=0)]
        public PartnerQuestionnaireResponseBody Body;
        
        public PartnerQuestionnaireResponse() {
        }
        
        public PartnerQuestionnaireResponse(PartnerQuestionnaireResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class PartnerQuestionnaireResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public PartnerQuestionnaireResult PartnerQuestionnaireResult;
        
        public PartnerQuestionnaireResponseBody() {
        }
    }
    
    /// <summary>
    /// Result of the PartnerQuestionnaire operation: the stored record (result), e.g. with the number the server
    /// gave it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class PartnerQuestionnaireResult {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public questionnaire result;
    }
}
