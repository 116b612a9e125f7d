/*
 * Decides for each exception whether it should be tracked.
 */
using System;

namespace MoDel.Logging.ExceptionTrackingValidators
{
    public interface ITrackingValidator
    {
        bool ShouldTrackException(Exception e);
    }
}
