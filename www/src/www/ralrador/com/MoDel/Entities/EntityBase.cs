namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityBase", Namespace="http://www.ralrador.com/MoDel/Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BusinessEntity2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BusinessEntity))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Document2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldValueBase2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ControlConfigurationBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PushRequestAttachment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DevicePushRequestInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileLocaleEntry))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PdaClientEvent2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DamageTree2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DamageTreeGroup2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DamageItem2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DamageGroupFlatCar2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DamageGroup2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Damage2))]
    public class EntityBase : object, System.Runtime.Serialization.IExtensibleDataObject, IEntityBase {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private long IdField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
    }
}
