using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using Rt_EDMS;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Entities.SDK.RevisionEntities;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.NotificationEntities;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The selected revision's details pane of a folder view: its frame, the vault, item and
    /// revision shown, the aspects allowed for the revision's content type (the one the frame asks
    /// for shown, else the first), and the aspect kept in the explorer's saved state.
    /// </summary>
    public class RevisionAllDetailsViewModel : NotifyPropertyChangedBase, IRevisionDetailsView
    {
        private RevisionDetailsFrame detailsFrame;
        private bool isEmptyMessageVisible = true;
        private AspectViewInfo selectedAspect;

        public RevisionDetailsFrame DetailsFrame
        {
            get => detailsFrame;
            set
            {
                if (detailsFrame != null)
                    detailsFrame.OnShowAspect -= OnShowAspect;
                detailsFrame = value;
                if (detailsFrame != null)
                    detailsFrame.OnShowAspect += OnShowAspect;
            }
        }

        public IEDMS_Vault Vault { get; private set; }

        public IULB_Item Item { get; private set; }

        public IULB_ItemRevision Revision { get; private set; }

        public object Parameters { get; private set; }

        public string ContentTypeGuid { get; private set; }

        public ObservableCollection<AspectViewInfo> Aspects { get; } = new ObservableCollection<AspectViewInfo>();

        public AspectViewInfo SelectedAspect
        {
            get => selectedAspect;
            set => Set(ref selectedAspect, value);
        }

        public bool AnyAspects => Aspects.Any();

        public bool IsEmptyMessageVisible
        {
            get => isEmptyMessageVisible;
            private set => Set(ref isEmptyMessageVisible, value);
        }

        public void ShowEmptyMessage(bool show) => IsEmptyMessageVisible = show;

        public void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision, object parameters)
        {
            Vault = vault;
            Item = item;
            Revision = revision;
            Parameters = parameters;
            IsEmptyMessageVisible = revision == null;
            RaisePropertyChanged(string.Empty);
        }

        public void UpdateUI(List<AspectViewInfo> aspects, string contentTypeGuid = null, VaultNotification vaultNotification = null)
        {
            ContentTypeGuid = contentTypeGuid;
            var keep = SelectedAspect?.AspectGuid;
            Aspects.Clear();
            foreach (var aspect in aspects ?? new List<AspectViewInfo>())
                Aspects.Add(aspect);
            SelectedAspect = Aspects.FirstOrDefault(a => a.AspectGuid == keep) ?? Aspects.FirstOrDefault();
            RaisePropertyChanged(nameof(AnyAspects));
        }

        public void SaveCurrentState(IEDM_AsyncContext context)
        {
            if (context != null && SelectedAspect != null)
                context.SetParameter("Nav_RevisionAspect", SelectedAspect.AspectGuid);
        }

        public void NotifyItemsDeleted(List<string> itemGuids)
        {
            if (Item != null && itemGuids.Contains(Item.GetGUID()))
                SetState(Vault, null, null, null);
        }

        private void OnShowAspect(object sender, string aspectName) =>
            SelectedAspect = Aspects.FirstOrDefault(a => a.AspectGuid == aspectName) ?? SelectedAspect;
    }
}
