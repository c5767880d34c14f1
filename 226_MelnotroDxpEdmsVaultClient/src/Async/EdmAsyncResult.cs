using System;
using Melnotro.Dxp.Edms.VaultClient.Objects;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.VaultClient.Async
{
    /// <summary>
    /// The result a vault client call returns at once: done when its worker reports success,
    /// cancellation or a fault, which also hands the result to the caller's callback.
    /// </summary>
    internal abstract class EdmAsyncResult<T> : IEDM_AsyncResult
    {
        private readonly IEDM_AsyncCallback callback;
        private readonly IEDM_AsyncContext context;
        private EdmResult result = new EdmResult();
        private volatile bool done;
        private volatile bool callbackCanceled;

        protected EdmAsyncResult(IEDM_AsyncCallback callback, IEDM_AsyncContext context, string vaultGuid)
        {
            this.callback = callback;
            this.context = context;
            VaultGuid = vaultGuid;
        }

        public string VaultGuid { get; }

        public string VaultGUID() => VaultGuid;

        public IEDM_Result GetOutput() => result;

        public IEDM_Result GetResult() => result;

        public IEDM_AsyncContext GetContext() => context;

        public bool IsDone() => done;

        /// <summary>
        /// The result still completes, but the caller's callback is not called any more.
        /// </summary>
        public void CancelCallback() => callbackCanceled = true;

        public void OnTaskSucceeded(T output)
        {
            result = CreateResult(output);
            Complete();
        }

        public void OnTaskCanceled()
        {
            result.SetError("The request was canceled.");
            Complete();
        }

        public void OnTaskFaulted(Exception exception)
        {
            result.SetError(exception.Message);
            Complete();
        }

        /// <summary>
        /// Keeps the worker's output and gives the result of the call.
        /// </summary>
        protected abstract EdmResult CreateResult(T output);

        private void Complete()
        {
            done = true;
            if (!callbackCanceled)
            {
                callback?.HandleResult(this);
            }
        }
    }
}
