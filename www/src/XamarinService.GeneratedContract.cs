[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.welnetia-fleet.com/MoDel/Xamarin", ConfigurationName="XamarinService")]
public interface XamarinService {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicle", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.BusinessValidationFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleBusinessValidationFaultF" +
        "ault", Name="BusinessValidationFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.NoVehicleFoundFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleNoVehicleFoundFaultF" +
        "ault", Name="NoVehicleFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.InvalidRegNoFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleInvalidRegNoFaultFa" +
        "ult", Name="InvalidRegNoFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.AlreadyDeliveredFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleAlreadyDeliveredF" +
        "aultFault", Name="AlreadyDeliveredFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.VehicleCancelledFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleVehicleCancelledF" +
        "aultFault", Name="VehicleCancelledFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.VehicleAbortedFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleVehicleAbortedFaultF" +
        "ault", Name="VehicleAbortedFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.ProfileNotFoundFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleProfileNotFoundFaul" +
        "tFault", Name="ProfileNotFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.Vehicle2 GetVehicle(string regNo, string pinCode, www.ralrador.com.MoDel.Entities.DeviceType deviceType);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicle", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.Vehicle2> GetVehicleAsync(string regNo, string pinCode, www.ralrador.com.MoDel.Entities.DeviceType deviceType);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuid", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.BusinessValidationFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidBusinessValida" +
        "tionFaultFault", Name="BusinessValidationFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.NoVehicleFoundFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidNoVehicleFoundFa" +
        "ultFault", Name="NoVehicleFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.InvalidRegNoFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidInvalidRegNoFaultF" +
        "ault", Name="InvalidRegNoFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.AlreadyDeliveredFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidAlreadyDelivere" +
        "dFaultFault", Name="AlreadyDeliveredFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.VehicleCancelledFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidVehicleCancelle" +
        "dFaultFault", Name="VehicleCancelledFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.VehicleAbortedFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidVehicleAbortedF" +
        "aultFault", Name="VehicleAbortedFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.ProfileNotFoundFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidProfileNotFound" +
        "FaultFault", Name="ProfileNotFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.Vehicle2 GetVehicleByGuid(System.Guid guid, www.ralrador.com.MoDel.Entities.DeviceType deviceType);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuid", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetVehicleByGuidResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.Vehicle2> GetVehicleByGuidAsync(System.Guid guid, www.ralrador.com.MoDel.Entities.DeviceType deviceType);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetProfile", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetProfileResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.ProfileNotFoundFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetProfileProfileNotFoundFau" +
        "ltFault", Name="ProfileNotFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetProfileGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.Profile2 GetProfile(long profileId, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetProfile", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetProfileResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.Profile2> GetProfileAsync(long profileId, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetForm", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFormResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFormGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.Form2 GetForm(long formId, System.Guid vehicleUid, string vehicleKey, System.Nullable<int> versionCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetForm", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFormResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.Form2> GetFormAsync(long formId, System.Guid vehicleUid, string vehicleKey, System.Nullable<int> versionCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetOrderedForm", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetOrderedFormResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetOrderedFormGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.Form2 GetOrderedForm(long formId, System.Guid vehicleUid, string vehicleKey, www.ralrador.com.MoDel.Entities.DeviceType deviceType, System.Nullable<int> versionCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetOrderedForm", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetOrderedFormResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.Form2> GetOrderedFormAsync(long formId, System.Guid vehicleUid, string vehicleKey, www.ralrador.com.MoDel.Entities.DeviceType deviceType, System.Nullable<int> versionCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCar", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCarResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCarGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.FlatCarOverall2 GetFlatCar(long flatCarId, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCar", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCarResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.FlatCarOverall2> GetFlatCarAsync(long flatCarId, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCarSelectors", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCarSelectorsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCarSelectorsGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.FlatCarSelector2[] GetFlatCarSelectors(string selectorName, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCarSelectors", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetFlatCarSelectorsResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.FlatCarSelector2[]> GetFlatCarSelectorsAsync(string selectorName, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDamageTree", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDamageTreeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDamageTreeGeneralFaultFau" +
        "lt", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.DamageTree2 GetDamageTree(System.Nullable<long> damageTreeId, System.Nullable<int> version);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDamageTree", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDamageTreeResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.DamageTree2> GetDamageTreeAsync(System.Nullable<long> damageTreeId, System.Nullable<int> version);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocument", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SubmissionFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentSubmissionFaultF" +
        "ault", Name="SubmissionFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentGeneralFaultFa" +
        "ult", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.SubmitResult SubmitDocument(System.Guid vehicleUid, string vehicleKey, www.ralrador.com.MoDel.Entities.Document2 document, string[] emailTo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocument", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.SubmitResult> SubmitDocumentAsync(System.Guid vehicleUid, string vehicleKey, www.ralrador.com.MoDel.Entities.Document2 document, string[] emailTo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocumentStatus", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocumentStatusResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocumentStatusGeneralFaultFau" +
        "lt", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.DocumentStatus GetDocumentStatus(System.Guid documentUid, string documentKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocumentStatus", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocumentStatusResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.DocumentStatus> GetDocumentStatusAsync(System.Guid documentUid, string documentKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetUnsubmittedBinaries", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetUnsubmittedBinariesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetUnsubmittedBinariesGeneralFaultFa" +
        "ult", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    System.Guid[] GetUnsubmittedBinaries(www.ralrador.com.MoDel.Entities.DocumentBinaryType binaryType, System.Guid documentUid, string documentKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetUnsubmittedBinaries", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetUnsubmittedBinariesResponse")]
    System.Threading.Tasks.Task<System.Guid[]> GetUnsubmittedBinariesAsync(www.ralrador.com.MoDel.Entities.DocumentBinaryType binaryType, System.Guid documentUid, string documentKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocuments", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocumentsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocumentsGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.Document2[] GetDocuments(long formId, long profileId, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocuments", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDocumentsResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.Document2[]> GetDocumentsAsync(long formId, long profileId, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAllDocuments", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAllDocumentsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAllDocumentsGeneralFaultFaul" +
        "t", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.Document2[] GetAllDocuments(long formId, long profileId, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAllDocuments", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAllDocumentsResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.Document2[]> GetAllDocumentsAsync(long formId, long profileId, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentGroup", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentGroupResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentGroupGeneralFaultF" +
        "ault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void SubmitDocumentGroup(System.Guid vehicleUid, string vehicleKey, System.Guid[] documentGuids);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentGroup", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SubmitDocumentGroupResponse")]
    System.Threading.Tasks.Task SubmitDocumentGroupAsync(System.Guid vehicleUid, string vehicleKey, System.Guid[] documentGuids);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateDocumentGroup", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateDocumentGroupResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateDocumentGroupGeneralFaul" +
        "tFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool CreateDocumentGroup(System.Guid vehicleUid, string vehicleKey, System.Guid[] documentGuids);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateDocumentGroup", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateDocumentGroupResponse")]
    System.Threading.Tasks.Task<bool> CreateDocumentGroupAsync(System.Guid vehicleUid, string vehicleKey, System.Guid[] documentGuids);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetTranslations", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetTranslationsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetTranslationsGeneralFaultF" +
        "ault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.MobileLocaleEntry[] GetTranslations(System.Nullable<System.DateTime> lastUpdated, int versionCode, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetTranslations", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetTranslationsResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.MobileLocaleEntry[]> GetTranslationsAsync(System.Nullable<System.DateTime> lastUpdated, int versionCode, System.Guid vehicleUid, string vehicleKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetLatestVersion", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetLatestVersionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetLatestVersionGeneralFaultFa" +
        "ult", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    string GetLatestVersion();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetLatestVersion", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetLatestVersionResponse")]
    System.Threading.Tasks.Task<string> GetLatestVersionAsync();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDefaultExpensesForm", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDefaultExpensesFormResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDefaultExpensesFormGeneralFa" +
        "ultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    long GetDefaultExpensesForm(System.Guid vehicleUid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDefaultExpensesForm", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetDefaultExpensesFormResponse")]
    System.Threading.Tasks.Task<long> GetDefaultExpensesFormAsync(System.Guid vehicleUid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateFcmDeviceRegistration", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateFcmDeviceRegistrationResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateFcmDeviceRegistrationGenera" +
        "lFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void UpdateFcmDeviceRegistration(string deviceNo, string token, www.ralrador.com.MoDel.Entities.PDAClientOSType osType, string userName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateFcmDeviceRegistration", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateFcmDeviceRegistrationResponse")]
    System.Threading.Tasks.Task UpdateFcmDeviceRegistrationAsync(string deviceNo, string token, www.ralrador.com.MoDel.Entities.PDAClientOSType osType, string userName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequests", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsGeneralFaultFau" +
        "lt", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.DevicePushRequestInfo[] GetPushRequests(string deviceNo, www.ralrador.com.MoDel.Entities.PDAClientOSType osType, string[] requestNames);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequests", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.DevicePushRequestInfo[]> GetPushRequestsAsync(string deviceNo, www.ralrador.com.MoDel.Entities.PDAClientOSType osType, string[] requestNames);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsForUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsForUserResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsForUserGeneralF" +
        "aultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsForUserSecurit" +
        "yFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.DevicePushRequestInfo[] GetPushRequestsForUser(www.ralrador.com.MoDel.Entities.PDAClientOSType osType, string[] requestNames, System.Nullable<System.DateTime> startDate, System.Nullable<System.Guid> jobGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsForUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetPushRequestsForUserResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.DevicePushRequestInfo[]> GetPushRequestsForUserAsync(www.ralrador.com.MoDel.Entities.PDAClientOSType osType, string[] requestNames, System.Nullable<System.DateTime> startDate, System.Nullable<System.Guid> jobGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyNotificationsRead", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyNotificationsReadResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyNotificationsReadGeneralF" +
        "aultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyNotificationsReadSecurit" +
        "yFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void NotifyNotificationsRead(System.Guid[] notificationIds);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyNotificationsRead", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyNotificationsReadResponse")]
    System.Threading.Tasks.Task NotifyNotificationsReadAsync(System.Guid[] notificationIds);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddDeviceActivity", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddDeviceActivityResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddDeviceActivityGeneralFaultF" +
        "ault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddDeviceActivitySecurityFau" +
        "ltFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void AddDeviceActivity(www.ralrador.com.MoDel.Entities.DeviceActivity deviceActivity);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddDeviceActivity", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddDeviceActivityResponse")]
    System.Threading.Tasks.Task AddDeviceActivityAsync(www.ralrador.com.MoDel.Entities.DeviceActivity deviceActivity);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AuthenticateUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AuthenticateUserResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AuthenticateUserGeneralFault" +
        "Fault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AuthenticateUserSecurityFaultFau" +
        "lt", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MoDel.Server.Entities.MobileMembership.MobileUserView AuthenticateUser(string username, string password, string cultureName, www.ralrador.com.MoDel.Entities.PDAClientOSType osType, string osDescription);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AuthenticateUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AuthenticateUserResponse")]
    System.Threading.Tasks.Task<MoDel.Server.Entities.MobileMembership.MobileUserView> AuthenticateUserAsync(string username, string password, string cultureName, www.ralrador.com.MoDel.Entities.PDAClientOSType osType, string osDescription);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CheckIsUsernameAvailable", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CheckIsUsernameAvailableResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CheckIsUsernameAvailableGeneral" +
        "FaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CheckIsUsernameAvailableSecurit" +
        "yFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool CheckIsUsernameAvailable(string username);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CheckIsUsernameAvailable", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CheckIsUsernameAvailableResponse")]
    System.Threading.Tasks.Task<bool> CheckIsUsernameAvailableAsync(string username);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateUserResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateUserGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MoDel.Server.Entities.MobileMembership.MobileUserView CreateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/CreateUserResponse")]
    System.Threading.Tasks.Task<MoDel.Server.Entities.MobileMembership.MobileUserView> CreateUserAsync(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestResetCode", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestResetCodeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestResetCodeSecurityFaultFaul" +
        "t", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void RequestResetCode(string email, string username, string cultureName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestResetCode", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestResetCodeResponse")]
    System.Threading.Tasks.Task RequestResetCodeAsync(string email, string username, string cultureName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidateResetCode", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidateResetCodeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidateResetCodeSecurityFaultFa" +
        "ult", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void ValidateResetCode(string username, string resetCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidateResetCode", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidateResetCodeResponse")]
    System.Threading.Tasks.Task ValidateResetCodeAsync(string username, string resetCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidatePasswordConfirmCode", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidatePasswordConfirmCodeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidatePasswordConfirmCodeSecuri" +
        "tyFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void ValidatePasswordConfirmCode(System.Guid userGuid, string pinCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidatePasswordConfirmCode", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ValidatePasswordConfirmCodeResponse")]
    System.Threading.Tasks.Task ValidatePasswordConfirmCodeAsync(System.Guid userGuid, string pinCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ChangePassword", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ChangePasswordResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ChangePasswordSecurityFaultFau" +
        "lt", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void ChangePassword(string username, string resetCode, string newPassword);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ChangePassword", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ChangePasswordResponse")]
    System.Threading.Tasks.Task ChangePasswordAsync(string username, string resetCode, string newPassword);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateUserResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateUserGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MoDel.Server.Entities.MobileMembership.MobileUserView UpdateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateUserResponse")]
    System.Threading.Tasks.Task<MoDel.Server.Entities.MobileMembership.MobileUserView> UpdateUserAsync(MoDel.Server.Entities.MobileMembership.MobileUserView user);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SaveDriverSettings", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SaveDriverSettingsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SaveDriverSettingsSecurityFaultFa" +
        "ult", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void SaveDriverSettings(www.ralrador.com.MoDel.Entities.DriverSettings settings);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SaveDriverSettings", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SaveDriverSettingsResponse")]
    System.Threading.Tasks.Task SaveDriverSettingsAsync(www.ralrador.com.MoDel.Entities.DriverSettings settings);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCode", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeGener" +
        "alFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeSecur" +
        "ityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void RequestPasswordConfirmationCode(System.Guid userGuid, string cultureName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCode", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeResponse")]
    System.Threading.Tasks.Task RequestPasswordConfirmationCodeAsync(System.Guid userGuid, string cultureName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeForUser" +
        "name", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeForUsernameRespo" +
        "nse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeForUserna" +
        "meGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeForUse" +
        "rnameSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void RequestPasswordConfirmationCodeForUsername(string username, string cultureName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeForUser" +
        "name", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/RequestPasswordConfirmationCodeForUsernameRespo" +
        "nse")]
    System.Threading.Tasks.Task RequestPasswordConfirmationCodeForUsernameAsync(string username, string cultureName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ActivateUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ActivateUserResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ActivateUserSecurityFaultFa" +
        "ult", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void ActivateUser(string username, string confirmationCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ActivateUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/ActivateUserResponse")]
    System.Threading.Tasks.Task ActivateUserAsync(string username, string confirmationCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateVehicleForDocuments", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateVehicleForDocumentsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateVehicleForDocumentsSecu" +
        "rityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void UpdateVehicleForDocuments(System.Guid oldGuid, System.Guid newGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateVehicleForDocuments", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/UpdateVehicleForDocumentsResponse")]
    System.Threading.Tasks.Task UpdateVehicleForDocumentsAsync(System.Guid oldGuid, System.Guid newGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetBaseGuidForJobId", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetBaseGuidForJobIdResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetBaseGuidForJobIdGeneralFaultFaul" +
        "t", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetBaseGuidForJobIdSecurityFaul" +
        "tFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    System.Nullable<System.Guid> GetBaseGuidForJobId(System.Guid jobGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetBaseGuidForJobId", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetBaseGuidForJobIdResponse")]
    System.Threading.Tasks.Task<System.Nullable<System.Guid>> GetBaseGuidForJobIdAsync(System.Guid jobGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleDownloaded", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleDownloadedResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleDownloadedGeneralFa" +
        "ultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleDownloadedSecurit" +
        "yFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void NotifyVehicleDownloaded(System.Guid guid, string deviceNo, bool automatically);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleDownloaded", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleDownloadedResponse")]
    System.Threading.Tasks.Task NotifyVehicleDownloadedAsync(System.Guid guid, string deviceNo, bool automatically);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleRemoved", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleRemovedResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleRemovedGeneralFaul" +
        "tFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleRemovedSecurity" +
        "FaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void NotifyVehicleRemoved(System.Guid guid, string deviceNo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleRemoved", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyVehicleRemovedResponse")]
    System.Threading.Tasks.Task NotifyVehicleRemovedAsync(System.Guid guid, string deviceNo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMessages", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMessagesResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMessagesGeneralFaultFault" +
        "", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMessagesSecurityFaultF" +
        "ault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.MobileMessageView[] GetMessages(System.Nullable<System.Guid> vehicleGuid, System.Nullable<System.DateTime> afterDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMessages", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMessagesResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.MobileMessageView[]> GetMessagesAsync(System.Nullable<System.Guid> vehicleGuid, System.Nullable<System.DateTime> afterDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendMessage", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendMessageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendMessageGeneralFaultFault" +
        "", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendMessageSecurityFaultF" +
        "ault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.MobileMessageView SendMessage(string message, System.Guid vehicleGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendMessage", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendMessageResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.MobileMessageView> SendMessageAsync(string message, System.Guid vehicleGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAccountFormOrdering", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAccountFormOrderingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAccountFormOrderingGenera" +
        "lFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAccountFormOrderingSecuri" +
        "tyFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    www.ralrador.com.MoDel.Entities.MobileAccountFormOrder[] GetAccountFormOrdering(long profileId, System.Guid vehicleGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAccountFormOrdering", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetAccountFormOrderingResponse")]
    System.Threading.Tasks.Task<www.ralrador.com.MoDel.Entities.MobileAccountFormOrder[]> GetAccountFormOrderingAsync(long profileId, System.Guid vehicleGuid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendJobActive", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendJobActiveResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendJobActiveGeneralFaultFaul" +
        "t", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendJobActiveSecurityFaul" +
        "tFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool SendJobActive(long profileId, System.Guid vehicleUid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendJobActive", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendJobActiveResponse")]
    System.Threading.Tasks.Task<bool> SendJobActiveAsync(long profileId, System.Guid vehicleUid);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendUsernameSMS", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendUsernameSMSResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendUsernameSMSGeneralFaultF" +
        "ault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendUsernameSMSSecurityFa" +
        "ultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void SendUsernameSMS(string firstName, string lastName, string phoneNumber, string email);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendUsernameSMS", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/SendUsernameSMSResponse")]
    System.Threading.Tasks.Task SendUsernameSMSAsync(string firstName, string lastName, string phoneNumber, string email);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddMultipleCheckInOut", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddMultipleCheckInOutResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddMultipleCheckInOutGeneral" +
        "FaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddMultipleCheckInOutSecurit" +
        "yFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool AddMultipleCheckInOut(System.Guid mobileUserGuid, System.Collections.Generic.Dictionary<System.Guid, www.ralrador.com.MoDel.Entities.CheckInOut[]> actions);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddMultipleCheckInOut", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/AddMultipleCheckInOutResponse")]
    System.Threading.Tasks.Task<bool> AddMultipleCheckInOutAsync(System.Guid mobileUserGuid, System.Collections.Generic.Dictionary<System.Guid, www.ralrador.com.MoDel.Entities.CheckInOut[]> actions);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMobileAppLatestVersion", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMobileAppLatestVersionResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMobileAppLatestVersionGenera" +
        "lFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMobileAppLatestVersionSecuri" +
        "tyFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    string GetMobileAppLatestVersion();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMobileAppLatestVersion", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/GetMobileAppLatestVersionResponse")]
    System.Threading.Tasks.Task<string> GetMobileAppLatestVersionAsync();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/Ping", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/PingResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/PingGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void Ping();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/Ping", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/PingResponse")]
    System.Threading.Tasks.Task PingAsync();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyUserDataConfirmed", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyUserDataConfirmedResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyUserDataConfirmedGeneralFa" +
        "ultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyUserDataConfirmedSecurit" +
        "yFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void NotifyUserDataConfirmed();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyUserDataConfirmed", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/NotifyUserDataConfirmedResponse")]
    System.Threading.Tasks.Task NotifyUserDataConfirmedAsync();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/DeleteMobileUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/DeleteMobileUserResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/DeleteMobileUserGeneralFaultF" +
        "ault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [System.ServiceModel.FaultContractAttribute(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/DeleteMobileUserSecurityFau" +
        "ltFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool DeleteMobileUser(string email);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/DeleteMobileUser", ReplyAction="http://www.welnetia-fleet.com/MoDel/Xamarin/XamarinService/DeleteMobileUserResponse")]
    System.Threading.Tasks.Task<bool> DeleteMobileUserAsync(string email);
}
