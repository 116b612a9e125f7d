namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SignatureFieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class SignatureFieldValue2 : FieldValueBase2 {
        
        private string EncodedImageField;
        
        private string PersonNameField;
        
        private string SignedForByField;
        
        private System.DateTime CaptureDateField;
        
        private System.Nullable<int> CaptureDateOffsetField;
        
        private bool IsSignedOnBehalfOfField;
        
        private EmailFieldValue2 EmailField;
        
        private RecordedDriverDetailsShown RecordedDriverDetailsShownField;
        
        private LocationCoordinates LocationField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EncodedImage {
            get {
                return this.EncodedImageField;
            }
            set {
                this.EncodedImageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string PersonName {
            get {
                return this.PersonNameField;
            }
            set {
                this.PersonNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string SignedForBy {
            get {
                return this.SignedForByField;
            }
            set {
                this.SignedForByField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime CaptureDate {
            get {
                return this.CaptureDateField;
            }
            set {
                this.CaptureDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<int> CaptureDateOffset {
            get {
                return this.CaptureDateOffsetField;
            }
            set {
                this.CaptureDateOffsetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsSignedOnBehalfOf {
            get {
                return this.IsSignedOnBehalfOfField;
            }
            set {
                this.IsSignedOnBehalfOfField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public EmailFieldValue2 Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public RecordedDriverDetailsShown RecordedDriverDetailsShown {
            get {
                return this.RecordedDriverDetailsShownField;
            }
            set {
                this.RecordedDriverDetailsShownField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public LocationCoordinates Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
            }
        }
    }
}
