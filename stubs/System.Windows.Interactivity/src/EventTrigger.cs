// Stand-in for the Blend SDK's System.Windows.Interactivity (see the README's stand-ins table):
// only what the tree calls.
using System;
using System.Collections.ObjectModel;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// A trigger that runs its actions when its event is raised: OnEvent invokes each action with
    /// the event's arguments.
    /// </summary>
    public class EventTrigger
    {
        public Collection<TriggerAction> Actions { get; } = new Collection<TriggerAction>();

        protected virtual void OnEvent(EventArgs eventArgs)
        {
            foreach (var action in Actions)
                action.CallInvoke(eventArgs);
        }
    }
}
