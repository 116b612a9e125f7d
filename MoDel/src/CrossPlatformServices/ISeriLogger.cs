/*
 * Logging contract taking message templates with property values passed as params. Each level has
 * a plain overload and an overload that also takes an Exception. Initialize and Close are separate
 * calls from the write methods.
 */
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.CrossPlatformServices
{
    public interface ISeriLogger
    {
        void Initialize();
        void Close();

        /// <summary>
        /// Takes the level as an EventLevel argument, while the named methods below fix it, one for
        /// each level from Verbose to Fatal.
        /// </summary>
        void Write(EventLevel level, string messageTemplate, params object[] propertyValues);
        void Write(EventLevel level, Exception exception, string messageTemplate, params object[] propertyValues);
        void Verbose(string messageTemplate, params object[] propertyValues);
        void Verbose(Exception exception, string messageTemplate, params object[] propertyValues);

        void Debug(string messageTemplate, params object[] propertyValues);
        void Debug(Exception exception, string messageTemplate, params object[] propertyValues);

        void Information(string messageTemplate, params object[] propertyValues);
        void Information(Exception exception, string messageTemplate, params object[] propertyValues);

        void Warning(string messageTemplate, params object[] propertyValues);
        void Warning(Exception exception, string messageTemplate, params object[] propertyValues);

        void Error(string messageTemplate, params object[] propertyValues);
        void Error(Exception exception, string messageTemplate, params object[] propertyValues);

        void Fatal(string messageTemplate, params object[] propertyValues);
        void Fatal(Exception exception, string messageTemplate, params object[] propertyValues);
    }
}
