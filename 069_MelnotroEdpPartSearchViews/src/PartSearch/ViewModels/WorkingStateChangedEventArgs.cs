/*
 * Event data carrying a WorkingState, which is fixed at construction because the property has no
 * setter.
 */
using System;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    public class WorkingStateChangedEventArgs : EventArgs
    {
        public WorkingState State { get; }

        public WorkingStateChangedEventArgs(WorkingState state)
        {
            this.State = state;
        }
    }
}
