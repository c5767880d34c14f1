/*
 * View model for the section view options. The section state and the inverted cut-out come from
 * the repository's data object, and Planes holds one plane view model per plane repository. Each
 * plane gets two callbacks, one to count the enabled planes and one to report that it was
 * switched, so every plane can refresh whether it may be disabled. A nkUpdateSectionView
 * notification from the publisher reloads everything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyConfiguration;
using MultiBoardAssembly.DocumentPanel.Services;
using RT_MBA.Notifications;
using RT_MBA.Types;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    /// <summary>
    /// The section view options: the section view's state, the inverted cut-out and one entry per
    /// cutting plane. The planes are rebuilt on each reload and when the document's plane list
    /// changes.
    /// </summary>
    public class SectionOptionsViewModel : MultiboardAssemblyRepositoryViewModel<SectionViewOptionsDataObject, IMultiboardAssemblySectionViewRepository>, IMBA_NotificationSubscriber
    {
        public SectionOptionsViewModel(IMBA_NotificationPublisher notificationPublisher,
            IMultiboardAssemblySectionViewRepository repository, bool autoCommitToRepository)
            : base(repository, autoCommitToRepository)
        {
            // With a null publisher the view model still works, but notifications never reload it.
            notificationPublisher?.Subscribe(this);
        }

        public ItemsCollectionViewModel<SectionOptionsPlaneViewModel> Planes { get; } = new ItemsCollectionViewModel<SectionOptionsPlaneViewModel>();

        public TMBASectionViewState SectionViewState
        {
            get => DataObject.SectionViewState;
            set => Set(value);
        }

        public bool IsInvertCuttout
        {
            get => DataObject.IsInvertCuttout;
            set => Set(value);
        }

        public override void Reload()
        {
            base.Reload();
            // base.Reload runs first so the section data is fresh. The plane view models are then
            // rebuilt from the current plane repositories rather than updated in place.
            var planes = Repository.PlaneRepositories
                .Select(r => CreateViewModel(() => new SectionOptionsPlaneViewModel(r, AutoCommitToRepository, OnPlaneSwitched, GetActivePlanesCount)))
                .ToList();
            Planes.SetViewModels(planes);
            Planes.Reload();
        }

        /// <summary>
        /// Walks Planes on each call, so the count reflects switches made since the last reload.
        /// </summary>
        private int GetActivePlanesCount() => Planes.Items.OfType<SectionOptionsPlaneViewModel>().Count(p => p.IsEnabled);

        private void OnPlaneSwitched()
        {
            // Whether each plane may be switched off depends on how many stay on.
            foreach (var plane in Planes.Items.OfType<SectionOptionsPlaneViewModel>())
                plane.RaisePropertyChanged(nameof(SectionOptionsPlaneViewModel.CanDisable));
        }

        public void ReceiveNotification([In][MarshalAs(UnmanagedType.Interface)] IMBA_Notification argNotification)
        {
            if (argNotification.GetKind() == TMBA_NotificationKind.nkUpdateSectionView)
                Reload();
        }
    }
}
