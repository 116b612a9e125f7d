namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DateTimeLocal", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class DateTimeLocal : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.DateTime DateTimeField;
        
        private int OffsetMinutesField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTime {
            get {
                return this.DateTimeField;
            }
            set {
                this.DateTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int OffsetMinutes {
            get {
                return this.OffsetMinutesField;
            }
            set {
                this.OffsetMinutesField = value;
            }
        }
        
        /// <summary>
        /// DateTime at the offset of OffsetMinutes from UTC.
        /// </summary>
        public System.DateTimeOffset DateTimeOffset {
            get {
                return new System.DateTimeOffset(System.DateTime.SpecifyKind(this.DateTime, System.DateTimeKind.Unspecified), System.TimeSpan.FromMinutes(this.OffsetMinutes));
            }
        }
        
        /// <summary>
        /// Null for null, otherwise the value with its offset.
        /// </summary>
        public static DateTimeLocal FromNullable(System.Nullable<System.DateTime> dateTime) {
            if (!dateTime.HasValue) {
                return null;
            }
            return dateTime.Value;
        }
        
        /// <summary>
        /// The time with its UTC offset in minutes: 0 for a UTC time, otherwise the local offset at that
        /// time.
        /// </summary>
        public static implicit operator DateTimeLocal(System.DateTime dateTime) {
            int offsetMinutes = 0;
            if ((dateTime.Kind != System.DateTimeKind.Utc)) {
                offsetMinutes = System.Convert.ToInt32(System.TimeZoneInfo.Local.GetUtcOffset(dateTime).TotalMinutes);
            }
            DateTimeLocal result = new DateTimeLocal();
            result.DateTime = dateTime;
            result.OffsetMinutes = offsetMinutes;
            return result;
        }
    }
}
