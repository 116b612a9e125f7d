using System;
using System.Threading.Tasks;
using MoDel.Logging;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Logs the exception through EventManager at Error level; EventManager never throws.
        /// </summary>
        public static Task LogException(this Exception exception)
        {
            return EventManager.LogException(exception, EventLevel.Error);
        }
    }
}
