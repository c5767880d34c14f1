/*
 * Lists the nets that the net being extended can be extended to, lets the user filter them and
 * pick exactly one, and loads the components available between the two. UpdateAvailableNetsList
 * builds a sorted, filtered view and fills AvailableNetsForExtend from the repository, leaving out
 * the power and ground nets and the end nets of existing extensions. Each candidate's
 * SelectionChanged event runs OnExtendedNetSelected, which deselects the other candidates and
 * replaces ComponentsForCurrentNet.
 */
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Infrastructure;
using PDNAnalyzer.UI.Infrastructure.Mediator;
using PDNAnalyzer.UI.Infrastructure.Messages;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace PDNAnalyzer.UI.ViewModels.ViewModelItems.ExtendedNets
{
    public class ExtendNetsListViewModel : ViewModelBase
    {
        private readonly ExtensionsManagerViewModel extensionsManagerViewModel;
        private readonly IPDNADocument document;
        private readonly IPDNARepository repository;
        /// <summary>
        /// The net being extended. Its EndNet is both the starting point for the candidate lookup
        /// and one end of the component lookup.
        /// </summary>
        private readonly ExtendNetViewModel extendNet;
        private string extendNetFilter;
        private bool showPowerNetsOnly;
        /// <summary>
        /// Re-entrancy guard for OnExtendedNetSelected. While that method changes other candidates'
        /// IsSelected, any nested call it triggers returns at once.
        /// </summary>
        private bool isInBatchChanges;
        private ICollectionView netsToExtendCurrentView;
        private ObservableCollectionEx<SelectableComponentViewModel> componentsForCurrentNet;
        public ObservableCollectionEx<NetForExtendViewModel> AvailableNetsForExtend { get; } = new ObservableCollectionEx<NetForExtendViewModel>();
        public ExtendNetsListViewModel(ExtensionsManagerViewModel extensionsManagerViewModel, IPDNADocument document, IPDNARepository repository, IMessenger messenger, ExtendNetViewModel extendNet)
            : base(messenger)
        {
            this.extensionsManagerViewModel = extensionsManagerViewModel;
            this.document = document;
            this.repository = repository;
            this.extendNet = extendNet;
        }
       
        public ICollectionView NetsToExtendCurrentView
        {
            get => netsToExtendCurrentView;
            set => Set(ref netsToExtendCurrentView, value);
        }

        public ObservableCollectionEx<SelectableComponentViewModel> ComponentsForCurrentNet
        {
            get => componentsForCurrentNet;
            set => this.Set(ref componentsForCurrentNet, value);
        }

        public string ExtendNetFilter
        {
            get => extendNetFilter;
            set
            {
                Set(ref extendNetFilter, value);
                // Refreshing reruns FilterNetsToExtend over every item. Before
                // UpdateAvailableNetsList has run, the view is null and nothing happens.
                NetsToExtendCurrentView?.Refresh();
            }
        }
        public bool ShowPowerNetsOnly
        {
            get => showPowerNetsOnly;
            set
            {
                Set(ref showPowerNetsOnly, value);
                NetsToExtendCurrentView?.Refresh();
            }
        }

        /// <summary>
        /// Computed on each read, so changes to it are announced explicitly after a fill and after
        /// every selection change.
        /// </summary>
        public bool HasSelectedNet => AvailableNetsForExtend.Any(net => net.IsSelected);
        public IEnumerable<NetForExtendViewModel> GetSelectedNets()
        {
            return AvailableNetsForExtend.Where(selectableSimpleNetViewModel => selectableSimpleNetViewModel.IsSelected);
        }

        /// <summary>
        /// Each call replaces the view with a new one sorted by Name, installs the filter, refills
        /// the candidates, and hooks CurrentChanged on that new view only.
        /// </summary>
        public void UpdateAvailableNetsList()
        {
            var view = new ListCollectionView(AvailableNetsForExtend) { CustomSort = new ColumnCustomSorter() };
            view.SortDescriptions.Add(new SortDescription(nameof(SelectableSimpleNetViewModel.Name), ListSortDirection.Ascending));
            NetsToExtendCurrentView = view;
            NetsToExtendCurrentView.Filter = FilterNetsToExtend;
            FillAvailableNetsForExtend();
            NetsToExtendCurrentView.CurrentChanged += NetsToExtendCurrentView_CurrentChanged;
        }

        private void NetsToExtendCurrentView_CurrentChanged(object sender, EventArgs e)
        {
            // Moving the current item only sets selection. Deselecting the others is left to
            // OnExtendedNetSelected.
            if (NetsToExtendCurrentView.CurrentItem is NetForExtendViewModel netForExtend)
            {
                netForExtend.IsSelected = true;
            }
        }

        private void FillAvailableNetsForExtend()
        {
            // These nets must not be offered: the main power and ground nets plus the end net of
            // every existing extension. If either extension list is null, only the two main nets
            // are excluded.
            HashSet<INetDataModel> existingNets = new HashSet<INetDataModel> { extensionsManagerViewModel.PowerNet, extensionsManagerViewModel.GroundNet };
            if (extensionsManagerViewModel.ExtendedPowerNets != null && extensionsManagerViewModel.ExtendedGroundNets != null)
            {
                foreach (var net in extensionsManagerViewModel.ExtendedPowerNets.Union(extensionsManagerViewModel.ExtendedGroundNets).Select(netViewModel => netViewModel.EndNet))
                {
                    existingNets.Add(net);
                }
            }

            // Clearing the filter goes through the setter, so the current view is refreshed with
            // no text filter.
            ExtendNetFilter = string.Empty;
            using (AvailableNetsForExtend.DeclareSuppressChangeEventsBlock())
            {
                AvailableNetsForExtend.Clear();
                // Each pair's Key is passed to the candidate, and its Value lists the nets to
                // offer. A net listed under several keys is added once, with the first key met;
                // for example, a net under keys A and B yields one candidate built with A.
                foreach (var pair in repository.GetNetToExtendExisting(document, new[] { extendNet.EndNet }))
                {
                    foreach (var netDataModel in pair.Value.Where(net => !existingNets.Contains(net)))
                    {
                        if (!AvailableNetsForExtend.Any(netViewModel => netViewModel.Model.Equals(netDataModel)))
                        {
                            var netForExtend = new NetForExtendViewModel(Messenger, pair.Key, netDataModel);
                            netForExtend.SelectionChanged += OnExtendedNetSelected;
                            AvailableNetsForExtend.Add(netForExtend);
                        }
                    }
                }
            }
            OnPropertyChanged(nameof(AvailableNetsForExtend));
            OnPropertyChanged(nameof(HasSelectedNet));
        }

        /// <summary>
        /// An item is visible only if it is a SelectableSimpleNetViewModel with a model, and is a
        /// DC net when ShowPowerNetsOnly is set. When filter text exists, its name must also
        /// contain that text, ignoring case: "core" shows "VDD_CORE", and a null name is hidden.
        /// </summary>
        private bool FilterNetsToExtend(object model)
        {
            if (model is SelectableSimpleNetViewModel selectableSimpleNetViewModel)
            {
                if (selectableSimpleNetViewModel.Model == null)
                {
                    return false;
                }

                if (ShowPowerNetsOnly && (!selectableSimpleNetViewModel.Model.IsDcNet))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(ExtendNetFilter))
                {
                    return true;
                }

                return selectableSimpleNetViewModel.Name?.ToUpper().Contains(ExtendNetFilter?.ToUpper()) ?? false;
            }
            return false;
        }

        /// <summary>
        /// A deselection empties the component list. A selection deselects every other candidate,
        /// then loads the components between the extended net's end net and the sender's net and
        /// sorts them by name.
        /// </summary>
        private void OnExtendedNetSelected(object sender, bool selected)
        {
            if (this.isInBatchChanges)
            {
                return;
            }

            this.isInBatchChanges = true;
            try
            {
                if (!selected)
                {
                    ComponentsForCurrentNet = new ObservableCollectionEx<SelectableComponentViewModel>();
                    return;
                }
                foreach(var toChange in AvailableNetsForExtend.Where(net => !net.Equals(sender)))
                {                    
                    // Selecting one net clears all others.
                    toChange.IsSelected = false;
                }
                // Components are reloaded for the sender when it is selected.
                var componentsForSelectedNet = repository.GetAvailableComponentsForSeriesElement(this.document, this.extendNet.EndNet, (sender as NetForExtendViewModel).Model);
                ComponentsForCurrentNet = new ObservableCollectionEx<SelectableComponentViewModel>(componentsForSelectedNet.Select(componentDataModel => new SelectableComponentViewModel(this.Messenger, componentDataModel)).OrderBy(componentViewModel => componentViewModel.Name, StringHelper.Comparator));
            }
            finally
            {
                // This runs on every exit, including the early return and a throwing repository
                // call. HasSelectedNet is therefore re-announced and the guard is always reset.
                this.OnPropertyChanged(nameof(HasSelectedNet));
                this.isInBatchChanges = false;
            }
        }
    }
}
