using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using MoDel.ApiClient;
using Nito.AsyncEx;
using www.ralrador.com.MoDel.Entities;

[ServiceContract (Namespace = "http://tempuri.org", ConfigurationName = "XamarinService")]
public interface XamarinService
{
	[OperationContract(Action = "http://tempuri.org/IMoDelXamarinService/GetVehicle", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetVehicleResponse")]
	[FaultContract(typeof(MoDel.Framework.Faults.BusinessValidationFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleBusinessValidationFaultFault", Name="BusinessValidationFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	[FaultContract(typeof(MoDel.Framework.Faults.NoVehicleFoundFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleNoVehicleFoundFaultFault", Name="NoVehicleFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	[FaultContract(typeof(MoDel.Framework.Faults.InvalidRegNoFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleInvalidRegNoFaultFault", Name="InvalidRegNoFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	[FaultContract(typeof(MoDel.Framework.Faults.AlreadyDeliveredFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleAlreadyDeliveredFaultFault", Name="AlreadyDeliveredFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	[FaultContract(typeof(MoDel.Framework.Faults.VehicleCancelledFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleVehicleCancelledFaultFault", Name="VehicleCancelledFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	[FaultContract(typeof(MoDel.Framework.Faults.VehicleAbortedFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleVehicleAbortedFaultFault", Name="VehicleAbortedFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	[FaultContract(typeof(MoDel.Framework.Faults.ProfileNotFoundFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleProfileNotFoundFaultFault", Name="ProfileNotFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	[FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Vehicle2 GetVehicle(string regNo, string pinCode, DeviceType deviceType);
	
    [OperationContract(
		Action = "http://tempuri.org/IMoDelXamarinService/GetVehicle", 
		ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetVehicleResponse")]
    Task<Vehicle2> GetVehicleAsync(string regNo, string pinCode, DeviceType deviceType);
	
    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuid", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.BusinessValidationFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidBusinessValidationFaultFault", Name="BusinessValidationFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.NoVehicleFoundFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidNoVehicleFoundFaultFault", Name="NoVehicleFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.InvalidRegNoFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidInvalidRegNoFaultFault", Name="InvalidRegNoFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.AlreadyDeliveredFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidAlreadyDeliveredFaultFault", Name="AlreadyDeliveredFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.VehicleCancelledFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidVehicleCancelledFaultFault", Name="VehicleCancelledFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.VehicleAbortedFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidVehicleAbortedFaultFault", Name="VehicleAbortedFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.ProfileNotFoundFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidProfileNotFoundFaultFault", Name="ProfileNotFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Vehicle2 GetVehicleByGuid(Guid guid, DeviceType deviceType);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuid", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidResponse")]
    Task<Vehicle2> GetVehicleByGuidAsync(Guid guid, DeviceType deviceType);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetProfile", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetProfileResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.ProfileNotFoundFault), Action="http://tempuri.org/IMoDelXamarinService/GetProfileProfileNotFoundFaultFault", Name="ProfileNotFoundFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetProfileGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Profile2 GetProfile(long profileId, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetProfile", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetProfileResponse")]
    Task<Profile2> GetProfileAsync(long profileId, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetForm", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetFormResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetFormGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Form2 GetForm(long formId, Guid vehicleUid, string vehicleKey, int? versionCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetForm", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetFormResponse")]
    Task<Form2> GetFormAsync(long formId, Guid vehicleUid, string vehicleKey, int? versionCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetOrderedForm", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetOrderedFormResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetOrderedFormGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Form2 GetOrderedForm(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetOrderedForm", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetOrderedFormResponse")]
    Task<Form2> GetOrderedFormAsync(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetFlatCar", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetFlatCarResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetFlatCarGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    FlatCarOverall2 GetFlatCar(long flatCarId, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetFlatCar", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetFlatCarResponse")]
    Task<FlatCarOverall2> GetFlatCarAsync(long flatCarId, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetFlatCarSelectors", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetFlatCarSelectorsResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetFlatCarSelectorsGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    FlatCarSelector2[] GetFlatCarSelectors(string selectorName, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetFlatCarSelectors", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetFlatCarSelectorsResponse")]
    Task<FlatCarSelector2[]> GetFlatCarSelectorsAsync(string selectorName, Guid vehicleUid, string vehicleKey);
    
    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetDamageTree", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetDamageTreeResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetDamageTreeGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    DamageTree2 GetDamageTree(long? damageTreeId, int? version);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetDamageTree", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetDamageTreeResponse")]
    Task<DamageTree2> GetDamageTreeAsync(long? damageTreeId, int? version);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SubmitDocument", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SubmitDocumentResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.SubmissionFault), Action="http://tempuri.org/IMoDelXamarinService/SubmitDocumentSubmissionFaultFault", Name="SubmissionFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/SubmitDocumentGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    SubmitResult SubmitDocument(
        Guid vehicleUid,
        string vehicleKey,
        Document2 document,
        string[] emailTo);

    [OperationContract(
        Action = "http://tempuri.org/IMoDelXamarinService/SubmitDocument",
        ReplyAction = "http://tempuri.org/IMoDelXamarinService/SubmitDocumentResponse")]
    Task<SubmitResult> SubmitDocumentAsync(
        Guid vehicleUid,
        string vehicleKey,
        Document2 document,
        string[] emailTo);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetDocumentStatus", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetDocumentStatusResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetDocumentStatusGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    DocumentStatus GetDocumentStatus(Guid documentUid, string documentKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetDocumentStatus", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetDocumentStatusResponse")]
    Task<DocumentStatus> GetDocumentStatusAsync(Guid documentUid, string documentKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetUnsubmittedBinaries", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetUnsubmittedBinariesResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetUnsubmittedBinariesGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Guid[] GetUnsubmittedBinaries(DocumentBinaryType binaryType, Guid documentUid, string documentKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetUnsubmittedBinaries", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetUnsubmittedBinariesResponse")]
    Task<Guid[]> GetUnsubmittedBinariesAsync(DocumentBinaryType binaryType, Guid documentUid, string documentKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetDocuments", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetDocumentsResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetDocumentsGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Document2[] GetDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetDocuments", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetDocumentsResponse")]
    Task<Document2[]> GetDocumentsAsync(long formId, long profileId, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetAllDocuments", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetAllDocumentsResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetAllDocumentsGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Document2[] GetAllDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetAllDocuments", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetAllDocumentsResponse")]
    Task<Document2[]> GetAllDocumentsAsync(long formId, long profileId, Guid vehicleUid, string vehicleKey);

    [OperationContract(
	    Action="http://tempuri.org/IMoDelXamarinService/SubmitDocumentGroup", 
	    ReplyAction="http://tempuri.org/IMoDelXamarinService/SubmitDocumentGroupResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/SubmitDocumentGroupGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	void SubmitDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids);

    [OperationContract(
	    Action="http://tempuri.org/IMoDelXamarinService/SubmitDocumentGroup", 
	    ReplyAction="http://tempuri.org/IMoDelXamarinService/SubmitDocumentGroupResponse")]
	Task SubmitDocumentGroupAsync(Guid vehicleUid, string vehicleKey, Guid[] documentGuids);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/CreateDocumentGroup", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/CreateDocumentGroupResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/CreateDocumentGroupGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool CreateDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/CreateDocumentGroup", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/CreateDocumentGroupResponse")]
    Task<bool> CreateDocumentGroupAsync(Guid vehicleUid, string vehicleKey, Guid[] documentGuids);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetTranslations", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetTranslationsResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetTranslationsGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MobileLocaleEntry[] GetTranslations(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetTranslations", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetTranslationsResponse")]
    Task<MobileLocaleEntry[]> GetTranslationsAsync(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetLatestVersion", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetLatestVersionResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetLatestVersionGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    string GetLatestVersion();

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetLatestVersion", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetLatestVersionResponse")]
    Task<string> GetLatestVersionAsync();

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetDefaultExpensesForm", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetDefaultExpensesFormResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetDefaultExpensesFormGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    long GetDefaultExpensesForm(Guid vehicleUid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetDefaultExpensesForm", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetDefaultExpensesFormResponse")]
    Task<long> GetDefaultExpensesFormAsync(Guid vehicleUid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/UpdateFcmDeviceRegistration", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/UpdateFcmDeviceRegistrationResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/UpdateFcmDeviceRegistrationGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void UpdateFcmDeviceRegistration(string deviceNo, string token, PDAClientOSType osType, string userName);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/UpdateFcmDeviceRegistration", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/UpdateFcmDeviceRegistrationResponse")]
    Task UpdateFcmDeviceRegistrationAsync(string deviceNo, string token, PDAClientOSType osType, string userName);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetPushRequests", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetPushRequestsResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetPushRequestsGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    DevicePushRequestInfo[] GetPushRequests(string deviceNo, PDAClientOSType osType, string[] requestNames);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetPushRequests", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetPushRequestsResponse")]
    Task<DevicePushRequestInfo[]> GetPushRequestsAsync(string deviceNo, PDAClientOSType osType, string[] requestNames);    

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetPushRequestsForUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetPushRequestsForUserResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetPushRequestsForUserGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/GetPushRequestsForUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    DevicePushRequestInfo[] GetPushRequestsForUser(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetPushRequestsForUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetPushRequestsForUserResponse")]
    Task<DevicePushRequestInfo[]> GetPushRequestsForUserAsync(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid); 

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/NotifyNotificationsRead", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/NotifyNotificationsReadResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/NotifyNotificationsReadGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/NotifyNotificationsReadSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void NotifyNotificationsRead(Guid[] notificationIds);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/NotifyNotificationsRead", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/NotifyNotificationsReadResponse")]
    Task NotifyNotificationsReadAsync(Guid[] notificationIds);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/AddDeviceActivity", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/AddDeviceActivityResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/AddDeviceActivityGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/AddDeviceActivitySecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void AddDeviceActivity(DeviceActivity deviceActivity);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/AddDeviceActivity", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/AddDeviceActivityResponse")]
    Task AddDeviceActivityAsync(DeviceActivity deviceActivity);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/AuthenticateUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/AuthenticateUserResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/AuthenticateUserGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/AuthenticateUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MoDel.Server.Entities.MobileMembership.MobileUserView AuthenticateUser(string username, string password, string cultureName, PDAClientOSType osType, string osDescription);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/AuthenticateUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/AuthenticateUserResponse")]
    Task<MoDel.Server.Entities.MobileMembership.MobileUserView> AuthenticateUserAsync(string username, string password, string cultureName, PDAClientOSType osType, string osDescription);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/CheckIsUsernameAvailable", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/CheckIsUsernameAvailableResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/CheckIsUsernameAvailableGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/CheckIsUsernameAvailableSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool CheckIsUsernameAvailable(string username);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/CheckIsUsernameAvailable", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/CheckIsUsernameAvailableResponse")]
    Task<bool> CheckIsUsernameAvailableAsync(string username);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/CreateUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/CreateUserResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/CreateUserGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/CreateUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MoDel.Server.Entities.MobileMembership.MobileUserView CreateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/CreateUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/CreateUserResponse")]
    Task<MoDel.Server.Entities.MobileMembership.MobileUserView> CreateUserAsync(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/RequestResetCode", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/RequestResetCodeResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/RequestResetCodeSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void RequestResetCode(string email, string username, string cultureName);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/RequestResetCode", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/RequestResetCodeResponse")]
    Task RequestResetCodeAsync(string email, string username, string cultureName);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/ValidateResetCode", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/ValidateResetCodeResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/ValidateResetCodeSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void ValidateResetCode(string username, string resetCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/ValidateResetCode", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/ValidateResetCodeResponse")]
    Task ValidateResetCodeAsync(string username, string resetCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/ValidatePasswordConfirmCode", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/ValidatePasswordConfirmCodeResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/ValidatePasswordConfirmCodeSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void ValidatePasswordConfirmCode(Guid userGuid, string pinCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/ValidatePasswordConfirmCode", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/ValidatePasswordConfirmCodeResponse")]
    Task ValidatePasswordConfirmCodeAsync(Guid userGuid, string pinCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/ChangePassword", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/ChangePasswordResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/ChangePasswordSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void ChangePassword(string username, string resetCode, string newPassword);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/ChangePassword", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/ChangePasswordResponse")]
    Task ChangePasswordAsync(string username, string resetCode, string newPassword);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/UpdateUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/UpdateUserResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/UpdateUserGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/UpdateUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MoDel.Server.Entities.MobileMembership.MobileUserView UpdateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/UpdateUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/UpdateUserResponse")]
    Task<MoDel.Server.Entities.MobileMembership.MobileUserView> UpdateUserAsync(MoDel.Server.Entities.MobileMembership.MobileUserView user);
    
    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SaveDriverSettings",
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SaveDriverSettingsResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/SaveDriverSettingsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void SaveDriverSettings(DriverSettings settings);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SaveDriverSettings",
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SaveDriverSettingsResponse")]
    Task SaveDriverSettingsAsync(DriverSettings settings);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCode", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void RequestPasswordConfirmationCode(Guid userGuid, string cultureName);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCode", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeResponse")]
    Task RequestPasswordConfirmationCodeAsync(Guid userGuid, string cultureName);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeForUsername")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeForUsernameGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeForUsernameSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void RequestPasswordConfirmationCodeForUsername(string username, string cultureName);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeForUsername")]
    Task RequestPasswordConfirmationCodeForUsernameAsync(string username, string cultureName);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/ActivateUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/ActivateUserResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/ActivateUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void ActivateUser(string username, string confirmationCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/ActivateUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/ActivateUserResponse")]
    Task ActivateUserAsync(string username, string confirmationCode);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/UpdateVehicleForDocuments")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/UpdateVehicleForDocumentsSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void UpdateVehicleForDocuments(Guid oldGuid, Guid newGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/UpdateVehicleForDocuments")]
    Task UpdateVehicleForDocumentsAsync(Guid oldGuid, Guid newGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetBaseGuidForJobId", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetBaseGuidForJobIdResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetBaseGuidForJobIdGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/GetBaseGuidForJobIdSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    Guid? GetBaseGuidForJobId(Guid jobGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetBaseGuidForJobId", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetBaseGuidForJobIdResponse")]
    Task<Guid?> GetBaseGuidForJobIdAsync(Guid jobGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/NotifyVehicleDownloaded", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/NotifyVehicleDownloadedResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/NotifyVehicleDownloadedGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/NotifyVehicleDownloadedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void NotifyVehicleDownloaded(Guid guid, string deviceNo, bool automatically);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/NotifyVehicleDownloaded", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/NotifyVehicleDownloadedResponse")]
    Task NotifyVehicleDownloadedAsync(Guid guid, string deviceNo, bool automatically);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/NotifyVehicleRemoved", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/NotifyVehicleRemovedResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/NotifyVehicleRemovedGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/NotifyVehicleRemovedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void NotifyVehicleRemoved(Guid guid, string deviceNo);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/NotifyVehicleRemoved", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/NotifyVehicleRemovedResponse")]
    Task NotifyVehicleRemovedAsync(Guid guid, string deviceNo);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetMessages", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetMessagesResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetMessagesGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/GetMessagesSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MobileMessageView[] GetMessages(Guid? vehicleGuid, DateTime? afterDate);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetMessages", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetMessagesResponse")]
    Task<MobileMessageView[]> GetMessagesAsync(Guid? vehicleGuid, DateTime? afterDate);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SendMessage", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SendMessageResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/SendMessageGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/SendMessageSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MobileMessageView SendMessage(string message, Guid vehicleGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SendMessage", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SendMessageResponse")]
    Task<MobileMessageView> SendMessageAsync(string message, Guid vehicleGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetAccountFormOrdering", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetAccountFormOrderingResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetAccountFormOrderingGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/GetAccountFormOrderingSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    MobileAccountFormOrder[] GetAccountFormOrdering(long profileId, Guid vehicleGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetAccountFormOrdering", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetAccountFormOrderingResponse")]
    Task<MobileAccountFormOrder[]> GetAccountFormOrderingAsync(long profileId, Guid vehicleGuid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SendJobActive", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SendJobActiveResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/SendJobActiveGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/SendJobActiveSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool SendJobActive(long profileId, Guid vehicleUid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SendJobActive",
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SendJobActiveResponse")]
    Task<bool> SendJobActiveAsync(long profileId, Guid vehicleUid);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SendUsernameSMS", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SendUsernameSMSResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/SendUsernameSMSGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/SendUsernameSMSSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void SendUsernameSMS(string firstName, string lastName, string phoneNumber, string email);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/SendUsernameSMS", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/SendUsernameSMSResponse")]
    Task SendUsernameSMSAsync(string firstName, string lastName, string phoneNumber, string email);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/AddMultipleCheckInOut", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/AddMultipleCheckInOutResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/AddMultipleCheckInOutGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/AddMultipleCheckInOutSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool AddMultipleCheckInOut(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/AddMultipleCheckInOut", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/AddMultipleCheckInOutResponse")]
    Task<bool> AddMultipleCheckInOutAsync(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetMobileAppLatestVersion", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetMobileAppLatestVersionResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/GetMobileAppLatestVersionGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/GetMobileAppLatestVersionSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    string GetMobileAppLatestVersion();

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/GetMobileAppLatestVersion", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/GetMobileAppLatestVersionResponse")]
    Task<string> GetMobileAppLatestVersionAsync();

    [OperationContract(
	    Action="http://tempuri.org/IMoDelXamarinService/Ping", 
	    ReplyAction="http://tempuri.org/IMoDelXamarinService/PingResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/PingGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
	void Ping();

    [OperationContract(
	    Action="http://tempuri.org/IMoDelXamarinService/Ping", 
	    ReplyAction="http://tempuri.org/IMoDelXamarinService/PingResponse")]
	Task PingAsync();

    [OperationContract(
	    Action="http://tempuri.org/IMoDelXamarinService/NotifyUserDataConfirmed", 
	    ReplyAction="http://tempuri.org/IMoDelXamarinService/NotifyUserDataConfirmedResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/NotifyUserDataConfirmedGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/NotifyUserDataConfirmedSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    void NotifyUserDataConfirmed();

    [OperationContract(
	    Action="http://tempuri.org/IMoDelXamarinService/NotifyUserDataConfirmed", 
	    ReplyAction="http://tempuri.org/IMoDelXamarinService/NotifyUserDataConfirmedResponse")]
    Task NotifyUserDataConfirmedAsync();

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/DeleteMobileUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/DeleteMobileUserResponse")]
    [FaultContract(typeof(MoDel.Framework.Faults.GeneralFault), Action="http://tempuri.org/IMoDelXamarinService/DeleteMobileUserGeneralFaultFault", Name="GeneralFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    [FaultContract(typeof(MoDel.Framework.Faults.SecurityFault), Action="http://tempuri.org/IMoDelXamarinService/DeleteMobileUserSecurityFaultFault", Name="SecurityFault", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Framework.Faults")]
    bool DeleteMobileUser(string email);

    [OperationContract(
        Action="http://tempuri.org/IMoDelXamarinService/DeleteMobileUser", 
        ReplyAction="http://tempuri.org/IMoDelXamarinService/DeleteMobileUserResponse")]
    Task<bool> DeleteMobileUserAsync(string email);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetVehicle", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetVehicleResponse")]
    IAsyncResult BeginGetVehicle(string regNo, string pinCode, DeviceType deviceType, AsyncCallback callback, object asyncState);
    Vehicle2 EndGetVehicle(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetVehicleByGuid", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetVehicleByGuidResponse")]
    IAsyncResult BeginGetVehicleByGuid(Guid guid, DeviceType deviceType, AsyncCallback callback, object asyncState);
    Vehicle2 EndGetVehicleByGuid(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetProfile", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetProfileResponse")]
    IAsyncResult BeginGetProfile(long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState);
    Profile2 EndGetProfile(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetForm", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetFormResponse")]
    IAsyncResult BeginGetForm(long formId, Guid vehicleUid, string vehicleKey, int? versionCode, AsyncCallback callback, object asyncState);
    Form2 EndGetForm(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetOrderedForm", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetOrderedFormResponse")]
    IAsyncResult BeginGetOrderedForm(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode, AsyncCallback callback, object asyncState);
    Form2 EndGetOrderedForm(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetFlatCar", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetFlatCarResponse")]
    IAsyncResult BeginGetFlatCar(long flatCarId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState);
    FlatCarOverall2 EndGetFlatCar(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetFlatCarSelectors", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetFlatCarSelectorsResponse")]
    IAsyncResult BeginGetFlatCarSelectors(string selectorName, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState);
    FlatCarSelector2[] EndGetFlatCarSelectors(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetDamageTree", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetDamageTreeResponse")]
    IAsyncResult BeginGetDamageTree(long? damageTreeId, int? version, AsyncCallback callback, object asyncState);
    DamageTree2 EndGetDamageTree(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/SubmitDocument", ReplyAction = "http://tempuri.org/IMoDelXamarinService/SubmitDocumentResponse")]
    IAsyncResult BeginSubmitDocument(Guid vehicleUid, string vehicleKey, Document2 document, string[] emailTo, AsyncCallback callback, object asyncState);
    SubmitResult EndSubmitDocument(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetDocumentStatus", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetDocumentStatusResponse")]
    IAsyncResult BeginGetDocumentStatus(Guid documentUid, string documentKey, AsyncCallback callback, object asyncState);
    DocumentStatus EndGetDocumentStatus(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetUnsubmittedBinaries", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetUnsubmittedBinariesResponse")]
    IAsyncResult BeginGetUnsubmittedBinaries(DocumentBinaryType binaryType, Guid documentUid, string documentKey, AsyncCallback callback, object asyncState);
    Guid[] EndGetUnsubmittedBinaries(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetDocuments", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetDocumentsResponse")]
    IAsyncResult BeginGetDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState);
    Document2[] EndGetDocuments(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetAllDocuments", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetAllDocumentsResponse")]
    IAsyncResult BeginGetAllDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState);
    Document2[] EndGetAllDocuments(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/SubmitDocumentGroup", ReplyAction = "http://tempuri.org/IMoDelXamarinService/SubmitDocumentGroupResponse")]
    IAsyncResult BeginSubmitDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids, AsyncCallback callback, object asyncState);
    void EndSubmitDocumentGroup(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/CreateDocumentGroup", ReplyAction = "http://tempuri.org/IMoDelXamarinService/CreateDocumentGroupResponse")]
    IAsyncResult BeginCreateDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids, AsyncCallback callback, object asyncState);
    bool EndCreateDocumentGroup(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetTranslations", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetTranslationsResponse")]
    IAsyncResult BeginGetTranslations(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState);
    MobileLocaleEntry[] EndGetTranslations(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetLatestVersion", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetLatestVersionResponse")]
    IAsyncResult BeginGetLatestVersion(AsyncCallback callback, object asyncState);
    string EndGetLatestVersion(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetDefaultExpensesForm", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetDefaultExpensesFormResponse")]
    IAsyncResult BeginGetDefaultExpensesForm(Guid vehicleUid, AsyncCallback callback, object asyncState);
    long EndGetDefaultExpensesForm(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/UpdateFcmDeviceRegistration", ReplyAction = "http://tempuri.org/IMoDelXamarinService/UpdateFcmDeviceRegistrationResponse")]
    IAsyncResult BeginUpdateFcmDeviceRegistration(string deviceNo, string token, PDAClientOSType osType, string userName, AsyncCallback callback, object asyncState);
    void EndUpdateFcmDeviceRegistration(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetPushRequests", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetPushRequestsResponse")]
    IAsyncResult BeginGetPushRequests(string deviceNo, PDAClientOSType osType, string[] requestNames, AsyncCallback callback, object asyncState);
    DevicePushRequestInfo[] EndGetPushRequests(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetPushRequestsForUser", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetPushRequestsForUserResponse")]
    IAsyncResult BeginGetPushRequestsForUser(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid, AsyncCallback callback, object asyncState);
    DevicePushRequestInfo[] EndGetPushRequestsForUser(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/NotifyNotificationsRead", ReplyAction = "http://tempuri.org/IMoDelXamarinService/NotifyNotificationsReadResponse")]
    IAsyncResult BeginNotifyNotificationsRead(Guid[] notificationIds, AsyncCallback callback, object asyncState);
    void EndNotifyNotificationsRead(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/AddDeviceActivity", ReplyAction = "http://tempuri.org/IMoDelXamarinService/AddDeviceActivityResponse")]
    IAsyncResult BeginAddDeviceActivity(DeviceActivity deviceActivity, AsyncCallback callback, object asyncState);
    void EndAddDeviceActivity(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/AuthenticateUser", ReplyAction = "http://tempuri.org/IMoDelXamarinService/AuthenticateUserResponse")]
    IAsyncResult BeginAuthenticateUser(string username, string password, string cultureName, PDAClientOSType osType, string osDescription, AsyncCallback callback, object asyncState);
    MoDel.Server.Entities.MobileMembership.MobileUserView EndAuthenticateUser(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/CheckIsUsernameAvailable", ReplyAction = "http://tempuri.org/IMoDelXamarinService/CheckIsUsernameAvailableResponse")]
    IAsyncResult BeginCheckIsUsernameAvailable(string username, AsyncCallback callback, object asyncState);
    bool EndCheckIsUsernameAvailable(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/CreateUser", ReplyAction = "http://tempuri.org/IMoDelXamarinService/CreateUserResponse")]
    IAsyncResult BeginCreateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password, AsyncCallback callback, object asyncState);
    MoDel.Server.Entities.MobileMembership.MobileUserView EndCreateUser(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/RequestResetCode", ReplyAction = "http://tempuri.org/IMoDelXamarinService/RequestResetCodeResponse")]
    IAsyncResult BeginRequestResetCode(string email, string username, string cultureName, AsyncCallback callback, object asyncState);
    void EndRequestResetCode(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/ValidateResetCode", ReplyAction = "http://tempuri.org/IMoDelXamarinService/ValidateResetCodeResponse")]
    IAsyncResult BeginValidateResetCode(string username, string resetCode, AsyncCallback callback, object asyncState);
    void EndValidateResetCode(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/ValidatePasswordConfirmCode", ReplyAction = "http://tempuri.org/IMoDelXamarinService/ValidatePasswordConfirmCodeResponse")]
    IAsyncResult BeginValidatePasswordConfirmCode(Guid userGuid, string pinCode, AsyncCallback callback, object asyncState);
    void EndValidatePasswordConfirmCode(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/ChangePassword", ReplyAction = "http://tempuri.org/IMoDelXamarinService/ChangePasswordResponse")]
    IAsyncResult BeginChangePassword(string username, string resetCode, string newPassword, AsyncCallback callback, object asyncState);
    void EndChangePassword(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/UpdateUser", ReplyAction = "http://tempuri.org/IMoDelXamarinService/UpdateUserResponse")]
    IAsyncResult BeginUpdateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, AsyncCallback callback, object asyncState);
    MoDel.Server.Entities.MobileMembership.MobileUserView EndUpdateUser(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/SaveDriverSettings", ReplyAction = "http://tempuri.org/IMoDelXamarinService/SaveDriverSettingsResponse")]
    IAsyncResult BeginSaveDriverSettings(DriverSettings settings, AsyncCallback callback, object asyncState);
    void EndSaveDriverSettings(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCode", ReplyAction = "http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeResponse")]
    IAsyncResult BeginRequestPasswordConfirmationCode(Guid userGuid, string cultureName, AsyncCallback callback, object asyncState);
    void EndRequestPasswordConfirmationCode(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/RequestPasswordConfirmationCodeForUsername")]
    IAsyncResult BeginRequestPasswordConfirmationCodeForUsername(string username, string cultureName, AsyncCallback callback, object asyncState);
    void EndRequestPasswordConfirmationCodeForUsername(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/ActivateUser", ReplyAction = "http://tempuri.org/IMoDelXamarinService/ActivateUserResponse")]
    IAsyncResult BeginActivateUser(string username, string confirmationCode, AsyncCallback callback, object asyncState);
    void EndActivateUser(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/UpdateVehicleForDocuments")]
    IAsyncResult BeginUpdateVehicleForDocuments(Guid oldGuid, Guid newGuid, AsyncCallback callback, object asyncState);
    void EndUpdateVehicleForDocuments(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetBaseGuidForJobId", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetBaseGuidForJobIdResponse")]
    IAsyncResult BeginGetBaseGuidForJobId(Guid jobGuid, AsyncCallback callback, object asyncState);
    Guid? EndGetBaseGuidForJobId(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/NotifyVehicleDownloaded", ReplyAction = "http://tempuri.org/IMoDelXamarinService/NotifyVehicleDownloadedResponse")]
    IAsyncResult BeginNotifyVehicleDownloaded(Guid guid, string deviceNo, bool automatically, AsyncCallback callback, object asyncState);
    void EndNotifyVehicleDownloaded(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/NotifyVehicleRemoved", ReplyAction = "http://tempuri.org/IMoDelXamarinService/NotifyVehicleRemovedResponse")]
    IAsyncResult BeginNotifyVehicleRemoved(Guid guid, string deviceNo, AsyncCallback callback, object asyncState);
    void EndNotifyVehicleRemoved(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetMessages", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetMessagesResponse")]
    IAsyncResult BeginGetMessages(Guid? vehicleGuid, DateTime? afterDate, AsyncCallback callback, object asyncState);
    MobileMessageView[] EndGetMessages(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/SendMessage", ReplyAction = "http://tempuri.org/IMoDelXamarinService/SendMessageResponse")]
    IAsyncResult BeginSendMessage(string message, Guid vehicleGuid, AsyncCallback callback, object asyncState);
    MobileMessageView EndSendMessage(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetAccountFormOrdering", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetAccountFormOrderingResponse")]
    IAsyncResult BeginGetAccountFormOrdering(long profileId, Guid vehicleGuid, AsyncCallback callback, object asyncState);
    MobileAccountFormOrder[] EndGetAccountFormOrdering(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/SendJobActive", ReplyAction = "http://tempuri.org/IMoDelXamarinService/SendJobActiveResponse")]
    IAsyncResult BeginSendJobActive(long profileId, Guid vehicleUid, AsyncCallback callback, object asyncState);
    bool EndSendJobActive(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/SendUsernameSMS", ReplyAction = "http://tempuri.org/IMoDelXamarinService/SendUsernameSMSResponse")]
    IAsyncResult BeginSendUsernameSMS(string firstName, string lastName, string phoneNumber, string email, AsyncCallback callback, object asyncState);
    void EndSendUsernameSMS(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/AddMultipleCheckInOut", ReplyAction = "http://tempuri.org/IMoDelXamarinService/AddMultipleCheckInOutResponse")]
    IAsyncResult BeginAddMultipleCheckInOut(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions, AsyncCallback callback, object asyncState);
    bool EndAddMultipleCheckInOut(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/GetMobileAppLatestVersion", ReplyAction = "http://tempuri.org/IMoDelXamarinService/GetMobileAppLatestVersionResponse")]
    IAsyncResult BeginGetMobileAppLatestVersion(AsyncCallback callback, object asyncState);
    string EndGetMobileAppLatestVersion(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/Ping", ReplyAction = "http://tempuri.org/IMoDelXamarinService/PingResponse")]
    IAsyncResult BeginPing(AsyncCallback callback, object asyncState);
    void EndPing(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/NotifyUserDataConfirmed", ReplyAction = "http://tempuri.org/IMoDelXamarinService/NotifyUserDataConfirmedResponse")]
    IAsyncResult BeginNotifyUserDataConfirmed(AsyncCallback callback, object asyncState);
    void EndNotifyUserDataConfirmed(IAsyncResult result);

    [OperationContract(AsyncPattern = true, Action = "http://tempuri.org/IMoDelXamarinService/DeleteMobileUser", ReplyAction = "http://tempuri.org/IMoDelXamarinService/DeleteMobileUserResponse")]
    IAsyncResult BeginDeleteMobileUser(string email, AsyncCallback callback, object asyncState);
    bool EndDeleteMobileUser(IAsyncResult result);
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class XamarinServiceClient : System.ServiceModel.ClientBase<XamarinService>, XamarinService {
    IAsyncResult XamarinService.BeginGetVehicle(string regNo, string pinCode, DeviceType deviceType, AsyncCallback callback, object asyncState) => base.Channel.BeginGetVehicle(regNo, pinCode, deviceType, callback, asyncState);
    Vehicle2 XamarinService.EndGetVehicle(IAsyncResult result) => base.Channel.EndGetVehicle(result);

    IAsyncResult XamarinService.BeginGetVehicleByGuid(Guid guid, DeviceType deviceType, AsyncCallback callback, object asyncState) => base.Channel.BeginGetVehicleByGuid(guid, deviceType, callback, asyncState);
    Vehicle2 XamarinService.EndGetVehicleByGuid(IAsyncResult result) => base.Channel.EndGetVehicleByGuid(result);

    IAsyncResult XamarinService.BeginGetProfile(long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) => base.Channel.BeginGetProfile(profileId, vehicleUid, vehicleKey, callback, asyncState);
    Profile2 XamarinService.EndGetProfile(IAsyncResult result) => base.Channel.EndGetProfile(result);

    IAsyncResult XamarinService.BeginGetForm(long formId, Guid vehicleUid, string vehicleKey, int? versionCode, AsyncCallback callback, object asyncState) => base.Channel.BeginGetForm(formId, vehicleUid, vehicleKey, versionCode, callback, asyncState);
    Form2 XamarinService.EndGetForm(IAsyncResult result) => base.Channel.EndGetForm(result);

    IAsyncResult XamarinService.BeginGetOrderedForm(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode, AsyncCallback callback, object asyncState) => base.Channel.BeginGetOrderedForm(formId, vehicleUid, vehicleKey, deviceType, versionCode, callback, asyncState);
    Form2 XamarinService.EndGetOrderedForm(IAsyncResult result) => base.Channel.EndGetOrderedForm(result);

    IAsyncResult XamarinService.BeginGetFlatCar(long flatCarId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) => base.Channel.BeginGetFlatCar(flatCarId, vehicleUid, vehicleKey, callback, asyncState);
    FlatCarOverall2 XamarinService.EndGetFlatCar(IAsyncResult result) => base.Channel.EndGetFlatCar(result);

    IAsyncResult XamarinService.BeginGetFlatCarSelectors(string selectorName, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) => base.Channel.BeginGetFlatCarSelectors(selectorName, vehicleUid, vehicleKey, callback, asyncState);
    FlatCarSelector2[] XamarinService.EndGetFlatCarSelectors(IAsyncResult result) => base.Channel.EndGetFlatCarSelectors(result);

    IAsyncResult XamarinService.BeginGetDamageTree(long? damageTreeId, int? version, AsyncCallback callback, object asyncState) => base.Channel.BeginGetDamageTree(damageTreeId, version, callback, asyncState);
    DamageTree2 XamarinService.EndGetDamageTree(IAsyncResult result) => base.Channel.EndGetDamageTree(result);

    IAsyncResult XamarinService.BeginSubmitDocument(Guid vehicleUid, string vehicleKey, Document2 document, string[] emailTo, AsyncCallback callback, object asyncState) => base.Channel.BeginSubmitDocument(vehicleUid, vehicleKey, document, emailTo, callback, asyncState);
    SubmitResult XamarinService.EndSubmitDocument(IAsyncResult result) => base.Channel.EndSubmitDocument(result);

    IAsyncResult XamarinService.BeginGetDocumentStatus(Guid documentUid, string documentKey, AsyncCallback callback, object asyncState) => base.Channel.BeginGetDocumentStatus(documentUid, documentKey, callback, asyncState);
    DocumentStatus XamarinService.EndGetDocumentStatus(IAsyncResult result) => base.Channel.EndGetDocumentStatus(result);

    IAsyncResult XamarinService.BeginGetUnsubmittedBinaries(DocumentBinaryType binaryType, Guid documentUid, string documentKey, AsyncCallback callback, object asyncState) => base.Channel.BeginGetUnsubmittedBinaries(binaryType, documentUid, documentKey, callback, asyncState);
    Guid[] XamarinService.EndGetUnsubmittedBinaries(IAsyncResult result) => base.Channel.EndGetUnsubmittedBinaries(result);

    IAsyncResult XamarinService.BeginGetDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) => base.Channel.BeginGetDocuments(formId, profileId, vehicleUid, vehicleKey, callback, asyncState);
    Document2[] XamarinService.EndGetDocuments(IAsyncResult result) => base.Channel.EndGetDocuments(result);

    IAsyncResult XamarinService.BeginGetAllDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) => base.Channel.BeginGetAllDocuments(formId, profileId, vehicleUid, vehicleKey, callback, asyncState);
    Document2[] XamarinService.EndGetAllDocuments(IAsyncResult result) => base.Channel.EndGetAllDocuments(result);

    IAsyncResult XamarinService.BeginSubmitDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids, AsyncCallback callback, object asyncState) => base.Channel.BeginSubmitDocumentGroup(vehicleUid, vehicleKey, documentGuids, callback, asyncState);
    void XamarinService.EndSubmitDocumentGroup(IAsyncResult result) => base.Channel.EndSubmitDocumentGroup(result);

    IAsyncResult XamarinService.BeginCreateDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids, AsyncCallback callback, object asyncState) => base.Channel.BeginCreateDocumentGroup(vehicleUid, vehicleKey, documentGuids, callback, asyncState);
    bool XamarinService.EndCreateDocumentGroup(IAsyncResult result) => base.Channel.EndCreateDocumentGroup(result);

    IAsyncResult XamarinService.BeginGetTranslations(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) => base.Channel.BeginGetTranslations(lastUpdated, versionCode, vehicleUid, vehicleKey, callback, asyncState);
    MobileLocaleEntry[] XamarinService.EndGetTranslations(IAsyncResult result) => base.Channel.EndGetTranslations(result);

    IAsyncResult XamarinService.BeginGetLatestVersion(AsyncCallback callback, object asyncState) => base.Channel.BeginGetLatestVersion(callback, asyncState);
    string XamarinService.EndGetLatestVersion(IAsyncResult result) => base.Channel.EndGetLatestVersion(result);

    IAsyncResult XamarinService.BeginGetDefaultExpensesForm(Guid vehicleUid, AsyncCallback callback, object asyncState) => base.Channel.BeginGetDefaultExpensesForm(vehicleUid, callback, asyncState);
    long XamarinService.EndGetDefaultExpensesForm(IAsyncResult result) => base.Channel.EndGetDefaultExpensesForm(result);

    IAsyncResult XamarinService.BeginUpdateFcmDeviceRegistration(string deviceNo, string token, PDAClientOSType osType, string userName, AsyncCallback callback, object asyncState) => base.Channel.BeginUpdateFcmDeviceRegistration(deviceNo, token, osType, userName, callback, asyncState);
    void XamarinService.EndUpdateFcmDeviceRegistration(IAsyncResult result) => base.Channel.EndUpdateFcmDeviceRegistration(result);

    IAsyncResult XamarinService.BeginGetPushRequests(string deviceNo, PDAClientOSType osType, string[] requestNames, AsyncCallback callback, object asyncState) => base.Channel.BeginGetPushRequests(deviceNo, osType, requestNames, callback, asyncState);
    DevicePushRequestInfo[] XamarinService.EndGetPushRequests(IAsyncResult result) => base.Channel.EndGetPushRequests(result);

    IAsyncResult XamarinService.BeginGetPushRequestsForUser(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid, AsyncCallback callback, object asyncState) => base.Channel.BeginGetPushRequestsForUser(osType, requestNames, startDate, jobGuid, callback, asyncState);
    DevicePushRequestInfo[] XamarinService.EndGetPushRequestsForUser(IAsyncResult result) => base.Channel.EndGetPushRequestsForUser(result);

    IAsyncResult XamarinService.BeginNotifyNotificationsRead(Guid[] notificationIds, AsyncCallback callback, object asyncState) => base.Channel.BeginNotifyNotificationsRead(notificationIds, callback, asyncState);
    void XamarinService.EndNotifyNotificationsRead(IAsyncResult result) => base.Channel.EndNotifyNotificationsRead(result);

    IAsyncResult XamarinService.BeginAddDeviceActivity(DeviceActivity deviceActivity, AsyncCallback callback, object asyncState) => base.Channel.BeginAddDeviceActivity(deviceActivity, callback, asyncState);
    void XamarinService.EndAddDeviceActivity(IAsyncResult result) => base.Channel.EndAddDeviceActivity(result);

    IAsyncResult XamarinService.BeginAuthenticateUser(string username, string password, string cultureName, PDAClientOSType osType, string osDescription, AsyncCallback callback, object asyncState) => base.Channel.BeginAuthenticateUser(username, password, cultureName, osType, osDescription, callback, asyncState);
    MoDel.Server.Entities.MobileMembership.MobileUserView XamarinService.EndAuthenticateUser(IAsyncResult result) => base.Channel.EndAuthenticateUser(result);

    IAsyncResult XamarinService.BeginCheckIsUsernameAvailable(string username, AsyncCallback callback, object asyncState) => base.Channel.BeginCheckIsUsernameAvailable(username, callback, asyncState);
    bool XamarinService.EndCheckIsUsernameAvailable(IAsyncResult result) => base.Channel.EndCheckIsUsernameAvailable(result);

    IAsyncResult XamarinService.BeginCreateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password, AsyncCallback callback, object asyncState) => base.Channel.BeginCreateUser(user, password, callback, asyncState);
    MoDel.Server.Entities.MobileMembership.MobileUserView XamarinService.EndCreateUser(IAsyncResult result) => base.Channel.EndCreateUser(result);

    IAsyncResult XamarinService.BeginRequestResetCode(string email, string username, string cultureName, AsyncCallback callback, object asyncState) => base.Channel.BeginRequestResetCode(email, username, cultureName, callback, asyncState);
    void XamarinService.EndRequestResetCode(IAsyncResult result) => base.Channel.EndRequestResetCode(result);

    IAsyncResult XamarinService.BeginValidateResetCode(string username, string resetCode, AsyncCallback callback, object asyncState) => base.Channel.BeginValidateResetCode(username, resetCode, callback, asyncState);
    void XamarinService.EndValidateResetCode(IAsyncResult result) => base.Channel.EndValidateResetCode(result);

    IAsyncResult XamarinService.BeginValidatePasswordConfirmCode(Guid userGuid, string pinCode, AsyncCallback callback, object asyncState) => base.Channel.BeginValidatePasswordConfirmCode(userGuid, pinCode, callback, asyncState);
    void XamarinService.EndValidatePasswordConfirmCode(IAsyncResult result) => base.Channel.EndValidatePasswordConfirmCode(result);

    IAsyncResult XamarinService.BeginChangePassword(string username, string resetCode, string newPassword, AsyncCallback callback, object asyncState) => base.Channel.BeginChangePassword(username, resetCode, newPassword, callback, asyncState);
    void XamarinService.EndChangePassword(IAsyncResult result) => base.Channel.EndChangePassword(result);

    IAsyncResult XamarinService.BeginUpdateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, AsyncCallback callback, object asyncState) => base.Channel.BeginUpdateUser(user, callback, asyncState);
    MoDel.Server.Entities.MobileMembership.MobileUserView XamarinService.EndUpdateUser(IAsyncResult result) => base.Channel.EndUpdateUser(result);

    IAsyncResult XamarinService.BeginSaveDriverSettings(DriverSettings settings, AsyncCallback callback, object asyncState) => base.Channel.BeginSaveDriverSettings(settings, callback, asyncState);
    void XamarinService.EndSaveDriverSettings(IAsyncResult result) => base.Channel.EndSaveDriverSettings(result);

    IAsyncResult XamarinService.BeginRequestPasswordConfirmationCode(Guid userGuid, string cultureName, AsyncCallback callback, object asyncState) => base.Channel.BeginRequestPasswordConfirmationCode(userGuid, cultureName, callback, asyncState);
    void XamarinService.EndRequestPasswordConfirmationCode(IAsyncResult result) => base.Channel.EndRequestPasswordConfirmationCode(result);

    IAsyncResult XamarinService.BeginRequestPasswordConfirmationCodeForUsername(string username, string cultureName, AsyncCallback callback, object asyncState) => base.Channel.BeginRequestPasswordConfirmationCodeForUsername(username, cultureName, callback, asyncState);
    void XamarinService.EndRequestPasswordConfirmationCodeForUsername(IAsyncResult result) => base.Channel.EndRequestPasswordConfirmationCodeForUsername(result);

    IAsyncResult XamarinService.BeginActivateUser(string username, string confirmationCode, AsyncCallback callback, object asyncState) => base.Channel.BeginActivateUser(username, confirmationCode, callback, asyncState);
    void XamarinService.EndActivateUser(IAsyncResult result) => base.Channel.EndActivateUser(result);

    IAsyncResult XamarinService.BeginUpdateVehicleForDocuments(Guid oldGuid, Guid newGuid, AsyncCallback callback, object asyncState) => base.Channel.BeginUpdateVehicleForDocuments(oldGuid, newGuid, callback, asyncState);
    void XamarinService.EndUpdateVehicleForDocuments(IAsyncResult result) => base.Channel.EndUpdateVehicleForDocuments(result);

    IAsyncResult XamarinService.BeginGetBaseGuidForJobId(Guid jobGuid, AsyncCallback callback, object asyncState) => base.Channel.BeginGetBaseGuidForJobId(jobGuid, callback, asyncState);
    Guid? XamarinService.EndGetBaseGuidForJobId(IAsyncResult result) => base.Channel.EndGetBaseGuidForJobId(result);

    IAsyncResult XamarinService.BeginNotifyVehicleDownloaded(Guid guid, string deviceNo, bool automatically, AsyncCallback callback, object asyncState) => base.Channel.BeginNotifyVehicleDownloaded(guid, deviceNo, automatically, callback, asyncState);
    void XamarinService.EndNotifyVehicleDownloaded(IAsyncResult result) => base.Channel.EndNotifyVehicleDownloaded(result);

    IAsyncResult XamarinService.BeginNotifyVehicleRemoved(Guid guid, string deviceNo, AsyncCallback callback, object asyncState) => base.Channel.BeginNotifyVehicleRemoved(guid, deviceNo, callback, asyncState);
    void XamarinService.EndNotifyVehicleRemoved(IAsyncResult result) => base.Channel.EndNotifyVehicleRemoved(result);

    IAsyncResult XamarinService.BeginGetMessages(Guid? vehicleGuid, DateTime? afterDate, AsyncCallback callback, object asyncState) => base.Channel.BeginGetMessages(vehicleGuid, afterDate, callback, asyncState);
    MobileMessageView[] XamarinService.EndGetMessages(IAsyncResult result) => base.Channel.EndGetMessages(result);

    IAsyncResult XamarinService.BeginSendMessage(string message, Guid vehicleGuid, AsyncCallback callback, object asyncState) => base.Channel.BeginSendMessage(message, vehicleGuid, callback, asyncState);
    MobileMessageView XamarinService.EndSendMessage(IAsyncResult result) => base.Channel.EndSendMessage(result);

    IAsyncResult XamarinService.BeginGetAccountFormOrdering(long profileId, Guid vehicleGuid, AsyncCallback callback, object asyncState) => base.Channel.BeginGetAccountFormOrdering(profileId, vehicleGuid, callback, asyncState);
    MobileAccountFormOrder[] XamarinService.EndGetAccountFormOrdering(IAsyncResult result) => base.Channel.EndGetAccountFormOrdering(result);

    IAsyncResult XamarinService.BeginSendJobActive(long profileId, Guid vehicleUid, AsyncCallback callback, object asyncState) => base.Channel.BeginSendJobActive(profileId, vehicleUid, callback, asyncState);
    bool XamarinService.EndSendJobActive(IAsyncResult result) => base.Channel.EndSendJobActive(result);

    IAsyncResult XamarinService.BeginSendUsernameSMS(string firstName, string lastName, string phoneNumber, string email, AsyncCallback callback, object asyncState) => base.Channel.BeginSendUsernameSMS(firstName, lastName, phoneNumber, email, callback, asyncState);
    void XamarinService.EndSendUsernameSMS(IAsyncResult result) => base.Channel.EndSendUsernameSMS(result);

    IAsyncResult XamarinService.BeginAddMultipleCheckInOut(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions, AsyncCallback callback, object asyncState) => base.Channel.BeginAddMultipleCheckInOut(mobileUserGuid, actions, callback, asyncState);
    bool XamarinService.EndAddMultipleCheckInOut(IAsyncResult result) => base.Channel.EndAddMultipleCheckInOut(result);

    IAsyncResult XamarinService.BeginGetMobileAppLatestVersion(AsyncCallback callback, object asyncState) => base.Channel.BeginGetMobileAppLatestVersion(callback, asyncState);
    string XamarinService.EndGetMobileAppLatestVersion(IAsyncResult result) => base.Channel.EndGetMobileAppLatestVersion(result);

    IAsyncResult XamarinService.BeginPing(AsyncCallback callback, object asyncState) => base.Channel.BeginPing(callback, asyncState);
    void XamarinService.EndPing(IAsyncResult result) => base.Channel.EndPing(result);

    IAsyncResult XamarinService.BeginNotifyUserDataConfirmed(AsyncCallback callback, object asyncState) => base.Channel.BeginNotifyUserDataConfirmed(callback, asyncState);
    void XamarinService.EndNotifyUserDataConfirmed(IAsyncResult result) => base.Channel.EndNotifyUserDataConfirmed(result);

    IAsyncResult XamarinService.BeginDeleteMobileUser(string email, AsyncCallback callback, object asyncState) => base.Channel.BeginDeleteMobileUser(email, callback, asyncState);
    bool XamarinService.EndDeleteMobileUser(IAsyncResult result) => base.Channel.EndDeleteMobileUser(result);

    
    public XamarinServiceClient() {
    }

    public XamarinServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }

    public XamarinServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }

    public XamarinServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }

    public XamarinServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public Vehicle2 GetVehicle(string regNo, string pinCode, DeviceType deviceType) {
        return base.Channel.GetVehicle(regNo, pinCode, deviceType);
    }
	
    public Task<Vehicle2> GetVehicleAsync(string regNo, string pinCode, DeviceType deviceType) {
        return base.Channel.GetVehicleAsync(regNo, pinCode, deviceType);
    }
    
    public Vehicle2 GetVehicleByGuid(Guid guid, DeviceType deviceType) {
        return base.Channel.GetVehicleByGuid(guid, deviceType);
    }

    public Task<Vehicle2> GetVehicleByGuidAsync(Guid guid, DeviceType deviceType) {
        return base.Channel.GetVehicleByGuidAsync(guid, deviceType);
    }

    public Profile2 GetProfile(long profileId, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetProfile(profileId, vehicleUid, vehicleKey);
    }

    public Task<Profile2> GetProfileAsync(long profileId, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetProfileAsync(profileId, vehicleUid, vehicleKey);
    }

    public Form2 GetForm(long formId, Guid vehicleUid, string vehicleKey, int? versionCode) {
        return base.Channel.GetForm(formId, vehicleUid, vehicleKey, versionCode);
    }

    public Task<Form2> GetFormAsync(long formId, Guid vehicleUid, string vehicleKey, int? versionCode) {
        return base.Channel.GetFormAsync(formId, vehicleUid, vehicleKey, versionCode);
    }

    public Form2 GetOrderedForm(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode) {
        return base.Channel.GetOrderedForm(formId, vehicleUid, vehicleKey, deviceType, versionCode);
    }

    public Task<Form2> GetOrderedFormAsync(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode) {
        return base.Channel.GetOrderedFormAsync(formId, vehicleUid, vehicleKey, deviceType, versionCode);
    }

    public FlatCarOverall2 GetFlatCar(long flatCarId, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetFlatCar(flatCarId, vehicleUid, vehicleKey);
    }

    public Task<FlatCarOverall2> GetFlatCarAsync(long flatCarId, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetFlatCarAsync(flatCarId, vehicleUid, vehicleKey);
    }

    public FlatCarSelector2[] GetFlatCarSelectors(string selectorName, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetFlatCarSelectors(selectorName, vehicleUid, vehicleKey);
    }

    public Task<FlatCarSelector2[]> GetFlatCarSelectorsAsync(string selectorName, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetFlatCarSelectorsAsync(selectorName, vehicleUid, vehicleKey);
    }

    public DamageTree2 GetDamageTree(long? damageTreeId, int? version) {
        return base.Channel.GetDamageTree(damageTreeId, version);
    }

    public Task<DamageTree2> GetDamageTreeAsync(long? damageTreeId, int? version) {
        return base.Channel.GetDamageTreeAsync(damageTreeId, version);
    }

    public SubmitResult SubmitDocument(Guid vehicleUid, string vehicleKey, Document2 document, string[] emailTo) {
        return base.Channel.SubmitDocument(vehicleUid, vehicleKey, document, emailTo);
    }

    public Task<SubmitResult> SubmitDocumentAsync(Guid vehicleUid, string vehicleKey, Document2 document, string[] emailTo) {
        return base.Channel.SubmitDocumentAsync(vehicleUid, vehicleKey, document, emailTo);
    }

    public DocumentStatus GetDocumentStatus(Guid documentUid, string documentKey) {
        return base.Channel.GetDocumentStatus(documentUid, documentKey);
    }

    public Task<DocumentStatus> GetDocumentStatusAsync(Guid documentUid, string documentKey) {
        return base.Channel.GetDocumentStatusAsync(documentUid, documentKey);
    }

    public Guid[] GetUnsubmittedBinaries(DocumentBinaryType binaryType, Guid documentUid, string documentKey) {
        return base.Channel.GetUnsubmittedBinaries(binaryType, documentUid, documentKey);
    }

    public Task<Guid[]> GetUnsubmittedBinariesAsync(DocumentBinaryType binaryType, Guid documentUid, string documentKey) {
        return base.Channel.GetUnsubmittedBinariesAsync(binaryType, documentUid, documentKey);
    }

    public Document2[] GetDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetDocuments(formId, profileId, vehicleUid, vehicleKey);
    }

    public Task<Document2[]> GetDocumentsAsync(long formId, long profileId, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetDocumentsAsync(formId, profileId, vehicleUid, vehicleKey);
    }

    public Document2[] GetAllDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetAllDocuments(formId, profileId, vehicleUid, vehicleKey);
    }

    public Task<Document2[]> GetAllDocumentsAsync(long formId, long profileId, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetAllDocumentsAsync(formId, profileId, vehicleUid, vehicleKey);
    }

	public void SubmitDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids) {
        base.Channel.SubmitDocumentGroup(vehicleUid, vehicleKey, documentGuids);
    }

	public Task SubmitDocumentGroupAsync(Guid vehicleUid, string vehicleKey, Guid[] documentGuids) {
        return base.Channel.SubmitDocumentGroupAsync(vehicleUid, vehicleKey, documentGuids);
    }

    public bool CreateDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids) {
        return base.Channel.CreateDocumentGroup(vehicleUid, vehicleKey, documentGuids);
    }

    public Task<bool> CreateDocumentGroupAsync(Guid vehicleUid, string vehicleKey, Guid[] documentGuids) {
        return base.Channel.CreateDocumentGroupAsync(vehicleUid, vehicleKey, documentGuids);
    }

    public MobileLocaleEntry[] GetTranslations(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetTranslations(lastUpdated, versionCode, vehicleUid, vehicleKey);
    }

    public Task<MobileLocaleEntry[]> GetTranslationsAsync(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey) {
        return base.Channel.GetTranslationsAsync(lastUpdated, versionCode, vehicleUid, vehicleKey);
    }

    public string GetLatestVersion() {
        return base.Channel.GetLatestVersion();
    }

    public Task<string> GetLatestVersionAsync() {
        return base.Channel.GetLatestVersionAsync();
    }

    public long GetDefaultExpensesForm(Guid vehicleUid) {
        return base.Channel.GetDefaultExpensesForm(vehicleUid);
    }

    public Task<long> GetDefaultExpensesFormAsync(Guid vehicleUid) {
        return base.Channel.GetDefaultExpensesFormAsync(vehicleUid);
    }

    public void UpdateFcmDeviceRegistration(string deviceNo, string token, PDAClientOSType osType, string userName) {
        base.Channel.UpdateFcmDeviceRegistration(deviceNo, token, osType, userName);
    }

    public Task UpdateFcmDeviceRegistrationAsync(string deviceNo, string token, PDAClientOSType osType, string userName) {
        return base.Channel.UpdateFcmDeviceRegistrationAsync(deviceNo, token, osType, userName);
    }

    public DevicePushRequestInfo[] GetPushRequests(string deviceNo, PDAClientOSType osType, string[] requestNames) {
        return base.Channel.GetPushRequests(deviceNo, osType, requestNames);
    }

    public Task<DevicePushRequestInfo[]> GetPushRequestsAsync(string deviceNo, PDAClientOSType osType, string[] requestNames) {
        return base.Channel.GetPushRequestsAsync(deviceNo, osType, requestNames);
    }

    public DevicePushRequestInfo[] GetPushRequestsForUser(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid) {
        return base.Channel.GetPushRequestsForUser(osType, requestNames, startDate, jobGuid);
    }

    public Task<DevicePushRequestInfo[]> GetPushRequestsForUserAsync(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid) {
        return base.Channel.GetPushRequestsForUserAsync(osType, requestNames, startDate, jobGuid);
    }

    public void NotifyNotificationsRead(Guid[] notificationIds) {
        base.Channel.NotifyNotificationsRead(notificationIds);
    }

    public Task NotifyNotificationsReadAsync(Guid[] notificationIds) {
        return base.Channel.NotifyNotificationsReadAsync(notificationIds);
    }

    public void AddDeviceActivity(DeviceActivity deviceActivity) {
        base.Channel.AddDeviceActivity(deviceActivity);
    }

    public Task AddDeviceActivityAsync(DeviceActivity deviceActivity) {
        return base.Channel.AddDeviceActivityAsync(deviceActivity);
    }

    public MoDel.Server.Entities.MobileMembership.MobileUserView AuthenticateUser(string username, string password, string cultureName, PDAClientOSType osType, string osDescription) {
        return base.Channel.AuthenticateUser(username, password, cultureName, osType, osDescription);
    }

    public Task<MoDel.Server.Entities.MobileMembership.MobileUserView> AuthenticateUserAsync(string username, string password, string cultureName, PDAClientOSType osType, string osDescription) {
        return base.Channel.AuthenticateUserAsync(username, password, cultureName, osType, osDescription);
    }

    public bool CheckIsUsernameAvailable(string username) {
        return base.Channel.CheckIsUsernameAvailable(username);
    }

    public Task<bool> CheckIsUsernameAvailableAsync(string username) {
        return base.Channel.CheckIsUsernameAvailableAsync(username);
    }

    public MoDel.Server.Entities.MobileMembership.MobileUserView CreateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password) {
        return base.Channel.CreateUser(user, password);
    }

    public Task<MoDel.Server.Entities.MobileMembership.MobileUserView> CreateUserAsync(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password) {
        return base.Channel.CreateUserAsync(user, password);
    }

    public void RequestResetCode(string email, string username, string cultureName) {
        base.Channel.RequestResetCode(email, username, cultureName);
    }

    public Task RequestResetCodeAsync(string email, string username, string cultureName) {
        return base.Channel.RequestResetCodeAsync(email, username, cultureName);
    }

    public void ValidateResetCode(string username, string resetCode) {
        base.Channel.ValidateResetCode(username, resetCode);
    }

    public Task ValidateResetCodeAsync(string username, string resetCode) {
        return base.Channel.ValidateResetCodeAsync(username, resetCode);
    }

    public void ValidatePasswordConfirmCode(Guid userGuid, string pinCode) {
        base.Channel.ValidatePasswordConfirmCode(userGuid, pinCode);
    }

    public Task ValidatePasswordConfirmCodeAsync(Guid userGuid, string pinCode) {
        return base.Channel.ValidatePasswordConfirmCodeAsync(userGuid, pinCode);
    }

    public void ChangePassword(string username, string resetCode, string newPassword) {
        base.Channel.ChangePassword(username, resetCode, newPassword);
    }

    public Task ChangePasswordAsync(string username, string resetCode, string newPassword) {
        return base.Channel.ChangePasswordAsync(username, resetCode, newPassword);
    }

    public MoDel.Server.Entities.MobileMembership.MobileUserView UpdateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user) {
        return base.Channel.UpdateUser(user);
    }

    public Task<MoDel.Server.Entities.MobileMembership.MobileUserView> UpdateUserAsync(MoDel.Server.Entities.MobileMembership.MobileUserView user) {
        return base.Channel.UpdateUserAsync(user);
    }

    public void SaveDriverSettings(DriverSettings settings) {
        base.Channel.SaveDriverSettings(settings);
    }

    public Task SaveDriverSettingsAsync(DriverSettings settings) {
        return base.Channel.SaveDriverSettingsAsync(settings);
    }

    public void RequestPasswordConfirmationCode(Guid userGuid, string cultureName) {
        base.Channel.RequestPasswordConfirmationCode(userGuid, cultureName);
    }

    public Task RequestPasswordConfirmationCodeAsync(Guid userGuid, string cultureName) {
        return base.Channel.RequestPasswordConfirmationCodeAsync(userGuid, cultureName);
    }

    public void RequestPasswordConfirmationCodeForUsername(string username, string cultureName) {
        base.Channel.RequestPasswordConfirmationCodeForUsername(username, cultureName);
    }

    public Task RequestPasswordConfirmationCodeForUsernameAsync(string username, string cultureName) {
        return base.Channel.RequestPasswordConfirmationCodeForUsernameAsync(username, cultureName);
    }

    public void ActivateUser(string username, string confirmationCode) {
        base.Channel.ActivateUser(username, confirmationCode);
    }

    public Task ActivateUserAsync(string username, string confirmationCode) {
        return base.Channel.ActivateUserAsync(username, confirmationCode);
    }

    public void UpdateVehicleForDocuments(Guid oldGuid, Guid newGuid) {
        base.Channel.UpdateVehicleForDocuments(oldGuid, newGuid);
    }

    public Task UpdateVehicleForDocumentsAsync(Guid oldGuid, Guid newGuid) {
        return base.Channel.UpdateVehicleForDocumentsAsync(oldGuid, newGuid);
    }

    public Guid? GetBaseGuidForJobId(Guid jobGuid) {
        return base.Channel.GetBaseGuidForJobId(jobGuid);
    }

    public Task<Guid?> GetBaseGuidForJobIdAsync(Guid jobGuid) {
        return base.Channel.GetBaseGuidForJobIdAsync(jobGuid);
    }

    public void NotifyVehicleDownloaded(Guid guid, string deviceNo, bool automatically) {
        base.Channel.NotifyVehicleDownloaded(guid, deviceNo, automatically);
    }

    public Task NotifyVehicleDownloadedAsync(Guid guid, string deviceNo, bool automatically) {
        return base.Channel.NotifyVehicleDownloadedAsync(guid, deviceNo, automatically);
    }

    public void NotifyVehicleRemoved(Guid guid, string deviceNo) {
        base.Channel.NotifyVehicleRemoved(guid, deviceNo);
    }

    public Task NotifyVehicleRemovedAsync(Guid guid, string deviceNo) {
        return base.Channel.NotifyVehicleRemovedAsync(guid, deviceNo);
    }

    public MobileMessageView[] GetMessages(Guid? vehicleGuid, DateTime? afterDate) {
        return base.Channel.GetMessages(vehicleGuid, afterDate);
    }

    public Task<MobileMessageView[]> GetMessagesAsync(Guid? vehicleGuid, DateTime? afterDate) {
        return base.Channel.GetMessagesAsync(vehicleGuid, afterDate);
    }

    public MobileMessageView SendMessage(string message, Guid vehicleGuid) {
        return base.Channel.SendMessage(message, vehicleGuid);
    }

    public Task<MobileMessageView> SendMessageAsync(string message, Guid vehicleGuid) {
        return base.Channel.SendMessageAsync(message, vehicleGuid);
    }

    public MobileAccountFormOrder[] GetAccountFormOrdering(long profileId, Guid vehicleGuid) {
        return base.Channel.GetAccountFormOrdering(profileId, vehicleGuid);
    }

    public Task<MobileAccountFormOrder[]> GetAccountFormOrderingAsync(long profileId, Guid vehicleGuid) {
        return base.Channel.GetAccountFormOrderingAsync(profileId, vehicleGuid);
    }

    public bool SendJobActive(long profileId, Guid vehicleUid) {
        return base.Channel.SendJobActive(profileId, vehicleUid);
    }

    public Task<bool> SendJobActiveAsync(long profileId, Guid vehicleUid) {
        return base.Channel.SendJobActiveAsync(profileId, vehicleUid);
    }

    public void SendUsernameSMS(string firstName, string lastName, string phoneNumber, string email) {
        base.Channel.SendUsernameSMS(firstName, lastName, phoneNumber, email);
    }

    public Task SendUsernameSMSAsync(string firstName, string lastName, string phoneNumber, string email) {
        return base.Channel.SendUsernameSMSAsync(firstName, lastName, phoneNumber, email);
    }

    public bool AddMultipleCheckInOut(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions) {
        return base.Channel.AddMultipleCheckInOut(mobileUserGuid, actions);
    }

    public Task<bool> AddMultipleCheckInOutAsync(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions) {
        return base.Channel.AddMultipleCheckInOutAsync(mobileUserGuid, actions);
    }

    public string GetMobileAppLatestVersion() {
        return base.Channel.GetMobileAppLatestVersion();
    }

    public Task<string> GetMobileAppLatestVersionAsync() {
        return base.Channel.GetMobileAppLatestVersionAsync();
    }

	public void Ping() {
        base.Channel.Ping();
    }

	public Task PingAsync() {
        return base.Channel.PingAsync();
    }

    public void NotifyUserDataConfirmed() {
        base.Channel.NotifyUserDataConfirmed();
    }

    public Task NotifyUserDataConfirmedAsync() {
        return base.Channel.NotifyUserDataConfirmedAsync();
    }

    public bool DeleteMobileUser(string email) {
        return base.Channel.DeleteMobileUser(email);
    }

    public Task<bool> DeleteMobileUserAsync(string email) {
        return base.Channel.DeleteMobileUserAsync(email);
    }

    public static async Task<XamarinServiceClient> CreateAsync(
        IEndpointBehavior endpointBehaviour)
    {
        var routes = await XamarinBrokerServiceClient.GetCurrentRoutesAsync(endpointBehaviour, default(CancellationToken));
        var uri = routes.ClientServiceURL;
        var endpoint = new EndpointAddress(uri);
        var binding = CreateBinding();

        var client = new XamarinServiceClient(binding, endpoint);
        client.Endpoint.EndpointBehaviors.Add(endpointBehaviour);
        client.InnerChannel.OperationTimeout = TimeSpan.FromSeconds(90);
        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        System.Net.ServicePointManager.ServerCertificateValidationCallback +=
        (sender, certificate, chain, sslPolicyErrors) =>
        {
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
                return true;
            return false;
        };
        return client;
    }

    private static BasicHttpBinding CreateBinding()
    {
        var binding = new BasicHttpBinding
        {
            Name = "basicHttpBinding",
            MaxBufferSize = int.MaxValue,
            MaxReceivedMessageSize = int.MaxValue
        };
        var time = new TimeSpan(0,0,30);
        binding.SendTimeout = time;
        binding.OpenTimeout = time;
        binding.ReceiveTimeout = time;
        return binding;
    }

    protected override XamarinService CreateChannel()
    {
        return new XamarinServiceChannel(this);
    }
    
    private class XamarinServiceChannel : ChannelBase<XamarinService>, XamarinService
    {

        public async Task<Vehicle2> GetVehicleAsync(string regNo, string pinCode, DeviceType deviceType) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, string, DeviceType, AsyncCallback, object, IAsyncResult>(
					BeginGetVehicle),
				new Func<IAsyncResult, Vehicle2>(
					EndGetVehicle),
				regNo, pinCode, deviceType, TaskCreationOptions.None);
        }

        public async Task<Vehicle2> GetVehicleByGuidAsync(Guid guid, DeviceType deviceType) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, DeviceType, AsyncCallback, object, IAsyncResult>(
					BeginGetVehicleByGuid),
				new Func<IAsyncResult, Vehicle2>(
					EndGetVehicleByGuid),
				guid, deviceType, TaskCreationOptions.None);
        }

        public async Task<Profile2> GetProfileAsync(long profileId, Guid vehicleUid, string vehicleKey) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<long, Guid, string, AsyncCallback, object, IAsyncResult>(
					BeginGetProfile),
				new Func<IAsyncResult, Profile2>(
					EndGetProfile),
				profileId, vehicleUid, vehicleKey, TaskCreationOptions.None);
        }

        public async Task<Form2> GetFormAsync(long formId, Guid vehicleUid, string vehicleKey, int? versionCode) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginGetForm(formId, vehicleUid, vehicleKey, versionCode,
					callback, asyncState),
				new Func<IAsyncResult, Form2>(
					EndGetForm),
				null);
        }

        public async Task<Form2> GetOrderedFormAsync(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginGetOrderedForm(formId, vehicleUid, vehicleKey, deviceType, versionCode,
					callback, asyncState),
				new Func<IAsyncResult, Form2>(
					EndGetOrderedForm),
				null);
        }

        public async Task<FlatCarSelector2[]> GetFlatCarSelectorsAsync(string selectorName, Guid vehicleUid, string vehicleKey) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, Guid, string, AsyncCallback, object, IAsyncResult>(
					BeginGetFlatCarSelectors),
				new Func<IAsyncResult, FlatCarSelector2[]>(
					EndGetFlatCarSelectors),
				selectorName, vehicleUid, vehicleKey, TaskCreationOptions.None);
        }

        public async Task<string> GetLatestVersionAsync() {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				BeginGetLatestVersion,
				EndGetLatestVersion,
				null,
				TaskCreationOptions.None);
        }

        public async Task<long> GetDefaultExpensesFormAsync(Guid vehicleUid) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, AsyncCallback, object, IAsyncResult>(
					BeginGetDefaultExpensesForm),
				new Func<IAsyncResult, long>(
					EndGetDefaultExpensesForm),
				vehicleUid,
				TaskCreationOptions.None);
        }

        public async Task<FlatCarOverall2> GetFlatCarAsync(long flatCarId, Guid vehicleUid, string vehicleKey) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<long, Guid, string, AsyncCallback, object, IAsyncResult>(
					BeginGetFlatCar),
				new Func<IAsyncResult, FlatCarOverall2>(
					EndGetFlatCar),
				flatCarId, vehicleUid, vehicleKey, TaskCreationOptions.None);
        }

        public async Task<MobileLocaleEntry[]> GetTranslationsAsync(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginGetTranslations(lastUpdated, versionCode, vehicleUid,
					   vehicleKey, callback, asyncState),
				new Func<IAsyncResult, MobileLocaleEntry[]>(
					EndGetTranslations),
					null);
        }

        public async Task<Document2[]> GetDocumentsAsync(long formId, long profileId, Guid vehicleUid, string vehicleKey) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginGetDocuments(formId, profileId, vehicleUid, vehicleKey,
					callback, asyncState),
				new Func<IAsyncResult, Document2[]>(
					EndGetDocuments),
					null);
        }

        public async Task<Document2[]> GetAllDocumentsAsync(long formId, long profileId, Guid vehicleUid, string vehicleKey) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginGetAllDocuments(formId, profileId, vehicleUid, vehicleKey,
					callback, asyncState),
				new Func<IAsyncResult, Document2[]>(
					EndGetAllDocuments),
					null);
        }

        public async Task<bool> CreateDocumentGroupAsync(Guid vehicleUid, string vehicleKey, Guid[] documentGuids) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, string, Guid[], AsyncCallback, object, IAsyncResult>(
					BeginCreateDocumentGroup),
				new Func<IAsyncResult, bool>(
					EndCreateDocumentGroup),
				vehicleUid, vehicleKey, documentGuids, TaskCreationOptions.None);
        }

        public async Task SubmitDocumentGroupAsync(Guid vehicleUid, string vehicleKey, Guid[] documentGuids) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, string, Guid[], AsyncCallback, object, IAsyncResult>(
					BeginSubmitDocumentGroup),
				new Action<IAsyncResult>(
					EndSubmitDocumentGroup),
				vehicleUid, vehicleKey, documentGuids, TaskCreationOptions.None);
        }

        public async Task<SubmitResult> SubmitDocumentAsync(Guid vehicleUid, string vehicleKey, Document2 document, string[] emailTo)
        {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
                (callback, asyncState) => BeginSubmitDocument(vehicleUid, vehicleKey, document, emailTo,
                    callback, asyncState),
                new Func<IAsyncResult, SubmitResult>(
                    EndSubmitDocument),
                    TaskCreationOptions.None);
        }

        public async Task<DocumentStatus> GetDocumentStatusAsync(Guid documentGuid, string documentKey) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, string, AsyncCallback, object, IAsyncResult>(
					BeginGetDocumentStatus),
				new Func<IAsyncResult, DocumentStatus>(
					EndGetDocumentStatus),
				documentGuid, documentKey, TaskCreationOptions.None);
        }

        public async Task<Guid[]> GetUnsubmittedBinariesAsync(DocumentBinaryType binaryType, Guid documentGuid, string documentKey) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<DocumentBinaryType, Guid, string, AsyncCallback, object, IAsyncResult>(
					BeginGetUnsubmittedBinaries),
				new Func<IAsyncResult, Guid[]>(
					EndGetUnsubmittedBinaries),
				binaryType, documentGuid, documentKey, TaskCreationOptions.None);
        }

        public async Task UpdateFcmDeviceRegistrationAsync(string deviceNo, string token, PDAClientOSType osType, string userName) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginUpdateFcmDeviceRegistration(deviceNo, token, osType, userName,
					callback, asyncState),
				new Action<IAsyncResult>(
					EndUpdateFcmDeviceRegistration),
				TaskCreationOptions.None);
        }

