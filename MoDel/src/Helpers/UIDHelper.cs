using System;

namespace MoDel.Helpers
{
    public static class UIDHelper
    {
        /// <summary>
        /// Generates a short Id from the current ticks written in hexadecimal.
        /// </summary>
        public static string GenerateShortUID()
        {
            // Based on local clock ticks, so two calls within the same tick give the same id.
            return DateTime.Now.Ticks.ToString("x");
        }
    }
}
