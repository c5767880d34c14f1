/*
 * Base view model for a reuse item in the tree. It sorts the item's models into schematic and PCB
 * snippet lists and exposes place, place-as-sheet-symbol and delete commands. The can-execute
 * check first picks the snippet that fits the focused document into objectToPlace, then asks the
 * provider whether placement is possible for the item's Kind. Execution dispatches to PlaceSnippet
 * or PlaceReuseBlock, which are empty here and meant to be overridden. objectToPlace is state
 * shared with subclasses: the local subclass's PlaceSnippet reads the value left by the most
 * recent CanBePlaced call.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.UI.ViewModels.ItemDetails;
using RT_ClientServerInterface;

namespace Melnotro.DesignReuse.UI.ViewModels.PanelTree;

public class ReuseItemBaseViewModel : TreeItemBaseViewModel
{
    protected readonly IReuseItemsProvider dataProvider;
    
    private SnippetViewModel? previewPcbModel;
    
    protected ISnippet? objectToPlace;

    protected ReuseItemBaseViewModel(IReuseItemsProviderViewModel dataProviderViewModel, FolderViewModel? parent, IReuseItem reuseItem)
    {
        this.dataProvider = dataProviderViewModel.DataProvider;
        this.Parent    = parent;
        this.ItemModel = reuseItem;
        
        this.PcbModelList   = new ObservableCollectionEx<SnippetViewModel>();
        this.SchModelList   = new ObservableCollectionEx<SnippetViewModel>();
        this.WhereUsedList  = new ObservableCollectionEx<WhereUsedViewModel>();

        this.PlaceCommand             = new SimpleCommand(Place, CanBePlaced);
        this.PlaceAsSheetSymbolCommand = new SimpleCommand(PlaceAsSheetSymbol, CanBePlacedAsSheetSymbol);
        this.DeleteCommand = new SimpleCommand(Delete);

        // Runs last, after the lists it fills have been created.
        LoadSnippets(reuseItem);
    }

    #region Lists

    public ObservableCollectionEx<SnippetViewModel> PcbModelList { get; }
    
    public ObservableCollectionEx<SnippetViewModel> SchModelList { get; }
    
    public ObservableCollectionEx<WhereUsedViewModel> WhereUsedList { get; }
    
    private void LoadSnippets( IReuseItem reuseItem)
    {
        var isLocalScope = this.dataProvider.ConnectionType == ConnectionType.LocalLibrary;

        // Models of any kind other than schematic or PCB are ignored.
        foreach (var model in reuseItem.ModelList)
        {
            switch (model.Kind)
            {
                case TReuseModelKind.RupSchModel:
                    SchModelList.Add(new SnippetViewModel(model, isLocalScope));
                    break;
                case TReuseModelKind.RupPcbModel:
                    PcbModelList.Add(new SnippetViewModel(model, isLocalScope));
                    break;
            }
        }

        // PreviewSchModel is computed from the list, so bindings have to be told it changed. The
        // PCB preview, by contrast, is stored and raises its own change through Set.
        RaisePropertyChanged(nameof(PreviewSchModel));
        PreviewPcbModel = PcbModelList.FirstOrDefault();
    }

    #endregion
    
    #region Properties

    public override bool IsMatch(string searchText) => Name.HasText(searchText, true) || Description.HasText(searchText, true);
    
    public TReuseModelKind Kind
    {
        get
        {
            // Items with both kinds of model, or with none, report RupNothing.
            if (!IsSingleModel) return TReuseModelKind.RupNothing;

            // When the item is single-model, any PCB model means PCB; otherwise it is schematic.
            return PcbModelList.Count > 0 ? TReuseModelKind.RupPcbModel : TReuseModelKind.RupSchModel;
        }
    }
    
    /// <summary>
    /// True only when exactly one list has entries. Example: 1 PCB and 0 schematic gives true; 1
    /// and 1 gives false; 0 and 0 gives false.
    /// </summary>
    public bool IsSingleModel => PcbModelList.Count > 0 ^ SchModelList.Count > 0;
    
    public SnippetViewModel? PreviewSchModel => SchModelList.FirstOrDefault();

    public SnippetViewModel? PreviewPcbModel
    {
        get => previewPcbModel;
        set => Set(ref previewPcbModel, value);
    }
    
    public virtual string ItemGuid => string.Empty;
    
    public virtual bool CanEdit => false;
    
    #endregion

    #region IReuseItemViewModel

    public ICommand PlaceCommand { get; }

    public ICommand PlaceAsSheetSymbolCommand { get; }

    public ICommand DeleteCommand { get; }

    protected virtual bool CanBePlaced()
    {
        // This call also sets objectToPlace, so the DataFullFileName reads below have a non-null
        // snippet.
        if (!SelectModelForFocusedDocument()) return false;

        switch (this.Kind)
        {
            case TReuseModelKind.RupSchModel:
                // Local schematic snippets are checked by file; for other scopes a schematic item
                // is checked as a reuse block.
                return this.IsLocalScope ? dataProvider.CanPlaceSnippet(this.objectToPlace.DataFullFileName) : dataProvider.CanPlaceReuseBlock();
            case TReuseModelKind.RupPcbModel:
                return dataProvider.CanPlaceSnippet(this.objectToPlace.DataFullFileName);
        }

        // Reached for RupNothing, meaning mixed or empty items. These need a PCB preview snippet
        // and the provider's block check.
        return (this.PreviewPcbModel?.Snippet != null) && dataProvider.CanPlaceReuseBlock();
    }

    private void Place()
    {
        DoPlace(false);
    }

    private void PlaceAsSheetSymbol()
    {
        DoPlace(true);
    }

    private void DoPlace(bool asSheetSymbol)
    {
        switch (Kind)
        {
            case TReuseModelKind.RupSchModel:
                // A schematic item whose type is not SnippetSch is placed as a reuse block.
                if (ItemType == TreeItemType.SnippetSch) 
                    PlaceSnippet(asSheetSymbol);
                else
                    PlaceReuseBlock(asSheetSymbol);
                
                break;
                
            case TReuseModelKind.RupPcbModel:
                PlaceSnippet(asSheetSymbol);
                break;
            
            default:
                // Mixed or empty items are always placed as reuse blocks.
                PlaceReuseBlock(asSheetSymbol);
                break;
        }
    }

    protected virtual void PlaceSnippet(bool asSheetSymbol) {}

    protected virtual void PlaceReuseBlock(bool asSheetSymbol) {}

    /// <summary>
    /// Requires the normal placement check and, in addition, a schematic context.
    /// </summary>
    private bool CanBePlacedAsSheetSymbol() => CanBePlaced() && Utils.IsInSchematicContext();

    public virtual void Delete() {}

    public virtual void Copy() {}

    #endregion

    #region Support methods

    private bool SelectModelForFocusedDocument()
    {
        // Reset first so a snippet chosen for an earlier document is not left behind.
        this.objectToPlace = null;
        
        var focusedDocumentKind = Utils.GetFocusedDocumentKind();

        if (!string.IsNullOrEmpty(focusedDocumentKind))
        {
            // SCH chooses the schematic preview; PCB and any other non-empty kind choose the PCB
            // preview. An empty or null kind chooses nothing, so the method returns false.
            objectToPlace = focusedDocumentKind switch
            {
                "SCH" => this.PreviewSchModel?.Snippet,
                "PCB" => this.PreviewPcbModel?.Snippet,
                _     => this.PreviewPcbModel?.Snippet
            };
        }

        return this.objectToPlace != null;
    }

    #endregion
}
