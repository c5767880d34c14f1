using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>A row of a file's time line: a history item and the source it comes from.</summary>
    public interface ICombinedHistoryItemWrapper<out T> where T : HistoryItemBase
    {
        HistoryType HistoryType { get; }

        T HistoryItem { get; }

        /// <summary>When the version was made.</summary>
        System.DateTime Time { get; }

        /// <summary>The version the working copy stands at.</summary>
        bool IsCheckOut { get; }
    }
}
