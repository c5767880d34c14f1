namespace Melnotro.Requirements.Contracts.Events
{
    using System;

    using Melnotro.Requirements.Contracts.Models;

    /// <summary>
    /// Class RequirementVerificationChangedArgs.
    /// </summary>
    public class RequirementVerificationChangedArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequirementVerificationChangedArgs"/> class.
        /// </summary>
        /// <param name="requirementItem">The requirement item.</param>
        public RequirementVerificationChangedArgs(RequirementItemModel requirementItem)
        {
            // Keeps the caller's item reference without a null check; changes made to that item
            // later are visible to handlers.
            this.RequirementItem = requirementItem;
        }

        /// <summary>
        /// Gets the requirement item.
        /// </summary>
        public RequirementItemModel RequirementItem { get; }
    }
}
