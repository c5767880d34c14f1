using System;

namespace Melnotro.Sch.Base.MessageBus.Messages
{
    /// <summary>
    /// Sent when the application shuts down, so trackers report what they hold.
    /// </summary>
    public class ApplicationShutdown : EventArgs
    {
        public static void Trigger(object sender)
        {
            MessageBus<ApplicationShutdown>.Instance.SendMessage(sender, new ApplicationShutdown());
        }
    }
}
