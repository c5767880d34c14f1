/*
 * Binds an annotation to a requirement, with its ids, title, description, deleted and linked
 * flags, verification counts, URL and thread number. VerificationItems starts empty and can only
 * be filled by adding to it, because the list cannot be replaced. The counts are separate
 * properties and are not computed from that list.
 */
using System.Collections.Generic;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.Contracts.Model;

public class RequirementBindingModel : BindingModel
{
    public string RequirementId { get; set; }
    public string RequirementHrid { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public bool IsDeleted { get; set; }
    public bool IsLinked { get; set; }
    public long TotalItemsCount { get; set; }
    public long VerifiedItemsCount { get; set; }
    public string Url { get; set; }
    public string RequirementThreadNo { get; set; }
    public List<IRequirementVerificationItemInfo> VerificationItems { get; } = new ();
}
