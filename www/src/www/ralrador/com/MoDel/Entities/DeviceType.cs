namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeviceType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum DeviceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WindowsMobile = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Android10Inch = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Android7Inch = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XamarinAndroid = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        XamarinIos = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mobile = 5,
    }
}
