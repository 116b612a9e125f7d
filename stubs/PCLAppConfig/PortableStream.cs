// Stand-in for the PCLAppConfig package, written for this machine (the package is not served here).
// PortableStream.Current opens the App.config the app ships: the file the host names in
// ConfigPath if it set one, else the App.config embedded in a loaded assembly (the app embeds
// its own), else an App.config file beside the program. Each read opens a new stream.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PCLAppConfig.FileSystemStream
{
    public static class PortableStream
    {
        private const string FileName = "App.config";

        /// <summary>Host hook: a file to read instead of the embedded App.config (null = not set).</summary>
        public static string ConfigPath { get; set; }

        public static Stream Current
        {
            get
            {
                if (!string.IsNullOrEmpty(ConfigPath))
                    return File.OpenRead(ConfigPath);

                var entry = Assembly.GetEntryAssembly();
                var assemblies = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => !a.IsDynamic)
                    .OrderBy(a => a == entry ? 0 : 1);
                foreach (var assembly in assemblies)
                {
                    string resource;
                    try
                    {
                        resource = assembly.GetManifestResourceNames()
                            .FirstOrDefault(n => n.Equals(FileName, StringComparison.OrdinalIgnoreCase)
                                              || n.EndsWith("." + FileName, StringComparison.OrdinalIgnoreCase));
                    }
                    catch (NotSupportedException)
                    {
                        continue;
                    }
                    if (resource != null)
                        return assembly.GetManifestResourceStream(resource);
                }

                var besideProgram = Path.Combine(AppContext.BaseDirectory, FileName);
                if (File.Exists(besideProgram))
                    return File.OpenRead(besideProgram);

                throw new FileNotFoundException(
                    "No App.config: none embedded in a loaded assembly, none at " + besideProgram +
                    ", and PortableStream.ConfigPath is not set.", FileName);
            }
        }
    }
}
