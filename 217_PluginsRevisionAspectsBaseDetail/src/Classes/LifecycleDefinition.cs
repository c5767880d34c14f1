using System;
using System.Collections.Generic;
using Rt_EDMS;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Classes
{
    /// <summary>A state of a life cycle definition: its name, colour and whether a revision starts in it.</summary>
    public class LifecycleState
    {
        public string GUID { get; set; }

        public string Caption { get; set; }

        public string TextColor { get; set; }

        public bool IsInitialState { get; set; }
    }

    /// <summary>
    /// An item's life cycle definition as the lifecycle view shows it: its states by GUID, in the
    /// order of its stages.
    /// </summary>
    public class LifecycleDefinition
    {
        private readonly List<LifecycleState> states = new List<LifecycleState>();

        public string GUID { get; private set; }

        public string HRID { get; private set; }

        /// <summary>Whether the server's task service (state change workflows) is available.</summary>
        public bool TaskServiceAvailable { get; private set; }

        public IReadOnlyList<LifecycleState> States => states;

        public LifecycleState FindState(string guid) =>
            states.Find(s => string.Equals(s.GUID, guid, StringComparison.OrdinalIgnoreCase));

        public void Clear()
        {
            states.Clear();
            GUID = null;
            HRID = null;
            TaskServiceAvailable = false;
        }

        /// <summary>False for no definition or one without states.</summary>
        public bool SetStateFromObject(IULB_LifeCycleDefinition definition, bool taskServiceAvailable)
        {
            Clear();
            if (definition == null)
                return false;
            GUID = definition.GetGUID();
            HRID = definition.GetHRID();
            TaskServiceAvailable = taskServiceAvailable;
            for (int i = 0, stages = definition.GetStageCount(); i < stages; i++)
            {
                var stage = definition.GetStage(i);
                for (int n = 0, count = stage?.GetStateCount() ?? 0; n < count; n++)
                {
                    var state = stage.GetState(n);
                    states.Add(new LifecycleState
                    {
                        GUID = state.GetGUID(),
                        Caption = state.GetHRID(),
                        TextColor = state.GetTextColor(),
                        IsInitialState = state.GetIsInitialState(),
                    });
                }
            }
            return states.Count > 0;
        }
    }
}
