/*
 * Runs a delegate synchronously on the WPF application dispatcher when an Application exists,
 * blocking the caller until it finishes. Without an application it runs directly on the calling
 * thread. The generic overload returns the delegate's result in both cases.
 */
using System;
using System.Windows.Threading;

namespace DXP;

public static class Synchronize
{
    public static void Run(Action action)
    {
        var dispatcher = System.Windows.Application.Current?.Dispatcher;
        if (dispatcher == null)
        {
            action.Invoke();
        }
        else
        {
            dispatcher.Invoke(action);
        }
    }

    public static T Run<T>(Func<T> func)
    {
        var dispatcher = System.Windows.Application.Current?.Dispatcher;
        if (dispatcher == null)
        {
            return func.Invoke();
        }

        return dispatcher.Invoke(func);
    }
}
