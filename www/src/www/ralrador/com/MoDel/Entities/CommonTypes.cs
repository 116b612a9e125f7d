namespace www.ralrador.com.MoDel.Entities {
    
    
    /// <summary>
    /// Holder of shared contract types; VehicleHelper imports it with "using static" and takes no
    /// member from it.
    /// </summary>
    public static class CommonTypes {
    }
}
