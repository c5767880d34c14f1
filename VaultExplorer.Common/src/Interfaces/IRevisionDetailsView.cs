using System.Collections.Generic;
using Rt_EDMS;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Entities.SDK.RevisionEntities;
using VaultExplorer.Common.NotificationEntities;

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The details pane of the selected revision (the folder view's lower part) as the explorer's
    /// presenter drives it: its frame, the revision shown and the aspects for its content type.
    /// </summary>
    public interface IRevisionDetailsView
    {
        RevisionDetailsFrame DetailsFrame { get; set; }

        /// <summary>Whether any aspect is shown (else the pane hides).</summary>
        bool AnyAspects { get; }

        void ShowEmptyMessage(bool show);

        void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision, object parameters);

        void UpdateUI(List<AspectViewInfo> aspects, string contentTypeGuid = null, VaultNotification vaultNotification = null);

        /// <summary>Writes the aspect shown into the context.</summary>
        void SaveCurrentState(IEDM_AsyncContext context);

        void NotifyItemsDeleted(List<string> itemGuids);
    }
}