        public async Task<DevicePushRequestInfo[]> GetPushRequestsAsync(string deviceNo, PDAClientOSType osType, string[] requestNames) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, PDAClientOSType, string[], AsyncCallback, object, IAsyncResult>(
					BeginGetPushRequests),
				new Func<IAsyncResult, DevicePushRequestInfo[]>(
					EndGetPushRequests),
				deviceNo, osType, requestNames, TaskCreationOptions.None);
        }

        public async Task<DevicePushRequestInfo[]> GetPushRequestsForUserAsync(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginGetPushRequestsForUser(osType, requestNames, startDate, jobGuid,
					callback, asyncState),
				new Func<IAsyncResult, DevicePushRequestInfo[]>(
					EndGetPushRequestsForUser),
				TaskCreationOptions.None);
        }

        public async Task AddDeviceActivityAsync(DeviceActivity deviceActivity) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginAddDeviceActivity(deviceActivity,
					callback, asyncState),
				new Action<IAsyncResult>(
					EndAddDeviceActivity),
				TaskCreationOptions.None);
        }

        public async Task<MoDel.Server.Entities.MobileMembership.MobileUserView> AuthenticateUserAsync(string username, string password, string cultureName, PDAClientOSType osType, string osDescription) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginAuthenticateUser(username, password, cultureName, osType, osDescription,
					callback, asyncState),
				new Func<IAsyncResult, MoDel.Server.Entities.MobileMembership.MobileUserView>(
					EndAuthenticateUser),
				TaskCreationOptions.None);
        }

        public async Task<MoDel.Server.Entities.MobileMembership.MobileUserView> CreateUserAsync(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<MoDel.Server.Entities.MobileMembership.MobileUserView, string, AsyncCallback, object, IAsyncResult>(
					BeginCreateUser),
				new Func<IAsyncResult, MoDel.Server.Entities.MobileMembership.MobileUserView>(
					EndCreateUser),
				user, password, TaskCreationOptions.None);
        }

        public async Task RequestResetCodeAsync(string email, string username, string cultureName) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, string, string, AsyncCallback, object, IAsyncResult>(
					BeginRequestResetCode),
				new Action<IAsyncResult>(
					EndRequestResetCode),
				email, username, cultureName, TaskCreationOptions.None);
        }

        public async Task ValidateResetCodeAsync(string username, string resetCode) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, string, AsyncCallback, object, IAsyncResult>(
					BeginValidateResetCode),
				new Action<IAsyncResult>(
					EndValidateResetCode),
				username, resetCode, TaskCreationOptions.None);
        }

        public async Task ChangePasswordAsync(string username, string resetCode, string newPassword) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, string, string, AsyncCallback, object, IAsyncResult>(
					BeginChangePassword),
				new Action<IAsyncResult>(
					EndChangePassword),
				username, resetCode, newPassword, TaskCreationOptions.None);
        }

        public async Task<MoDel.Server.Entities.MobileMembership.MobileUserView> UpdateUserAsync(MoDel.Server.Entities.MobileMembership.MobileUserView user) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func< MoDel.Server.Entities.MobileMembership.MobileUserView, AsyncCallback, object, IAsyncResult>(
					BeginUpdateUser),
				new Func<IAsyncResult, MoDel.Server.Entities.MobileMembership.MobileUserView>(
					EndUpdateUser),
				user, TaskCreationOptions.None);
        }

        public async Task ValidatePasswordConfirmCodeAsync(Guid userGuid, string pinCode) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, string, AsyncCallback, object, IAsyncResult>(
					BeginValidatePasswordConfirmCode),
				new Action<IAsyncResult>(
					EndValidatePasswordConfirmCode),
				userGuid, pinCode, TaskCreationOptions.None);
        }

        public async Task RequestPasswordConfirmationCodeAsync(Guid userGuid, string cultureName) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, string, AsyncCallback, object, IAsyncResult>(
					BeginRequestPasswordConfirmationCode),
				new Action<IAsyncResult>(
					EndRequestPasswordConfirmationCode),
				userGuid, cultureName, TaskCreationOptions.None);
        }

        public async Task RequestPasswordConfirmationCodeForUsernameAsync(string username, string cultureName) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, string, AsyncCallback, object, IAsyncResult>(
					BeginRequestPasswordConfirmationCodeForUsername),
				new Action<IAsyncResult>(
					EndRequestPasswordConfirmationCodeForUsername),
				username, cultureName, TaskCreationOptions.None);
        }

        public async Task SaveDriverSettingsAsync(DriverSettings settings) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<DriverSettings, AsyncCallback, object, IAsyncResult>(
					BeginSaveDriverSettings),
				new Action<IAsyncResult>(
					EndSaveDriverSettings),
				settings, TaskCreationOptions.None);
        }

        public async Task ActivateUserAsync(string username, string confirmationCode) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, string, AsyncCallback, object, IAsyncResult>(
					BeginActivateUser),
				new Action<IAsyncResult>(
					EndActivateUser),
				username, confirmationCode, TaskCreationOptions.None);
        }

        public async Task UpdateVehicleForDocumentsAsync(Guid oldGuid, Guid newGuid) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, Guid, AsyncCallback, object, IAsyncResult>(
					BeginUpdateVehicleForDocuments),
				new Action<IAsyncResult>(
					EndUpdateVehicleForDocuments),
				oldGuid, newGuid, TaskCreationOptions.None);
        }

        public async Task<Guid?> GetBaseGuidForJobIdAsync(Guid jobGuid) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, AsyncCallback, object, IAsyncResult>(
					BeginGetBaseGuidForJobId),
				new Func<IAsyncResult, Guid?>(
					EndGetBaseGuidForJobId),
				jobGuid, TaskCreationOptions.None);
        }

        public async Task NotifyVehicleDownloadedAsync(Guid guid, string deviceNo, bool automatically) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, string, bool, AsyncCallback, object, IAsyncResult>(
					BeginNotifyVehicleDownloaded),
				new Action<IAsyncResult>(
					EndNotifyVehicleDownloaded),
				guid, deviceNo, automatically, TaskCreationOptions.None);
        }

        public async Task<MobileMessageView[]> GetMessagesAsync(Guid? vehicleGuid, DateTime? afterDate) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid?, DateTime?, AsyncCallback, object, IAsyncResult>(
					BeginGetMessages),
				new Func<IAsyncResult, MobileMessageView[]>(
					EndGetMessages),
				vehicleGuid, afterDate, TaskCreationOptions.None);
        }

        public async Task<MobileMessageView> SendMessageAsync(string message, Guid vehicleGuid) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, Guid, AsyncCallback, object, IAsyncResult>(
					BeginSendMessage),
				new Func <IAsyncResult, MobileMessageView>(
					EndSendMessage),
				message, vehicleGuid, TaskCreationOptions.None);
        }

        public async Task<MobileAccountFormOrder[]> GetAccountFormOrderingAsync(long profileId, Guid vehicleGuid) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<long, Guid, AsyncCallback, object, IAsyncResult>(
					BeginGetAccountFormOrdering),
				new Func<IAsyncResult, MobileAccountFormOrder[]>(
					EndGetAccountFormOrdering),
				profileId, vehicleGuid, TaskCreationOptions.None);
        }

        public async Task<bool> SendJobActiveAsync(long profileId, Guid vehicleUid) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<long, Guid, AsyncCallback, object, IAsyncResult>(
					BeginSendJobActive),
				new Func<IAsyncResult, bool>(
					EndSendJobActive),
				profileId, vehicleUid, TaskCreationOptions.None);
        }

        public async Task NotifyVehicleRemovedAsync(Guid guid, string deviceNo) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, string, AsyncCallback, object, IAsyncResult>(
					BeginNotifyVehicleRemoved),
				new Action<IAsyncResult>(
					EndNotifyVehicleRemoved),
				guid, deviceNo, TaskCreationOptions.None);
        }

        public async Task SendUsernameSMSAsync(string firstName, string lastName, string phoneNumber, string email) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				(callback, asyncState) => BeginSendUsernameSMS(firstName, lastName, phoneNumber, email,
					callback, asyncState),
				new Action<IAsyncResult>(
					EndSendUsernameSMS),
				null);
        }

        public async Task NotifyNotificationsReadAsync(Guid[] notificationIds) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid[], AsyncCallback, object, IAsyncResult>(
					BeginNotifyNotificationsRead),
				new Action<IAsyncResult>(
					EndNotifyNotificationsRead),
				notificationIds, TaskCreationOptions.None);
        }

        public async Task AddCheckInOutAsync(Guid mobileUserGuid, Guid vehicleGuid, CheckInOut action) {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, Guid, CheckInOut, AsyncCallback, object, IAsyncResult>(
					BeginAddCheckInOut),
				new Action<IAsyncResult>(
					EndAddCheckInOut),
				mobileUserGuid, vehicleGuid, action, TaskCreationOptions.None);
        }

        public async Task<bool> AddMultipleCheckInOutAsync(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<Guid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]>, AsyncCallback, object, IAsyncResult>(
					BeginAddMultipleCheckInOut),
				new Func<IAsyncResult, bool>(
					EndAddMultipleCheckInOut),
				mobileUserGuid, actions, TaskCreationOptions.None);
        }

        public async Task<bool> CheckIsUsernameAvailableAsync(string username) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, AsyncCallback, object, IAsyncResult>(
					BeginCheckIsUsernameAvailable),
				new Func<IAsyncResult, bool>(
					EndCheckIsUsernameAvailable),
				username, TaskCreationOptions.None);
        }

        public async Task<string> GetMobileAppLatestVersionAsync() {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<AsyncCallback, object, IAsyncResult>(
					BeginGetMobileAppLatestVersion),
				new Func<IAsyncResult, string>(
					EndGetMobileAppLatestVersion),
				null, TaskCreationOptions.None);
        }

        public async Task PingAsync() {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<AsyncCallback, object, IAsyncResult>(
					BeginPing),
				new Action<IAsyncResult>(
					EndPing),
				null, TaskCreationOptions.None);
        }

        public async Task NotifyUserDataConfirmedAsync() {
            await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<AsyncCallback, object, IAsyncResult>(
					BeginNotifyUserDataConfirmed),
				new Action<IAsyncResult>(
					EndNotifyUserDataConfirmed),
				null, TaskCreationOptions.None);
        }

        public async Task<DamageTree2> GetDamageTreeAsync(long? damageTreeId, int? version) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<long?, int?, AsyncCallback, object, IAsyncResult>(
					BeginGetDamageTree),
				new Func<IAsyncResult, DamageTree2>(
					EndGetDamageTree),
				damageTreeId, version, TaskCreationOptions.None);
        }

        public async Task<bool> DeleteMobileUserAsync(string email) {
            return await System.Threading.Tasks.Task.Factory.FromAsync(
				new Func<string, AsyncCallback, object, IAsyncResult>(
					BeginDeleteMobileUser),
				new Func<IAsyncResult, bool>(
					EndDeleteMobileUser),
				email, TaskCreationOptions.None);
        }

        public XamarinServiceChannel(ClientBase<XamarinService> client) : base(client) {
        }

        public Vehicle2 GetVehicle(string regNo, string pinCode, DeviceType deviceType) {
            var asyncResult = base.BeginInvoke("GetVehicle", new object[] { regNo, pinCode, deviceType }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Vehicle2)base.EndInvoke("GetVehicle", new object[3], asyncResult);
        }

        public IAsyncResult BeginGetVehicle(string regNo, string pinCode, DeviceType deviceType, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetVehicle", new object[] { regNo, pinCode, deviceType }, callback, asyncState);
        }

        public Vehicle2 EndGetVehicle(IAsyncResult result) {
            return (Vehicle2)base.EndInvoke("GetVehicle", new object[3], result);
        }

        public Vehicle2 GetVehicleByGuid(Guid guid, DeviceType deviceType) {
            var asyncResult = base.BeginInvoke("GetVehicleByGuid", new object[] { guid, deviceType }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Vehicle2)base.EndInvoke("GetVehicleByGuid", new object[2], asyncResult);
        }

        public IAsyncResult BeginGetVehicleByGuid(Guid guid, DeviceType deviceType, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetVehicleByGuid", new object[] { guid, deviceType }, callback, asyncState);
        }

        public Vehicle2 EndGetVehicleByGuid(IAsyncResult result) {
            return (Vehicle2)base.EndInvoke("GetVehicleByGuid", new object[2], result);
        }

        public Profile2 GetProfile(long profileId, Guid vehicleUid, string vehicleKey) {
            var asyncResult = base.BeginInvoke("GetProfile", new object[] { profileId, vehicleUid, vehicleKey }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Profile2)base.EndInvoke("GetProfile", new object[3], asyncResult);
        }

        public IAsyncResult BeginGetProfile(long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetProfile", new object[] { profileId, vehicleUid, vehicleKey }, callback, asyncState);
        }

        public Profile2 EndGetProfile(IAsyncResult result) {
            return (Profile2)base.EndInvoke("GetProfile", new object[3], result);
        }

        public Form2 GetForm(long formId, Guid vehicleUid, string vehicleKey, int? versionCode) {
            var asyncResult = base.BeginInvoke("GetForm", new object[] { formId, vehicleUid, vehicleKey, versionCode }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Form2)base.EndInvoke("GetForm", new object[4], asyncResult);
        }

        public IAsyncResult BeginGetForm(long formId, Guid vehicleUid, string vehicleKey, int? versionCode, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetForm", new object[] { formId, vehicleUid, vehicleKey, versionCode }, callback, asyncState);
        }

        public Form2 EndGetForm(IAsyncResult result) {
            return (Form2)base.EndInvoke("GetForm", new object[4], result);
        }

        public Form2 GetOrderedForm(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode) {
            var asyncResult = base.BeginInvoke("GetOrderedForm", new object[] { formId, vehicleUid, vehicleKey, deviceType, versionCode }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Form2)base.EndInvoke("GetOrderedForm", new object[5], asyncResult);
        }

        public IAsyncResult BeginGetOrderedForm(long formId, Guid vehicleUid, string vehicleKey, DeviceType deviceType, int? versionCode, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetOrderedForm", new object[] { formId, vehicleUid, vehicleKey, deviceType, versionCode }, callback, asyncState);
        }

        public Form2 EndGetOrderedForm(IAsyncResult result) {
            return (Form2)base.EndInvoke("GetOrderedForm", new object[5], result);
        }

        public FlatCarOverall2 GetFlatCar(long flatCarId, Guid vehicleUid, string vehicleKey) {
            var asyncResult = base.BeginInvoke("GetFlatCar", new object[] { flatCarId, vehicleUid, vehicleKey }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (FlatCarOverall2)base.EndInvoke("GetFlatCar", new object[3], asyncResult);
        }

        public IAsyncResult BeginGetFlatCar(long flatCarId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetFlatCar", new object[] { flatCarId, vehicleUid, vehicleKey }, callback, asyncState);
        }

        public FlatCarOverall2 EndGetFlatCar(IAsyncResult result) {
            return (FlatCarOverall2)base.EndInvoke("GetFlatCar", new object[3], result);
        }

        public FlatCarSelector2[] GetFlatCarSelectors(string selectorName, Guid vehicleUid, string vehicleKey) {
            var asyncResult = base.BeginInvoke("GetFlatCarSelectors", new object[] { selectorName, vehicleUid, vehicleKey }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (FlatCarSelector2[])base.EndInvoke("GetFlatCarSelectors", new object[3], asyncResult);
        }

        public IAsyncResult BeginGetFlatCarSelectors(string selectorName, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetFlatCarSelectors", new object[] { selectorName, vehicleUid, vehicleKey }, callback, asyncState);
        }

        public FlatCarSelector2[] EndGetFlatCarSelectors(IAsyncResult result) {
            return (FlatCarSelector2[])base.EndInvoke("GetFlatCarSelectors", new object[3], result);
        }

        public SubmitResult SubmitDocument(Guid vehicleUid, string vehicleKey, Document2 document, string[] emailTo) {
            var asyncResult = base.BeginInvoke("SubmitDocument", new object[] { vehicleUid, vehicleKey, document, emailTo }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (SubmitResult)base.EndInvoke("SubmitDocument", new object[4], asyncResult);
        }

        public IAsyncResult BeginSubmitDocument(Guid vehicleUid, string vehicleKey, Document2 document, string[] emailTo, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("SubmitDocument", new object[] { vehicleUid, vehicleKey, document, emailTo }, callback, asyncState);
        }

        public SubmitResult EndSubmitDocument(IAsyncResult result) {
            return (SubmitResult)base.EndInvoke("SubmitDocument", new object[4], result);
        }

        public DocumentStatus GetDocumentStatus(Guid documentUid, string documentKey) {
            var asyncResult = base.BeginInvoke("GetDocumentStatus", new object[] { documentUid, documentKey }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (DocumentStatus)base.EndInvoke("GetDocumentStatus", new object[2], asyncResult);
        }

        public IAsyncResult BeginGetDocumentStatus(Guid documentUid, string documentKey, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetDocumentStatus", new object[] { documentUid, documentKey }, callback, asyncState);
        }

        public DocumentStatus EndGetDocumentStatus(IAsyncResult result) {
            return (DocumentStatus)base.EndInvoke("GetDocumentStatus", new object[2], result);
        }

        public Guid[] GetUnsubmittedBinaries(DocumentBinaryType binaryType, Guid documentUid, string documentKey) {
            var asyncResult = base.BeginInvoke("GetUnsubmittedBinaries", new object[] { binaryType, documentUid, documentKey }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Guid[])base.EndInvoke("GetUnsubmittedBinaries", new object[3], asyncResult);
        }

        public IAsyncResult BeginGetUnsubmittedBinaries(DocumentBinaryType binaryType, Guid documentUid, string documentKey, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetUnsubmittedBinaries", new object[] { binaryType, documentUid, documentKey }, callback, asyncState);
        }

        public Guid[] EndGetUnsubmittedBinaries(IAsyncResult result) {
            return (Guid[])base.EndInvoke("GetUnsubmittedBinaries", new object[3], result);
        }

        public Document2[] GetDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey) {
            var asyncResult = base.BeginInvoke("GetDocuments", new object[] { formId, profileId, vehicleUid, vehicleKey }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Document2[])base.EndInvoke("GetDocuments", new object[4], asyncResult);
        }

        public IAsyncResult BeginGetDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetDocuments", new object[] { formId, profileId, vehicleUid, vehicleKey }, callback, asyncState);
        }

        public Document2[] EndGetDocuments(IAsyncResult result) {
            return (Document2[])base.EndInvoke("GetDocuments", new object[4], result);
        }

        public Document2[] GetAllDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey) {
            var asyncResult = base.BeginInvoke("GetAllDocuments", new object[] { formId, profileId, vehicleUid, vehicleKey }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Document2[])base.EndInvoke("GetAllDocuments", new object[4], asyncResult);
        }

        public IAsyncResult BeginGetAllDocuments(long formId, long profileId, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetAllDocuments", new object[] { formId, profileId, vehicleUid, vehicleKey }, callback, asyncState);
        }

        public Document2[] EndGetAllDocuments(IAsyncResult result) {
            return (Document2[])base.EndInvoke("GetAllDocuments", new object[4], result);
        }

        public void SubmitDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids) {
            var asyncResult = base.BeginInvoke("SubmitDocumentGroup", new object[] { vehicleUid, vehicleKey, documentGuids }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("SubmitDocumentGroup", new object[3], asyncResult);
        }

        public IAsyncResult BeginSubmitDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("SubmitDocumentGroup", new object[] { vehicleUid, vehicleKey, documentGuids }, callback, asyncState);
        }

        public void EndSubmitDocumentGroup(IAsyncResult result) {
            base.EndInvoke("SubmitDocumentGroup", new object[3], result);
        }

        public bool CreateDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids) {
            var asyncResult = base.BeginInvoke("CreateDocumentGroup", new object[] { vehicleUid, vehicleKey, documentGuids }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (bool)base.EndInvoke("CreateDocumentGroup", new object[3], asyncResult);
        }

        public IAsyncResult BeginCreateDocumentGroup(Guid vehicleUid, string vehicleKey, Guid[] documentGuids, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("CreateDocumentGroup", new object[] { vehicleUid, vehicleKey, documentGuids }, callback, asyncState);
        }

        public bool EndCreateDocumentGroup(IAsyncResult result) {
            return (bool)base.EndInvoke("CreateDocumentGroup", new object[3], result);
        }

        public MobileLocaleEntry[] GetTranslations(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey) {
            var asyncResult = base.BeginInvoke("GetTranslations", new object[] { lastUpdated, versionCode, vehicleUid, vehicleKey }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (MobileLocaleEntry[])base.EndInvoke("GetTranslations", new object[0], asyncResult);
        }

        public IAsyncResult BeginGetTranslations(DateTime? lastUpdated, int versionCode, Guid vehicleUid, string vehicleKey, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetTranslations", new object[] { lastUpdated, versionCode, vehicleUid, vehicleKey }, callback, asyncState);
        }

        public MobileLocaleEntry[] EndGetTranslations(IAsyncResult result) {
            return (MobileLocaleEntry[])base.EndInvoke("GetTranslations", new object[4], result);
        }

        public string GetLatestVersion() {
            var asyncResult = base.BeginInvoke("GetLatestVersion", new object[0], null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (string)base.EndInvoke("GetLatestVersion", new object[0], asyncResult);
        }

        public IAsyncResult BeginGetLatestVersion(AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetLatestVersion", new object[0], callback, asyncState);
        }

        public string EndGetLatestVersion(IAsyncResult result) {
            return (string)base.EndInvoke("GetLatestVersion", new object[0], result);
        }

        public long GetDefaultExpensesForm(Guid vehicleUid) {
            var asyncResult = base.BeginInvoke("GetDefaultExpensesForm", new object[] { vehicleUid }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (long)base.EndInvoke("GetDefaultExpensesForm", new object[1], asyncResult);
        }

        public IAsyncResult BeginGetDefaultExpensesForm(Guid vehicleUid, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetDefaultExpensesForm", new object[] { vehicleUid }, callback, asyncState);
        }

        public long EndGetDefaultExpensesForm(IAsyncResult result) {
            return (long)base.EndInvoke("GetDefaultExpensesForm", new object[1], result);
        }

        public void UpdateFcmDeviceRegistration(string deviceNo, string token, PDAClientOSType osType, string userName) {
            var asyncResult = base.BeginInvoke("UpdateFcmDeviceRegistration", new object[] { deviceNo, token, osType, userName }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("UpdateFcmDeviceRegistration", new object[4], asyncResult);
        }

        public IAsyncResult BeginUpdateFcmDeviceRegistration(string deviceNo, string token, PDAClientOSType osType, string userName, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("UpdateFcmDeviceRegistration", new object[] { deviceNo, token, osType, userName }, callback, asyncState);
        }

        public void EndUpdateFcmDeviceRegistration(IAsyncResult result) {
            base.EndInvoke("UpdateFcmDeviceRegistration", new object[4], result);
        }

        public DevicePushRequestInfo[] GetPushRequests(string deviceNo, PDAClientOSType osType, string[] requestNames) {
            var asyncResult = base.BeginInvoke("GetPushRequests", new object[] { deviceNo, osType, requestNames }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (DevicePushRequestInfo[])base.EndInvoke("GetPushRequests", new object[3], asyncResult);
        }

        public IAsyncResult BeginGetPushRequests(string deviceNo, PDAClientOSType osType, string[] requestNames, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetPushRequests", new object[] { deviceNo, osType, requestNames }, callback, asyncState);
        }

        public DevicePushRequestInfo[] EndGetPushRequests(IAsyncResult result) {
            return (DevicePushRequestInfo[])base.EndInvoke("GetPushRequests", new object[3], result);
        }

        public MoDel.Server.Entities.MobileMembership.MobileUserView AuthenticateUser(string username, string password, string cultureName, PDAClientOSType osType, string osDescription) {
            var asyncResult = base.BeginInvoke("AuthenticateUser", new object[] { username, password, cultureName, osType, osDescription }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (MoDel.Server.Entities.MobileMembership.MobileUserView)base.EndInvoke("AuthenticateUser", new object[5], asyncResult);
        }

        public IAsyncResult BeginAuthenticateUser(string username, string password, string cultureName, PDAClientOSType osType, string osDescription, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("AuthenticateUser", new object[] { username, password, cultureName, osType, osDescription }, callback, asyncState);
        }

        public MoDel.Server.Entities.MobileMembership.MobileUserView EndAuthenticateUser(IAsyncResult result) {
            return (MoDel.Server.Entities.MobileMembership.MobileUserView)base.EndInvoke("AuthenticateUser", new object[5], result);
        }

        public MoDel.Server.Entities.MobileMembership.MobileUserView CreateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password) {
            var asyncResult = base.BeginInvoke("CreateUser", new object[] { user, password }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (MoDel.Server.Entities.MobileMembership.MobileUserView)base.EndInvoke("CreateUser", new object[2], asyncResult);
        }

        public IAsyncResult BeginCreateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, string password, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("CreateUser", new object[] { user, password }, callback, asyncState);
        }

        public MoDel.Server.Entities.MobileMembership.MobileUserView EndCreateUser(IAsyncResult result) {
            return (MoDel.Server.Entities.MobileMembership.MobileUserView)base.EndInvoke("CreateUser", new object[2], result);
        }

        public void RequestResetCode(string email, string username, string cultureName) {
            var asyncResult = base.BeginInvoke("RequestResetCode", new object[] { email, username, cultureName }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("RequestResetCode", new object[3], asyncResult);
        }

        public IAsyncResult BeginRequestResetCode(string email, string username, string cultureName, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("RequestResetCode", new object[] { email, username, cultureName }, callback, asyncState);
        }

        public void EndRequestResetCode(IAsyncResult result) {
            base.EndInvoke("RequestResetCode", new object[3], result);
        }

        public void ValidateResetCode(string username, string resetCode) {
            var asyncResult = base.BeginInvoke("ValidateResetCode", new object[] { username, resetCode }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("ValidateResetCode", new object[2], asyncResult);
        }

        public IAsyncResult BeginValidateResetCode(string username, string resetCode, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("ValidateResetCode", new object[] { username, resetCode }, callback, asyncState);
        }

        public void EndValidateResetCode(IAsyncResult result) {
            base.EndInvoke("ValidateResetCode", new object[2], result);
        }

        public void ChangePassword(string username, string resetCode, string newPassword) {
            var asyncResult = base.BeginInvoke("ChangePassword", new object[] { username, resetCode, newPassword }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("ChangePassword", new object[3], asyncResult);
        }

        public IAsyncResult BeginChangePassword(string username, string resetCode, string newPassword, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("ChangePassword", new object[] { username, resetCode, newPassword }, callback, asyncState);
        }

        public void EndChangePassword(IAsyncResult result) {
            base.EndInvoke("ChangePassword", new object[3], result);
        }

        public MoDel.Server.Entities.MobileMembership.MobileUserView UpdateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user) {
            var asyncResult = base.BeginInvoke("UpdateUser", new object[] { user }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (MoDel.Server.Entities.MobileMembership.MobileUserView)base.EndInvoke("UpdateUser", new object[1], asyncResult);
        }

        public IAsyncResult BeginUpdateUser(MoDel.Server.Entities.MobileMembership.MobileUserView user, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("UpdateUser", new object[] { user }, callback, asyncState);
        }

        public MoDel.Server.Entities.MobileMembership.MobileUserView EndUpdateUser(IAsyncResult result) {
            return (MoDel.Server.Entities.MobileMembership.MobileUserView)base.EndInvoke("UpdateUser", new object[1], result);
        }

        public void ValidatePasswordConfirmCode(Guid userGuid, string pinCode) {
            var asyncResult = base.BeginInvoke("ValidatePasswordConfirmCode", new object[] { userGuid, pinCode }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("ValidatePasswordConfirmCode", new object[2], asyncResult);
        }

        public IAsyncResult BeginValidatePasswordConfirmCode(Guid userGuid, string pinCode, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("ValidatePasswordConfirmCode", new object[] { userGuid, pinCode }, callback, asyncState);
        }

        public void EndValidatePasswordConfirmCode(IAsyncResult result) {
            base.EndInvoke("ValidatePasswordConfirmCode", new object[2], result);
        }

        public void RequestPasswordConfirmationCode(string userName, string cultureName) {
            var asyncResult = base.BeginInvoke("RequestPasswordConfirmationCode", new object[] { userName, cultureName }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("RequestPasswordConfirmationCode", new object[2], asyncResult);
        }

        public void RequestPasswordConfirmationCode(Guid userGuid, string cultureName) {
            var asyncResult = base.BeginInvoke("RequestPasswordConfirmationCode", new object[] { userGuid, cultureName }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("RequestPasswordConfirmationCode", new object[2], asyncResult);
        }

        public IAsyncResult BeginRequestPasswordConfirmationCode(Guid userGuid, string cultureName, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("RequestPasswordConfirmationCode", new object[] { userGuid, cultureName }, callback, asyncState);
        }

        public void EndRequestPasswordConfirmationCode(IAsyncResult result) {
            base.EndInvoke("RequestPasswordConfirmationCode", new object[2], result);
        }

        public void RequestPasswordConfirmationCodeForUsername(string username, string cultureName) {
            var asyncResult = base.BeginInvoke("RequestPasswordConfirmationCodeForUsername", new object[] { username, cultureName }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("RequestPasswordConfirmationCodeForUsername", new object[2], asyncResult);
        }

        public IAsyncResult BeginRequestPasswordConfirmationCodeForUsername(string username, string cultureName, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("RequestPasswordConfirmationCodeForUsername", new object[] { username, cultureName }, callback, asyncState);
        }

        public void EndRequestPasswordConfirmationCodeForUsername(IAsyncResult result) {
            base.EndInvoke("RequestPasswordConfirmationCodeForUsername", new object[2], result);
        }

        public void AddDeviceActivity(DeviceActivity deviceActivity) {
            var asyncResult = base.BeginInvoke("AddDeviceActivity", new object[] { deviceActivity }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("AddDeviceActivity", new object[1], asyncResult);
        }

        public IAsyncResult BeginAddDeviceActivity(DeviceActivity deviceActivity, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("AddDeviceActivity", new object[] { deviceActivity }, callback, asyncState);
        }

        public void EndAddDeviceActivity(IAsyncResult result) {
            base.EndInvoke("AddDeviceActivity", new object[1], result);
        }

        public DevicePushRequestInfo[] GetPushRequestsForUser(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid) {
            var asyncResult = base.BeginInvoke("GetPushRequestsForUser", new object[] { osType, requestNames, startDate, jobGuid }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (DevicePushRequestInfo[])base.EndInvoke("GetPushRequestsForUser", new object[4], asyncResult);
        }

        public IAsyncResult BeginGetPushRequestsForUser(PDAClientOSType osType, string[] requestNames, DateTime? startDate, Guid? jobGuid, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetPushRequestsForUser", new object[] { osType, requestNames, startDate, jobGuid }, callback, asyncState);
        }

        public DevicePushRequestInfo[] EndGetPushRequestsForUser(IAsyncResult result) {
            return (DevicePushRequestInfo[])base.EndInvoke("GetPushRequestsForUser", new object[4], result);
        }

        public void SaveDriverSettings(DriverSettings settings) {
            var asyncResult = base.BeginInvoke("SaveDriverSettings", new object[] { settings }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("SaveDriverSettings", new object[1], asyncResult);
        }

        public IAsyncResult BeginSaveDriverSettings(DriverSettings settings, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("SaveDriverSettings", new object[] { settings }, callback, asyncState);
        }

        public void EndSaveDriverSettings(IAsyncResult result) {
            base.EndInvoke("SaveDriverSettings", new object[1], result);
        }

        public void ActivateUser(string username, string confirmationCode) {
            var asyncResult = base.BeginInvoke("ActivateUser", new object[] { username, confirmationCode }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("ActivateUser", new object[2], asyncResult);
        }

        public IAsyncResult BeginActivateUser(string username, string confirmationCode, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("ActivateUser", new object[] { username, confirmationCode }, callback, asyncState);
        }

        public void EndActivateUser(IAsyncResult result) {
            base.EndInvoke("ActivateUser", new object[2], result);
        }

        public void UpdateVehicleForDocuments(Guid oldGuid, Guid newGuid) {
            var asyncResult = base.BeginInvoke("UpdateVehicleForDocuments", new object[] { oldGuid, newGuid }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("UpdateVehicleForDocuments", new object[2], asyncResult);
        }

        public IAsyncResult BeginUpdateVehicleForDocuments(Guid oldGuid, Guid newGuid, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("UpdateVehicleForDocuments", new object[] { oldGuid, newGuid }, callback, asyncState);
        }

        public void EndUpdateVehicleForDocuments(IAsyncResult result) {
            base.EndInvoke("UpdateVehicleForDocuments", new object[2], result);
        }

        public Guid? GetBaseGuidForJobId(Guid jobGuid) {
            var asyncResult = base.BeginInvoke("GetBaseGuidForJobId", new object[] { jobGuid }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (Guid?)base.EndInvoke("GetBaseGuidForJobId", new object[1], asyncResult);
        }

        public IAsyncResult BeginGetBaseGuidForJobId(Guid jobGuid, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetBaseGuidForJobId", new object[] { jobGuid }, callback, asyncState);
        }

        public Guid? EndGetBaseGuidForJobId(IAsyncResult result) {
            return (Guid?)base.EndInvoke("GetBaseGuidForJobId", new object[1], result);
        }

        public void NotifyVehicleDownloaded(Guid guid, string deviceNo, bool automatically) {
            var asyncResult = base.BeginInvoke("NotifyVehicleDownloaded", new object[] { guid, deviceNo, automatically }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("NotifyVehicleDownloaded", new object[3], asyncResult);
        }

        public IAsyncResult BeginNotifyVehicleDownloaded(Guid guid, string deviceNo, bool automatically, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("NotifyVehicleDownloaded", new object[] { guid, deviceNo, automatically }, callback, asyncState);
        }

        public void EndNotifyVehicleDownloaded(IAsyncResult result) {
            base.EndInvoke("NotifyVehicleDownloaded", new object[3], result);
        }

        public MobileMessageView[] GetMessages(Guid? vehicleGuid, DateTime? afterDate) {
            var asyncResult = base.BeginInvoke("GetMessages", new object[] { vehicleGuid, afterDate }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (MobileMessageView[])base.EndInvoke("GetMessages", new object[2], asyncResult);
        }

        public IAsyncResult BeginGetMessages(Guid? vehicleGuid, DateTime? afterDate, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetMessages", new object[] { vehicleGuid, afterDate }, callback, asyncState);
        }

        public MobileMessageView[] EndGetMessages(IAsyncResult result) {
            return (MobileMessageView[])base.EndInvoke("GetMessages", new object[2], result);
        }

        public MobileMessageView SendMessage(string message, Guid vehicleGuid) {
            var asyncResult = base.BeginInvoke("SendMessage", new object[] { message, vehicleGuid }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (MobileMessageView)base.EndInvoke("SendMessage", new object[2], asyncResult);
        }

        public IAsyncResult BeginSendMessage(string message, Guid vehicleGuid, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("SendMessage", new object[] { message, vehicleGuid }, callback, asyncState);
        }

        public MobileMessageView EndSendMessage(IAsyncResult result) {
            return (MobileMessageView)base.EndInvoke("SendMessage", new object[2], result);
        }

        public MobileAccountFormOrder[] GetAccountFormOrdering(long profileId, Guid vehicleGuid) {
            var asyncResult = base.BeginInvoke("GetAccountFormOrdering", new object[] { profileId, vehicleGuid }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (MobileAccountFormOrder[])base.EndInvoke("GetAccountFormOrdering", new object[2], asyncResult);
        }

        public MobileAccountFormOrder[] EndGetAccountFormOrdering(IAsyncResult result) {
            return (MobileAccountFormOrder[])base.EndInvoke("GetAccountFormOrdering", new object[2], result);
        }

        public IAsyncResult BeginGetAccountFormOrdering(long profileId, Guid vehicleGuid, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetAccountFormOrdering", new object[] { profileId, vehicleGuid }, callback, asyncState);
        }

        public bool SendJobActive(long profileId, Guid vehicleUid) {
            var asyncResult = base.BeginInvoke("SendJobActive", new object[] { profileId, vehicleUid }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (bool)base.EndInvoke("SendJobActive", new object[2], asyncResult);
        }

        public bool EndSendJobActive(IAsyncResult result) {
            return (bool)base.EndInvoke("SendJobActive", new object[2], result);
        }

        public IAsyncResult BeginSendJobActive(long profileId, Guid vehicleGuid, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("SendJobActive", new object[] { profileId, vehicleGuid }, callback, asyncState);
        }

        public void NotifyVehicleRemoved(Guid guid, string deviceNo) {
            var asyncResult = base.BeginInvoke("NotifyVehicleRemoved", new object[] { guid, deviceNo }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("NotifyVehicleRemoved", new object[2], asyncResult);
        }

        public IAsyncResult BeginNotifyVehicleRemoved(Guid guid, string deviceNo, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("NotifyVehicleRemoved", new object[] { guid, deviceNo }, callback, asyncState);
        }

        public void EndNotifyVehicleRemoved(IAsyncResult result) {
            base.EndInvoke("NotifyVehicleRemoved", new object[2], result);
        }

        public void SendUsernameSMS(string firstName, string lastName, string phoneNumber, string email) {
            var asyncResult = base.BeginInvoke("SendUsernameSMS", new object[] { firstName, lastName, phoneNumber, email }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("SendUsernameSMS", new object[4], asyncResult);
        }

        public IAsyncResult BeginSendUsernameSMS(string firstName, string lastName, string phoneNumber, string email, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("SendUsernameSMS", new object[] { firstName, lastName, phoneNumber, email }, callback, asyncState);
        }

        public void EndSendUsernameSMS(IAsyncResult result) {
            base.EndInvoke("SendUsernameSMS", new object[4], result);
        }

        public void NotifyNotificationsRead(Guid[] notificationIds) {
            var asyncResult = base.BeginInvoke("NotifyNotificationsRead", new object[] { notificationIds }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("NotifyNotificationsRead", new object[1], asyncResult);
        }

        public IAsyncResult BeginNotifyNotificationsRead(Guid[] notificationIds, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("NotifyNotificationsRead", new object[] { notificationIds }, callback, asyncState);
        }

        public void EndNotifyNotificationsRead(IAsyncResult result) {
            base.EndInvoke("NotifyNotificationsRead", new object[1], result);
        }

        public IAsyncResult BeginAddCheckInOut(Guid mobileUserGuid, Guid vehicleGuid, CheckInOut action, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("AddCheckInOut", new object[] { mobileUserGuid, vehicleGuid, action }, callback, asyncState);
        }

        public void EndAddCheckInOut(IAsyncResult result) {
            base.EndInvoke("AddCheckInOut", new object[3], result);
        }

        public void AddCheckInOut(Guid mobileUserGuid, Guid vehicleGuid, CheckInOut action) {
            var asyncResult = base.BeginInvoke("AddCheckInOut", new object[] { mobileUserGuid, vehicleGuid, action }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("AddCheckInOut", new object[3], asyncResult);
        }

        public IAsyncResult BeginAddMultipleCheckInOut(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("AddMultipleCheckInOut", new object[] { mobileUserGuid, actions }, callback, asyncState);
        }

        public bool EndAddMultipleCheckInOut(IAsyncResult result) {
            return (bool)base.EndInvoke("AddMultipleCheckInOut", new object[2], result);
        }

        public bool AddMultipleCheckInOut(Guid mobileUserGuid, System.Collections.Generic.Dictionary<Guid, CheckInOut[]> actions) {
            var asyncResult = base.BeginInvoke("AddMultipleCheckInOut", new object[] { mobileUserGuid, actions }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (bool)base.EndInvoke("AddMultipleCheckInOut", new object[2], asyncResult);
        }

        public IAsyncResult BeginCheckIsUsernameAvailable(string username, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("CheckIsUsernameAvailable", new object[] { username }, callback, asyncState);
        }

        public bool EndCheckIsUsernameAvailable(IAsyncResult result) {
            return (bool)base.EndInvoke("CheckIsUsernameAvailable", new object[1], result);
        }

        public bool CheckIsUsernameAvailable(string username) {
            var asyncResult = base.BeginInvoke("CheckIsUsernameAvailable", new object[] { username }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (bool)base.EndInvoke("CheckIsUsernameAvailable", new object[1], asyncResult);
        }

        public string GetMobileAppLatestVersion() {
            var asyncResult = base.BeginInvoke("GetMobileAppLatestVersion", new object[0], null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (string)base.EndInvoke("GetMobileAppLatestVersion", new object[0], asyncResult);
        }

        public IAsyncResult BeginGetMobileAppLatestVersion(AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetMobileAppLatestVersion", new object[0], callback, asyncState);
        }

        public string EndGetMobileAppLatestVersion(IAsyncResult result) {
            return (string)base.EndInvoke("GetMobileAppLatestVersion", new object[0], result);
        }

        public void Ping() {
            var asyncResult = base.BeginInvoke("Ping", new object[0], null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("Ping", new object[0], asyncResult);
        }

        public IAsyncResult BeginPing(AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("Ping", new object[0], callback, asyncState);
        }

        public void EndPing(IAsyncResult result) {
            base.EndInvoke("Ping", new object[0], result);
        }

        public void NotifyUserDataConfirmed() {
            var asyncResult = base.BeginInvoke("NotifyUserDataConfirmed", new object[0], null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            base.EndInvoke("NotifyUserDataConfirmed", new object[0], asyncResult);
        }

        public IAsyncResult BeginNotifyUserDataConfirmed(AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("NotifyUserDataConfirmed", new object[0], callback, asyncState);
        }

        public void EndNotifyUserDataConfirmed(IAsyncResult result) {
            base.EndInvoke("NotifyUserDataConfirmed", new object[0], result);
        }

        public DamageTree2 GetDamageTree(long? dmageTreeId, int? version) {
            var asyncResult = base.BeginInvoke("GetDamageTree", new object[] { dmageTreeId, version }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (DamageTree2)base.EndInvoke("GetDamageTree", new object[2], asyncResult);
        }

        public IAsyncResult BeginGetDamageTree(long? dmageTreeId, int? version, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("GetDamageTree", new object[] { dmageTreeId, version }, callback, asyncState);
        }

        public DamageTree2 EndGetDamageTree(IAsyncResult result) {
            return (DamageTree2)base.EndInvoke("GetDamageTree", new object[2], result);
        }

        public bool DeleteMobileUser(string email) {
            var asyncResult = base.BeginInvoke("DeleteMobileUser", new object[] { email }, null, null);
            asyncResult.AsyncWaitHandle.WaitOne();
            return (bool)base.EndInvoke("DeleteMobileUser", new object[1], asyncResult);
        }

        public IAsyncResult BeginDeleteMobileUser(string email, AsyncCallback callback, object asyncState) {
            return base.BeginInvoke("DeleteMobileUser", new object[] { email }, callback, asyncState);
        }

        public bool EndDeleteMobileUser(IAsyncResult result) {
            return (bool)base.EndInvoke("DeleteMobileUser", new object[1], result);
        }
	}
}
