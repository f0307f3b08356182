namespace MelbeMex.Raldalor {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class write_wsSoapClient : System.ServiceModel.ClientBase<write_wsSoap>, write_wsSoap {

        public write_wsSoapClient() {
        }

        public write_wsSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public write_wsSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public write_wsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public write_wsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EmployeeResponse write_wsSoap.Employee(EmployeeRequest request) {
            return base.Channel.Employee(request);
        }
        
        public EmployeeResult Employee(string db, string uid, string pwd, string action, employee employee1) {
            EmployeeRequest inValue = new EmployeeRequest();
            inValue.Body = new EmployeeRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.employee = employee1;
            EmployeeResponse retVal = ((write_wsSoap)(this)).Employee(inValue);
            return retVal.Body.EmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EmployeeResponse> write_wsSoap.EmployeeAsync(EmployeeRequest request) {
            return base.Channel.EmployeeAsync(request);
        }
        
        public System.Threading.Tasks.Task<EmployeeResponse> EmployeeAsync(string db, string uid, string pwd, string action, employee employee) {
            EmployeeRequest inValue = new EmployeeRequest();
            inValue.Body = new EmployeeRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.employee = employee;
            return ((write_wsSoap)(this)).EmployeeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PartnerResponse write_wsSoap.Partner(PartnerRequest request) {
            return base.Channel.Partner(request);
        }
        
        public PartnerResult Partner(string db, string uid, string pwd, string action, partner partner1) {
            PartnerRequest inValue = new PartnerRequest();
            inValue.Body = new PartnerRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.partner = partner1;
            PartnerResponse retVal = ((write_wsSoap)(this)).Partner(inValue);
            return retVal.Body.PartnerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PartnerResponse> write_wsSoap.PartnerAsync(PartnerRequest request) {
            return base.Channel.PartnerAsync(request);
        }
        
        public System.Threading.Tasks.Task<PartnerResponse> PartnerAsync(string db, string uid, string pwd, string action, partner partner) {
            PartnerRequest inValue = new PartnerRequest();
            inValue.Body = new PartnerRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.partner = partner;
            return ((write_wsSoap)(this)).PartnerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PartnerQuestionnaireResponse write_wsSoap.PartnerQuestionnaire(PartnerQuestionnaireRequest request) {
            return base.Channel.PartnerQuestionnaire(request);
        }
        
        public PartnerQuestionnaireResult PartnerQuestionnaire(string db, string uid, string pwd, string action, questionnaire questionnaire) {
            PartnerQuestionnaireRequest inValue = new PartnerQuestionnaireRequest();
            inValue.Body = new PartnerQuestionnaireRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.questionnaire = questionnaire;
            PartnerQuestionnaireResponse retVal = ((write_wsSoap)(this)).PartnerQuestionnaire(inValue);
            return retVal.Body.PartnerQuestionnaireResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<PartnerQuestionnaireResponse> write_wsSoap.PartnerQuestionnaireAsync(PartnerQuestionnaireRequest request) {
            return base.Channel.PartnerQuestionnaireAsync(request);
        }
        
        public System.Threading.Tasks.Task<PartnerQuestionnaireResponse> PartnerQuestionnaireAsync(string db, string uid, string pwd, string action, questionnaire questionnaire) {
            PartnerQuestionnaireRequest inValue = new PartnerQuestionnaireRequest();
            inValue.Body = new PartnerQuestionnaireRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.questionnaire = questionnaire;
            return ((write_wsSoap)(this)).PartnerQuestionnaireAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InventoryItemResponse write_wsSoap.InventoryItem(InventoryItemRequest request) {
            return base.Channel.InventoryItem(request);
        }
        
        public InventoryItemResult InventoryItem(string db, string uid, string pwd, string action, inventoryitem inventoryitem1) {
            InventoryItemRequest inValue = new InventoryItemRequest();
            inValue.Body = new InventoryItemRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.inventoryitem = inventoryitem1;
            InventoryItemResponse retVal = ((write_wsSoap)(this)).InventoryItem(inValue);
            return retVal.Body.InventoryItemResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<InventoryItemResponse> write_wsSoap.InventoryItemAsync(InventoryItemRequest request) {
            return base.Channel.InventoryItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<InventoryItemResponse> InventoryItemAsync(string db, string uid, string pwd, string action, inventoryitem inventoryitem) {
            InventoryItemRequest inValue = new InventoryItemRequest();
            inValue.Body = new InventoryItemRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.inventoryitem = inventoryitem;
            return ((write_wsSoap)(this)).InventoryItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TypeOrderItemResponse write_wsSoap.TypeOrderItem(TypeOrderItemRequest request) {
            return base.Channel.TypeOrderItem(request);
        }
        
        public TypeOrderItemResult TypeOrderItem(string db, string uid, string pwd, string action, typeorderitem typeorderitem1) {
            TypeOrderItemRequest inValue = new TypeOrderItemRequest();
            inValue.Body = new TypeOrderItemRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.typeorderitem = typeorderitem1;
            TypeOrderItemResponse retVal = ((write_wsSoap)(this)).TypeOrderItem(inValue);
            return retVal.Body.TypeOrderItemResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TypeOrderItemResponse> write_wsSoap.TypeOrderItemAsync(TypeOrderItemRequest request) {
            return base.Channel.TypeOrderItemAsync(request);
        }
        
        public System.Threading.Tasks.Task<TypeOrderItemResponse> TypeOrderItemAsync(string db, string uid, string pwd, string action, typeorderitem typeorderitem) {
            TypeOrderItemRequest inValue = new TypeOrderItemRequest();
            inValue.Body = new TypeOrderItemRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.typeorderitem = typeorderitem;
            return ((write_wsSoap)(this)).TypeOrderItemAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ContactPersonResponse write_wsSoap.ContactPerson(ContactPersonRequest request) {
            return base.Channel.ContactPerson(request);
        }
        
        public ContactPersonResult ContactPerson(string db, string uid, string pwd, string action, data data) {
            ContactPersonRequest inValue = new ContactPersonRequest();
            inValue.Body = new ContactPersonRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            ContactPersonResponse retVal = ((write_wsSoap)(this)).ContactPerson(inValue);
            return retVal.Body.ContactPersonResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ContactPersonResponse> write_wsSoap.ContactPersonAsync(ContactPersonRequest request) {
            return base.Channel.ContactPersonAsync(request);
        }
        
        public System.Threading.Tasks.Task<ContactPersonResponse> ContactPersonAsync(string db, string uid, string pwd, string action, data data) {
            ContactPersonRequest inValue = new ContactPersonRequest();
            inValue.Body = new ContactPersonRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            return ((write_wsSoap)(this)).ContactPersonAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConnectionResponse write_wsSoap.Connection(ConnectionRequest request) {
            return base.Channel.Connection(request);
        }
        
        public ConnectionResult Connection(string db, string uid, string pwd, string action, data data) {
            ConnectionRequest inValue = new ConnectionRequest();
            inValue.Body = new ConnectionRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            ConnectionResponse retVal = ((write_wsSoap)(this)).Connection(inValue);
            return retVal.Body.ConnectionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ConnectionResponse> write_wsSoap.ConnectionAsync(ConnectionRequest request) {
            return base.Channel.ConnectionAsync(request);
        }
        
        public System.Threading.Tasks.Task<ConnectionResponse> ConnectionAsync(string db, string uid, string pwd, string action, data data) {
            ConnectionRequest inValue = new ConnectionRequest();
            inValue.Body = new ConnectionRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            return ((write_wsSoap)(this)).ConnectionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TimeRegistrationResponse write_wsSoap.TimeRegistration(TimeRegistrationRequest request) {
            return base.Channel.TimeRegistration(request);
        }
        
        public TimeRegistrationResult TimeRegistration(string db, string uid, string pwd, string action, data data) {
            TimeRegistrationRequest inValue = new TimeRegistrationRequest();
            inValue.Body = new TimeRegistrationRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            TimeRegistrationResponse retVal = ((write_wsSoap)(this)).TimeRegistration(inValue);
            return retVal.Body.TimeRegistrationResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TimeRegistrationResponse> write_wsSoap.TimeRegistrationAsync(TimeRegistrationRequest request) {
            return base.Channel.TimeRegistrationAsync(request);
        }
        
        public System.Threading.Tasks.Task<TimeRegistrationResponse> TimeRegistrationAsync(string db, string uid, string pwd, string action, data data) {
            TimeRegistrationRequest inValue = new TimeRegistrationRequest();
            inValue.Body = new TimeRegistrationRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            return ((write_wsSoap)(this)).TimeRegistrationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WorkRegistrationResponse write_wsSoap.WorkRegistration(WorkRegistrationRequest request) {
            return base.Channel.WorkRegistration(request);
        }
        
        public WorkRegistrationResult WorkRegistration(string db, string uid, string pwd, string action, data data) {
            WorkRegistrationRequest inValue = new WorkRegistrationRequest();
            inValue.Body = new WorkRegistrationRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            WorkRegistrationResponse retVal = ((write_wsSoap)(this)).WorkRegistration(inValue);
            return retVal.Body.WorkRegistrationResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WorkRegistrationResponse> write_wsSoap.WorkRegistrationAsync(WorkRegistrationRequest request) {
            return base.Channel.WorkRegistrationAsync(request);
        }
        
        public System.Threading.Tasks.Task<WorkRegistrationResponse> WorkRegistrationAsync(string db, string uid, string pwd, string action, data data) {
            WorkRegistrationRequest inValue = new WorkRegistrationRequest();
            inValue.Body = new WorkRegistrationRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            return ((write_wsSoap)(this)).WorkRegistrationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WorkflowProcessInstanceResponse write_wsSoap.WorkflowProcessInstance(WorkflowProcessInstanceRequest request) {
            return base.Channel.WorkflowProcessInstance(request);
        }
        
        public WorkflowProcessInstanceResult WorkflowProcessInstance(string db, string uid, string pwd, string action, wfprocessinstance wfprocessinstance) {
            WorkflowProcessInstanceRequest inValue = new WorkflowProcessInstanceRequest();
            inValue.Body = new WorkflowProcessInstanceRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.wfprocessinstance = wfprocessinstance;
            WorkflowProcessInstanceResponse retVal = ((write_wsSoap)(this)).WorkflowProcessInstance(inValue);
            return retVal.Body.WorkflowProcessInstanceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WorkflowProcessInstanceResponse> write_wsSoap.WorkflowProcessInstanceAsync(WorkflowProcessInstanceRequest request) {
            return base.Channel.WorkflowProcessInstanceAsync(request);
        }
        
        public System.Threading.Tasks.Task<WorkflowProcessInstanceResponse> WorkflowProcessInstanceAsync(string db, string uid, string pwd, string action, wfprocessinstance wfprocessinstance) {
            WorkflowProcessInstanceRequest inValue = new WorkflowProcessInstanceRequest();
            inValue.Body = new WorkflowProcessInstanceRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.wfprocessinstance = wfprocessinstance;
            return ((write_wsSoap)(this)).WorkflowProcessInstanceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WorkflowTaskResponse write_wsSoap.WorkflowTask(WorkflowTaskRequest request) {
            return base.Channel.WorkflowTask(request);
        }
        
        public WorkflowTaskResult WorkflowTask(string db, string uid, string pwd, string action, wftask wftask) {
            WorkflowTaskRequest inValue = new WorkflowTaskRequest();
            inValue.Body = new WorkflowTaskRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.wftask = wftask;
            WorkflowTaskResponse retVal = ((write_wsSoap)(this)).WorkflowTask(inValue);
            return retVal.Body.WorkflowTaskResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WorkflowTaskResponse> write_wsSoap.WorkflowTaskAsync(WorkflowTaskRequest request) {
            return base.Channel.WorkflowTaskAsync(request);
        }
        
        public System.Threading.Tasks.Task<WorkflowTaskResponse> WorkflowTaskAsync(string db, string uid, string pwd, string action, wftask wftask) {
            WorkflowTaskRequest inValue = new WorkflowTaskRequest();
            inValue.Body = new WorkflowTaskRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.wftask = wftask;
            return ((write_wsSoap)(this)).WorkflowTaskAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CompetitionResponse write_wsSoap.Competition(CompetitionRequest request) {
            return base.Channel.Competition(request);
        }
        
        public CompetitionResult Competition(string db, string uid, string pwd, string action, data data) {
            CompetitionRequest inValue = new CompetitionRequest();
            inValue.Body = new CompetitionRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            CompetitionResponse retVal = ((write_wsSoap)(this)).Competition(inValue);
            return retVal.Body.CompetitionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CompetitionResponse> write_wsSoap.CompetitionAsync(CompetitionRequest request) {
            return base.Channel.CompetitionAsync(request);
        }
        
        public System.Threading.Tasks.Task<CompetitionResponse> CompetitionAsync(string db, string uid, string pwd, string action, data data) {
            CompetitionRequest inValue = new CompetitionRequest();
            inValue.Body = new CompetitionRequestBody();
            inValue.Body.db = db;
            inValue.Body.uid = uid;
            inValue.Body.pwd = pwd;
            inValue.Body.action = action;
            inValue.Body.data = data;
            return ((write_wsSoap)(this)).CompetitionAsync(inValue);
        }
    }
}
