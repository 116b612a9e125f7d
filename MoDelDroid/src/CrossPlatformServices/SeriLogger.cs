/*
 * Wraps Serilog's global static Log behind the app's logging interface. The static constructor
 * configures the global logger before the type is first used, so writes work without an explicit
 * Initialize. Every instance writes through the same static Log.Logger, so Initialize, Close and
 * the write methods act on shared process-wide state. Because Serilog's CloseAndFlush replaces the
 * global logger with a silent one, output after Close is dropped until Initialize is called again.
 */
using Serilog;
using Serilog.Sinks.Xamarin;
using System;
using MoDel.CrossPlatformServices;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Droid.CrossPlatformServices
{
    public class SeriLogger : ISeriLogger
    {
        static SeriLogger()
        {
            InitializeLogger();
        }

        static public void InitializeLogger()
        {
            // Sets the level to Verbose and sends events to the Android log through a template
            // that prints level, message, line break and any exception. Each event also gets a
            // fixed SourceContext property. The ":l" format writes strings without quotes.
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Verbose()
                .WriteTo.AndroidLog(Serilog.Events.LogEventLevel.Verbose, "[{Level}] {Message:l}{NewLine:l}{Exception:l}", null)
                .Enrich.WithProperty("SourceContext", "MoDel_v4",false)
                .CreateLogger();
        }

        /// <summary>
        /// Rebuilds the global logger with the same settings, which is how logging resumes after
        /// Close.
        /// </summary>
        public void Initialize()
        {
            InitializeLogger();
        }

        public void Close()
        {
            Log.CloseAndFlush();
        }

        public void Write(EventLevel level, string messageTemplate, params object[] propertyValues)
        {
            // Converts the app's level to a Serilog level first, so a Warning here is written as a
            // Serilog Warning.
            Log.Write(ConvertEventLevel(level), messageTemplate, propertyValues);
        }

        /// <summary>
        /// Same as the overload above but also attaches the exception, which the template's
        /// Exception placeholder prints after the message.
        /// </summary>
        public void Write(EventLevel level, Exception exception, string messageTemplate, params object[] propertyValues)
        {
            Log.Write(ConvertEventLevel(level), exception, messageTemplate, propertyValues);
        }

        /// <summary>
        /// Each method below passes the template and values straight to the static Log at its fixed
        /// level; the overloads that take an exception attach it to the event.
        /// </summary>
        public void Verbose(string messageTemplate, params object[] propertyValues)
        {
            Log.Verbose(messageTemplate, propertyValues);
        }

        public void Verbose(Exception exception, string messageTemplate, params object[] propertyValues)
        {
            Log.Verbose(exception, messageTemplate, propertyValues);
        }

        public void Debug(string messageTemplate, params object[] propertyValues)
        {
            Log.Debug(messageTemplate, propertyValues);
        }

        public void Debug(Exception exception, string messageTemplate, params object[] propertyValues)
        {
            Log.Debug(exception, messageTemplate, propertyValues);
        }

        public void Information(string messageTemplate, params object[] propertyValues)
        {
            Log.Information(messageTemplate, propertyValues);
        }

        public void Information(Exception exception, string messageTemplate, params object[] propertyValues)
        {
            Log.Information(exception, messageTemplate, propertyValues);
        }

        public void Warning(string messageTemplate, params object[] propertyValues)
        {
            Log.Warning(messageTemplate, propertyValues);
        }

        public void Warning(Exception exception, string messageTemplate, params object[] propertyValues)
        {
            Log.Warning(exception, messageTemplate, propertyValues);
        }

        public void Error(string messageTemplate, params object[] propertyValues)
        {
            Log.Error(messageTemplate, propertyValues);
        }

        public void Error(Exception exception, string messageTemplate, params object[] propertyValues)
        {
            Log.Error(exception, messageTemplate, propertyValues);
        }

        public void Fatal(string messageTemplate, params object[] propertyValues)
        {
            Log.Fatal(messageTemplate, propertyValues);
        }

        public void Fatal(Exception exception, string messageTemplate, params object[] propertyValues)
        {
            Log.Fatal(exception, messageTemplate, propertyValues);
        }

        /// <summary>
        /// Maps Debug, Information, Warning, Error and Fatal to the Serilog levels of the same
        /// name. Any other value falls to the default and is written at Verbose, the lowest level,
        /// so it is never filtered by the Verbose minimum.
        /// </summary>
        private Serilog.Events.LogEventLevel ConvertEventLevel(EventLevel eventLevel)
        {
            switch (eventLevel)
            {
                case EventLevel.Debug:
                    return Serilog.Events.LogEventLevel.Debug;

                case EventLevel.Information:
                    return Serilog.Events.LogEventLevel.Information;

                case EventLevel.Warning:
                    return Serilog.Events.LogEventLevel.Warning;

                case EventLevel.Error:
                    return Serilog.Events.LogEventLevel.Error;

                case EventLevel.Fatal:
                    return Serilog.Events.LogEventLevel.Fatal;

                default:
                    return Serilog.Events.LogEventLevel.Verbose;

            }
        }
    }
}
