using System;
using System.Windows;

namespace Melnotro.Vcs.Git.UI
{
    /// <summary>
    /// Runs work on the UI thread: directly when already on it (or when there is no application),
    /// otherwise through the application's dispatcher, waiting for the result.
    /// </summary>
    public static class MainThreadHelper
    {
        public static T Invoke<T>(Func<T> action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            return dispatcher == null || dispatcher.CheckAccess() ? action() : dispatcher.Invoke(action);
        }

        public static void Invoke(Action action)
        {
            Invoke(() =>
            {
                action();
                return true;
            });
        }
    }
}
