namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldValueBase2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BoolFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CameraResponseFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DamageFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DateTimeFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(EmailFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(JsonFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NoteFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PictureFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RepeaterFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SignatureFieldValue2))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(StringFieldValue2))]
    public class FieldValueBase2 : EntityBase {
    }
    
    public static class FieldValueBase2Extensions {
        
        /// <summary>
        /// The value as T, or null when it is of another kind or there is none.
        /// </summary>
        public static T As<T>(this FieldValueBase2 value) where T : FieldValueBase2 {
            return value as T;
        }
    }
}
