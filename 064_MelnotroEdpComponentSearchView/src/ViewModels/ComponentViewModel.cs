/*
 * Wraps one found component for both the results grid and the details panel. Grid cells read the
 * component's displayed parameter values. The commands forward to the command sender with the
 * component's source, item and revision identities. EnsureInitialized builds every detail view
 * model once, and the loaders only fetch data when a panel awaits them. Most loaders read two
 * shared lazy values, the component's models and its supply chain, so those two values feed
 * several panels. The search context decides whether models come from a server and whether
 * references and where-used apply, and the details view model supplies the appearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Parameters;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.Search.Common.View.ViewModels.Common.Dto;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.Search.Common.View.ViewModels.Details.Dto;
using Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// One row of the results grid: a found component, the commands run on it and, once it is
    /// shown in the details panel, its brief, models, datasheets, manufacturer parts, references
    /// and where-used (built on the first EnsureInitialized, loaded by the aspects).
    /// </summary>
    public class ComponentViewModel : NotifyPropertyChangedBase, IGridRow
    {
        /// <summary>
        /// The factory gives these three to every row it makes; the row only reads them.
        /// </summary>
        private readonly ICommandSender commandSender;
        private readonly SearchContextViewModel searchContext;
        private readonly ComponentDetailsViewModel detailsViewModel;
        /// <summary>
        /// Set on the first EnsureInitialized call and never cleared, so the detail view models are
        /// built once per row; later calls only update IsIndependent.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// All six commands are made here once per row and capture the component; their enable
        /// rules are evaluated each time WPF asks, not stored.
        /// </summary>
        public ComponentViewModel(IComponentInfo component, ICommandSender commandSender, SearchContextViewModel searchContext,
            ComponentDetailsViewModel detailsViewModel)
        {
            Component = component;
            this.commandSender = commandSender;
            this.searchContext = searchContext;
            this.detailsViewModel = detailsViewModel;

            // The parameter only tells analytics how placement was invoked; CanExecute reads
            // IsPlacementAvailable each time, which is why RaiseCommandCanExecuteStateChanged
            // raises this command by name.
            PlaceCommand = new AsyncCommand<PlacementInvokeMethod>(PlaceAsync, _ => Component.IsPlacementAvailable);
            EditCommand = new SimpleCommand(Edit, CanEdit);
            // Clone, item history and the explorer command need a managed item and revision, so
            // they are enabled only when IsManaged; CreateOrEditPcl is their opposite and uses the
            // library path and the component's name.
            CloneCommand = new SimpleCommand(
                () => CommandHelper.RunCommand(() => commandSender.CloneItemRevision(SourceGuid, ItemGuid, Guid), true),
                () => IsManaged);
            CreateOrEditPclCommand = new SimpleCommand(
                () => CommandHelper.RunCommand(() => commandSender.EditLibraryComponent(SourceGuid, Component.SourcePath, Name), true),
                () => !IsManaged && Component.CanCreateOrEditPCL);
            ShowItemHistoryCommand = new SimpleCommand(
                () => CommandHelper.RunCommand(() => commandSender.ShowItemHistory(SourceGuid, ItemGuid), true),
                () => IsManaged);
            ShowWithVaultExplorerCommand = new SimpleCommand(
                () => CommandHelper.RunCommand(() => commandSender.ShowInVaultExplorer(SourceGuid, ItemGuid, Guid), true),
                () => IsManaged);
        }

        public IComponentInfo Component { get; }

        /// <summary>
        /// A component row is never the closing row; SearchResultViewModel appends a separate
        /// LastRowViewModel after the component rows.
        /// </summary>
        public bool IsLastRow => false;

        /// <summary>The value shown in the grid column of this field: a displayed parameter, else empty.</summary>
        public string this[string fieldName]
            => fieldName != null && Component.DisplayedParametersValuesByName != null
               && Component.DisplayedParametersValuesByName.TryGetValue(fieldName, out var value) ? value : string.Empty;

        public string Guid => Component.Guid;

        public string Name => Component.Name;

        public string ItemGuid => Component.ItemGuid;

        /// <summary>The component's item: the same for all its revisions.</summary>
        public string RevisionlessGuid => ItemGuid;

        public string SourceGuid => Component.SourceGuid;

        public string CategoryId => Component.Category;

        public bool IsManaged => Component.IsManaged;

        /// <summary>
        /// True only for an unmanaged component whose source type is Simulation; a managed one
        /// never counts.
        /// </summary>
        public bool IsLocalSimulationLibraryComponent => !IsManaged && Component.SourceType == SearchSourceType.Simulation;

        /// <summary>
        /// A managed component named R1 gives "Place R1"; an unmanaged one gives plain "Place".
        /// </summary>
        public string PlaceCommandHeader => IsManaged ? $"Place {Name}" : "Place";

        public string NavigateToHeader => IsManaged ? "Navigate to Revision" : "Navigate to Library";

        public ICommand PlaceCommand { get; }

        public ICommand EditCommand { get; }

        public ICommand CloneCommand { get; }

        public ICommand CreateOrEditPclCommand { get; }

        public ICommand ShowItemHistoryCommand { get; }

        public ICommand ShowWithVaultExplorerCommand { get; }

        public ComponentBriefViewModel ComponentBrief { get; private set; }

        public PreviewSourceViewModel PreviewSource { get; private set; }

        public DatasheetsViewModel DatasheetsView { get; private set; }

        public ManufacturerPartsViewModel ManufacturerPartsView { get; private set; }

        public ReferencesViewModel ReferencesView { get; private set; }

        public WhereUsedViewModel WhereUsedView { get; private set; }

        public ComponentParametersViewModel ParametersView { get; private set; }

        public ComponentDetailsViewModel ComponentDetailsViewModel => detailsViewModel;

        /// <summary>
        /// Whether the row is shown on its own in the details (the first or last of a selection,
        /// the ones compared), not only counted in a multiple selection.
        /// </summary>
        public bool IsIndependent { get; private set; }

        /// <summary>The commands' states depend on the selection and the host: asked again.</summary>
        public void RaiseCommandCanExecuteStateChanged()
        {
            ((AsyncCommand<PlacementInvokeMethod>)PlaceCommand).RaiseCanExecuteChanged();
            // WPF re-queries commands that listen to RequerySuggested; PlaceCommand is raised
            // directly just above.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Vault is the source Guid and item is the item Guid; the revision variant below adds the
        /// row's own Guid as the revision.
        /// </summary>
        public ManagedComponentId GetManagedId() => new ManagedComponentId { VaultGuid = SourceGuid, ItemGuid = ItemGuid };

        public ManagedComponentId GetManagedIdWithRevision() => new ManagedComponentId { VaultGuid = SourceGuid, ItemGuid = ItemGuid, RevisionGuid = Guid };

        /// <summary>
        /// An unmanaged component is found by library Guid, its path in the library and its name as
        /// the design item id.
        /// </summary>
        public LibraryComponentId GetUnmanagedId() => new LibraryComponentId { LibraryGuid = SourceGuid, LibraryPath = Component.SourcePath, DesignItemId = Name };

        /// <summary>
        /// Builds the details once; the loaders start when an aspect shows them.
        /// </summary>
        public void EnsureInitialized(bool ensureIndependent = false)
        {
            // Assigned before the early return, so every call replaces the flag; a later call
            // without the argument sets it back to false.
            IsIndependent = ensureIndependent;
            if (isInitialized)
            {
                return;
            }

            isInitialized = true;
            // Without a details view model, a new default appearance is used, shared only by this
            // row's previews and parameters.
            var appearance = detailsViewModel?.ViewSettings ?? new SharedAppearanceViewModel();
            // Nothing is fetched here. Symbol, Footprints, SimulationModel and OtherModels all
            // await this one models value, and each gets null if the models result is null.
            var models = new AsyncLazy<ComponentModels>(() => Component.GetModelsAsync());
            // A null supply chain becomes an empty sequence, so firstPart resolves to null and the
            // manufacturer parts to an empty list instead of failing.
            var supplyChain = new AsyncLazy<IEnumerable<Edp.SupplyChain.Contracts.Dto.ManufacturerPart>>(
                async () => await Component.GetSupplyChainAsync().ConfigureAwait(false) ?? Enumerable.Empty<Edp.SupplyChain.Contracts.Dto.ManufacturerPart>());
            // With no search context, models are treated as not coming from a server.
            bool isServerModel = searchContext?.IsServerModelsSource ?? false;

            // Only the symbol and footprint previews get edit callbacks, and the revision info
            // loader exists only for managed components.
            PreviewSource = new PreviewSourceViewModel(new PreviewSourceDto
            {
                SourceName = Component.SourceName,
                SourceGuid = SourceGuid,
                IsManaged = IsManaged,
                RevisionHrid = Component.RevisionHrid,
                Symbol = new SymbolPreviewViewModel(new AsyncLazy<IList<SchPreview>>(async () => (IList<SchPreview>)(await models)?.Symbols),
                    IsManaged, isServerModel, null, null, false, Component.CanEditSymbol, Component.EditSymbol, null, appearance, true),
                Footprints = new FootprintsPreviewViewModel(new AsyncLazy<IList<PcbPreview>>(async () => (IList<PcbPreview>)(await models)?.Footprints),
                    IsManaged, isServerModel, null, null, false, Component.CanEditFootprint, Component.EditFootprint, null, appearance, true),
                SimulationModel = new SimModelPreviewViewModel(new AsyncLazy<IList<SimPreview>>(async () => (IList<SimPreview>)(await models)?.Simulations),
                    IsManaged, isServerModel, Name, null, null, null, appearance),
                OtherModels = new OtherModelsLoaderViewModel(new Lazy<Task<IList<OtherModel>>>(async () => (IList<OtherModel>)(await models)?.Other), IsManaged),
                RevisionInfoLoader = IsManaged ? new RevisionInfoLoaderViewModel(Component.GetRevisionInfoAsync) : null,
            });

            // The first manufacturer part feeds the datasheets, the photo and the lifecycle. With
            // an empty supply chain it is null, so there are no datasheets, no photo and no
            // lifecycle.
            var firstPart = new AsyncLazy<Edp.SupplyChain.Contracts.Dto.ManufacturerPart>(async () => (await supplyChain).FirstOrDefault());
            DatasheetsView = new DatasheetsViewModel(async () => (IList<string>)((await firstPart)?.DatasheetUrls?.ToList() ?? new List<string>()));
            // Each item link becomes its name and the value of its first parameter named exactly
            // "URL", or null when there is none. Enabled only for a managed component when the
            // context reports offline; with no context, IsOnline counts as true, so this stays
            // off.
            ReferencesView = new ReferencesViewModel(async () => (IList<ReferenceViewModel>)(await Component.GetItemLinks())
                    .Select(link => new ReferenceViewModel(link.LinkName, link.Parameters?.FirstOrDefault(p => p.Name == "URL")?.Value)).ToList(),
                () => IsManaged && !(searchContext?.IsOnline ?? true));
            // Same rule as references: managed and offline, and disabled when there is no search
            // context.
            WhereUsedView = new WhereUsedViewModel(commandSender, Component.GetWhereUsedAsync,
                () => IsManaged && !(searchContext?.IsOnline ?? true), isServerModel);
            // Managed parts are tied to this source, item and revision; unmanaged ones get a null
            // descriptor.
            var descriptor = IsManaged ? new ManagedDesignComponentDescriptor(SourceGuid, ItemGuid, Guid) : null;
            ManufacturerPartsView = new ManufacturerPartsViewModel(async () => (IList<ManufacturerPartViewModel>)(await supplyChain)
                .Select(part => new ManufacturerPartViewModel(part, descriptor)).ToList());
            // Built from the same displayed values the grid indexer reads.
            ParametersView = new ComponentParametersViewModel(Component.DisplayedParametersValuesByName, appearance,
                Component.SourceType, CategoryId, ItemGuid);

            // A missing or relative ImageUrl gives a null photo; for example, "img/a.png" is not
            // absolute. The supply summary always resolves to an empty summary, and the brief
            // reuses the PreviewSource, DatasheetsView and ReferencesView built above.
            var brief = new ComponentBriefDto
            {
                Description = Component.Description,
                PhotoLoader = new PhotoLoaderViewModel(async () =>
                    Uri.TryCreate((await firstPart)?.ImageUrl ?? string.Empty, UriKind.Absolute, out var uri) ? uri : null),
                PartNumber = Component.Name,
                LifecycleStatusLoader = new LifecycleStatusLoaderViewModel(async () =>
                    (await firstPart) is { } part ? new LifecycleStatusDto { Id = part.LifecycleStatusId, Lifecycles = part.Lifecycles } : null),
                SupplySummaryLoader = new SupplySummaryViewModel(async () => new SupplySummaryDto()),
                PreviewSourcesLoader = new PreviewSourcesLoaderViewModel(new[] { PreviewSource }),
                ShowRevisionHridAndStatus = IsManaged,
                DatasheetsLoader = DatasheetsView,
                ReferencesLoader = ReferencesView,
            };
            // The managed brief also takes the server-model flag; ShowRevisionHridAndStatus
            // follows the same IsManaged test.
            ComponentBrief = IsManaged
                ? new ManagedComponentBriefViewModel(brief, isServerModel)
                : new UnmanagedComponentBriefViewModel(brief);
        }

        private async Task PlaceAsync(PlacementInvokeMethod method)
        {
            // Analytics are recorded before placing. EnsureInitialized is called with the default
            // argument, so IsIndependent becomes false.
            ComponentSearchAnalytics.TrackPlacement(method);
            EnsureInitialized();
            // Placement receives the current local time; the other arguments are passed as null or
            // zero.
            await Component.PlaceAsync(null, 0, null, null, DateTime.Now);
        }

        /// <summary>
        /// Editable when managed, which edits the revision, or when a library component has an
        /// editable symbol or footprint; Edit chooses its command by the same IsManaged test.
        /// </summary>
        private bool CanEdit() => IsManaged || Component.CanEditSymbol || Component.CanEditFootprint;

        private void Edit()
        {
            if (IsManaged)
            {
                CommandHelper.RunCommand(() => commandSender.EditRevision(SourceGuid, ItemGuid, Guid), true);
            }
            else
            {
                CommandHelper.RunCommand(() => commandSender.EditLibraryComponent(SourceGuid, Component.SourcePath, Name), true);
            }
        }
    }
}
