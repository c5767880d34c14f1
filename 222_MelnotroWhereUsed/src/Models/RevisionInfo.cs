/*
 * Holds a revision's GUID, hrid and optional lifecycle info, all fixed at construction;
 * IsApplicable starts false and can only be set from within this assembly.
 */
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class RevisionInfo : IItemRevisionInfo
{
    public string RevisionGuid { get; }
    public string RevisionHrid { get; }
    public ILifeCycleInfo? LifeCycleInfo { get; }
    public bool IsApplicable { get; internal set; }

    public RevisionInfo(string revisionGuid, string revisionHrid, ILifeCycleInfo? lifeCycleInfo)
    {
        RevisionGuid = revisionGuid;
        RevisionHrid = revisionHrid;
        LifeCycleInfo = lifeCycleInfo;
    }
}
