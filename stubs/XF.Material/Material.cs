// Stand-in for XF.Material (Material), written for this machine: the package is not served here.
// The real Init installs the library's native renderers and resources. Nothing here is drawn by a
// renderer and the app reads no Material resources, so Init only checks and records the application.
using System;
using Xamarin.Forms;

namespace XF.Material.Forms
{
    public static class Material
    {
        /// <summary>The application passed to Init, or null before Init.</summary>
        public static Application Application { get; private set; }

        public static void Init(Application app)
        {
            Application = app ?? throw new ArgumentNullException(nameof(app));
        }
    }
}
