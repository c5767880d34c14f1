/*
 * Builds an InvalidOperationException whose message appends the context object's full type name,
 * so context must not be null.
 */
using System;

namespace Melnotro.Sch.Core.Exceptions
{
    public static class ExceptionUtils
    {
        public static InvalidOperationException CreateInvalidOperationException(string message, object context) => new InvalidOperationException($"Invalid operation: {message} on object type={context.GetType().FullName}");
    }
}
