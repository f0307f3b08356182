namespace MelbeMex.Raldalor {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Raldalor.write_wsSoap")]
    public interface write_wsSoap {
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Employee", ReplyAction="*")]
        EmployeeResponse Employee(EmployeeRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Employee", ReplyAction="*")]
        System.Threading.Tasks.Task<EmployeeResponse> EmployeeAsync(EmployeeRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Partner", ReplyAction="*")]
        PartnerResponse Partner(PartnerRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Partner", ReplyAction="*")]
        System.Threading.Tasks.Task<PartnerResponse> PartnerAsync(PartnerRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PartnerQuestionnaire", ReplyAction="*")]
        PartnerQuestionnaireResponse PartnerQuestionnaire(PartnerQuestionnaireRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/PartnerQuestionnaire", ReplyAction="*")]
        System.Threading.Tasks.Task<PartnerQuestionnaireResponse> PartnerQuestionnaireAsync(PartnerQuestionnaireRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InventoryItem", ReplyAction="*")]
        InventoryItemResponse InventoryItem(InventoryItemRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/InventoryItem", ReplyAction="*")]
        System.Threading.Tasks.Task<InventoryItemResponse> InventoryItemAsync(InventoryItemRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TypeOrderItem", ReplyAction="*")]
        TypeOrderItemResponse TypeOrderItem(TypeOrderItemRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TypeOrderItem", ReplyAction="*")]
        System.Threading.Tasks.Task<TypeOrderItemResponse> TypeOrderItemAsync(TypeOrderItemRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ContactPerson", ReplyAction="*")]
        ContactPersonResponse ContactPerson(ContactPersonRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ContactPerson", ReplyAction="*")]
        System.Threading.Tasks.Task<ContactPersonResponse> ContactPersonAsync(ContactPersonRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Connection", ReplyAction="*")]
        ConnectionResponse Connection(ConnectionRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Connection", ReplyAction="*")]
        System.Threading.Tasks.Task<ConnectionResponse> ConnectionAsync(ConnectionRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TimeRegistration", ReplyAction="*")]
        TimeRegistrationResponse TimeRegistration(TimeRegistrationRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TimeRegistration", ReplyAction="*")]
        System.Threading.Tasks.Task<TimeRegistrationResponse> TimeRegistrationAsync(TimeRegistrationRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WorkRegistration", ReplyAction="*")]
        WorkRegistrationResponse WorkRegistration(WorkRegistrationRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WorkRegistration", ReplyAction="*")]
        System.Threading.Tasks.Task<WorkRegistrationResponse> WorkRegistrationAsync(WorkRegistrationRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WorkflowProcessInstance", ReplyAction="*")]
        WorkflowProcessInstanceResponse WorkflowProcessInstance(WorkflowProcessInstanceRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WorkflowProcessInstance", ReplyAction="*")]
        System.Threading.Tasks.Task<WorkflowProcessInstanceResponse> WorkflowProcessInstanceAsync(WorkflowProcessInstanceRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WorkflowTask", ReplyAction="*")]
        WorkflowTaskResponse WorkflowTask(WorkflowTaskRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/WorkflowTask", ReplyAction="*")]
        System.Threading.Tasks.Task<WorkflowTaskResponse> WorkflowTaskAsync(WorkflowTaskRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Competition", ReplyAction="*")]
        CompetitionResponse Competition(CompetitionRequest request);
        
        // CODEGEN: Generating message contract since the operation has multiple return values.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Competition", ReplyAction="*")]
        System.Threading.Tasks.Task<CompetitionResponse> CompetitionAsync(CompetitionRequest request);
    }
}
