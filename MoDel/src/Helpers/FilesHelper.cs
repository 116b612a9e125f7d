/*
 * File-system and embedded-resource helpers. Directory creation and file deletion are independent
 * wrappers, and deletion failures are logged as warnings rather than thrown. Resource reading
 * picks a language-specific variant of an embedded file from the current culture and falls back to
 * the plain resource name.
 */
using MoDel.Localization;
using MoDel.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MoDel.Helpers
{
    public class FilesHelper
    {
        public static void EnsureDirectoriesExist(params string[] directoryPaths)
        {
            foreach (var directoryPath in directoryPaths)
            {
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
            }
        }

        /// <summary>
        /// Returns true when File.Delete completes, which includes a path with no file, since
        /// File.Delete does not throw in that case. Any exception is logged and yields false.
        /// </summary>
        public static async Task<bool> TryDeleteFile(string filePath)
        {
            try
            {
                File.Delete(filePath);
                return true;
            }
            catch (Exception exception)
            {
                await EventManager.LogException(exception,
                                                EventLevel.Warning,
                                                "TryDeleteFile() - Failed to delete file '{0}'",
                                                filePath);
            }
            return false;
        }

        /// <summary>
        /// Returns a string value from an embedded file resource. If a localized version 
        /// of the resource exists, it will be returned instead.
        /// </summary>
        public static string TryToReadLocalizedResourceContent(string resourcePath)
        {
            try
            {
                var parts = resourcePath.Split('.');
                // For example, "App.Docs.help.html" splits into the base "App.Docs.help" and the
                // extension "html", and the language suffix is later inserted between them.
                var withoutExtension = string.Join(".", parts.Take(parts.Length - 1));
                var extension = parts.Last();

                var languages = new List<string>()
                {
                    "de",
                    "fr",
                    "it",
                    "nl"
                };
                // The first two letters of the culture name pick the language, so "fr-CH" gives
                // "fr". Only the four listed languages get a suffix; any other gives "", and the
                // first lookup is then just the original path.
                var locale = DependencyService.Get<ILocalize>().GetCurrentCultureInfo().Name.Substring(0, 2);
                var resourceSuffix = languages.Where(l => l == locale).Select(l => $"_{l}").FirstOrDefault() ?? "";

                var assembly = typeof(FilesHelper).GetTypeInfo().Assembly;
                var stream = assembly.GetManifestResourceStream($"{withoutExtension}{resourceSuffix}.{extension}")
                             ?? assembly.GetManifestResourceStream(resourcePath);
                // A missing resource leaves stream null, which StreamReader rejects with an
                // exception. That and any other failure is logged, and the method returns null.
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception exception)
            {
                EventManager.LogException(exception, EventLevel.Error);
            }
            return null;
        }
    }
}
