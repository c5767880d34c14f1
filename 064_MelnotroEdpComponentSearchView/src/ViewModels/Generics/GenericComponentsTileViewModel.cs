/*
 * Backs a tile view of generic component templates. Populate fetches all templates from the
 * internal generics service and wraps each in a GenericComponentTemplateViewModel, which offers
 * placing, drag-and-drop and switching to the matching category. Loading happens only when
 * licensing allows the feature and the internal options switch is on. That same check is handed to
 * the service as a callback at construction. ReloadGenericsData reloads the service before
 * repopulating. The first time the tile becomes available, each instance broadcasts a
 * background-lookup notification to the client once.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.View.Licensing;
using Melnotro.Edp.ComponentSearch.View.Utils.DragAndDrop;
using Melnotro.Infrastructure.Contract.ClientServerInterface;
using DXP;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Generics;

public class GenericComponentsTileViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// Always reports true; writes are ignored.
    /// </summary>
    public bool IsTilesViewMode
    {
        get => true;
        set { }
    }
    
    /// <summary>
    /// Latches after the first false-to-true change, so later availability toggles do not broadcast
    /// again.
    /// </summary>
    private bool wasAvailable;
    private bool isAvailable;
    public bool IsAvailable
    {
        get => isAvailable;
        private set
        {
            Set(ref isAvailable, value, nameof(IsAvailable));
            if (!wasAvailable && value)
            {
                wasAvailable = true;
                ViewNotification notification = new ViewNotification(
                    ServerNotification.Production_BackgroundComponentLookup);
                GlobalVars.Client.BroadcastNotification(notification);
            }
        }
    }

    private bool isLoading;
    public bool IsLoading
    {
        get => isLoading;
        private set => Set(ref isLoading, value, nameof(IsLoading));
    }
    
    private readonly IGenericComponentPlacer placer;
    private readonly IGenericComponentsInternalService genericComponentsInternalService;
    private readonly IInternalOptions internalOptions;
    protected readonly IComponentSearchOptionsManager OptionsManager;

    private GenericComponentSettings genericComponentSettings;

    /// <summary>
    /// Loaded from the options manager on first access and cached afterwards.
    /// </summary>
    private GenericComponentSettings GenericComponentSettings =>
        genericComponentSettings ?? (genericComponentSettings = OptionsManager.LoadGenericComponentSettings());

    public ObservableCollectionEx<GenericComponentTemplateViewModel> Items { get; }

    public SearchSourcesViewModel SearchSourcesViewModel { get; }
    public GenericComponentDragAndDropManager GenericComponentDragAndDropManager { get; }
    public ICommand ShowGenericCreationHelpCommand { get; }

    private bool IsGenericsFeatureEnabled
    {
        get
        {
            if (!FeatureAccessibility.IsMelnotroAfsGenericComponentsFeatureAllowed())
                return false;

            // A null internalOptions counts as disabled.
            return internalOptions?.IsGenericComponentsLogicEnabled ?? false;
        }
    }

    public GenericComponentsTileViewModel(
        SearchSourcesViewModel searchSourcesViewModel,
        IGenericComponentPlacer placer, IGenericComponentsInternalService genericComponentsInternalService,
        GenericComponentDragAndDropManager genericComponentDragAndDropManager,
        IComponentSearchOptionsManager optionsManager, IInternalOptions internalOptions)
    {
        this.placer = placer;
        OptionsManager = optionsManager;
        this.internalOptions = internalOptions;

        this.genericComponentsInternalService = genericComponentsInternalService;
        // The lambda is evaluated each time the service calls it, so it reflects the current
        // license and option state rather than the state at construction.
        genericComponentsInternalService.SetIsGenericsInfoLoadingAllowed(() => IsGenericsFeatureEnabled);

        SearchSourcesViewModel = searchSourcesViewModel;
        GenericComponentDragAndDropManager = genericComponentDragAndDropManager;
        ShowGenericCreationHelpCommand = new SimpleCommand(ShowGenericCreationHelp);
        
        Items = new ObservableCollectionEx<GenericComponentTemplateViewModel>();
    }

    private void ShowGenericCreationHelp()
    {
        Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(
            "https://docs.example/documentation/designer/generic-components");
    }

    public async Task ReloadGenericsData()
    {
        await genericComponentsInternalService.LoadAsync();
        await Populate();
    }

    public async Task Populate()
    {
        try
        {
            // Reset first, so IsAvailable stays false on both early returns. The finally clears
            // IsLoading on every exit, including exceptions.
            IsAvailable = false;

            // This return comes before Items.Clear, so existing items are left in place when the
            // feature is off.
            if (!IsGenericsFeatureEnabled)
                return;

            IsLoading = true;

            Items.Clear();

            // ConfigureAwait(true) resumes on the captured context, so Items and the property
            // notifications are updated there.
            var templatesInfo = await genericComponentsInternalService.GetAllGenericComponentTemplatesAsync()
                .ConfigureAwait(true);

            if (templatesInfo == null)
                return;

            // Select is deferred; the item view models are created when
            // ReplaceAllSuppressChangeEvents enumerates the sequence.
            var items = templatesInfo
                .Select(CreateItem);
            
            Items.ReplaceAllSuppressChangeEvents(items);

            IsAvailable = Items.Any();
        }
        finally
        {
            IsLoading = false;
        }
    }

    private GenericComponentTemplateViewModel CreateItem(IGenericComponentTemplateInfo template)
    {
        return new GenericComponentTemplateViewModel(template, SearchSourcesViewModel, placer);
    }
}

/// <summary>
/// One tile item. It builds its commands over a shared placer and routes category switching to the
/// search sources' categories panel by type guid.
/// </summary>
public class GenericComponentTemplateViewModel : NotifyPropertyChangedBase
{
    private readonly IGenericComponentTemplateInfo template;
    private readonly SearchSourcesViewModel searchSourcesViewModel;
    private readonly IGenericComponentPlacer placer;

    private System.Windows.Media.ImageSource source;

    /// <summary>
    /// The icon is computed on first read from the component type name and template name, then
    /// cached.
    /// </summary>
    public System.Windows.Media.ImageSource Source =>
        source ?? (source = ComponentTypeImageHelper.GetImageSource(template.ComponentTypeName, this.Name));

    public string Name => template.Name;

    public ICommand PlaceCommand { get; }
    public ICommand BeginDragDropCommand { get; }
    public ICommand SwitchToAppropriateCategoryCommand { get; }

    public GenericComponentTemplateViewModel(IGenericComponentTemplateInfo template,
        SearchSourcesViewModel searchSourcesViewModel, IGenericComponentPlacer placer)
    {
        this.template = template;
        this.searchSourcesViewModel = searchSourcesViewModel;
        this.placer = placer;

        // Both placement commands are enabled only while placer.IsPlacementPossible returns true.
        PlaceCommand = new AsyncCommand(PlaceAsync, CanPlace);
        BeginDragDropCommand = new AsyncCommand(DragAndDropAsync, CanPlace);
        SwitchToAppropriateCategoryCommand = new SimpleCommand(SwitchToAppropriateCategory,
            CanSwitchToAppropriateCategory);
    }

    private bool CanPlace()
    {
        return placer.IsPlacementPossible();
    }
    
    private async Task PlaceAsync()
    {
        // Resumes on the captured context before handing the placement info to the placer.
        var info = await template.GetPlacementInfo().ConfigureAwait(true);
        await placer.PlaceAsync(info).ConfigureAwait(false);
    }

    private async Task DragAndDropAsync()
    {
        var info = await template.GetPlacementInfo().ConfigureAwait(true);
        await placer.DragAndDropAsync(info, BitMapDragDropHelper.CreateInvisibleDragImageHandler());
    }

    /// <summary>
    /// Enabled only when the template has a non-empty component type guid.
    /// </summary>
    private bool CanSwitchToAppropriateCategory()
    {
        return template != null && !string.IsNullOrEmpty(template.ComponentTypeGuid);
    }

    private void SwitchToAppropriateCategory()
    {
        searchSourcesViewModel.CategoriesPanel.SelectCategoryByGuid(template.ComponentTypeGuid);
    }
}
