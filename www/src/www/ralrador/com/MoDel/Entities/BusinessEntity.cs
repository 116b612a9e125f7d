namespace www.ralrador.com.MoDel.Entities {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessEntity", Namespace="http://www.ralrador.com/MoDel/Entities")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DriverAuthorData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PortalAuthorData))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CheckInOut))]
    public class BusinessEntity : EntityBase {
    }
}
