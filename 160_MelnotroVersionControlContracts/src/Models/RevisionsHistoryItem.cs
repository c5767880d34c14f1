namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// One revision of a file in the revisions history list: its revision id, and whether it is
    /// the revision the working copy was checked out or last updated at.
    /// </summary>
    public class RevisionsHistoryItem : HistoryItemBase
    {
        public string Revision { get; set; }

        public bool IsCheckOut { get; set; }
    }
}
