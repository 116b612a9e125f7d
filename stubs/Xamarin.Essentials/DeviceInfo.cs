// Stand-in for Xamarin.Essentials (DeviceInfo), written for this machine: the served package
// throws NotImplementedInReferenceAssembly here. Model, Manufacturer and VersionString come from
// this machine (DMI names, kernel version); Platform is Android and Idiom Phone, since the host
// stands in for the phone. The host may set each of them.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Model { get; set; } = ReadDmi("product_name") ?? Environment.MachineName;

        public static string Manufacturer { get; set; } = ReadDmi("sys_vendor") ?? "unknown";

        public static string VersionString { get; set; } = Environment.OSVersion.Version.ToString();

        public static DevicePlatform Platform { get; set; } = DevicePlatform.Android;

        public static DeviceIdiom Idiom { get; set; } = DeviceIdiom.Phone;

        private static string ReadDmi(string name)
        {
            try
            {
                var value = File.ReadAllText(Path.Combine("/sys/devices/virtual/dmi/id", name)).Trim();
                return value.Length > 0 ? value : null;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string _name;

        private DevicePlatform(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Only Android exists here, apart from Create. The library's DevicePlatform also has iOS,
        /// UWP, macOS and others.
        /// </summary>
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform Create(string platform) => new DevicePlatform(platform);

        public bool Equals(DevicePlatform other) => string.Equals(_name, other._name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => _name?.GetHashCode() ?? 0;

        public override string ToString() => _name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        private readonly string _name;

        private DeviceIdiom(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Only Phone exists here, apart from Create. The library's DeviceIdiom also has Tablet,
        /// Desktop, TV and Watch.
        /// </summary>
        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static DeviceIdiom Create(string idiom) => new DeviceIdiom(idiom);

        public bool Equals(DeviceIdiom other) => string.Equals(_name, other._name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);

        public override int GetHashCode() => _name?.GetHashCode() ?? 0;

        public override string ToString() => _name ?? string.Empty;

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }
}
