namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PdaClientEvent2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class PdaClientEvent2 : EntityBase {
        
        private string DeviceIdField;
        
        private string FileNameField;
        
        private EventLevel EventLevelField;
        
        private int LineNrField;
        
        private string EventSpecificInfoField;
        
        private string ExceptionTypeField;
        
        private string StackTraceField;
        
        private System.DateTime LocalTimeField;
        
        private string MessageField;
        
        private string OsTypeField;
        
        private System.Guid SessionIdField;
        
        private string SourceClassField;
        
        private string UserNameField;
        
        private string VersionField;
        
        private string HashField;
        
        private int DuplicatesCountField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public EventLevel EventLevel {
            get {
                return this.EventLevelField;
            }
            set {
                this.EventLevelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int LineNr {
            get {
                return this.LineNrField;
            }
            set {
                this.LineNrField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string EventSpecificInfo {
            get {
                return this.EventSpecificInfoField;
            }
            set {
                this.EventSpecificInfoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string ExceptionType {
            get {
                return this.ExceptionTypeField;
            }
            set {
                this.ExceptionTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string StackTrace {
            get {
                return this.StackTraceField;
            }
            set {
                this.StackTraceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime LocalTime {
            get {
                return this.LocalTimeField;
            }
            set {
                this.LocalTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string OsType {
            get {
                return this.OsTypeField;
            }
            set {
                this.OsTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Guid SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                this.SessionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string SourceClass {
            get {
                return this.SourceClassField;
            }
            set {
                this.SourceClassField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string Hash {
            get {
                return this.HashField;
            }
            set {
                this.HashField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int DuplicatesCount {
            get {
                return this.DuplicatesCountField;
            }
            set {
                this.DuplicatesCountField = value;
            }
        }
    }
}
