using SCHInterfaces;
using System;

namespace Melnotro.Sch.DataModel.Robots
{
    public class AssistantManager : IAssistantManager
    {
        private AbstractAssistant[] notificationHandlers;

        /// <summary>
        /// Array order is the order in which every notification reaches the assistants.
        /// </summary>
        public AssistantManager(Func<TAssistantType, AbstractAssistant> createAssistant)
        {
            this.notificationHandlers = new[]
            {
                createAssistant(TAssistantType.kAssistantType_CrossWires),
                createAssistant(TAssistantType.kAssistantType_MultiWiresEditor),
                createAssistant(TAssistantType.kAssistantType_WireOptimizer),
                createAssistant(TAssistantType.kAssistantType_AutoJunction),
                createAssistant(TAssistantType.kAssistantType_AutoFocus),
                createAssistant(TAssistantType.kAssistantType_AutoSheetEntry),
            };
        }

        public void Dispose()
        {
            foreach (var assistant in this.notificationHandlers)
            {
                // If one Dispose throws, later assistants are not disposed and the array is not
                // cleared.
                assistant.Dispose();
            }

            // After this, Notify does nothing, and a second Dispose disposes nothing again.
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
