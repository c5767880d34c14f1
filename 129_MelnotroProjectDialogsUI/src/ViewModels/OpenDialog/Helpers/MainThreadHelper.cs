/*
 * Runs a delegate on the application's dispatcher thread. It calls the delegate directly when
 * already on that thread, and otherwise blocks on Dispatcher.Invoke until it finishes.
 */
using System;
using System.Windows;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Helpers
{
    public static class MainThreadHelper
    {
        public static T Invoke<T>(Func<T> action)
        {
            return Application.Current.Dispatcher.CheckAccess() ? action() : Application.Current.Dispatcher.Invoke(action);
        }

        public static void Invoke(Action action)
        {
            Invoke(() =>
            {
                action();
                // The void overload reuses the generic one by returning a dummy null.
                return (object)null;
            });
        }
    }
}
