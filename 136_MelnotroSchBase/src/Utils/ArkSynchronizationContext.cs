/*
 * Installs a new CustomSynchronizationContext on the calling thread instead of requiring an
 * existing one, then captures it and that thread's id.
 */
using Melnotro.Sch.Interfaces.Core;

namespace Melnotro.Sch.Base.Utils
{
    public class ArkSynchronizationContext : AdSynchronizationContext
    {
        protected override bool InitInternal()
        {
            SynchronizationContext.SetSynchronizationContext(new CustomSynchronizationContext());
            SyncContext = TaskScheduler.FromCurrentSynchronizationContext();
            MainThreadId = Environment.CurrentManagedThreadId;
            Logger.Info("Main context initialized");
            return true;
        }
    }
}
