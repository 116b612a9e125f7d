// Stand-in for Xamarin.Essentials (Preferences), written for this machine: the served package
// throws NotImplementedInReferenceAssembly here. Preferences keeps typed values per container
// (the default one, or a named "sharedName" one) and writes them all to preferences.json in
// StorageFolder after every change, so they live on across runs. All access is under one lock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private const string FileName = "preferences.json";
        private const string DefaultContainer = "";

        private static readonly object Sync = new object();
        private static string _storageFolder = DefaultStorageFolder();
        private static Dictionary<string, Dictionary<string, Entry>> _containers;

        /// <summary>
        /// Host hook: the folder that holds preferences.json. Defaults to MoDel/Preferences under the
        /// user's local application data. Setting it makes the next access read that folder's file.
        /// </summary>
        public static string StorageFolder
        {
            get { lock (Sync) return _storageFolder; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException(nameof(value));
                lock (Sync)
                {
                    _storageFolder = value;
                    _containers = null;
                }
            }
        }

        /// <summary>
        /// ContainsKey and Remove reach only the default container, and Clear needs a name.
        /// Xamarin.Essentials also offers ContainsKey and Remove with sharedName, and a Clear with
        /// no argument.
        /// </summary>
        public static bool ContainsKey(string key)
        {
            CheckKey(key);
            lock (Sync)
                return Container(DefaultContainer, false)?.ContainsKey(key) == true;
        }

        /// <summary>Empties the container named sharedName (not a key of the default container).</summary>
        public static void Clear(string sharedName)
        {
            lock (Sync)
            {
                if (Load().Remove(sharedName ?? DefaultContainer))
                    Save();
            }
        }

        public static void Remove(string key) => Write(key, null, null, null);

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);

        public static string Get(string key, string defaultValue, string sharedName) =>
            Read(key, sharedName, "string", defaultValue, v => v);

        /// <summary>
        /// Only string takes a sharedName here, and long, double and float have no overloads. In
        /// Xamarin.Essentials every type has both forms.
        /// </summary>
        public static bool Get(string key, bool defaultValue) =>
            Read(key, null, "bool", defaultValue, v => bool.Parse(v));

        public static int Get(string key, int defaultValue) =>
            Read(key, null, "int", defaultValue, v => int.Parse(v, CultureInfo.InvariantCulture));

        public static DateTime Get(string key, DateTime defaultValue) =>
            Read(key, null, "DateTime", defaultValue, v => DateTime.FromBinary(long.Parse(v, CultureInfo.InvariantCulture)));

        /// <summary>Stores the value; a null value removes the key.</summary>
        public static void Set(string key, string value) => Set(key, value, null);

        public static void Set(string key, string value, string sharedName) => Write(key, sharedName, "string", value);

        public static void Set(string key, bool value) => Write(key, null, "bool", value.ToString());

        public static void Set(string key, int value) => Write(key, null, "int", value.ToString(CultureInfo.InvariantCulture));

        public static void Set(string key, DateTime value) =>
            Write(key, null, "DateTime", value.ToBinary().ToString(CultureInfo.InvariantCulture));

        private static T Read<T>(string key, string sharedName, string type, T defaultValue, Func<string, T> parse)
        {
            CheckKey(key);
            lock (Sync)
            {
                var container = Container(sharedName ?? DefaultContainer, false);
                if (container == null || !container.TryGetValue(key, out var entry) || entry.Type != type)
                    return defaultValue;
                try
                {
                    return parse(entry.Value);
                }
                catch (FormatException)
                {
                    return defaultValue;
                }
            }
        }

        private static void Write(string key, string sharedName, string type, string value)
        {
            CheckKey(key);
            lock (Sync)
            {
                if (value == null)
                {
                    var existing = Container(sharedName ?? DefaultContainer, false);
                    if (existing == null || !existing.Remove(key))
                        return;
                }
                else
                {
                    Container(sharedName ?? DefaultContainer, true)[key] = new Entry { Type = type, Value = value };
                }
                Save();
            }
        }

        private static void CheckKey(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
        }

        private static Dictionary<string, Entry> Container(string name, bool create)
        {
            var containers = Load();
            if (!containers.TryGetValue(name, out var container) && create)
                containers[name] = container = new Dictionary<string, Entry>();
            return container;
        }

        private static Dictionary<string, Dictionary<string, Entry>> Load()
        {
            if (_containers != null)
                return _containers;

            _containers = new Dictionary<string, Dictionary<string, Entry>>();
            var path = Path.Combine(_storageFolder, FileName);
            if (File.Exists(path))
            {
                try
                {
                    var read = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Entry>>>(File.ReadAllText(path));
                    if (read != null)
                        _containers = read;
                }
                catch (JsonException)
                {
                    // An unreadable file counts as empty; the next change writes a good one.
                }
            }
            return _containers;
        }

        private static void Save()
        {
            Directory.CreateDirectory(_storageFolder);
            var path = Path.Combine(_storageFolder, FileName);
            var temp = path + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(_containers, new JsonSerializerOptions { WriteIndented = true }));
            File.Move(temp, path, true);
        }

        private static string DefaultStorageFolder()
        {
            var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (string.IsNullOrEmpty(root))
                root = Path.GetTempPath();
            return Path.Combine(root, "MoDel", "Preferences");
        }

        private sealed class Entry
        {
            public string Type { get; set; }
            public string Value { get; set; }
        }
    }
}
