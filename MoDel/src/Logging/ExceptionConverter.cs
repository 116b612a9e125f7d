/*
 * Builds a PdaClientEvent from an exception, filling its type, message, stack trace, source,
 * session, user and device details, and the file and line of the first stack frame when symbol
 * information allows. The caller sets the final event level and stores the result.
 */
using MoDel.DataLayer.Entities;
using MoDel.Extensions;
using MoDel.Shared.Extensions;
using System;
using System.Diagnostics;
using EventLevel = www.ralrador.com.MoDel.Entities.EventLevel;

namespace MoDel.Logging
{
    public static class ExceptionConverter
    {
        public static PdaClientEvent ConvertExceptionToEvent(Exception exception, string details = null, params object[] args)
        {
            var evt = new PdaClientEvent
            {
                EventLevel = EventLevel.Error,
                LocalTime = App.GetCurrentTime(),
                ExceptionType = exception.GetType().Name,
                Message = exception.Message,
                StackTrace = exception.StackTrace,
                SourceClass = exception.Source,
                OsType = App.OsVersion,
                Version = App.VersionNumber,
                SessionId = App.CurrentPrincipal?.SessionId ?? Guid.Empty,
                UserName = App.CurrentIdentity?.Username,
                DeviceId = App.DeviceId
            };

            var exStr = exception.ToString();
            // The result is either the full exception text alone, or the formatted details
            // followed by ": " and the exception text; string.Format throws on a bad format
            // string, which the caller catches.
            if (string.IsNullOrEmpty(details))
            {
                evt.EventSpecificInfo = exStr;
            }
            else
            {
                if (string.IsNullOrEmpty(exStr))
                    evt.EventSpecificInfo = string.Format(details, args);
                else
                    evt.EventSpecificInfo = string.Format(details, args) + ": " + exStr;
            }
            try
            {
                // Passing true requests file and line information; frame 0 is the method that
                // threw.
                var st = new StackTrace(exception, true);
                var sf = st.GetFrames();
                if (sf.IsNotEmpty())
                {
                    evt.FileName = sf[0].GetFileName();
                    evt.LineNr = sf[0].GetFileLineNumber();
                }
            }
            catch
            {
                // Set only when building the stack trace throws; missing symbols without an
                // exception leave FileName as GetFileName returned it.
                evt.FileName = "Debug symbols not available";
                evt.LineNr = 0;
            }
            return evt;
        }
    }
}
