namespace Melnotro.Requirements.Contracts.Models
{
    using System;
    using System.Collections.Generic;
    using ID;

    /// <summary>
    /// Contains Requirement Item info.
    /// </summary>
    public class RequirementItemModel
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public RequirementID Id { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the detailed description.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the detailed description in HTML format.
        /// </summary>
        public string TextHtml { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is linked to a project.
        /// </summary>
        public bool IsLinked { get; set; } = true;

        /// <summary>
        /// Gets or sets the item URL.
        /// </summary>
        public Uri Url { get; set; }

        /// <summary>
        /// Gets or sets the verified items.
        /// </summary>
        public long VerifiedItems { get; set; }

        /// <summary>
        /// Gets or sets the Verification status summary.
        /// </summary>
        public RequirementVerificationSummary VerificationSummary { get; set; }

        /// <summary>
        /// Gets or sets the verification items.
        /// </summary>
        public List<RequirementVerificationItemModel> VerificationItems { get; set; }

        /// <summary>
        /// Gets or sets the Annotations linked to this Requirement.
        /// </summary>
        public List<LinkedAnnotationModel> LinkedAnnotations { get; set; }
        /// <summary>
        /// Gets or sets total verification items.
        /// </summary>
        public long TotalItems { get; set; }
    }

    /// <summary>
    /// Requirement verification summary.
    /// </summary>
    public enum RequirementVerificationSummary
    {
        /// <summary>
        /// Not required.
        /// </summary>
        NotRequired = 0,
        /// <summary>
        /// Not verified.
        /// </summary>
        NotVerified = 1,
        /// <summary>
        /// Partially verified.
        /// </summary>
        PartiallyVerified = 2,
        /// <summary>
        /// Verified.
        /// </summary>
        Verified = 3,
    }
}
