/*
 * Holds the context of a design review as settable strings plus an optional revision time;
 * DesignReviewItem carries one of these in its Context property.
 */
using System;

namespace Melnotro.ProjectDialogs.Interfaces.Dto;

public class DesignReviewContext
{
    public string Comment { get; set; }

    public string Contributor { get; set; }

    public string Description { get; set; }

    public string Name { get; set; }

    public string ProjectId { get; set; }

    /// <summary>
    /// Nullable, so an absent revision time stays null rather than DateTimeOffset.MinValue.
    /// </summary>
    public DateTimeOffset? RevisionDateTime { get; set; }

    public string RevisionId { get; set; }

    public string Subject { get; set; }

    public string Type { get; set; }
}
