using MoDel.Models;

namespace MoDel.ViewModels.Registration
{
    /// <summary>
    /// Keeps the data entered across the registration pages, so each step reads what the earlier
    /// ones stored and Back keeps what was typed.
    /// </summary>
    public static class RegistrationHandler
    {
        public static RegistrationData Data { get; set; } = new RegistrationData();

        /// <summary>
        /// Drops whatever an earlier registration left behind.
        /// </summary>
        public static void StartNew()
        {
            Data = new RegistrationData();
        }
    }
}
