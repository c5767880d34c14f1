namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// A version of a file kept in its local history: the history file (the identifier), the file
    /// it is a version of, its version number and its label.
    /// </summary>
    public class LocalHistoryItem : HistoryItemBase
    {
        public string FileName { get; set; }

        public string Version { get; set; }

        public string Label { get; set; }

        /// <summary>An automatic backup rather than a saved version.</summary>
        public bool IsAutobackup { get; set; }
    }
}
