/*
 * Describes one design review with its context, initiator, creation time and status;
 * DesignReviewUser extends the shared User record with a per-reviewer note and status string.
 */
using System;

namespace Melnotro.ProjectDialogs.Interfaces.Dto;

public class DesignReviewItem
{
    public DesignReviewContext Context { get; set; }

    public DateTimeOffset? CreatedAt { get; set; }

    public string Description { get; set; }

    public string Id { get; set; }

    public DesignReviewUser Initiator { get; set; }

    public string Name { get; set; }

    public DesignReviewStatus Status { get; set; }

    public static DesignReviewStatus ParseStatus(string status)
    {
        // Spaces are stripped before a case-sensitive enum parse, so "In Progress" would match a
        // member named InProgress; text that fails to parse yields Unknown, and status must not be
        // null.
        if (Enum.TryParse(status.Replace(" ", ""), out DesignReviewStatus designReviewStatus))
            return designReviewStatus;

        return DesignReviewStatus.Unknown;
    }
}

public class DesignReviewUser : User
{
    public string ReviewNote { get; set; }

    public string ReviewStatus { get; set; }
}
