using System;
using Melnotro.Controls.Wpf;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Utils;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The view model of an aspect (a tab of the selected folder's or revision's details).
    /// </summary>
    public abstract class AspectViewModelBase : NotifyPropertyChangedBase
    {
        /// <summary>
        /// The callback an asynchronous vault request is handed: the vault's result goes to <paramref name="handler"/>.
        /// </summary>
        public static IEDM_AsyncCallback CreateCallback(EventHandler<AsyncCallbackEventArgs> handler)
        {
            var callback = new AsyncCallbackDXP();
            callback.OnRecieveResult += handler;
            return callback;
        }

        /// <summary>The current thread and time, as the aspects' diagnostics start their lines.</summary>
        protected static string FormatThreadAndTime() =>
            $"[{System.Threading.Thread.CurrentThread.ManagedThreadId} {DateTime.Now:HH:mm:ss.fff}]";
    }
}
