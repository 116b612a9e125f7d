namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventLevel", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum EventLevel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debug = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Info = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warn = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fatal = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Information = Info,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = Warn,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        error = Error,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FatalError = Fatal,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trace = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Caught = 6,
    }
}
