// Stand-in for the PCLAppConfig package, written for this machine (the package is not served here).
// ConfigurationManager.Initialise(Stream) reads a .NET App.config XML document
// (<configuration><appSettings><add key=".." value=".."/>, with <remove key=".."/> and <clear/>)
// and AppSettings[name] then answers the value, or null for a name the file does not hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace PCLAppConfig
{
    public static class ConfigurationManager
    {
        private static AppSettingsCollection _appSettings = new AppSettingsCollection(new Dictionary<string, string>());

        /// <summary>The appSettings of the last App.config given to Initialise (empty before).</summary>
        public static AppSettingsCollection AppSettings => _appSettings;

        /// <summary>Reads the App.config XML in the stream; replaces the settings read before.</summary>
        public static void Initialise(Stream configStream)
        {
            if (configStream == null)
                throw new ArgumentNullException(nameof(configStream));

            XDocument document;
            using (configStream)
                document = XDocument.Load(configStream);

            var root = document.Root;
            if (root == null || root.Name.LocalName != "configuration")
                throw new FormatException("App.config: the root element must be <configuration>.");

            var values = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (var section in root.Elements())
            {
                if (section.Name.LocalName != "appSettings")
                    continue;
                foreach (var entry in section.Elements())
                {
                    var key = (string)entry.Attribute("key");
                    switch (entry.Name.LocalName)
                    {
                        case "add":
                            if (key == null)
                                throw new FormatException("App.config: <add> without a key attribute.");
                            values[key] = (string)entry.Attribute("value") ?? string.Empty;
                            break;
                        case "remove":
                            if (key != null)
                                values.Remove(key);
                            break;
                        case "clear":
                            values.Clear();
                            break;
                    }
                }
            }

            _appSettings = new AppSettingsCollection(values);
        }
    }

    /// <summary>A read-only name → value map; the indexer answers null for an unknown name.</summary>
    public sealed class AppSettingsCollection
    {
        private readonly IReadOnlyDictionary<string, string> _values;

        internal AppSettingsCollection(IReadOnlyDictionary<string, string> values)
        {
            _values = values;
        }

        public string this[string name] =>
            name != null && _values.TryGetValue(name, out var value) ? value : null;
    }
}
