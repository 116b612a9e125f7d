namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RecordedDriverDetailsShown", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum RecordedDriverDetailsShown : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Waiting = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shown = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotShown = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BillingHaulierShown = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BillingShippingShown = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoneShown = 5,
    }
}
