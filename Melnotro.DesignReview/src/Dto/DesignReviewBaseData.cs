using System;

namespace Melnotro.DesignReview.Dto
{
    /// <summary>A design review's id and name.</summary>
    public class DesignReviewBaseData
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}

namespace Melnotro.DesignReview.Dto
{
    /// <summary>A design review as the service lists it for a project.</summary>
    public class DesignReview : DesignReviewBaseData
    {
        public DateTimeOffset? CreatedAt { get; set; }

        public string Description { get; set; }

        public string Status { get; set; }

        public Context Context { get; set; }

        public User Initiator { get; set; }
    }

    /// <summary>What a design review reviews: the project's revision and its subject.</summary>
    public class Context
    {
        public string ProjectId { get; set; }

        public string RevisionId { get; set; }

        public DateTimeOffset? RevisionDateTime { get; set; }

        public string Name { get; set; }

        public string Contributor { get; set; }

        public string Type { get; set; }

        public string Subject { get; set; }

        public string Description { get; set; }

        public string Comment { get; set; }
    }

    /// <summary>A user of a design review and the note and status of the user's review.</summary>
    public class User
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public string Mail { get; set; }

        public string ReviewNote { get; set; }

        public string ReviewStatus { get; set; }
    }
}
