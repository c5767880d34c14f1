using System;
using System.Windows.Threading;

namespace VaultExplorer.Common.Wpf.Utils
{
    /// <summary>Runs a delegate on a dispatcher's thread and hands back its result.</summary>
    public static class DispatcherExtension
    {
        public static object InvokeUiDelegate(Dispatcher dispatcher, Delegate method)
        {
            return dispatcher.CheckAccess() ? method.DynamicInvoke() : dispatcher.Invoke(method);
        }
    }
}
