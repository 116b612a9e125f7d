namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="DocumentDataSet2", Namespace="http://www.ralrador.com/MoDel/Entities", ItemName="Field", KeyName="Key", ValueName="Value")]
    public class DocumentDataSet2 : System.Collections.Generic.Dictionary<string, FieldValueBase2> {
    }
}
