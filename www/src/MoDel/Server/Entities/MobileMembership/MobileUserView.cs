namespace MoDel.Server.Entities.MobileMembership {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MobileUserView", Namespace="http://schemas.datacontract.org/2004/07/MoDel.Server.Entities.MobileMembership")]
    public class MobileUserView : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long IdField;
        
        private string UsernameField;
        
        private System.Nullable<long> AccountIdField;
        
        private bool IsLockedField;
        
        private string LockReasonField;
        
        private bool IsEnabledField;
        
        private System.Nullable<System.DateTime> LastAccessedField;
        
        private int FailedPasswordsField;
        
        private System.Nullable<System.DateTime> LastPasswordChangeField;
        
        private System.Nullable<System.DateTime> LastLockoutDateField;
        
        private System.Nullable<System.DateTime> LastLoginField;
        
        private System.Nullable<System.DateTime> LastFailedLoginField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        private string CultureNameField;
        
        private string EmailField;
        
        private System.Guid GuidField;
        
        private System.Nullable<System.DateTime> CreatedField;
        
        private System.Nullable<System.DateTime> ModifiedField;
        
        private string TelephoneField;
        
        private string PinCodeField;
        
        private System.Nullable<bool> AgreeToTermsField;
        
        private string SecHashField;
        
        private System.Nullable<System.Guid> SessionIdField;
        
        private System.Nullable<System.Guid> PhotoGuidField;
        
        private string SecurityKeyField;
        
        private string PublicTokenField;
        
        private string AgentFullNameField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=0)]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Username {
            get {
                return this.UsernameField;
            }
            set {
                this.UsernameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<long> AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                this.AccountIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool IsLocked {
            get {
                return this.IsLockedField;
            }
            set {
                this.IsLockedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string LockReason {
            get {
                return this.LockReasonField;
            }
            set {
                this.LockReasonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<System.DateTime> LastAccessed {
            get {
                return this.LastAccessedField;
            }
            set {
                this.LastAccessedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int FailedPasswords {
            get {
                return this.FailedPasswordsField;
            }
            set {
                this.FailedPasswordsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<System.DateTime> LastPasswordChange {
            get {
                return this.LastPasswordChangeField;
            }
            set {
                this.LastPasswordChangeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<System.DateTime> LastLockoutDate {
            get {
                return this.LastLockoutDateField;
            }
            set {
                this.LastLockoutDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.DateTime> LastLogin {
            get {
                return this.LastLoginField;
            }
            set {
                this.LastLoginField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<System.DateTime> LastFailedLogin {
            get {
                return this.LastFailedLoginField;
            }
            set {
                this.LastFailedLoginField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string CultureName {
            get {
                return this.CultureNameField;
            }
            set {
                this.CultureNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Guid Guid {
            get {
                return this.GuidField;
            }
            set {
                this.GuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Nullable<System.DateTime> Created {
            get {
                return this.CreatedField;
            }
            set {
                this.CreatedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<System.DateTime> Modified {
            get {
                return this.ModifiedField;
            }
            set {
                this.ModifiedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string Telephone {
            get {
                return this.TelephoneField;
            }
            set {
                this.TelephoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string PinCode {
            get {
                return this.PinCodeField;
            }
            set {
                this.PinCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Nullable<bool> AgreeToTerms {
            get {
                return this.AgreeToTermsField;
            }
            set {
                this.AgreeToTermsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string SecHash {
            get {
                return this.SecHashField;
            }
            set {
                this.SecHashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public System.Nullable<System.Guid> SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                this.SessionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public System.Nullable<System.Guid> PhotoGuid {
            get {
                return this.PhotoGuidField;
            }
            set {
                this.PhotoGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string SecurityKey {
            get {
                return this.SecurityKeyField;
            }
            set {
                this.SecurityKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string PublicToken {
            get {
                return this.PublicTokenField;
            }
            set {
                this.PublicTokenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string AgentFullName {
            get {
                return this.AgentFullNameField;
            }
            set {
                this.AgentFullNameField = value;
            }
        }
    }
}
