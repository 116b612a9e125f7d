// Headless stand-in for the phone (MainActivity's part) on this machine: the ISeriLogger that 004's
// SeriLogger provides. As there, every call goes to the static Serilog Log with no level filtered and the
// SourceContext "MoDel_v4"; Android's log sink becomes a text file in the app's data folder (LogFile).
using System;
using MoDel.CrossPlatformServices;
using Serilog;
using Serilog.Events;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Headless.CrossPlatformServices
{
    public class SeriLogger : ISeriLogger
    {
        static readonly object Gate = new object();
        static string _logFile;

        /// <summary>The file the log goes to; setting it points the global logger there.</summary>
        public static string LogFile
        {
            get { lock (Gate) return _logFile; }
            set
            {
                lock (Gate) _logFile = value;
                InitializeLogger();
            }
        }

        static SeriLogger()
        {
            InitializeLogger();
        }

        /// <summary>Replaces Log.Logger (as 004 does on each call): Verbose minimum, strings without quotes.</summary>
        public static void InitializeLogger()
        {
            string file;
            lock (Gate) file = _logFile;
            var configuration = new LoggerConfiguration()
                .MinimumLevel.Verbose()
                .Enrich.WithProperty("SourceContext", "MoDel_v4", false);
            if (file != null)
                configuration = configuration.WriteTo.File(file,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{Level}] {Message:l}{NewLine:l}{Exception:l}",
                    shared: true, flushToDiskInterval: TimeSpan.FromSeconds(1));
            var previous = Log.Logger;
            Log.Logger = configuration.CreateLogger();
            (previous as IDisposable)?.Dispose();
        }

        /// <summary>Needed after Close: CloseAndFlush leaves a silent logger behind.</summary>
        public void Initialize() => InitializeLogger();

        public void Close() => Log.CloseAndFlush();

        public void Write(EventLevel level, string messageTemplate, params object[] propertyValues) =>
            Log.Write(ConvertEventLevel(level), messageTemplate, propertyValues);

        public void Write(EventLevel level, Exception exception, string messageTemplate, params object[] propertyValues) =>
            Log.Write(ConvertEventLevel(level), exception, messageTemplate, propertyValues);

        public void Verbose(string messageTemplate, params object[] propertyValues) => Log.Verbose(messageTemplate, propertyValues);
        public void Verbose(Exception exception, string messageTemplate, params object[] propertyValues) => Log.Verbose(exception, messageTemplate, propertyValues);
        public void Debug(string messageTemplate, params object[] propertyValues) => Log.Debug(messageTemplate, propertyValues);
        public void Debug(Exception exception, string messageTemplate, params object[] propertyValues) => Log.Debug(exception, messageTemplate, propertyValues);
        public void Information(string messageTemplate, params object[] propertyValues) => Log.Information(messageTemplate, propertyValues);
        public void Information(Exception exception, string messageTemplate, params object[] propertyValues) => Log.Information(exception, messageTemplate, propertyValues);
        public void Warning(string messageTemplate, params object[] propertyValues) => Log.Warning(messageTemplate, propertyValues);
        public void Warning(Exception exception, string messageTemplate, params object[] propertyValues) => Log.Warning(exception, messageTemplate, propertyValues);
        public void Error(string messageTemplate, params object[] propertyValues) => Log.Error(messageTemplate, propertyValues);
        public void Error(Exception exception, string messageTemplate, params object[] propertyValues) => Log.Error(exception, messageTemplate, propertyValues);
        public void Fatal(string messageTemplate, params object[] propertyValues) => Log.Fatal(messageTemplate, propertyValues);
        public void Fatal(Exception exception, string messageTemplate, params object[] propertyValues) => Log.Fatal(exception, messageTemplate, propertyValues);

        /// <summary>The five named levels map across; anything else is Verbose.</summary>
        static LogEventLevel ConvertEventLevel(EventLevel eventLevel)
        {
            switch (eventLevel)
            {
                case EventLevel.Debug: return LogEventLevel.Debug;
                case EventLevel.Information: return LogEventLevel.Information;
                case EventLevel.Warning: return LogEventLevel.Warning;
                case EventLevel.Error: return LogEventLevel.Error;
                case EventLevel.Fatal: return LogEventLevel.Fatal;
                default: return LogEventLevel.Verbose;
            }
        }
    }
}
