using System;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// One version in a file's history: what identifies it to its source (a local history file's
    /// path, a revision's id), when it was made and by whom, and its comment.
    /// </summary>
    public abstract class HistoryItemBase
    {
        public string Identifier { get; set; }

        public DateTime Time { get; set; }

        public string Author { get; set; }

        public string Comment { get; set; }
    }
}
