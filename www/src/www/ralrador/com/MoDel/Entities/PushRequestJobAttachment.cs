namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PushRequestJobAttachment", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class PushRequestJobAttachment : PushRequestAttachment {
        
        private string RegNoField;
        
        private string MakeField;
        
        private string ModelField;
        
        private string SpecificationField;
        
        private VehicleType VehicleTypeField;
        
        private string CollectionPostcodeField;
        
        private string DeliveryPostcodeField;
        
        private string DeliveryTownField;
        
        private System.Nullable<System.DateTime> RequiredDateField;
        
        private System.Nullable<int> DeliveryTimeOrderField;
        
        private bool IsReturnVehicleField;
        
        private System.Nullable<System.Guid> BaseGuidField;
        
        private System.Nullable<System.Guid> LinkedVehicleGuidField;
        
        private JobProfileType JobProfileField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegNo {
            get {
                return this.RegNoField;
            }
            set {
                this.RegNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Make {
            get {
                return this.MakeField;
            }
            set {
                this.MakeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Model {
            get {
                return this.ModelField;
            }
            set {
                this.ModelField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Specification {
            get {
                return this.SpecificationField;
            }
            set {
                this.SpecificationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public VehicleType VehicleType {
            get {
                return this.VehicleTypeField;
            }
            set {
                this.VehicleTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string CollectionPostcode {
            get {
                return this.CollectionPostcodeField;
            }
            set {
                this.CollectionPostcodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string DeliveryPostcode {
            get {
                return this.DeliveryPostcodeField;
            }
            set {
                this.DeliveryPostcodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string DeliveryTown {
            get {
                return this.DeliveryTownField;
            }
            set {
                this.DeliveryTownField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<System.DateTime> RequiredDate {
            get {
                return this.RequiredDateField;
            }
            set {
                this.RequiredDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<int> DeliveryTimeOrder {
            get {
                return this.DeliveryTimeOrderField;
            }
            set {
                this.DeliveryTimeOrderField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool IsReturnVehicle {
            get {
                return this.IsReturnVehicleField;
            }
            set {
                this.IsReturnVehicleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.Guid> BaseGuid {
            get {
                return this.BaseGuidField;
            }
            set {
                this.BaseGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<System.Guid> LinkedVehicleGuid {
            get {
                return this.LinkedVehicleGuidField;
            }
            set {
                this.LinkedVehicleGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public JobProfileType JobProfile {
            get {
                return this.JobProfileField;
            }
            set {
                this.JobProfileField = value;
            }
        }
    }
}
