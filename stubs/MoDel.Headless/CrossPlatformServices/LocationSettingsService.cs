// Headless stand-in for the phone (MainActivity's part) on this machine: the ILocationSettingsService that
// 004's LocationSettingsService provides. IsDisabled is always false, as on Android; OpenLocationSettings
// "opens the phone's location settings": the host prints that it did and the answer is true, as on the
// phone once the settings screen has started (it says nothing of whether location was turned on).
using System.Threading.Tasks;
using MoDel.CrossPlatformServices;

namespace MoDel.Headless.CrossPlatformServices
{
    public class LocationSettingsService : ILocationSettingsService
    {
        public bool IsDisabled => false;

        public Task<bool> OpenLocationSettings()
        {
            var app = HeadlessApp.Current;
            if (app == null)
                return Task.FromResult(false);
            app.Print("the phone's location settings open");
            return Task.FromResult(true);
        }
    }
}
