using System;
using Rt_EDMS;
using VaultExplorer.Common.EventArguments;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The callback the explorer hands an asynchronous vault request: the result the vault hands
    /// back is raised as OnRecieveResult.
    /// </summary>
    public class AsyncCallbackDXP : IEDM_AsyncCallback
    {
        public event EventHandler<AsyncCallbackEventArgs> OnRecieveResult;

        public void HandleResult(IEDM_AsyncResult argResult)
        {
            OnRecieveResult?.Invoke(this, new AsyncCallbackEventArgs { Result = argResult });
        }
    }
}
