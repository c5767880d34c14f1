/*
 * Adapts a COM async-result callback into a .NET event: when the host calls HandleResult,
 * OnRecieveResult is raised with the source object captured at construction and the result the
 * host passed in.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using DXP;

namespace SIAnalyzer.DxpIntegration
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class AsyncCallbackDXP : IEDM_AsyncCallback
    {
        public AsyncCallbackDXP(object source)
        {
            Source = source;
        }

        public event EventHandler<AsyncCallbackEventArgs> OnRecieveResult;

        private object Source { get; }

        [DispId(1664)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void HandleResult(IEDM_AsyncResult argResult)
        {
            OnRecieveResult?.Invoke(this, new AsyncCallbackEventArgs {Source = Source, Result = argResult});
        }
    }
}
