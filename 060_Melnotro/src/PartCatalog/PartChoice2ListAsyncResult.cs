using System.Runtime.InteropServices;
using System.Threading;

namespace PartCatalog
{
    /// <summary>
    /// Part choices that may still be coming: the result is handed out at once and completed when
    /// the request ends; the request stops when its cancellation is asked for.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartChoice2ListAsyncResult : PartChoice2ListResult
    {
        private volatile bool isCompleted;

        public CancellationTokenSource CancellationToken { get; } = new CancellationTokenSource();

        public bool GetIsCompleted()
        {
            return isCompleted;
        }

        public void SetIsCompleted(bool argValue)
        {
            isCompleted = argValue;
        }
    }
}
