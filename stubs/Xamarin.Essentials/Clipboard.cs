// Stand-in for Xamarin.Essentials (Clipboard), written for this machine: the served package
// throws NotImplementedInReferenceAssembly here. The clipboard is kept in memory: SetTextAsync
// stores the text and raises ClipboardContentChanged (the host prints it), GetTextAsync returns it.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Clipboard
    {
        private static readonly object Sync = new object();
        private static string _text;

        public static event EventHandler<EventArgs> ClipboardContentChanged;

        public static bool HasText
        {
            get { lock (Sync) return !string.IsNullOrEmpty(_text); }
        }

        public static Task SetTextAsync(string text)
        {
            lock (Sync)
                _text = text;
            ClipboardContentChanged?.Invoke(null, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync()
        {
            lock (Sync)
                return Task.FromResult(_text);
        }
    }
}
