/*
 * Version-control states a document can have, from outdated through conflicts to up to date.
 */
namespace ProjectHistory.Utility
{
    public enum DocumentVcsStatus
    {
        Outdated,
        ConflictDetected,
        ConflictPrevention,
        LocalModification,
        UpToDate
    }
}
