namespace www.ralrador.com.MoDel.Entities {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FormControlType", Namespace="http://www.welnetia-fleet.com/MoDel/Entities")]
    public enum FormControlType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateBox = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TextBox = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckBox = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RadioButton = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DropDownList = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InfoLabel = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Numeric = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signature = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlatCar = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Picture = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailControl = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Repeater = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WebView = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CameraResponse = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Json = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = DateBox,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = TextBox,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Textbox = TextBox,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Checkbox = CheckBox,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Radio = RadioButton,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dropdown = DropDownList,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Num = Numeric,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Image = Picture,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Email = EmailControl,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Html = WebView,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Camera = CameraResponse,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AgentNotes = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstSignature = Signature,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumberDecimal = 18,
    }
}
