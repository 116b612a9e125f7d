namespace MoDel.ApiClient {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CurrentRoutes", Namespace="http://schemas.datacontract.org/2004/07/MoDel.ApiClient")]
    public class CurrentRoutes : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ClientServiceURLField;
        
        private string BinaryDataUploadUrlField;
        
        private string ImageDownloadURLField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientServiceURL {
            get {
                return this.ClientServiceURLField;
            }
            set {
                this.ClientServiceURLField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string BinaryDataUploadUrl {
            get {
                return this.BinaryDataUploadUrlField;
            }
            set {
                this.BinaryDataUploadUrlField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ImageDownloadURL {
            get {
                return this.ImageDownloadURLField;
            }
            set {
                this.ImageDownloadURLField = value;
            }
        }
    }
}
