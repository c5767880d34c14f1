/*
 * Version-control state of a document: current, outdated, locally modified, conflicting or
 * missing.
 */
namespace Melnotro.VersionControl.Contracts.Models
{
    public enum DocumentVcsStatus
    {
        Outdated,
        ConflictDetected,
        ConflictPrevention,
        LocalModification,
        UpToDate,
        Missing,
        ModifiedOutOfDate
    }
}
