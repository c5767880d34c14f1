using Rt_EDMS;

namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// A vault client that answers with the host's vault objects (ULB): the server's name, a
/// revision, its child links, a lifecycle state, a folder and where a revision's files are kept.
/// </summary>
public interface IVaultCachingClientUlb
{
    string GetServerName();

    IULB_ItemRevision? GetItemRevisionUlb(string guid);

    IEnumerable<IULB_ItemRevisionLink> GetItemRevisionLinksUlb(string parentItemRevisionGuid);

    IULB_LifeCycleState? GetLifeCycleStateUlb(string lifeCycleStateGuid);

    IULB_Folder? GetFolderUlb(string folderGuid);

    string GetRevisionFolderPath(string revisionGuid);
}
