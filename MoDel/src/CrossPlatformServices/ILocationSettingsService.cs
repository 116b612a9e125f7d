/*
 * Reports whether location is disabled and opens the location settings, asynchronously returning a
 * bool.
 */
using System.Threading.Tasks;

namespace MoDel.CrossPlatformServices
{
    public interface ILocationSettingsService
    {
        bool IsDisabled { get; }
        Task<bool> OpenLocationSettings();
    }
}
