namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PictureFieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class PictureFieldValue2 : FieldValueBase2 {
        
        private System.Guid GuidField;
        
        private string FileNameField;
        
        private long FileSizeField;
        
        private uint CRCField;
        
        private DateTimeLocal CaptureDateField;
        
        private string CommentField;
        
        private string DamageIdField;
        
        private string ImageKeyField;
        
        private bool IsReadOnlyField;
        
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
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long FileSize {
            get {
                return this.FileSizeField;
            }
            set {
                this.FileSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public uint CRC {
            get {
                return this.CRCField;
            }
            set {
                this.CRCField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public DateTimeLocal CaptureDate {
            get {
                return this.CaptureDateField;
            }
            set {
                this.CaptureDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string DamageId {
            get {
                return this.DamageIdField;
            }
            set {
                this.DamageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string ImageKey {
            get {
                return this.ImageKeyField;
            }
            set {
                this.ImageKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsReadOnly {
            get {
                return this.IsReadOnlyField;
            }
            set {
                this.IsReadOnlyField = value;
            }
        }
    }
}
