using System.Threading;
using NLog;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Custom synchronization context uses when Melnotro doesn't support GUI mode.
    /// </summary>
    public class CustomSynchronizationContext : SynchronizationContext
    {
        public override void Send(SendOrPostCallback callback, object state)
        {}

        public override void Post(SendOrPostCallback callback, object state)
        {
        }
    }
}
