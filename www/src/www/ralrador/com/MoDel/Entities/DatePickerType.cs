namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatePickerType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum DatePickerType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateOnly = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeOnly = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateAndTime = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = DateOnly,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Time = TimeOnly,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = DateAndTime,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Datetime = DateAndTime,
    }
}
