/*
 * Exposes localized strings from Resx.TextResources as static read-only properties; each getter
 * reads the resource again on every access.
 */
namespace MoDel
{
    public class SharedTextResources
    {
        static public string NotificationsGeolocationName { get => Resx.TextResources.v4_model; }
        static public string NotificationsGeolocationDescription { get => Resx.TextResources.service_started; }

		static public string OK { get => Resx.TextResources.ok_upper; }
		static public string GmsRequired { get =>Resx.TextResources.v4_gms_required; }
		static public string InstallGms { get => Resx.TextResources.v4_install_gms; }
	}
}
