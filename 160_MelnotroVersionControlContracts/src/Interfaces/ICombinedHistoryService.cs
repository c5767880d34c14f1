using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// A file's time line: its local history and its server revisions together, and the actions
    /// on its rows.
    /// </summary>
    public interface ICombinedHistoryService
    {
        /// <summary>Brings the rows up to the file's history (rows already there are kept).</summary>
        void FillHistory(string fileName, ICollection<ICombinedHistoryItemWrapper<HistoryItemBase>> items, bool showAutobackups);

        void OpenVersion(string fileName, ICombinedHistoryItemWrapper<HistoryItemBase> item);

        void Compare(string fileName, ICombinedHistoryItemWrapper<HistoryItemBase> item1, ICombinedHistoryItemWrapper<HistoryItemBase> item2, bool usePCBCopperDifference);

        void LocalRevert(string fileName, ICombinedHistoryItemWrapper<HistoryItemBase> item);

        void DeleteVersion(IEnumerable<ICombinedHistoryItemWrapper<HistoryItemBase>> items);

        /// <summary>False when the label was declined or could not be set.</summary>
        bool TryLabelVersion(ICombinedHistoryItemWrapper<HistoryItemBase> item);
    }
}
