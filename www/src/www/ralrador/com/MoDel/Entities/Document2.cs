namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Document2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class Document2 : EntityBase {
        
        private System.Guid GuidField;
        
        private long FormIdField;
        
        private long ProfileIdField;
        
        private long VehicleIdField;
        
        private System.Guid VehicleUidField;
        
        private long ParentDocumentIdField;
        
        private int SequenceField;
        
        private bool IsMandatoryField;
        
        private int SigningCountField;
        
        private DocumentStatus StatusField;
        
        private DateTimeLocal FillingStartedField;
        
        private DateTimeLocal FillingFinishedField;
        
        private System.Nullable<System.DateTime> SubmittedAtField;
        
        private string UserNameField;
        
        private string AgentFullNameField;
        
        private string UserPhoneField;
        
        private string CustomerEmailField;
        
        private string CustomerEmailCCField;
        
        private string AuctionHouseEmailField;
        
        private string DeliveryDriverNameField;
        
        private DocumentDataSet2 DataSetField;
        
        private PictureFieldValue2[] PicturesField;
        
        private PictureFieldValue2[] FormControlPicturesField;
        
        private PictureFieldValue2[] NestedPicturesField;
        
        private NoteFieldValue2[] NotesField;
        
        private FlatCarRecord[] FlatCarsField;
        
        private string SecurityKeyField;
        
        private bool IsRejectedField;
        
        private bool EncryptedByUserField;
        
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
        public long FormId {
            get {
                return this.FormIdField;
            }
            set {
                this.FormIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public long ProfileId {
            get {
                return this.ProfileIdField;
            }
            set {
                this.ProfileIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long VehicleId {
            get {
                return this.VehicleIdField;
            }
            set {
                this.VehicleIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid VehicleUid {
            get {
                return this.VehicleUidField;
            }
            set {
                this.VehicleUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public long ParentDocumentId {
            get {
                return this.ParentDocumentIdField;
            }
            set {
                this.ParentDocumentIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int Sequence {
            get {
                return this.SequenceField;
            }
            set {
                this.SequenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsMandatory {
            get {
                return this.IsMandatoryField;
            }
            set {
                this.IsMandatoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int SigningCount {
            get {
                return this.SigningCountField;
            }
            set {
                this.SigningCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public DocumentStatus Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public DateTimeLocal FillingStarted {
            get {
                return this.FillingStartedField;
            }
            set {
                this.FillingStartedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public DateTimeLocal FillingFinished {
            get {
                return this.FillingFinishedField;
            }
            set {
                this.FillingFinishedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<System.DateTime> SubmittedAt {
            get {
                return this.SubmittedAtField;
            }
            set {
                this.SubmittedAtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string AgentFullName {
            get {
                return this.AgentFullNameField;
            }
            set {
                this.AgentFullNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string UserPhone {
            get {
                return this.UserPhoneField;
            }
            set {
                this.UserPhoneField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string CustomerEmail {
            get {
                return this.CustomerEmailField;
            }
            set {
                this.CustomerEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string CustomerEmailCC {
            get {
                return this.CustomerEmailCCField;
            }
            set {
                this.CustomerEmailCCField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string AuctionHouseEmail {
            get {
                return this.AuctionHouseEmailField;
            }
            set {
                this.AuctionHouseEmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string DeliveryDriverName {
            get {
                return this.DeliveryDriverNameField;
            }
            set {
                this.DeliveryDriverNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public DocumentDataSet2 DataSet {
            get {
                return this.DataSetField;
            }
            set {
                this.DataSetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public PictureFieldValue2[] Pictures {
            get {
                return this.PicturesField;
            }
            set {
                this.PicturesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public PictureFieldValue2[] FormControlPictures {
            get {
                return this.FormControlPicturesField;
            }
            set {
                this.FormControlPicturesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public PictureFieldValue2[] NestedPictures {
            get {
                return this.NestedPicturesField;
            }
            set {
                this.NestedPicturesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public NoteFieldValue2[] Notes {
            get {
                return this.NotesField;
            }
            set {
                this.NotesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public FlatCarRecord[] FlatCars {
            get {
                return this.FlatCarsField;
            }
            set {
                this.FlatCarsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string SecurityKey {
            get {
                return this.SecurityKeyField;
            }
            set {
                this.SecurityKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public bool IsRejected {
            get {
                return this.IsRejectedField;
            }
            set {
                this.IsRejectedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public bool EncryptedByUser {
            get {
                return this.EncryptedByUserField;
            }
            set {
                this.EncryptedByUserField = value;
            }
        }
        
        /// <summary>
        /// Guids of every picture the document refers to: its pictures, form control pictures, nested
        /// pictures, the pictures of its flat car damages and the picture values of its data set,
        /// repeaters included. Each guid is listed once.
        /// </summary>
        public System.Collections.Generic.ICollection<System.Guid> GetImageGuids() {
            System.Collections.Generic.List<System.Guid> guids = new System.Collections.Generic.List<System.Guid>();
            AddImageGuids(guids, this.Pictures);
            AddImageGuids(guids, this.FormControlPictures);
            AddImageGuids(guids, this.NestedPictures);
            if ((this.FlatCars != null)) {
                foreach (FlatCarRecord flatCar in this.FlatCars) {
                    if (((flatCar != null) && (flatCar.Damages != null))) {
                        foreach (DamageFieldValue2 damage in flatCar.Damages) {
                            if ((damage != null)) {
                                AddImageGuids(guids, damage.Pictures);
                            }
                        }
                    }
                }
            }
            AddImageGuids(guids, this.DataSet);
            return guids;
        }
        
        private static void AddImageGuids(System.Collections.Generic.List<System.Guid> guids, PictureFieldValue2[] pictures) {
            if ((pictures == null)) {
                return;
            }
            foreach (PictureFieldValue2 picture in pictures) {
                if (((picture != null) && !guids.Contains(picture.Guid))) {
                    guids.Add(picture.Guid);
                }
            }
        }
        
        private static void AddImageGuids(System.Collections.Generic.List<System.Guid> guids, DocumentDataSet2 dataSet) {
            if ((dataSet == null)) {
                return;
            }
            foreach (System.Collections.Generic.KeyValuePair<string, FieldValueBase2> pair in dataSet) {
                if ((pair.Value is PictureFieldValue2)) {
                    AddImageGuids(guids, new PictureFieldValue2[] { ((PictureFieldValue2)(pair.Value)) });
                }
                else if ((pair.Value is RepeaterFieldValue2) && (((RepeaterFieldValue2)(pair.Value)).Value != null)) {
                    foreach (DocumentDataSet2 row in ((RepeaterFieldValue2)(pair.Value)).Value) {
                        AddImageGuids(guids, row);
                    }
                }
            }
        }
    }
}
