/*
 * Local-library variant of a reuse item that ties it to one snippet. The snippet is the first
 * schematic or PCB snippet view model, chosen by ItemType, and is cached once found. That
 * snippet's data file supplies the creation and modification dates and is the path handed to the
 * provider for deletion; its Description is used as the item's description. Placement instead uses
 * the snippet the base class chose for the focused document. When no snippet resolves, the dates
 * fall back to the base values, the description is empty and Delete does nothing.
 */
#region

using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;

#endregion

namespace Melnotro.DesignReuse.UI.ViewModels.PanelTree;

public class LocalReuseItemViewModel : ReuseItemBaseViewModel
{
    ISnippet? snippetModel;
    
    public static LocalReuseItemViewModel Create(IReuseItemsProviderViewModel dataProviderViewModel, FolderViewModel? parent, IReuseItem source) => new(dataProviderViewModel, parent, source);
    
    private LocalReuseItemViewModel(IReuseItemsProviderViewModel dataProviderViewModel, FolderViewModel? parent, IReuseItem source) : base(dataProviderViewModel, parent, source)
    {
        // snippetModel is resolved when the command runs; it can still be null if no snippet is
        // found, and it is passed on as it is.
        ShowItemPropertiesDialogCommand = new SimpleCommand(() =>
        {
            GuardCurrentSnippet(out _);
            dataProviderViewModel.ShowProperties(snippetModel);
        });
    }

    public ICommand ShowItemPropertiesDialogCommand { get; }

    #region IReuseItemViewModel

    public override bool IsLocalScope => true;
    
    public override DateTime CreatedDate 
    { 
        get
        {
            if (!GuardCurrentSnippet(out var snippet))
                return base.CreatedDate;
            
            // The file's timestamp is read from disk on every access; nothing is cached here.
            return File.GetCreationTime(snippet.DataFullFileName);
        }
    }
    
    public override DateTime ModifiedDate 
    { 
        get
        {
            if (!GuardCurrentSnippet(out var snippet)) 
                return base.ModifiedDate;
            
            return File.GetLastWriteTime(snippet.DataFullFileName);
        }
    }


    public override string Description
    {
        get
        {
            if (!GuardCurrentSnippet(out var snippet)) 
                return string.Empty;
            
            return snippet.Description;
        }
    }
    
    protected override void PlaceSnippet(bool placeAsBlock)
    {
        // objectToPlace is the snippet the base class last chose for the focused document while
        // checking whether placing is allowed.
        if (objectToPlace == null) 
            return;
        
        // Only the data file path is meaningful here; the two middle arguments are passed as empty
        // strings.
        dataProvider.PlaceSnippet(objectToPlace.DataFullFileName, string.Empty, string.Empty, placeAsBlock);
    }
    
    
    public override void Delete()
    {
        //Only Snippet can be deleted
        if (!GuardCurrentSnippet(out var snippet)) 
            return;

        dataProvider.DeleteReuseItem(null, snippet.DataFullFileName);
    }
    
    #endregion
    
    #region Support methods

    /// <summary>
    /// ??= stores the first non-null lookup, so later calls reuse it; a null result is looked up
    /// again next time. Item types other than SnippetSch and SnippetPcb always give false.
    /// </summary>
    private bool GuardCurrentSnippet(out ISnippet snippet) => (snippet = snippetModel ??= ItemType switch
        {
            TreeItemType.SnippetSch => SchModelList.FirstOrDefault()?.Snippet,
            TreeItemType.SnippetPcb => PcbModelList.FirstOrDefault()?.Snippet,
            _ => default
        }) != null;

    #endregion
}
