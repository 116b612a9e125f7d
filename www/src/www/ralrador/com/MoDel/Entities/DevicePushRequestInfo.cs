namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DevicePushRequestInfo", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DevicePushRequestInfo : EntityBase, global::MoDel.Shared.Security.IPrivateEntity {
        
        private System.Guid GuidField;
        
        private string RequestNameField;
        
        private string RequestDataField;
        
        private System.Nullable<System.DateTime> CreatedField;
        
        private PushRequestAttachment AttachmentField;
        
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
        public string RequestName {
            get {
                return this.RequestNameField;
            }
            set {
                this.RequestNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string RequestData {
            get {
                return this.RequestDataField;
            }
            set {
                this.RequestDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.DateTime> Created {
            get {
                return this.CreatedField;
            }
            set {
                this.CreatedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public PushRequestAttachment Attachment {
            get {
                return this.AttachmentField;
            }
            set {
                this.AttachmentField = value;
            }
        }
        
        /// <summary>
        /// Local state of the request on this device (not part of the contract): viewed, imported,
        /// deleted, the job it names and the user it was fetched for.
        /// </summary>
        public bool IsViewed { get; set; }
        
        public bool IsImported { get; set; }
        
        public bool IsDeleted { get; set; }
        
        public System.Nullable<System.Guid> VehicleGuid { get; set; }
        
        public System.Nullable<System.Guid> UserGuid { get; set; }
    }
}
