/*
 * Records who created and last updated an item, and when each happened.
 */
using System;

namespace Melnotro.Comments.Contracts.Model;

public class ActivityMetadata
{
    public UserProfileInfo CreatedBy { get; set; }
    public DateTime CreatedAt { get; set; }
    public UserProfileInfo UpdatedBy { get; set; }
    public DateTime UpdatedAt { get; set; }
}
