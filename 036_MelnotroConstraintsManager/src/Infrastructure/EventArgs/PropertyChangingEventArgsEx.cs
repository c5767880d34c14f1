using System;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Infrastructure.EventArgs
{
    /// <summary>
    /// Raised before a property of a model changes: a handler may cancel the change, or hand
    /// actions that run in the same transaction as the change.
    /// </summary>
    public class PropertyChangingEventArgsEx : System.EventArgs
    {
        private readonly List<Action> actions = new List<Action>();

        public PropertyChangingEventArgsEx(PropertyChange change)
        {
            Change = change;
        }

        public PropertyChange Change { get; }
        public bool Cancel { get; set; }
        public IEnumerable<Action> Actions => actions;

        public void DoInTransaction(Action changingAction)
        {
            actions.Add(changingAction);
        }

        public void DoInTransaction(IEnumerable<Action> changingActions)
        {
            if (changingActions != null)
            {
                actions.AddRange(changingActions);
            }
        }
    }
}
