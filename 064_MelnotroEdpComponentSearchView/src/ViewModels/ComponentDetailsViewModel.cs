/*
 * Keeps the details panel in step with the component grid selection. Changes to SelectedComponents
 * are pushed to the selection provider, turned into the HasContent, IsCompareMode and
 * IsSingleSelected flags, and then trigger UpdateDetails. UpdateDetails loads the stored panel
 * settings once, then runs UpdateAspectsAsync through a deferred runner. That pass recomputes each
 * aspect's applicability from the current source and panel mode and refreshes the applicable
 * aspects in parallel. BeginContextUpdate and EndContextUpdate bracket a source switch so the
 * selection handler stays silent while the collection is refilled, and a nested settings manager
 * loads and saves appearance values and per-aspect expand states through the options manager.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.View.Messages;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.Utils.HelperObjects;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Base;
using Melnotro.Edp.ComponentSearch.View.ViewModels.ComponentDetailsAspects.Interfaces;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using DevExpress.Mvvm;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// Contains the details and aspects of a selected component or group of components
    /// </summary>
    public sealed class ComponentDetailsViewModel : NotifyPropertyChangedBase
    {
        private const int DetailsUpdateDelayMs = 300;
        private readonly ComponentSearchViewModel componentSearchViewModel;
        private readonly ISelectedComponentsProvider selectedComponentsProvider;
        /// <summary>
        /// Runs UpdateAspectsAsync for UpdateDetails; it is created in the constructor with
        /// DetailsUpdateDelayMs as its delay.
        /// </summary>
        private readonly DeferredTaskRunner longRunningDetailsUpdater;
        private readonly ComponentDetailsSettingsManager settingsManager;

        /// <summary>
        /// False when the client, its product info or the check result is null, so under Circuit
        /// Studio without this UI feature IsApplicableAspect hides the where-used aspect.
        /// </summary>
        private bool IsA365ProAvailable => DXP.GlobalVars.Client?.ProductInfo()?.SupportsUIFeature("A365Pro", false) ?? false;

        public ObservableCollectionEx<IAspect> Aspects { get; private set; }
        public bool HasContent
        {
            get => hasContent;
            set => Set(ref hasContent, value);
        }

        public bool IsCompareMode
        {
            get => isCompareMode;
            set => Set(ref isCompareMode, value);
        }

        public bool IsSingleSelected
        {
            get => isSingleSelected;
            set => Set(ref isSingleSelected, value);
        }

        public bool IsLocalLib
        {
            get => isLocalLib;
            set => Set(ref isLocalLib, value);
        }

        public bool IsPcbLib
        {
            get => isPcbLib;
            set => Set(ref isPcbLib, value);
        }

        private bool hasContent;
        private bool isCompareMode;
        private bool isSingleSelected;
        private bool isLocalLib;
        private bool isPcbLib;

        /// <summary>
        /// Component which details are displayed in component details panel
        /// </summary>
        public ComponentViewModel CurrentComponent => selectedComponentsProvider.GetSelectedComponent();

        public ObservableCollectionEx<IGridRow> SelectedComponents { get; }

        /// <summary>
        /// Selected rows without the trailing last row; the LINQ query is deferred, so each read
        /// filters the live SelectedComponents collection again.
        /// </summary>
        public IEnumerable<ComponentViewModel> RealSelectedItems => SelectedComponents.Where(c => !c.IsLastRow).Select(c => c as ComponentViewModel);

        public ComponentDetailsViewModel(ComponentSearchViewModel componentSearchViewModel, ISelectedComponentsProvider selectedComponentsProvider, IEnumerable<IAspect> aspects, IComponentSearchOptionsManager optionsManager, SharedAppearanceViewModel viewSettings)
        {
            this.componentSearchViewModel = componentSearchViewModel;
            this.selectedComponentsProvider = selectedComponentsProvider;
            this.longRunningDetailsUpdater = new DeferredTaskRunner(UpdateAspectsAsync, DetailsUpdateDelayMs);
            Aspects = new ObservableCollectionEx<IAspect>(aspects);
            SelectedComponents = new ObservableCollectionEx<IGridRow>();
            // Every change to the collection goes through SelectedChanged, which does nothing
            // while SupressSelectedChanged is set.
            SelectedComponents.CollectionChanged += SelectedChanged;
            // The manager reads ViewSettings and Aspects only when its methods run, so assigning
            // ViewSettings on the next line is early enough.
            this.settingsManager = new ComponentDetailsSettingsManager(this, optionsManager);
            ViewSettings = viewSettings;

            // A compact-mode switch re-runs UpdateDetails because compact mode decides whether the
            // current component's references view is started.
            Messenger.Default.Register<CompactModeChangedMessage>(this, CompactModeChanged);
        }

        /// <summary>
        /// Component details appearance settings
        /// </summary>
        internal SharedAppearanceViewModel ViewSettings { get; }
        /// <summary>
        /// BeginContextUpdate sets this and EndContextUpdate clears it; while it is true,
        /// SelectedChanged ignores collection changes, so neither the provider nor the flags are
        /// updated.
        /// </summary>
        public bool SupressSelectedChanged { get; set; }

        /// <summary>
        /// Blocks updates that are triggered when selection in collection changes
        /// </summary>
        public void BeginContextUpdate()
        {
            SupressSelectedChanged = true;
        }

        /// <summary>
        /// Enables updates that are triggered when selection in collection changes
        /// </summary>
        public void EndContextUpdate()
        {
            // With no current source context the method returns early and SupressSelectedChanged
            // stays true, so later collection changes stay ignored until a call finds a context.
            var categoryContext = componentSearchViewModel.SearchSourcesViewModel.GetCurrentSourceContext();
            if (categoryContext == null)
            {
                return;
            }
            var sourceType = categoryContext.SearchSource.Type;
            // Any known source type counts as local, and only the Cache type sets IsPcbLib, so a
            // Cache source sets both flags.
            IsLocalLib = sourceType != SearchSourceType.Unknown;
            IsPcbLib = sourceType == SearchSourceType.Cache;
            // The collection is refilled while suppression is still on, so SelectedChanged does
            // not push this same selection back to the provider; the flag is cleared only
            // afterwards.
            SelectedComponents.ReplaceAllSuppressChangeEvents(selectedComponentsProvider.SelectedComponents);
            SupressSelectedChanged = false;
        }

        /// <summary>
        /// True when details panel is shown in compact mode (for example, search in parameter window)
        /// </summary>
        public bool InCompactMode => componentSearchViewModel.InCompactMode;

        private void SelectedChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (SupressSelectedChanged)
            {
                return;
            }

            // The provider is updated first so that CurrentComponent, which reads from the
            // provider, reflects the new selection when UpdateDetails runs below.
            selectedComponentsProvider.ChangeSelection(RealSelectedItems, true);

            // Example: 3 real rows give HasContent true, IsCompareMode true and IsSingleSelected
            // false. One row gives single mode. Zero rows clear HasContent, which makes
            // UpdateDetails return at once.
            var cnt = RealSelectedItems.Count();
            HasContent = cnt > 0;
            IsCompareMode = cnt > 1;
            IsSingleSelected = cnt == 1;
            componentSearchViewModel.NotifySelectedComponentsChanged(RealSelectedItems);
            UpdateDetails();
        }

        private void CompactModeChanged(CompactModeChangedMessage obj)
        {
            UpdateDetails();
        }

        /// <summary>
        /// Update details using currently selected component
        /// </summary>
        public void UpdateDetails()
        {
            // With nothing selected no aspect is refreshed, so the aspects keep whatever they last
            // showed.
            if (HasContent == false)
            {
                return;
            }

            // Component initialization and the references view start only for a single selection
            // outside compact mode; compare mode and compact mode skip them.
            if (false == InCompactMode && IsSingleSelected && CurrentComponent != null)
            {
                CurrentComponent.EnsureInitialized(true);
                CurrentComponent.ReferencesView.Start();
            }

            // Settings are read from the options manager only on the first call or after
            // ReloadSettings, and this happens before the aspect update is started.
            LoadSettings();
            // UpdateAspectsAsync is reached through the deferred runner built with
            // DetailsUpdateDelayMs rather than being called directly.
            ExecuteTaskAsync(() => longRunningDetailsUpdater.ExecuteAsync(), nameof(UpdateAspectsAsync), true);
        }

        private Task UpdateAspectsAsync()
        {
            // Each aspect gets its own task and all of them run concurrently; the returned task
            // completes when every aspect has finished and faults if any of them faults.
            return Task.WhenAll(Aspects.Select(UpdateAspectAsync));
        }

        public void UpdateModelPreviews()
        {
            ExecuteTaskAsync(UpdateModelPreviewsAspectAsync, nameof(UpdateModelPreviewsAspectAsync), true);
        }

        private Task UpdateModelPreviewsAspectAsync()
        {
            // First throws InvalidOperationException when Aspects holds no ModelPreviewsAspect, so
            // the aspect list given to the constructor must include one before this is called.
            var aspect = Aspects.First(a => a is ModelPreviewsAspect);
            return UpdateAspectAsync(aspect);
        }

        private Task UpdateAspectAsync(IAspect aspect)
        {
            // Applicability is recomputed on every update because it depends on the current source
            // and panel mode.
            aspect.IsApplicable = IsApplicableAspect(aspect);
            // In ServerModelsSearch mode the model previews aspect is forced open on each update,
            // overriding any restored expand state.
            if (componentSearchViewModel.Mode == ComponentsPanelMode.ServerModelsSearch && aspect is ModelPreviewsAspect modelAspect)
            {
                modelAspect.IsExpanded = true;
            }
            if (!aspect.IsApplicable)
            {
                // Inapplicable aspects return an already completed task, so Task.WhenAll is not
                // held up by them and their content is left as is.
                return Task.FromResult(0);
            }

            return aspect.UpdateAsync();
        }

        /// <summary>
        /// Rules are checked in order and the first match decides. Example: WhereUsedAspect under
        /// Circuit Studio without the A365Pro feature is false before any source check.
        /// ParametersAspect in a simulation library source is true. ReferencesAspect on a server
        /// models source outside ServerModelsSearch mode is false.
        /// </summary>
        private bool IsApplicableAspect(IAspect aspect)
        {
            if (ShellState.IsCircuitStudio && false == IsA365ProAvailable && aspect is WhereUsedAspect)
            {
                return false;
            }

            // A simulation library source shows only these four aspects, and it is the only case
            // in which the two simulation preview aspects are shown.
            if (componentSearchViewModel.CurrentCategoryContext?.SearchContextViewModel?.SearchSource is ISimulationLibrarySearchSource { IsSimulationLibrarySource: true })
            {
                if (aspect   is BriefAspect      ||
                    aspect   is ParametersAspect ||
                    aspect   is SimulationSymbolPreviewsAspect ||
                    aspect   is SimulationModelPreviewsAspect)
                {
                    return true;
                }
                return false;
            }
            if (aspect is SimulationSymbolPreviewsAspect ||
                aspect is SimulationModelPreviewsAspect)
            {
                return false;
            }
            // ServerModelsSearch mode hides the datasheet, reference, manufacturer part and
            // where-used aspects and shows all others.
            if (componentSearchViewModel.Mode == ComponentsPanelMode.ServerModelsSearch)
            {
                if (aspect is DatasheetsAspect    ||
                    aspect is ReferencesAspect    ||
                    aspect is ManufacturerPartsAspect ||
                    aspect is WhereUsedAspect)
                {
                    return false;
                }
                return true;
            }
            // A server models source in any other mode hides only the references and manufacturer
            // parts aspects.
            if (componentSearchViewModel.CurrentCategoryContext?.SearchContextViewModel?.IsServerModelsSource ?? false)
            {
                if (aspect is ReferencesAspect ||
                    aspect is ManufacturerPartsAspect)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Forces the stored settings to be read again, even if they were already loaded.
        /// </summary>
        public void ReloadSettings()
        {
            settingsManager.ReloadSettings();
        }
        
        public void SaveComponentDetailsSettings()
        {
            settingsManager.SaveSettings();
        }

        /// <summary>
        /// Replaces the rows through ReplaceAllSuppressChangeEvents; unlike the grid path, this
        /// method itself neither updates the provider nor calls UpdateDetails.
        /// </summary>
        public void ChangeSelection(IEnumerable<ComponentViewModel> newSelection)
        {
            SelectedComponents.ReplaceAllSuppressChangeEvents(newSelection);
        }

        private void LoadSettings()
        {
            settingsManager.LoadSettings();
        }

        /// <summary>
        /// Returns one entry per real selected row, pairing the ComponentKeyBuilder key for the
        /// current search source with the row's position in the current grid item source. It needs
        /// CurrentCategoryContext and its search result view model to be set.
        /// </summary>
        public IList<GridItemSelectionInfo> GetSelectedItemsInfo()
        {
            int IndexOfItem(ComponentViewModel i)
            {
                return componentSearchViewModel.CurrentCategoryContext.SearchContextViewModel.SearchResultViewModel.GridItemsSource.IndexOf(i);
            }

            return RealSelectedItems.Select(i =>
                new GridItemSelectionInfo(
                    ComponentKeyBuilder.BuildComponentUniqueKey(i.Component, componentSearchViewModel.CurrentCategoryContext.SearchSource),
                    IndexOfItem(i))).ToList();
        }

        /// <summary>
        /// Owns the load-once flag and maps between ViewSettings, the aspect expand states and the
        /// stored ComponentDetailsSettings.
        /// </summary>
        private class ComponentDetailsSettingsManager
        {
            private readonly IComponentSearchOptionsManager optionsManager;
            private readonly ComponentDetailsViewModel componentDetails;

            /// <summary>
            /// Set only after non-null settings were applied; a null result leaves it false, so the
            /// next LoadSettings call tries again.
            /// </summary>
            private bool isLoaded;

            public ComponentDetailsSettingsManager(ComponentDetailsViewModel componentDetails, IComponentSearchOptionsManager optionsManager)
            {
                this.componentDetails = componentDetails;
                this.optionsManager = optionsManager;
            }

            public void ReloadSettings()
            {
                isLoaded = false;
                LoadSettings();
            }

            public void LoadSettings()
            {
                if (isLoaded)
                {
                    return;
                }

                
                var componentDetailsSettings = optionsManager.LoadComponentDetailsSettings();
                if (componentDetailsSettings != null)
                {
                    
                    componentDetails.ViewSettings.ParametersExpanded = componentDetailsSettings.ComponentParametersViewExpanded;

                    // Favorites already held by ViewSettings win. Stored favorites are used only
                    // when the current set is null or empty, and a null stored set becomes an
                    // empty dictionary.
                    if (componentDetails.ViewSettings.FavoriteParameters == null || !componentDetails.ViewSettings.FavoriteParameters.Any())
                    {
                        componentDetails.ViewSettings.FavoriteParameters = componentDetailsSettings.FavoriteParameters ?? new Dictionary<string, bool>();
                    }

                    componentDetails.ViewSettings.ShowSymbol = componentDetailsSettings.ShowSymbol;
                    componentDetails.ViewSettings.ShowFootprints = componentDetailsSettings.ShowFootprints;
                    componentDetails.ViewSettings.ShowSimulations = componentDetailsSettings.ShowSimulations;

                    // NaN marks a height that was not stored, so the current height is kept.
                    if (!double.IsNaN(componentDetailsSettings.SymbolHostHeight))
                    {
                        componentDetails.ViewSettings.SymbolHostHeight = componentDetailsSettings.SymbolHostHeight;
                    }

                    if (!double.IsNaN(componentDetailsSettings.FootprintHostHeight))
                    {
                        componentDetails.ViewSettings.FootprintHostHeight = componentDetailsSettings.FootprintHostHeight;
                    }

                    if (componentDetailsSettings.AspectExpandSettings != null)
                    {
                        CollectOrApplyAspectsSettings(false, componentDetailsSettings.AspectExpandSettings);
                    }

                    isLoaded = true;
                }
            }

            public void SaveSettings()
            {
                // AspectExpandSettings starts empty and is filled by the collect pass below before
                // the snapshot is saved.
                var componentDetailsSettings = new ComponentDetailsSettings
                {
                    ComponentParametersViewExpanded = componentDetails.ViewSettings.ParametersExpanded,
                    FavoriteParameters = componentDetails.ViewSettings.FavoriteParameters,
                    AspectExpandSettings = new Dictionary<string, bool>(),
                    ShowSymbol = componentDetails.ViewSettings.ShowSymbol,
                    ShowFootprints = componentDetails.ViewSettings.ShowFootprints,
                    ShowSimulations = componentDetails.ViewSettings.ShowSimulations,
                    SymbolHostHeight = componentDetails.ViewSettings.SymbolHostHeight,
                    FootprintHostHeight = componentDetails.ViewSettings.FootprintHostHeight
                };

                CollectOrApplyAspectsSettings(true, componentDetailsSettings.AspectExpandSettings);

                optionsManager.SaveComponentDetailsSettings(componentDetailsSettings);
            }

            /// <summary>
            /// Walks every expandable aspect and keys its expand state by its aspect type name;
            /// collecting writes the states into the dictionary, and applying reads them back.
            /// </summary>
            private void CollectOrApplyAspectsSettings(bool isCollectOperation, Dictionary<string, bool> aspectsExpandInfo )
            {
                void CollectExpandedValue(Dictionary<string, bool> dictionary, string key, ExpandableAspectBase expandableAspect)
                {
                    // If two aspects share a type name, the first aspect's state is kept.
                    if (dictionary.ContainsKey(key) == false)
                    {
                        dictionary[key] = expandableAspect.IsExpanded;
                    }
                }
                void ApplyExpandedValue(Dictionary<string, bool> dictionary, string key, ExpandableAspectBase expandableAspect)
                {
                    // An aspect with no stored entry keeps its current expand state.
                    if (dictionary.ContainsKey(key))
                    {
                        expandableAspect.IsExpanded = dictionary[key];
                    }
                }

                
                foreach (var aspect in componentDetails.Aspects)
                {
                    if (aspect is ExpandableAspectBase expandable)
                    {
                        string key = expandable.GetAspectTypeName();
                        if (isCollectOperation)
                        {
                            CollectExpandedValue(aspectsExpandInfo, key, expandable);
                        }
                        else
                        {
                            ApplyExpandedValue(aspectsExpandInfo, key, expandable);
                        }
                    }
                }
            }
        }
    }
}
