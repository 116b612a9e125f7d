namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VehicleOptionType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum VehicleOptionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Factory = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dealer = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThirdParty = 3,
    }
}
