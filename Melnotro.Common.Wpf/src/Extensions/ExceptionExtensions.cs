using System;
using System.Collections.Generic;

namespace Melnotro.Common.Wpf.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The messages of the exception and of the exceptions inside it (inner ones, and each of an
        /// aggregate's), one a line, each message once, for showing the user.
        /// </summary>
        public static string FlattenMessage(this Exception exception)
        {
            var messages = new List<string>();
            void Add(Exception e)
            {
                if (e == null)
                    return;
                if (e is AggregateException aggregate)
                {
                    foreach (var inner in aggregate.InnerExceptions)
                        Add(inner);
                    return;
                }
                if (!messages.Contains(e.Message))
                    messages.Add(e.Message);
                Add(e.InnerException);
            }
            Add(exception);
            return string.Join(Environment.NewLine, messages);
        }
    }
}
