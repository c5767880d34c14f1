using System;
using System.Reflection;

namespace Melnotro.Edp.Search.Common.View.Utils
{
    public static class ErrorExtensions
    {
        /// <summary>
        /// The message to show for an error: that of the error a task or a reflected call wrapped.
        /// </summary>
        public static string GetErrorMessage(this Exception exception)
        {
            while (exception is AggregateException { InnerException: not null } || exception is TargetInvocationException { InnerException: not null })
            {
                exception = exception.InnerException;
            }

            return exception?.Message ?? string.Empty;
        }
    }
}
