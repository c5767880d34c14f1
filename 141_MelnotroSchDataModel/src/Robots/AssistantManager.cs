/*
 * Owns one assistant of each of the six types and fans every notification out to all of them in
 * creation order. Each assistant's own filter decides whether it reacts. Dispose releases them in
 * the same order.
 */
using SCHInterfaces;
using System;

namespace Melnotro.Sch.DataModel.Robots
{
    public class AssistantManager : IAssistantManager
    {
        private AbstractAssistant[] notificationHandlers;

        public AssistantManager(Func<TAssistantType, AbstractAssistant> createAssistant)
        {
            this.notificationHandlers = new[]
            {
                createAssistant(TAssistantType.Assistant_CrossWires),
                createAssistant(TAssistantType.Assistant_MultiWireEditor),
                createAssistant(TAssistantType.Assistant_WireOptimizer),
                createAssistant(TAssistantType.Assistant_AutoJunction),
                createAssistant(TAssistantType.Assistant_AutoFocus),
                createAssistant(TAssistantType.Assistant_AutoSheetEntry),
            };
        }

        public void Dispose()
        {
            foreach (var assistant in this.notificationHandlers)
            {
                assistant.Dispose();
            }

            // Replacing the array makes later Notify calls do nothing and makes a second Dispose a
            // no-op.
            this.notificationHandlers = Array.Empty<AbstractAssistant>();
        }

        public void Notify(IAssistantNotification notification)
        {
            foreach (var assistant in this.notificationHandlers)
            {
                assistant.HandleNotification(notification);
            }
        }
    }
}
