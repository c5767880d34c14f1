namespace Melnotro.Requirements.Contracts.Models
{
    using System.Collections.Generic;

    using Melnotro.Requirements.Contracts.ID;

    /// <summary>
    /// Contains Requirement block model.
    /// </summary>
    public class RequirementBlockModel
    {
        /// <summary>
        /// Gets the requirements items.
        /// </summary>
        public List<RequirementItemModel> Items { get; } = new List<RequirementItemModel>();

        /// <summary>
        /// Gets or sets information on the Valispace and A365 projects.
        /// </summary>
        public RequirementBlockMappingModel BlockMappingInfo { get; set; }
    }
}
