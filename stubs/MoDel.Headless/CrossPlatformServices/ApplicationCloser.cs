// Headless stand-in for the phone (MainActivity's part) on this machine: the ICloseApplication that 004's
// ApplicationCloser provides. There the log is flushed and the process killed; here the log is flushed and
// the program ends: the host stops taking commands (the console program then exits).
using System;
using MoDel.CrossPlatformServices;
using Serilog;

namespace MoDel.Headless.CrossPlatformServices
{
    public class ApplicationCloser : ICloseApplication
    {
        public void CloseApplication()
        {
            // A failure to flush must not stop the close.
            try
            {
                Log.CloseAndFlush();
            }
            catch (Exception)
            {
            }

            HeadlessApp.Current?.Close();
        }
    }
}
