/*
 * Collects ActionState entries in insertion order and serializes them joined with ";"; with no
 * entries the result is an empty string.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Debug.Recorder
{
    public class ActionMultipleState
    {
        public string Serialize()
        {
            return string.Join(";", actions.Select(a => a.Serialize()));
        }

        public void Add(ActionState action)
        {
            actions.Add(action);
        }

        private readonly List<ActionState> actions = new();
    }
}
