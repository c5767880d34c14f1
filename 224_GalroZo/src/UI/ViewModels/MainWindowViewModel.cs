/*
 * Backs the BOM export dialog. The constructor copies configuration values into bindable
 * properties, then loads catalog and template lists from the web service and reselects the
 * matching entries. FillFormData must run first so the current selections exist before the lists
 * are loaded. OkCommand copies the properties back into the configuration, saves it through the
 * store and closes the window with a result that depends on the save; CancelCommand closes with
 * DialogResult false. The expand commands rerun the list loaders, so each use refreshes from the
 * service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using SelsaRix.UI;
using SelsaRix.UI.Forms;
using SelsaRix.UI.WPF.Commands;
using System.Windows.Forms;
using GalroZo.Source_Code;
using static SelsaRix.ConfigurationStore.Models.ConfigurationHelper;

namespace GalroZo.UI.ViewModels
{
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        #region Props
        /// <summary>
        /// Only _bomPartNumber is checked when saving; it is not written into the configuration.
        /// </summary>
        public string BOMPartNumber
        {
            get { return _bomPartNumber; }
            set { _bomPartNumber = value; OnPropertyChanged(); }
        }


        public string PackageName { get; set; }
        public List<string> Properties { get; set; }
        
        public bool IncludeLibRef { get; set; }

        public bool UseCategories { get; set; }

        public bool UseMelnotroBoMSettings { get; set; }

        public bool IncludeBoardPartNumber { get; set; }
        /// <summary>
        /// Set once from whether a board part number exists; it raises no change event.
        /// </summary>
        public Visibility BoardPartNumberVisibility { get; set; }

        /// <summary>
        /// Each read builds a new Command around the private method.
        /// </summary>
        public ICommand OkCommand => new Command(SaveAndExit);
        public ICommand CancelCommand => new Command(CloseWindow);
        public ICommand ExpandCatalogsCommand => new Command(FillCatalogsCommand);
        public ICommand ExpandBomTemplateCommand => new Command(FillTemplatesCommand);
        public ICommand UseCategoriesCommand => new Command(OpenCategoriesDialog);
        #endregion

        #region Catalogs
        public List<NameValuePair<string>> Catalogs
        {
            get { return _catalogs; }
            set { _catalogs = value; OnPropertyChanged();}
        }

        public NameValuePair<string> SelectedCatalog
        {
            get { return _selectedCatalog; }
            // Every assignment also rebuilds WarningText by formatting the constructor's message
            // with the catalog name, so _messageTemplate must be set before the first assignment.
            set { _selectedCatalog = value; OnPropertyChanged(); WarningText = String.Format(_messageTemplate, value.Name); }
        }

        #endregion

        #region Templates
        public List<TemplateWrapper> Templates
        {
            get { return _template; }
            set { _template = value; OnPropertyChanged(); }
        }

        public TemplateWrapper SelectedBomTemplate
        {
            get { return _selectedBomTemplate; }
            set { _selectedBomTemplate = value; OnPropertyChanged(); }
        }

        #endregion

        #region Part Number props
        public string SelectedPartNumberProperty
        {
            get { return _selectedPartNumberProperty; }
            set { _selectedPartNumberProperty = value; OnPropertyChanged(); }
        }
        #endregion

        #region Private fields
        private readonly Window _window;
        private readonly ConfigurationStore<ConfigurationModelMelnotro> _configurationStore;
        private readonly ConfigurationModelMelnotro _configuration;
        private readonly SelsaRixWebService _api;
        private readonly IEnumerable<String> _properties;
        private string _messageTemplate;
        private List<NameValuePair<string>> _catalogs;
        private NameValuePair<string> _selectedCatalog;
        private List<TemplateWrapper> _template;
        private TemplateWrapper _selectedBomTemplate;
        private string _selectedPartNumberProperty;
        private string _warningText;
        private string _initialBomPartNumber;
        private string _bomPartNumber;
        #endregion

        #region Warning text property
        public string WarningText
        {
            get { return _warningText; }
            private set 
            { 
                _warningText = value; 
                OnPropertyChanged(); 
            }
        }
        #endregion

        public MainWindowViewModel(
            Window window,
            ConfigurationStore<ConfigurationModelMelnotro> melnotroConfig,
            ConfigurationModelMelnotro config,
            IEnumerable<String> properties,
            string message, string bomPartNumber)
        {
            _window = window;
  
            _configurationStore = melnotroConfig;
            _configuration = config;
            _properties = properties;
            _messageTemplate = message;
            _bomPartNumber = bomPartNumber;
            // Kept unchanged for SaveFormData, which falls back to it when the part number has
            // been emptied.
            _initialBomPartNumber = _bomPartNumber;
            _api = new SelsaRixWebService(_configuration);

            

            // Order matters: FillFormData seeds SelectedCatalog and SelectedBomTemplate, which the
            // two loaders then look for in the fresh lists.
            FillFormData();

            FillCatalogsCommand();

            FillTemplatesCommand();
        }

        #region Private methodsss
        private void FillFormData()
        {
            Properties = _properties.ToList();
            SelectedPartNumberProperty = _configuration.PartNumberProperty;
            IncludeLibRef = _configuration.IncludeLibRef;
            UseCategories = _configuration.UseCategories;
            UseMelnotroBoMSettings = _configuration.UseMelnotroBillOfMeterialSettings;
            IncludeBoardPartNumber = _configuration.ExportBoardPartNumber;
            BoardPartNumberVisibility = DataManager.BoardPartNumberExists() ? Visibility.Visible : Visibility.Collapsed;

            SelectedCatalog = _configuration.SelsaRixCatalog;

            // The configuration pair's Value serves as the template Id, matching how SaveFormData
            // stores the Name and Id.
            SelectedBomTemplate = new TemplateWrapper( new SelsaRixTemplate() { Name = _configuration.SelsaRixTemplate.Name, Id = _configuration.SelsaRixTemplate.Value } );
        }

        private WINDOW_EXIT_STATE SaveFormData()
        {
            // An empty part number asks the user first. Yes restores the initial number and the
            // settings below are then copied and saved as usual. No returns HALT_STATE and the
            // window stays open.
            if (String.IsNullOrEmpty(_bomPartNumber))
            {
                var res = SelsaRix.UI.UIHelper.ShowYesNoDialog(
                    null,
                    "BOM Part Number is not defined. Please, be aware, that the following value will be used as part number: " + _initialBomPartNumber,
                    "[SelsaRix] - Part Number not defined",
                    MessageBoxIcon.Warning,
                    true,
                    true);

                if (res.GetValueOrDefault(false))
                {
                    _bomPartNumber = _initialBomPartNumber;
                }

                if (!res.GetValueOrDefault(false))
                {
                    return WINDOW_EXIT_STATE.HALT_STATE;
                }
            }

            _configuration.IncludeLibRef = IncludeLibRef;
            _configuration.PartNumberProperty = SelectedPartNumberProperty;

            _configuration.SelsaRixCatalog = SelectedCatalog;

            _configuration.UseCategories = UseCategories;

            _configuration.UseMelnotroBillOfMeterialSettings = UseMelnotroBoMSettings;

            // When no template is selected, it is stored as a pair of two empty strings.
            _configuration.SelsaRixTemplate = new NameValuePair<string>(
                SelectedBomTemplate?.Name ?? string.Empty,
                SelectedBomTemplate?.Id ?? string.Empty);

            _configuration.ExportBoardPartNumber = IncludeBoardPartNumber;

            try
            {
                // The fields of _configuration already hold the new values at this point, whether
                // or not the save succeeds.
                _configurationStore.SaveConfiguration(_configuration);
            }
            catch (Exception e)
            {
                UIHelper.ShowErrorMessage("An error occurs during saving settings to the file:" + e.Message, "Application error");
                // A failed save is reported, and SaveAndExit then dismisses the dialog with
                // DialogResult false.
                return WINDOW_EXIT_STATE.IGNORE_CHANGES_STATE;
            }

            return WINDOW_EXIT_STATE.SAVE_STATE;
        }
        #endregion

        #region Commands impls
        private void SaveAndExit()
        {
            var result = SaveFormData();

            if (result == WINDOW_EXIT_STATE.IGNORE_CHANGES_STATE)
            {
                // Setting DialogResult on a window shown with ShowDialog already closes it, so no
                // Close call follows.
                _window.DialogResult = false;
                return;
            }

            if (result == WINDOW_EXIT_STATE.HALT_STATE)
            {
                // HALT_STATE leaves the window open so the user can enter a part number.
                return;
            }

            _window.DialogResult = true;
            _window.Close();
        }

        private void CloseWindow()
        {
            _window.DialogResult = false;
            _window.Close();
        }

        private void FillCatalogsCommand()
        {
            var currentSelectedItem = SelectedCatalog;
            var defCatalogName = _configuration.GetDefaultCatalogName();
            // A null result, from a service error or no catalogs, becomes an empty list so the
            // default entry can still be offered.
            var newCatalogs = GetCatalogs() ?? new List<NameValuePair<string>>();
            
            var defItem = newCatalogs
                .FirstOrDefault(c => c.Name.Equals(defCatalogName, StringComparison.InvariantCultureIgnoreCase));

            // The code reads a miss as a pair with an empty Value, and then adds the default
            // catalog with an empty Value.
            if (string.IsNullOrEmpty(defItem.Value))
            {
                newCatalogs.Add(new NameValuePair<string>(defCatalogName, string.Empty));
            }

            // Example: when the service fails, the list holds only the default entry with an empty
            // Value. A previous selection with a non-empty Value finds no match, and the fallback
            // below selects the default by name.
            var newSelecteditem = newCatalogs.FirstOrDefault(k => k.Value.Equals(currentSelectedItem.Value));

            // Both fields being empty marks a miss.
            if (string.IsNullOrEmpty(newSelecteditem.Name) && string.IsNullOrEmpty(newSelecteditem.Value))
            {
                newSelecteditem = newCatalogs.FirstOrDefault(k => k.Name.Equals(defCatalogName, StringComparison.InvariantCultureIgnoreCase));
            }

            Catalogs = newCatalogs;

            SelectedCatalog = newSelecteditem;
        }

        private void OpenCategoriesDialog()
        {
            var categorySelector = new CategorySelectorForm(_configuration, _api, _properties);
            // Nothing is saved here after the dialog closes.
            categorySelector.ShowDialog();
        }

        private void FillTemplatesCommand()
        {
            var selectetTemplate = SelectedBomTemplate;

            try
            {
                List<TemplateWrapper> newTemplates = null;

                try
                {
                    newTemplates = _api
                        .GetTemplateList()
                        .Select(t => new TemplateWrapper(t))
                        .ToList();

                    // A wrapper around null has an empty Name and Id and stands for no template.
                    // With its empty Name it sorts ahead of all named templates, and it matches a
                    // stored empty template Id on reselection.
                    newTemplates.Add(new TemplateWrapper(null));
                    newTemplates.Sort((first, second) => first.Name.CompareTo(second.Name) );
                }
                catch (Exception err)
                {
                    // On failure the list shrinks to the current selection. When there is no
                    // selection it stays null, which leaves both Templates and the selection null.
                    if (SelectedBomTemplate != null)
                    {
                        newTemplates = new List<TemplateWrapper> { SelectedBomTemplate };
                    }

                    UIHelper.ShowErrorMessage(err.Message, "Validation error");
                }

                // Reselection is by Id; a null previous selection matches nothing, because every
                // wrapper Id is non-null.
                var newSelected = newTemplates != null ? newTemplates
                       .FirstOrDefault(c => string.Equals(c.Id, selectetTemplate?.Id))
                   : null;

                Templates = newTemplates;
                SelectedBomTemplate = newSelected;
            }
            catch
            {
                throw;
            }
        }

        private List<NameValuePair<string>> GetCatalogs()
        {
            List<GraphNode> catalogs;

            try
            {
                // Only APIException is turned into null; other exceptions propagate to the caller.
                catalogs = _api.GetCatalogList();
            }
            catch (APIException)
            {
                catalogs = null;
            }
            
            if (catalogs == null || catalogs.Count == 0)
            {
                return null;
            }

            // Only catalogs with Permission 7 are kept, ordered by Id rather than by name. If none
            // qualify, the result is an empty list, not null.
            var options = catalogs
                .Where(c => c.Permission == 7)
                .Select(c => new NameValuePair<string>(c.Name, c.Id))
                .OrderBy(c => c.Value)
                .ToList();

            return options;
        }
        #endregion

        #region PropertyChanged 
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion

        /// <summary>
        /// The outcomes of SaveFormData, which SaveAndExit maps to closing with true, closing with
        /// false, or staying open.
        /// </summary>
        private enum WINDOW_EXIT_STATE
        {
            SAVE_STATE,
            IGNORE_CHANGES_STATE,
            HALT_STATE
        }

        /// <summary>
        /// Wraps a template that may be null and gives empty strings for its Name and Id, so
        /// sorting and Id matching never see null.
        /// </summary>
        public class TemplateWrapper
        {
            private SelsaRixTemplate _bomTemplate;

            public string Name => _bomTemplate?.Name ?? string.Empty;
            public string Id => _bomTemplate?.Id ?? string.Empty;
            public SelsaRixTemplate WrappedDocument => _bomTemplate;

            public TemplateWrapper(SelsaRixTemplate bomTemplate)
            {
                _bomTemplate = bomTemplate;
            }
        }
    }
}
