namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DriverSettings", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DriverSettings : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool JobNotificationDisplayNotificationsField;
        
        private bool JobNotificationEnableSoundField;
        
        private bool JobNotificationShowPopupField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool JobNotificationDisplayNotifications {
            get {
                return this.JobNotificationDisplayNotificationsField;
            }
            set {
                this.JobNotificationDisplayNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool JobNotificationEnableSound {
            get {
                return this.JobNotificationEnableSoundField;
            }
            set {
                this.JobNotificationEnableSoundField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool JobNotificationShowPopup {
            get {
                return this.JobNotificationShowPopupField;
            }
            set {
                this.JobNotificationShowPopupField = value;
            }
        }
    }
}
