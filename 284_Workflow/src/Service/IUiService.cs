/*
 * Two ExceptionBarrier overloads, one for Action and one for Func<bool>; suppressExceptionUI
 * defaults to false.
 */
using System;

namespace Workflow.Service
{
    internal interface IUiService
    {
        bool ExceptionBarrier(Action action, bool suppressExceptionUI = false);

        bool ExceptionBarrier(Func<bool> action, bool suppressExceptionUI = false);
    }
}
