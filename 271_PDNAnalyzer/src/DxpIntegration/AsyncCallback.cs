/*
 * Turns a host asynchronous-result callback into a .NET event: the host calls HandleResult through
 * COM dispatch, and the object raises OnRecieveResult carrying the source object given at
 * construction together with the raw result.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DXP;

namespace PDNAnalyzer.DxpIntegration
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class AsyncCallbackDXP : IEDM_AsyncCallback
    {
        public AsyncCallbackDXP(object source)
        {
            Source = source;
        }

        public event EventHandler<AsyncCallbackEventArgs> OnRecieveResult;

        /// <summary>
        /// The COM caller finds this method by this dispatch ID; if no handler is attached, the
        /// result is dropped.
        /// </summary>
        [DispId(1664), EditorBrowsable(EditorBrowsableState.Never)]
        public void HandleResult(Rt_EDMS.IEDM_AsyncResult argResult)
        {
            OnRecieveResult?.Invoke(this, new AsyncCallbackEventArgs
            {
                Source = Source,
                Result = argResult
            });
        }

        private object Source { get; }
    }

    public class AsyncCallbackEventArgs : EventArgs
    {
        public object Source { get; set; }

        public object Result { get; set; }
    }
}
