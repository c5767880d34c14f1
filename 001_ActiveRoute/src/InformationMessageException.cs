/*
 * Exception whose message Utils.ExceptionBarrier shows in an error window rather than passing it
 * to the client exception handler.
 */
using System;

namespace ActiveRoute;

internal class InformationMessageException : Exception
{
    public InformationMessageException(string message)
        : base(message)
    { }

    public InformationMessageException(string message, Exception innerException)
        : base(message, innerException)
    { }
}
