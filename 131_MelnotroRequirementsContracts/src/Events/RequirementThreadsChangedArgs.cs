/*
 * Event data listing the requirement IDs whose threads changed.
 */
namespace Melnotro.Requirements.Contracts.Events
{
    using System;
    using ID;

    public class RequirementThreadsChangedArgs : EventArgs
    {
        public RequirementThreadsChangedArgs(RequirementID[] itemsIds)
        {
            // Keeps the caller's array itself, not a copy.
            this.ItemsIDs = itemsIds;
        }

        public RequirementID[] ItemsIDs { get; } 
    }
}
