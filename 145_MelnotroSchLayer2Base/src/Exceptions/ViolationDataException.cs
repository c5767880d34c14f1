/*
 * Thrown for a failure on one property of a validation violation; the message names the
 * violation's runtime type, its ErrorKind and the property.
 */
using System;
using Melnotro.Sch.Interfaces.Validation;

namespace Melnotro.Sch.Layer2Base.Exceptions
{
    public class ViolationDataException : Exception
    {
        public ViolationDataException(IViolationBase violation, string propertyName, Exception innerException) : base($"Violation Data Exception in {violation.GetType()} {violation.ErrorKind} on property {propertyName}", innerException)
        {
        }
    }
}
