/*
 * Keeps a sorted, observable list of view models for the reuse item providers known to a provider
 * manager, and tracks which one is active for the panel. Changes arrive through the manager's
 * update event. Before Initialize runs, the event only updates the server connection flag.
 * Afterwards, an added provider is wrapped and appended, and any other update prunes view models
 * whose provider has gone. Initialize loads the current providers once, and later calls return at
 * once. Adding and removing both keep ActiveReuseItemsProvider on a live entry whenever one
 * exists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;

using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    public class MainPanelViewModel : NotifyPropertyChangedBase
    {
        #region Fields

        private readonly IReuseItemsProvidersManager reuseItemsProvidersManager;

        private readonly IDesignReuseUIService uiService;

        /// <summary>
        /// Set by Initialize; until then update events change only IsConnectedToServer, so no
        /// provider is added ahead of the first full load.
        /// </summary>
        private bool initialized;

        private ReuseItemsProviderViewModel activeReuseItemsProvider;

        private bool isItemDetailsExpanded;

        private bool isConnectedToServer;

        /// <summary>
        /// Backing list behind ReuseItemsProviders; changes go through AddProvider and
        /// RemoveProvider so the active selection and cleanup stay consistent.
        /// </summary>
        private readonly ObservableCollectionEx<ReuseItemsProviderViewModel> knownReuseItemsProviders;

        #endregion

        #region Constructor

        public MainPanelViewModel(
            IReuseItemsProvidersManager reuseItemsProvidersManager,
            IDesignReuseUIService uiService)
        {
            this.reuseItemsProvidersManager = reuseItemsProvidersManager;
            this.uiService = uiService;
            // Subscribed in the constructor so the connection flag is tracked even before
            // Initialize runs.
            this.reuseItemsProvidersManager.AvailableDataProvidersListUpdated += OnAvailableDataProvidersListUpdated;
            LeaveFeedbackCommand = new SimpleCommand(OnLeaveFeedback);

            knownReuseItemsProviders = new ObservableCollectionEx<ReuseItemsProviderViewModel>();

            // The default view wraps the backing collection, so the UI receives the sorting and
            // refreshes applied to it.
            ReuseItemsProviders = CollectionViewSource.GetDefaultView(knownReuseItemsProviders);

            // Sort providers by their connection type
            ReuseItemsProviders.SortDescriptions.Add(new SortDescription(nameof(ReuseItemsProviderViewModel.ProviderConnectionType), ListSortDirection.Descending));
        }

        #endregion

        #region Collections

        public ICollectionView ReuseItemsProviders { get; }

        #endregion
        #region Properties

        private void OnLeaveFeedback()
        {
            Utils.OpenLeaveFeedbackPage();
        }

        public bool IsLeaveFeedbackEnabled => Utils.IsLeaveFeedbackEnabled();
        
        public ICommand LeaveFeedbackCommand { get; }
        
        
        public ReuseItemsProviderViewModel ActiveReuseItemsProvider
        {
            get => activeReuseItemsProvider;
            set => Set(ref activeReuseItemsProvider, value);
        }

        public bool IsItemDetailsExpanded
        {
            get => isItemDetailsExpanded;
            set => Set(ref isItemDetailsExpanded, value);
        }

        public bool IsConnectedToServer
        {
            get => isConnectedToServer;
            set => Set(ref isConnectedToServer, value);
        }

        #endregion

        #region Public Methods

        public void Initialize()
        {
            if (initialized)
            {
                return;
            }

            // Routing each provider through AddProvider skips duplicates and applies the same
            // active-selection rules as later additions.
            reuseItemsProvidersManager.AvailableDataProviders.ForEach(AddProvider);

            initialized = true;
        }

        #endregion

        #region Event Handlers

        private void OnAvailableDataProvidersListUpdated(object sender, AvailableDataProvidersChangedEventArgs e)
        {
            IsConnectedToServer = e.IsConnectedToServer;
            
            if (!initialized)
            {
                return;
            }

            // An update that names an added provider is treated as a single addition and skips
            // both the removal pass and the view refresh.
            if (e.AddedProvider != null)
            {
                AddProvider(e.AddedProvider);
                return;
            }

            // Each known view model is kept only if IsProvider matches one of these current
            // providers.
            var availableProviders = reuseItemsProvidersManager.AvailableDataProviders;

            // Removing any providers that are no longer available
            knownReuseItemsProviders
                .Where(vm => !availableProviders.Any(p => vm.IsProvider(p)))
                .ToList()
                .ForEach(RemoveProvider);

            // Select the provider when only one remains
            if (knownReuseItemsProviders.Count == 1)
            {
                ActiveReuseItemsProvider = knownReuseItemsProviders.First();
            }
            
            // Re-applies the sort to the view after the removal pass.
            ReuseItemsProviders.Refresh();
        }

        private void AddProvider(IReuseItemsProvider provider)
        {
            // Duplicates are detected with IsProvider rather than by reference, so a provider
            // reported twice gets one view model.
            if (knownReuseItemsProviders.Any(p => p.IsProvider(provider)))
            {
                return;
            }

            var providerVm = ReuseItemsProviderViewModel.Create(provider, uiService);
            // The view model is initialized before it enters the collection, so nothing bound to
            // the list sees an uninitialized entry.
            providerVm.Initialize();

            knownReuseItemsProviders.Add(providerVm);
            
            // When the local provider is available, it should always be shown
            // When there is a server connection available, that becomes the primary provider
            if (ActiveReuseItemsProvider == null
                || provider.ConnectionType == ConnectionType.JsonFileRepository
                || provider.ConnectionType == ConnectionType.Server)
            {
                // Example: if the first provider has some other connection type, it becomes active
                // because nothing was. A later Server or JsonFileRepository provider then replaces
                // it. A later provider of any other type leaves the selection alone.
                ActiveReuseItemsProvider = providerVm;
            }
        }

        private void RemoveProvider(ReuseItemsProviderViewModel providerVm)
        {
            knownReuseItemsProviders.Remove(providerVm);
            if (ActiveReuseItemsProvider == providerVm)
            {
                // Falls back to the first remaining entry, or to null when the list is now empty.
                ActiveReuseItemsProvider = knownReuseItemsProviders.FirstOrDefault();
            }
            // Cleanup runs only after the view model is out of the list and no longer active.
            providerVm.Cleanup();
        }

        #endregion
    }
}
