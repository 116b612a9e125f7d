/*
 * Stops tracking of FaultException<SecurityFault> itself, while one wrapped as an inner exception
 * is still tracked.
 */
using System;
using System.ServiceModel;
using MoDel.Framework.Faults;

namespace MoDel.Logging.ExceptionTrackingValidators
{
    public class NoAuthTrackingValidator : ITrackingValidator
    {
        public bool ShouldTrackException(Exception e)
        {
            return !(e is FaultException<SecurityFault>) 
                ;
        }
    }
}
