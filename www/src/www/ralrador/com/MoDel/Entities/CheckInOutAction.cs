namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckInOutAction", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum CheckInOutAction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckIn = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckOut = 1,
    }
}
