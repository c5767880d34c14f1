/*
 * Subscribes on construction to the application-shutdown message and, when it arrives, sends the
 * statistics gathered by ComponentSourceTracker; the finalizer removes that subscription.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.MessageBus;
using Melnotro.Sch.Base.MessageBus.Messages;
using Melnotro.Sch.Base.Performance;

namespace Melnotro.Sch.Core.Performance
{
    public class ApplicationContentTracker
    {

        public ApplicationContentTracker()
        {
            MessageBus<ApplicationShutdown>.Instance.MessageReceived += ApplicationShutdown;
        }

        ~ApplicationContentTracker()
        {
            MessageBus<ApplicationShutdown>.Instance.MessageReceived -= ApplicationShutdown;
        }

        private void ApplicationShutdown(object sender, ApplicationShutdown e)
        {
            ComponentSourceTracker.Instance.SendStatistics();
        }

 

    }
}
