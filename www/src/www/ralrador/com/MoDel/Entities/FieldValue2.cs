namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FieldValue2", Namespace="http://www.ralrador.com/MoDel/Entities")]
    public class FieldValue2 : FieldValueBase2 {
    }
}
