using System.Collections.Generic;
using Rt_EDMS;

namespace VaultExplorer.Common.Wpf.Utils
{
    /// <summary>
    /// The items and revisions an items popup was opened for (its commands act on them): set by
    /// the popup that shows, read by the explorer's commands (a soft delete of the selection).
    /// </summary>
    public static class ItemPopupServiceHelper
    {
        public static List<IULB_Item> SelectedItems { get; set; } = new List<IULB_Item>();

        public static List<IULB_ItemRevision> SelectedRevisions { get; set; } = new List<IULB_ItemRevision>();
    }
}
