using www.ralrador.com.MoDel.Entities;

namespace MoDel.ApiClient.Shared
{
	/// <summary>
	/// The device and app facts that the host sets at start (through App's properties) and the
	/// broker client sends with its calls.
	/// </summary>
	public static class DeviceInfo
	{
		public static string VersionNumber { get; set; }

		public static PDAClientOSType OsType { get; set; }

		public static string OsVersion { get; set; }

		public static DeviceType DeviceType { get; set; }

		public static string DeviceModel { get; set; }

		public static int Dpi { get; set; }

		public static string DpiType { get; set; }
	}
}
