namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceActivity", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DeviceActivity : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid UserGuidField;
        
        private string DriverNameField;
        
        private string DeviceNoField;
        
        private DeviceActivityType ActivityTypeField;
        
        private System.DateTime ActivityTimeField;
        
        private string RegNoField;
        
        private string OrderNoField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid UserGuid {
            get {
                return this.UserGuidField;
            }
            set {
                this.UserGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string DriverName {
            get {
                return this.DriverNameField;
            }
            set {
                this.DriverNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string DeviceNo {
            get {
                return this.DeviceNoField;
            }
            set {
                this.DeviceNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public DeviceActivityType ActivityType {
            get {
                return this.ActivityTypeField;
            }
            set {
                this.ActivityTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.DateTime ActivityTime {
            get {
                return this.ActivityTimeField;
            }
            set {
                this.ActivityTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string RegNo {
            get {
                return this.RegNoField;
            }
            set {
                this.RegNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string OrderNo {
            get {
                return this.OrderNoField;
            }
            set {
                this.OrderNoField = value;
            }
        }
    }
}
