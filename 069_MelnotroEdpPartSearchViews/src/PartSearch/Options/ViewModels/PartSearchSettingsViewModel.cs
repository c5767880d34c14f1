/*
 * Backs the part-search settings window. It reads the stored presentation options at construction
 * and fills the currency list lazily on the dispatcher thread, either when a bound currency
 * property is read or when the loaded command runs. Setters hand SaveSettings to SetAndRun, and
 * SaveSettings copies the currency, invalid-SPN flag and order quantity into the shared
 * SearchSettings, saves them and sends a SearchSettingsUpdatedMessage. isDataLoaded keeps the
 * currency list from being built more than once per instance.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common.Messages;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using DevExpress.Mvvm;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels
{
    /// <summary>
    /// ViewModel of PartSearchSettings window.
    /// </summary>
    public class PartSearchSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly PartSearchInteractionContext interactionContext;
        private readonly ObservableCollectionEx<PartSearchCurrencyViewModel> currencies;
        
        /// <summary>
        /// Set after the first LoadCurrencies run inside LoadDataIfNeed, and checked there to stop
        /// the list from being rebuilt.
        /// </summary>
        private bool isDataLoaded;
        private bool excludeInvalidSpns;
        private PartSearchCurrencyViewModel selectedCurrency;
        private ICommand loadedCommand;
        private ICommand openSearchSettingsCommand;
        private string orderQuantity;

        /// <summary>
        /// Constructs settings view model.
        /// </summary>
        public PartSearchSettingsViewModel(PartSearchInteractionContext interactionContext)
        {
            this.interactionContext = interactionContext;
            this.SearchSettings = new SearchSettings();
            this.currencies = new ObservableCollectionEx<PartSearchCurrencyViewModel>();

            // Initial values go straight into the fields, bypassing the setters, so construction
            // does not run SaveSettings.
            this.excludeInvalidSpns = this.SearchSettings.PresentationOptions.ExcludeInvalidSpns;
            // The quantity is kept as text for binding; a null stored value becomes a null string.
            this.orderQuantity = this.SearchSettings.PresentationOptions.OrderQuantity?.ToString();
        }

        /// <summary>
        /// Search settings.
        /// </summary>
        public SearchSettings SearchSettings { get; }

        #region Bindings

        /// <summary>
        /// Gets list of currencies.
        /// </summary>
        public ObservableCollectionEx<PartSearchCurrencyViewModel> Currencies
        {
            get
            {
                LoadDataIfNeed();
                return currencies;
            }
        }

        /// <summary>
        /// Gets or sets selected currency.
        /// </summary>
        public PartSearchCurrencyViewModel SelectedCurrency
        {
            get
            {
                LoadDataIfNeed();
                return selectedCurrency;
            }
            set
            {
                // SaveSettings is the action handed to SetAndRun, which saves the choice and sends
                // the update message.
                SetAndRun(ref selectedCurrency, value, SaveSettings);
            }
        }

        /// <summary>
        /// Gets or sets if we should exclude invalid SPNs from search results.
        /// </summary>
        public bool ExcludeInvalidSpns
        {
            get
            {
                LoadDataIfNeed();
                return excludeInvalidSpns;
            }
            set
            {
                SetAndRun(ref excludeInvalidSpns, value, SaveSettings);
            }
        }

        /// <summary>
        /// Gets or sets command. It is called when control is loaded.
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // Created on first read and cached; running it triggers the same lazy load as
                // reading a bound property.
                return loadedCommand ?? (loadedCommand = new SimpleCommand(LoadDataIfNeed));
            }
        }

        /// <summary>
        /// Gets or sets command which opens core options
        /// </summary>
        public ICommand OpenSearchSettingsCommand
        {
            get { return openSearchSettingsCommand ?? (openSearchSettingsCommand = new SimpleCommand(OpenSearchSettings)); }
        }


        public string OrderQuantity
        {
            get { return orderQuantity; }
            set
            {
                // For example, typing "0" stores null, which SaveSettings writes as no quantity,
                // while "25" is kept and saved as 25.
                if (value == "0")
                {
                    value = null;
                }
                SetAndRun(ref orderQuantity, value, SaveSettings);
            }
        }


        #endregion

        private static readonly string DefaultCurrencyCode = string.Empty;

        /// <summary>
        /// Loads currencies list to currencies, and selects currency represented as Settings.PresentationOptions.TargetCurrency
        /// </summary>
        public void LoadCurrencies()
        {
            // Once the list is filled this returns early, which also ends the nested call made
            // when Currencies is read further down.
            if (currencies.Count > 0)
            {
                return;
            }

            // The list is rebuilt inside the collection's suppress-change-events block, and the
            // RaisePropertyChanged calls below then announce the result.
            using (currencies.DeclareSuppressChangeEventsBlock())
            {
                var orderedCurrencies = SupplyChainEntry.Instance.CurrencyManager.GetAvailableCurrencies().OrderBy(code => code);
                currencies.Clear();
                // The empty entry always comes first, followed by the available codes in ascending
                // order.
                currencies.Add(PartSearchCurrencyViewModel.CreateEmpty());
                currencies.AddRange(orderedCurrencies.Select(PartSearchCurrencyViewModel.Create));
            }

            // A null TargetCurrency is looked up as the default code.
            var selectedCurrencyCode = SearchSettings.PresentationOptions.TargetCurrency ?? DefaultCurrencyCode;
            // An existing selection is kept. Otherwise the entry with the matching code is chosen,
            // and a fresh empty entry is used if none matches. Writing the field instead of the
            // property keeps SaveSettings from running during the load.
            selectedCurrency = selectedCurrency ?? Currencies.FirstOrDefault(c => c.CurrencyCode.Equals(selectedCurrencyCode))
                               ?? PartSearchCurrencyViewModel.CreateEmpty();

            RaisePropertyChanged(nameof(Currencies));
            RaisePropertyChanged(nameof(SelectedCurrency));
        }

        /// <summary>
        /// Saves settings.
        /// </summary>
        public void SaveSettings()
        {
            // Reading SelectedCurrency and ExcludeInvalidSpns through their getters can trigger
            // the lazy currency load first.
            SearchSettings.PresentationOptions.TargetCurrency = SelectedCurrency?.CurrencyCode;
            SearchSettings.PresentationOptions.ExcludeInvalidSpns = ExcludeInvalidSpns;
            // Text that does not parse is saved as no quantity: "abc", an empty box and null all
            // give null.
            SearchSettings.PresentationOptions.OrderQuantity = int.TryParse(orderQuantity, out int orderQuantityValue) ? orderQuantityValue : (int?)null;
            // Save reloads SearchSettings.PresentationOptions, so the message below goes out after
            // the stored values are current.
            SearchSettings.Save();
            interactionContext.MvvmMessenger.Send(new SearchSettingsUpdatedMessage { PresentationOptionsUpdated = true });
        }

        private void LoadDataIfNeed()
        {
            // Invoke runs the check and the load synchronously on the application dispatcher's
            // thread, so a read from any thread builds the list there.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Data need to be loaded for each application start.
                if (isDataLoaded)
                {
                    return;
                }
                LoadCurrencies();
                isDataLoaded = true;
            });
        }
        private void OpenSearchSettings()
        {
            // The helper is fetched from the service factory on each call rather than cached.
            var dxpHelper = ServiceFactory.Instance.GetDxpHelper();
            dxpHelper.ShowSearchOptions();
        }
    }
}
