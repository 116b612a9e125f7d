/*
 * Closes the app by flushing the Serilog logger and then killing the app's own process.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MoDel.CrossPlatformServices;
using Serilog;

namespace MoDel.Droid.CrossPlatformServices
{
    public class ApplicationCloser : ICloseApplication
    {
        public void CloseApplication()
        {
            // Errors while flushing are swallowed so the process is still killed.
            try
            {
                Log.CloseAndFlush();
            }
            catch (Exception)
            {
            }

            Android.OS.Process.KillProcess(Process.MyPid());
        }
    }
}
