namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DriverAuthorData", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DriverAuthorData : BusinessEntity {
        
        private System.Guid GuidField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PortalAuthorData", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class PortalAuthorData : BusinessEntity {
        
        private System.Guid GuidField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckInOut", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class CheckInOut : BusinessEntity {
        
        private long VehicleIdField;
        
        private CheckInOutAction ActionField;
        
        private System.DateTime SubmittedAtField;
        
        private string LocationField;
        
        private int MileageField;
        
        private string EncodedSignatureField;
        
        private System.DateTime SignedAtField;
        
        private string DeviceNumberField;
        
        private long MobileUserIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long VehicleId {
            get {
                return this.VehicleIdField;
            }
            set {
                this.VehicleIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public CheckInOutAction Action {
            get {
                return this.ActionField;
            }
            set {
                this.ActionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.DateTime SubmittedAt {
            get {
                return this.SubmittedAtField;
            }
            set {
                this.SubmittedAtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int Mileage {
            get {
                return this.MileageField;
            }
            set {
                this.MileageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string EncodedSignature {
            get {
                return this.EncodedSignatureField;
            }
            set {
                this.EncodedSignatureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime SignedAt {
            get {
                return this.SignedAtField;
            }
            set {
                this.SignedAtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string DeviceNumber {
            get {
                return this.DeviceNumberField;
            }
            set {
                this.DeviceNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public long MobileUserId {
            get {
                return this.MobileUserIdField;
            }
            set {
                this.MobileUserIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessEntity2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Profile2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Form2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormSection2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FormControl2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FlatCarOverall2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FlatCarRegion2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FlatCarPart2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FlatCarSelector2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Vehicle2))]
    public class BusinessEntity2 : EntityBase {
        
        private string NameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Profile2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class Profile2 : BusinessEntity2 {
        
        private long[] FormIdsField;
        
        private bool AllFormsRequiredField;
        
        private DeviceType DeviceTypeField;
        
        private bool ImmediatelyUploadField;
        
        private System.Nullable<VehicleSource> ProfileSourceField;
        
        private System.Nullable<bool> SendJobActiveField;
        
        private string LocaleField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long[] FormIds {
            get {
                return this.FormIdsField;
            }
            set {
                this.FormIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool AllFormsRequired {
            get {
                return this.AllFormsRequiredField;
            }
            set {
                this.AllFormsRequiredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public DeviceType DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool ImmediatelyUpload {
            get {
                return this.ImmediatelyUploadField;
            }
            set {
                this.ImmediatelyUploadField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<VehicleSource> ProfileSource {
            get {
                return this.ProfileSourceField;
            }
            set {
                this.ProfileSourceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<bool> SendJobActive {
            get {
                return this.SendJobActiveField;
            }
            set {
                this.SendJobActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string Locale {
            get {
                return this.LocaleField;
            }
            set {
                this.LocaleField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FlatCarSelector2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FlatCarSelector2 : BusinessEntity2 {
        
        private string TypeField;
        
        private string TagsField;
        
        private bool IsEnabledField;
        
        private int PriorityField;
        
        private long FlatCarDefinitionIdField;
        
        private long FlatCarIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Tags {
            get {
                return this.TagsField;
            }
            set {
                this.TagsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int Priority {
            get {
                return this.PriorityField;
            }
            set {
                this.PriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public long FlatCarDefinitionId {
            get {
                return this.FlatCarDefinitionIdField;
            }
            set {
                this.FlatCarDefinitionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long FlatCarId {
            get {
                return this.FlatCarIdField;
            }
            set {
                this.FlatCarIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Vehicle2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class Vehicle2 : BusinessEntity2, IEncryptedEntity, global::MoDel.Shared.Security.IPrivateEntity {
        
        private string CodeField;
        
        private string ExternalReferenceField;
        
        private string PinCodeField;
        
        private System.Nullable<long> ProfileIdField;
        
        private System.Guid UniqueIdField;
        
        private string DealerNameField;
        
        private string LeaseNameField;
        
        private string GroupNameField;
        
        private string EndUserNameField;
        
        private string NotesField;
        
        private System.Nullable<System.DateTime> FirstRegDateField;
        
        private string ExtraFieldsField;
        
        private string TransportingCompanyNameField;
        
        private string AuctionNameField;
        
        private string OrderNoField;
        
        private string VINField;
        
        private string RadioCodeField;
        
        private string KeyNumberField;
        
        private string ImmobiliserCodeField;
        
        private VehicleOption2[] VehicleOptionsField;
        
        private bool IsTrainingField;
        
        private string ColorField;
        
        private string TrimField;
        
        private string MakeField;
        
        private string ModelField;
        
        private string SpecificationField;
        
        private VehicleType VehicleTypeField;
        
        private string DeliveryDriverAddressLine1Field;
        
        private string DeliveryDriverAddressLine2Field;
        
        private string DeliveryDriverTownField;
        
        private string DeliveryDriverCountyField;
        
        private string DeliveryDriverPostCodeField;
        
        private string DeliveryDriverEmailField;
        
        private string DeliveryDriverFaxField;
        
        private string DeliveryDriverFirstNameField;
        
        private string DeliveryDriverLastNameField;
        
        private string DeliveryDriverTelephoneField;
        
        private string DeliveryTransactionAddressLine1Field;
        
        private string DeliveryTransactionAddressLine2Field;
        
        private string DeliveryTransactionTownField;
        
        private string DeliveryTransactionCountyField;
        
        private string DeliveryTransactionPostCodeField;
        
        private System.Nullable<System.DateTime> DeliveryTransactionDateField;
        
        private bool DeliveryTransactionIsTimeAssignedField;
        
        private string DeliveryTransactionSpecialInstructionsField;
        
        private string SecureKeyField;
        
        private string CollectionNameField;
        
        private string DriverFullNameField;
        
        private string CollectionEmailField;
        
        private string DefaultCCEmailField;
        
        private string IncubatorVehicleNotesField;
        
        private string CollectionFullNameField;
        
        private string DriverEmailField;
        
        private System.Nullable<VehicleSource> VehicleSourceField;
        
        private string CollectionAddressField;
        
        private string CollectionTelephoneField;
        
        private string CollectionPostcodeField;
        
        private string CollectionAddress2Field;
        
        private string CollectionTownField;
        
        private string CollectionCountyField;
        
        private string DeliveryFullNameField;
        
        private bool IsReturnVehicleField;
        
        private System.Nullable<System.DateTime> DateRequiredField;
        
        private bool LocationTrackingField;
        
        private string LocationTokenField;
        
        private string SpecialNotesField;
        
        private bool SkipFlatCarField;
        
        private bool CopyDamagesField;
        
        private bool CopyDataField;
        
        private string DeliveryTimeField;
        
        private System.Nullable<System.Guid> BaseUniqueIdField;
        
        private System.Nullable<System.Guid> LinkedVehicleGuidField;
        
        private string CollectionTelephone2Field;
        
        private string DeliveryDriverTelephone2Field;
        
        private System.Nullable<System.DateTime> AvailableDateField;
        
        private bool SendJobActiveField;
        
        private System.Nullable<int> DeliveryTimeOrderField;
        
        private bool HasFormSettingsField;
        
        private System.Nullable<long> DamageTreeIdField;
        
        private JobProfileType JobProfileField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExternalReference {
            get {
                return this.ExternalReferenceField;
            }
            set {
                this.ExternalReferenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PinCode {
            get {
                return this.PinCodeField;
            }
            set {
                this.PinCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ProfileId {
            get {
                return this.ProfileIdField;
            }
            set {
                this.ProfileIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UniqueId {
            get {
                return this.UniqueIdField;
            }
            set {
                this.UniqueIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string DealerName {
            get {
                return this.DealerNameField;
            }
            set {
                this.DealerNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string LeaseName {
            get {
                return this.LeaseNameField;
            }
            set {
                this.LeaseNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string EndUserName {
            get {
                return this.EndUserNameField;
            }
            set {
                this.EndUserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string Notes {
            get {
                return this.NotesField;
            }
            set {
                this.NotesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<System.DateTime> FirstRegDate {
            get {
                return this.FirstRegDateField;
            }
            set {
                this.FirstRegDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string ExtraFields {
            get {
                return this.ExtraFieldsField;
            }
            set {
                this.ExtraFieldsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string TransportingCompanyName {
            get {
                return this.TransportingCompanyNameField;
            }
            set {
                this.TransportingCompanyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string AuctionName {
            get {
                return this.AuctionNameField;
            }
            set {
                this.AuctionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string OrderNo {
            get {
                return this.OrderNoField;
            }
            set {
                this.OrderNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string VIN {
            get {
                return this.VINField;
            }
            set {
                this.VINField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string RadioCode {
            get {
                return this.RadioCodeField;
            }
            set {
                this.RadioCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string KeyNumber {
            get {
                return this.KeyNumberField;
            }
            set {
                this.KeyNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string ImmobiliserCode {
            get {
                return this.ImmobiliserCodeField;
            }
            set {
                this.ImmobiliserCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public VehicleOption2[] VehicleOptions {
            get {
                return this.VehicleOptionsField;
            }
            set {
                this.VehicleOptionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public bool IsTraining {
            get {
                return this.IsTrainingField;
            }
            set {
                this.IsTrainingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string Color {
            get {
                return this.ColorField;
            }
            set {
                this.ColorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string Trim {
            get {
                return this.TrimField;
            }
            set {
                this.TrimField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string Make {
            get {
                return this.MakeField;
            }
            set {
                this.MakeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string Model {
            get {
                return this.ModelField;
            }
            set {
                this.ModelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string Specification {
            get {
                return this.SpecificationField;
            }
            set {
                this.SpecificationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public VehicleType VehicleType {
            get {
                return this.VehicleTypeField;
            }
            set {
                this.VehicleTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string DeliveryDriverAddressLine1 {
            get {
                return this.DeliveryDriverAddressLine1Field;
            }
            set {
                this.DeliveryDriverAddressLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string DeliveryDriverAddressLine2 {
            get {
                return this.DeliveryDriverAddressLine2Field;
            }
            set {
                this.DeliveryDriverAddressLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string DeliveryDriverTown {
            get {
                return this.DeliveryDriverTownField;
            }
            set {
                this.DeliveryDriverTownField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string DeliveryDriverCounty {
            get {
                return this.DeliveryDriverCountyField;
            }
            set {
                this.DeliveryDriverCountyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public string DeliveryDriverPostCode {
            get {
                return this.DeliveryDriverPostCodeField;
            }
            set {
                this.DeliveryDriverPostCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public string DeliveryDriverEmail {
            get {
                return this.DeliveryDriverEmailField;
            }
            set {
                this.DeliveryDriverEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string DeliveryDriverFax {
            get {
                return this.DeliveryDriverFaxField;
            }
            set {
                this.DeliveryDriverFaxField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string DeliveryDriverFirstName {
            get {
                return this.DeliveryDriverFirstNameField;
            }
            set {
                this.DeliveryDriverFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public string DeliveryDriverLastName {
            get {
                return this.DeliveryDriverLastNameField;
            }
            set {
                this.DeliveryDriverLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public string DeliveryDriverTelephone {
            get {
                return this.DeliveryDriverTelephoneField;
            }
            set {
                this.DeliveryDriverTelephoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public string DeliveryTransactionAddressLine1 {
            get {
                return this.DeliveryTransactionAddressLine1Field;
            }
            set {
                this.DeliveryTransactionAddressLine1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public string DeliveryTransactionAddressLine2 {
            get {
                return this.DeliveryTransactionAddressLine2Field;
            }
            set {
                this.DeliveryTransactionAddressLine2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public string DeliveryTransactionTown {
            get {
                return this.DeliveryTransactionTownField;
            }
            set {
                this.DeliveryTransactionTownField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public string DeliveryTransactionCounty {
            get {
                return this.DeliveryTransactionCountyField;
            }
            set {
                this.DeliveryTransactionCountyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public string DeliveryTransactionPostCode {
            get {
                return this.DeliveryTransactionPostCodeField;
            }
            set {
                this.DeliveryTransactionPostCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public System.Nullable<System.DateTime> DeliveryTransactionDate {
            get {
                return this.DeliveryTransactionDateField;
            }
            set {
                this.DeliveryTransactionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public bool DeliveryTransactionIsTimeAssigned {
            get {
                return this.DeliveryTransactionIsTimeAssignedField;
            }
            set {
                this.DeliveryTransactionIsTimeAssignedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public string DeliveryTransactionSpecialInstructions {
            get {
                return this.DeliveryTransactionSpecialInstructionsField;
            }
            set {
                this.DeliveryTransactionSpecialInstructionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public string SecureKey {
            get {
                return this.SecureKeyField;
            }
            set {
                this.SecureKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public string CollectionName {
            get {
                return this.CollectionNameField;
            }
            set {
                this.CollectionNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public string DriverFullName {
            get {
                return this.DriverFullNameField;
            }
            set {
                this.DriverFullNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public string CollectionEmail {
            get {
                return this.CollectionEmailField;
            }
            set {
                this.CollectionEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public string DefaultCCEmail {
            get {
                return this.DefaultCCEmailField;
            }
            set {
                this.DefaultCCEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public string IncubatorVehicleNotes {
            get {
                return this.IncubatorVehicleNotesField;
            }
            set {
                this.IncubatorVehicleNotesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
        public string CollectionFullName {
            get {
                return this.CollectionFullNameField;
            }
            set {
                this.CollectionFullNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public string DriverEmail {
            get {
                return this.DriverEmailField;
            }
            set {
                this.DriverEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public System.Nullable<VehicleSource> VehicleSource {
            get {
                return this.VehicleSourceField;
            }
            set {
                this.VehicleSourceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public string CollectionAddress {
            get {
                return this.CollectionAddressField;
            }
            set {
                this.CollectionAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=55)]
        public string CollectionTelephone {
            get {
                return this.CollectionTelephoneField;
            }
            set {
                this.CollectionTelephoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=56)]
        public string CollectionPostcode {
            get {
                return this.CollectionPostcodeField;
            }
            set {
                this.CollectionPostcodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=57)]
        public string CollectionAddress2 {
            get {
                return this.CollectionAddress2Field;
            }
            set {
                this.CollectionAddress2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=58)]
        public string CollectionTown {
            get {
                return this.CollectionTownField;
            }
            set {
                this.CollectionTownField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=59)]
        public string CollectionCounty {
            get {
                return this.CollectionCountyField;
            }
            set {
                this.CollectionCountyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=60)]
        public string DeliveryFullName {
            get {
                return this.DeliveryFullNameField;
            }
            set {
                this.DeliveryFullNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=61)]
        public bool IsReturnVehicle {
            get {
                return this.IsReturnVehicleField;
            }
            set {
                this.IsReturnVehicleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=62)]
        public System.Nullable<System.DateTime> DateRequired {
            get {
                return this.DateRequiredField;
            }
            set {
                this.DateRequiredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=63)]
        public bool LocationTracking {
            get {
                return this.LocationTrackingField;
            }
            set {
                this.LocationTrackingField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=64)]
        public string LocationToken {
            get {
                return this.LocationTokenField;
            }
            set {
                this.LocationTokenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=65)]
        public string SpecialNotes {
            get {
                return this.SpecialNotesField;
            }
            set {
                this.SpecialNotesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=66)]
        public bool SkipFlatCar {
            get {
                return this.SkipFlatCarField;
            }
            set {
                this.SkipFlatCarField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=67)]
        public bool CopyDamages {
            get {
                return this.CopyDamagesField;
            }
            set {
                this.CopyDamagesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=68)]
        public bool CopyData {
            get {
                return this.CopyDataField;
            }
            set {
                this.CopyDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=69)]
        public string DeliveryTime {
            get {
                return this.DeliveryTimeField;
            }
            set {
                this.DeliveryTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=70)]
        public System.Nullable<System.Guid> BaseUniqueId {
            get {
                return this.BaseUniqueIdField;
            }
            set {
                this.BaseUniqueIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=71)]
        public System.Nullable<System.Guid> LinkedVehicleGuid {
            get {
                return this.LinkedVehicleGuidField;
            }
            set {
                this.LinkedVehicleGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=72)]
        public string CollectionTelephone2 {
            get {
                return this.CollectionTelephone2Field;
            }
            set {
                this.CollectionTelephone2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=73)]
        public string DeliveryDriverTelephone2 {
            get {
                return this.DeliveryDriverTelephone2Field;
            }
            set {
                this.DeliveryDriverTelephone2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=74)]
        public System.Nullable<System.DateTime> AvailableDate {
            get {
                return this.AvailableDateField;
            }
            set {
                this.AvailableDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=75)]
        public bool SendJobActive {
            get {
                return this.SendJobActiveField;
            }
            set {
                this.SendJobActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=76)]
        public System.Nullable<int> DeliveryTimeOrder {
            get {
                return this.DeliveryTimeOrderField;
            }
            set {
                this.DeliveryTimeOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=77)]
        public bool HasFormSettings {
            get {
                return this.HasFormSettingsField;
            }
            set {
                this.HasFormSettingsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=78)]
        public System.Nullable<long> DamageTreeId {
            get {
                return this.DamageTreeIdField;
            }
            set {
                this.DamageTreeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=79)]
        public JobProfileType JobProfile {
            get {
                return this.JobProfileField;
            }
            set {
                this.JobProfileField = value;
            }
        }
        
        public string EncryptedPinCode { get; set; }
        
        public byte[] EncryptedData { get; set; }
        
        public bool IsEncrypted {
            get {
                return global::MoDel.Shared.Extensions.CollectionExtensions.IsNotEmpty<byte>(this.EncryptedData);
            }
        }
        
        public bool IsEncryptedInDb { get; set; }
        
        public string DeliveryDriverFullName {
            get {
                return (this.DeliveryDriverFirstName == null ? "" : this.DeliveryDriverFirstName + " ") + this.DeliveryDriverLastName;
            }
        }
        
        public System.Nullable<System.Guid> UserGuid { get; set; }
        
        public System.Nullable<System.DateTime> RemovedAt { get; set; }
        
        public System.Nullable<int> EncryptionVersion { get; set; } = 0;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PreferredLayout", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class PreferredLayout : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool FillParentField;
        
        private System.Nullable<int> PreferredHeightField;
        
        private System.Nullable<int> PreferredWidthField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FillParent {
            get {
                return this.FillParentField;
            }
            set {
                this.FillParentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PreferredHeight {
            get {
                return this.PreferredHeightField;
            }
            set {
                this.PreferredHeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PreferredWidth {
            get {
                return this.PreferredWidthField;
            }
            set {
                this.PreferredWidthField = value;
            }
        }
    }
}
