namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// The comment a document is committed with.
    /// </summary>
    public class VcsCommitDocumentData
    {
        public VcsCommitDocumentData(string comment)
        {
            Comment = comment;
        }

        public string Comment { get; }
    }
}
