namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MobileMessageView", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class MobileMessageView : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid GuidField;
        
        private System.Nullable<System.Guid> VehicleGuidField;
        
        private string MessageField;
        
        private System.Nullable<System.Guid> DriverGuidField;
        
        private string DriverNameField;
        
        private System.Nullable<System.Guid> PortalUserGuidField;
        
        private string PortalUserNameField;
        
        private System.DateTime CreatedAtField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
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
        public System.Nullable<System.Guid> VehicleGuid {
            get {
                return this.VehicleGuidField;
            }
            set {
                this.VehicleGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.Guid> DriverGuid {
            get {
                return this.DriverGuidField;
            }
            set {
                this.DriverGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string DriverName {
            get {
                return this.DriverNameField;
            }
            set {
                this.DriverNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.Guid> PortalUserGuid {
            get {
                return this.PortalUserGuidField;
            }
            set {
                this.PortalUserGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string PortalUserName {
            get {
                return this.PortalUserNameField;
            }
            set {
                this.PortalUserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime CreatedAt {
            get {
                return this.CreatedAtField;
            }
            set {
                this.CreatedAtField = value;
            }
        }
    }
}
