/*
 * Lets the user resolve differences between the document's SI specifications and a local
 * collection. SyncItemViewModel pairs a document specification with its local copy, or with none.
 * It adds one diff row for each specification type that differs or, when there is no local copy,
 * that the document defines. SyncSpecificationsViewModel fetches these pairs from the repository
 * and shows them in a dialog bound to itself. If the dialog is confirmed, it passes each chosen
 * action back to the repository.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Enums;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Properties;
using SIAnalyzer.UI.View;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace SIAnalyzer.UI.ViewModels
{
    /// <summary>
    /// View model of list of specifications from two different sources 
    /// </summary>
    public class SyncItemViewModel : ViewModelBase, IItemTree
    {
        private readonly ISimSpecificationDataModel documentSpecificationModel;
        private readonly ISimSpecificationDataModel localSpecificationModel;
        private readonly SpecificationStatus specificationStatus;
        /// <summary>
        /// Stays null until an action is chosen; IsActionSet and the dialog's completion check
        /// depend on it.
        /// </summary>
        private SpecificationSyncType? syncType;

        /// <summary>
        /// What action is done with specification from local source
        /// </summary>
        public SpecificationSyncType? SelectedSpecificationSyncType
        {
            get => syncType;
            set
            {
                Set(ref syncType, value, nameof(SelectedSpecificationSyncType));
                // IsActionSet is derived from this value, so it needs its own change notification.
                RaisePropertyChanged(nameof(IsActionSet));
            }
        }

        public ICollectionView ItemsCollectionView { get; set; }

        /// <summary>
        /// Specification status (same as both source, only in current project or only in local collection)
        /// </summary>
        public SpecificationStatus Status => specificationStatus;

        /// <summary>
        /// Specification name
        /// </summary>
        public string Name => documentSpecificationModel?.Name;

        /// <summary>
        /// Data model of specification from document
        /// </summary>
        public ISimSpecificationDataModel DocumentSpecificationModel => documentSpecificationModel;

        /// <summary>
        /// Data model of specification from local source
        /// </summary>
        public ISimSpecificationDataModel LocalSpecificationModel => localSpecificationModel;

        /// <summary>
        /// Is action set for this item?
        /// </summary>
        public bool IsActionSet => SelectedSpecificationSyncType != null;

        /// <summary>
        /// Difference of attributes of specification
        /// </summary>
        public ObservableCollectionEx<IItemTree> Items { get; }

        /// <summary>
        /// documentSpecificationModel must not be null, because both paths below read its
        /// specifications. localSpecificationModel may be null.
        /// </summary>
        public SyncItemViewModel(ISimSpecificationDataModel documentSpecificationModel,
            ISimSpecificationDataModel localSpecificationModel)
        {
            this.documentSpecificationModel = documentSpecificationModel;
            this.localSpecificationModel = localSpecificationModel;


            // Status depends only on whether a local copy was passed, not on whether any attribute
            // differs. A pair with all attributes equal still gets Differ and an empty Items list.
            specificationStatus = localSpecificationModel != null ? SpecificationStatus.Differ : SpecificationStatus.Added;

            Items = new ObservableCollectionEx<IItemTree>();
            // The view wraps Items, so rows added below appear through it.
            ItemsCollectionView = new ListCollectionView(Items);

            if (localSpecificationModel == null )
            {
                // Without a local copy, each type the document defines becomes a row. Delay counts
                // as defined unless it is positive infinity; the other types count unless they are
                // null.
                if (!double.IsPositiveInfinity(documentSpecificationModel.MaxDelaySpecification))
                    Items.Add(new DiffItemViewModel(SpecificationType.Delay, documentSpecificationModel, null));
                if (documentSpecificationModel.ImpedanceSpecification != null)
                    Items.Add(new DiffItemViewModel(SpecificationType.Impedance, documentSpecificationModel, null));
                if (documentSpecificationModel.ReturnLossesSpecification != null)
                    Items.Add(new DiffItemViewModel(SpecificationType.ReturnLosses, documentSpecificationModel, null));
                if (documentSpecificationModel.InsertionLossesSpecification != null)
                    Items.Add(new DiffItemViewModel(SpecificationType.InsertionLosses, documentSpecificationModel, null));

                ItemsCollectionView.Refresh();
                return;
            }

           

            // double.Equals treats two NaN values as equal, unlike ==, so NaN on both sides adds
            // no delay row.
            if (!documentSpecificationModel.MaxDelaySpecification.Equals(localSpecificationModel.MaxDelaySpecification))
                Items.Add(new DiffItemViewModel(SpecificationType.Delay, documentSpecificationModel, localSpecificationModel));
            // Static object.Equals counts two nulls as equal and otherwise calls the document
            // value's Equals. For example, equal delays but different impedances yield a single
            // Impedance row.
            if (!Equals(documentSpecificationModel.ImpedanceSpecification, localSpecificationModel.ImpedanceSpecification))
                Items.Add(new DiffItemViewModel(SpecificationType.Impedance, documentSpecificationModel, localSpecificationModel));
            if (!Equals(documentSpecificationModel.InsertionLossesSpecification , localSpecificationModel.InsertionLossesSpecification))
                Items.Add(new DiffItemViewModel(SpecificationType.InsertionLosses, documentSpecificationModel, localSpecificationModel));
            if (!Equals(documentSpecificationModel.ReturnLossesSpecification , localSpecificationModel.ReturnLossesSpecification))
                Items.Add(new DiffItemViewModel(SpecificationType.ReturnLosses, documentSpecificationModel, localSpecificationModel));
        }
    }

    /// <summary>
    /// View model for window to sync SI specification collections
    /// </summary>
    public class SyncSpecificationsViewModel : ViewModelBase, IItemTree
    {
        private readonly ISIARepository repository;
        private ICommand showSyncSpecificationsDialogCommand;
        private ICommand hideCommand;

        /// <summary>
        /// Commands are created on first read and reused afterwards.
        /// </summary>
        public ICommand HideCommand => hideCommand ?? (hideCommand = new SimpleCommand(HideAction));

        private void HideAction()
        {
            // Only sets the flag; Items and the repository are left unchanged.
            IsHiddenInMain = true;
        }

        /// <summary>
        /// Command to show window
        /// </summary>
        public ICommand ShowSyncSpecificationsDialogCommand => showSyncSpecificationsDialogCommand ?? (showSyncSpecificationsDialogCommand = new SimpleCommand(ShowSyncSpecificationsDialogAction));

        /// <summary>
        /// Each pair from the repository is read as (document, local). A null local value yields an
        /// item with status Added.
        /// </summary>
        private void ShowSyncSpecificationsDialogAction()
        {
            // Create list of specifications
            var items = repository.GetSpecificationsToResolve().Select(s => new SyncItemViewModel(s.Item1, s.Item2)).ToList();

            // Create window
            var view = new SyncSpecificationsView()
            {
                DataContext = this
            };
            // Items are replaced before the dialog opens. The view's DataContext is this object,
            // so it binds to these Items and to Header.
            Items.Clear();
            Items.AddRange(items);
            ItemsCollectionView.Refresh();

            // Show window
            if (!DialogContentPresenter.Show(view, Resource.SIAnalyzer_ReviewAndResolve, null, 480, 640, false, null,
                    () => Items.Cast<SyncItemViewModel>().All(s => s.IsActionSet), true, null, null, true))
            {
                // The predicate passed to the dialog holds only when every item has an action set,
                // and it also holds for an empty list. When Show returns false, nothing is sent to
                // the repository.
                return;
            }

            // If Yes button was pressed
            var ret = new System.Collections.Generic.List<(ISimSpecificationDataModel document, ISimSpecificationDataModel local, SpecificationSyncType action)>();

            // Items without an action are skipped, so only chosen actions reach
            // SynchronizeUserSpecifications.
            foreach (var i in Items.Cast<SyncItemViewModel>())
            {
                if (!i.SelectedSpecificationSyncType.HasValue)
                    continue;

                ret.Add((i.DocumentSpecificationModel, i.LocalSpecificationModel, i.SelectedSpecificationSyncType.Value));
            }

            // The list is still passed when it is empty.
            repository.SynchronizeUserSpecifications(ret);
        }

        public ICollectionView ItemsCollectionView { get; }
        /// <summary>
        /// With a null repository the format argument is null, which string.Format renders as an
        /// empty string.
        /// </summary>
        public string Header => string.Format(Resource.SIAnalyzer_ChooseWhether, repository?.Document.DisplayName);

        /// <summary>
        /// Starts hidden; HideAction sets it back to true.
        /// </summary>
        bool isHiddenInMain = true;

        public bool IsHiddenInMain
        {
            get => isHiddenInMain;
            set => Set(ref isHiddenInMain, value, nameof(IsHiddenInMain));
        }

        public SyncSpecificationsViewModel(ISIARepository repository)
        {
            this.repository = repository;
            Items = new ObservableCollectionEx<IItemTree>();
            ItemsCollectionView = new ListCollectionView(Items);
            // Sorting by the Status property orders the items by their SpecificationStatus value.
            ItemsCollectionView.SortDescriptions.Add(new SortDescription("Status",ListSortDirection.Ascending));
            // Only SyncItemViewModel entries are shown, although Items accepts any IItemTree.
            ItemsCollectionView.Filter = o => o is SyncItemViewModel; 
            ItemsCollectionView.Refresh();
        }

        public ObservableCollectionEx<IItemTree> Items { get; }
    }
}
