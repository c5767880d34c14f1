using System;

namespace Melnotro.Sch.Base.Extensions
{
    public static class AggregateExceptionExtensions
    {
        /// <summary>
        /// Flattens the exception hierarchy and returns the single inner exception, or the flattened exception if there are several
        /// </summary>
        public static Exception GetExceptionToRethrow(this AggregateException aggregateException)
        {
            var flatten = aggregateException.Flatten();
            // With zero inner exceptions, the flattened aggregate itself is returned.
            if (flatten.InnerExceptions.Count == 1)
            {
                return flatten.InnerExceptions[0];
            }
            return flatten;
        }
    }
}
