namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// One revision of a file in the revisions history list.
    /// </summary>
    public class RevisionsHistoryItem
    {
    }
}
