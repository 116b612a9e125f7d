namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="PropertyMapping", Namespace="http://www.ralrador.com/MoDel/Entities", ItemName="Dependancy", KeyName="Key", ValueName="Value")]
    public class PropertyMapping : System.Collections.Generic.Dictionary<string, PropertyDependancy> {
    }
}
