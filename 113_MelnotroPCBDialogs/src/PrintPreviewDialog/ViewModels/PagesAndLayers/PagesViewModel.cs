/*
 * Keeps an observable list of page view models in step with the page list stored in the PCB print
 * repository, and sends a PreviewsCollectionChangedNotificationMessage after each change so
 * dependent previews can refresh. Commands are built lazily and call private handlers. Moving
 * swaps neighbours, deleting removes by index, and adding builds a default page with a unique
 * name; each of these changes the local list and the repository at the same position. Creating a
 * preset set asks for confirmation, has the repository rebuild its pages, and then reloads the
 * list from scratch. Font replacement messages received through the messenger are copied onto
 * every page view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Helpers;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;
using Melnotro.PCB.Dialogs.Properties;
using Messaging;
using  PageSetType = Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers.PageSetType;
using  PageType = Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers.PageType;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers;

/// <summary>
/// Implements IPageIndexInfo through GetIndex and passes itself to each PageViewModel it creates.
/// </summary>
public class PagesViewModel : BaseSettingsBlockViewModel<Models.PagesTabContent>, IPageIndexInfo
{
    private System.Windows.Input.ICommand moveUpCommand;
    private System.Windows.Input.ICommand moveDownCommand;
    private System.Windows.Input.ICommand createFinalCommand;
    private System.Windows.Input.ICommand createCompositeCommand;
    private System.Windows.Input.ICommand createPowerPlaneSetCommand;
    private System.Windows.Input.ICommand createMaskSetCommand;
    private System.Windows.Input.ICommand createDrillDrawingsCommand;
    private System.Windows.Input.ICommand createAssemblyDrawingsCommand;
    private System.Windows.Input.ICommand createCompositeDrillGuideCommand;
    private System.Windows.Input.ICommand deletePageCommand;
    private System.Windows.Input.ICommand addPageCommand;
    private System.Windows.Input.ICommand addPageAllLayersCommand;
    private System.Windows.Input.ICommand addPageDrillGuideSetCommand;
    /// <summary>
    /// Positions in this list must match the repository's page order, because moves and removals
    /// pass these indexes straight to the repository.
    /// </summary>
    public ObservableCollectionEx<PageViewModel> PageViewModels { get; set; } = new ObservableCollectionEx<PageViewModel>();

    public PagesViewModel(Models.PagesTabContent model, IPrintSettingsRepository repository, IPrintPreviewViewModelFactory factory)
        : base(model, repository, factory)
    {
        // Registered at construction so font replacement changes reach every page view model that
        // exists when the message arrives.
        factory.Messenger.Register<FontReplacementChangedMessage>(this, this.OnFontReplacementMessage);
    }

    /// <summary>
    /// Returns null when the base repository is not an IPCBPrintPreviewRepository; all page
    /// operations below go through this property.
    /// </summary>
    public new IPCBPrintPreviewRepository Repository => base.Repository as IPCBPrintPreviewRepository;

    /// <summary>
    /// Each command is created on first access and cached, so repeated bindings get the same
    /// instance.
    /// </summary>
    public System.Windows.Input.ICommand MoveUpCommand => moveUpCommand ?? (moveUpCommand = new RelayCommand<PageViewModel>(this.MovePageUp, this.CanMovePageUp));

    public System.Windows.Input.ICommand MoveDownCommand => moveDownCommand ?? (moveDownCommand = new RelayCommand<PageViewModel>(this.MovePageDown, this.CanMovePageDown));

    public System.Windows.Input.ICommand CreateFinalCommand => createFinalCommand ?? (createFinalCommand = new SimpleCommand(this.CreateFinal));

    public System.Windows.Input.ICommand CreateCompositeCommand => createCompositeCommand ?? (createCompositeCommand = new SimpleCommand(this.CreateComposite));

    public System.Windows.Input.ICommand CreatePowerPlaneSetCommand => createPowerPlaneSetCommand ?? (createPowerPlaneSetCommand = new SimpleCommand(this.CreatePowerPlaneSet));

    public System.Windows.Input.ICommand CreateMaskSetCommand => createMaskSetCommand ?? (createMaskSetCommand = new SimpleCommand(this.CreateMaskSet));

    public System.Windows.Input.ICommand CreateDrillDrawingsCommand => createDrillDrawingsCommand ?? (createDrillDrawingsCommand = new SimpleCommand(this.CreateDrillDrawings));

    public System.Windows.Input.ICommand CreateAssemblyDrawingsCommand => createAssemblyDrawingsCommand ?? (createAssemblyDrawingsCommand = new SimpleCommand(this.CreateAssemblyDrawings));

    public System.Windows.Input.ICommand CreateCompositeDrillGuideCommand => createCompositeDrillGuideCommand ?? (createCompositeDrillGuideCommand = new SimpleCommand(this.CreateCompositeDrillGuide));

    public System.Windows.Input.ICommand DeletePageCommand => deletePageCommand ?? (deletePageCommand = new RelayCommand<PageViewModel>(this.DeleteSelectedPages, this.CanDeletePage));

    public System.Windows.Input.ICommand AddPageCommand => addPageCommand ?? (addPageCommand = new SimpleCommand(this.AddPage));

    public System.Windows.Input.ICommand AddPageAllLayersCommand => addPageAllLayersCommand ?? (addPageAllLayersCommand = new SimpleCommand(this.AddPageAllLayers));

    public System.Windows.Input.ICommand AddPageDrillGuideSetCommand => addPageDrillGuideSetCommand ?? (addPageDrillGuideSetCommand = new SimpleCommand(this.AddPageDrillGuideSet));

    /// <summary>
    /// Loading appends to PageViewModels without clearing it, which is why CreatePrintSet clears
    /// the list before reloading.
    /// </summary>
    public override void Initialize() => this.RefreshPageViewModels();

    /// <summary>
    /// The block is valid when every page view model reports a null or empty Error; an empty page
    /// list counts as valid because All returns true on no elements.
    /// </summary>
    public override bool IsValid => this.PageViewModels.All(vm => string.IsNullOrEmpty((string)vm.Error));

    /// <summary>
    /// The Count check keeps First from throwing on an empty list, and the comparison is by
    /// reference, so only the very first page is blocked.
    /// </summary>
    private bool CanMovePageUp(PageViewModel selectedPage) => this.PageViewModels != null && selectedPage != null && this.PageViewModels.Count > 0 && selectedPage != this.PageViewModels.First();

    private void MovePageUp(PageViewModel selectedPage)
    {
        int index = this.PageViewModels.IndexOf(selectedPage);
        // IndexOf gives -1 for a page not in the list, so this check rejects both a missing page
        // and the first page.
        if (index < 1)
            return;
        this.SwapPages(index, index - 1);
    }

    private bool CanMovePageDown(PageViewModel selectedPage) => this.PageViewModels != null && selectedPage != null && this.PageViewModels.Count > 0 && selectedPage != this.PageViewModels.Last();

    private void MovePageDown(PageViewModel selectedPage)
    {
        int index = this.PageViewModels.IndexOf(selectedPage);
        // With three pages the last index is 2, which is greater than Count - 2 = 1, so the last
        // page is never moved down.
        if (index > this.PageViewModels.Count - 2)
            return;
        this.SwapPages(index, index + 1);
    }

    private void SwapPages(int idx, int newIdx)
    {
        this.PageViewModels.Swap<PageViewModel>(idx, newIdx);
        // The offset is signed: moving the page at index 3 up gives MovePage(3, -1), and moving it
        // down gives MovePage(3, +1).
        int count = newIdx - idx;
        this.Repository.MovePage(idx, count);
        this.Factory.Messenger.Send<PreviewsCollectionChangedNotificationMessage>(new PreviewsCollectionChangedNotificationMessage(this));
    }

    private void CreatePrintSet(string name, PageSetType printSetType)
    {
        // The prompt is built from a prefix, the set name, a new line, the type description (which
        // carries its own trailing new line) and a closing notice; answering No leaves pages and
        // repository untouched.
        if (!MessageBox.ConfirmNoYes(Resource.PrintPreviewDialog_PresetCreation_Description + name + Environment.NewLine + this.GetSetDescriptionByType(printSetType) + Resource.PrintPreviewDialog_PresetCreation_Notification, "Confirm"))
            return;
        this.Repository.CreatePrintPreset(printSetType);
        // Cleared first because RefreshPageViewModels only appends, so without this the old pages
        // would stay ahead of the new set.
        this.PageViewModels.Clear();
        // The model takes the repository's rebuilt page list so the reload below reflects the new
        // preset.
        this.Model.Pages = this.Repository.GetPages();
        this.RefreshPageViewModels();
        this.Factory.Messenger.Send<PreviewsCollectionChangedNotificationMessage>(new PreviewsCollectionChangedNotificationMessage(this));
    }

    private void RefreshPageViewModels()
    {
        foreach (var page in this.Model.Pages)
            this.PageViewModels.Add(new PageViewModel(page, this, this.Repository, Factory));
    }

    private string GetSetDescriptionByType(PageSetType printSetType)
    {
        // A set type that no case matches leaves the description empty, and then no new line is
        // added to the prompt.
        string description = string.Empty;
        switch (printSetType)
        {
            case PageSetType.Final:
                description = Resource.PrintPreviewDialog_PresetCreation_FinalDescription;
                break;
            case PageSetType.Composite:
                description = Resource.PrintPreviewDialog_PresetCreation_CompositeDescription;
                break;
            case PageSetType.PowerPlane:
                description = Resource.PrintPreviewDialog_PresetCreation_PowerPlaneDescription;
                break;
            case PageSetType.Mask:
                description = Resource.PrintPreviewDialog_PresetCreation_MaskDescription;
                break;
            case PageSetType.DrillDrawing:
                description = Resource.PrintPreviewDialog_PresetCreation_DrillDrawingDescription;
                break;
            case PageSetType.AssemblyDrawing:
                description = Resource.PrintPreviewDialog_PresetCreation_AssemblyDrawingDescription;
                break;
            case PageSetType.CompositeDrillGuide:
                description = Resource.PrintPreviewDialog_PresetCreation_CompositeDrawingDescription;
                break;
        }
        if (!string.IsNullOrEmpty(description))
            description += Environment.NewLine;
        return description;
    }

    private void CreateFinal() => this.CreatePrintSet(Resource.PrintPreviewDialog_CreatePrintSet_Final, PageSetType.Final);

    private void CreateComposite() => this.CreatePrintSet(Resource.PrintPreviewDialog_CreatePrintSet_Composite, PageSetType.Composite);

    private void CreatePowerPlaneSet() => this.CreatePrintSet(Resource.PrintPreviewDialog_CreatePrintSet_PowerPlane, PageSetType.PowerPlane);

    private void CreateMaskSet() => this.CreatePrintSet(Resource.PrintPreviewDialog_CreatePrintSet_Mask, PageSetType.Mask);

    private void CreateDrillDrawings() => this.CreatePrintSet(Resource.PrintPreviewDialog_CreatePrintSet_DrillDrawing, PageSetType.DrillDrawing);

    private void CreateAssemblyDrawings() => this.CreatePrintSet(Resource.PrintPreviewDialog_CreatePrintSet_AssemblyDrawing, PageSetType.AssemblyDrawing);

    private void CreateCompositeDrillGuide() => this.CreatePrintSet(Resource.PrintPreviewDialog_CreatePrintSet_CompositeDrillGuide, PageSetType.CompositeDrillGuide);

    /// <summary>
    /// Returns false for null and for any page not currently in the list, which disables the delete
    /// command.
    /// </summary>
    private bool CanDeletePage(PageViewModel selectedPage) => this.PageViewModels.Contains(selectedPage);

    private void DeleteSelectedPages(PageViewModel selectedPage)
    {
        if (selectedPage == null)
            return;
        // Collects every index that holds the selected page, highest first, and ToArray snapshots
        // them before the collection is changed. Removing from the end keeps the lower indexes
        // valid: if the page sat at indexes 1 and 4, index 4 goes first and then index 1, and the
        // repository receives the same indexes.
        foreach (int index in this.PageViewModels.Select((vm, idx) => new { index = idx, viewModel = vm }).Where(obj => obj.viewModel == selectedPage)
             .Select(obj => obj.index).OrderByDescending(idx => idx).ToArray())
        {
            this.PageViewModels.RemoveAt(index);
            this.Repository.RemovePage(index);
        }
        // Removal shifts the positions of later pages, so every remaining page raises PageNumber
        // and its bindings read it again.
        foreach (PageViewModel pageViewModel in this.PageViewModels)
            pageViewModel.RaisePropertyChanged("PageNumber");
        this.Factory.Messenger.Send<PreviewsCollectionChangedNotificationMessage>(new PreviewsCollectionChangedNotificationMessage(this));
    }

    /// <summary>
    /// Plain add uses a Single page, the drill guide add uses a Drill page, and the all-layers add
    /// uses a Class page.
    /// </summary>
    private void AddPage() => this.ProcessNewPage(this.Repository.GetDefaultPage(PageType.Single));

    private void AddPageDrillGuideSet() => this.ProcessNewPage(this.Repository.GetDefaultPage(PageType.Drill));

    private void AddPageAllLayers() => this.ProcessNewPage(this.Repository.GetDefaultPage(PageType.Class));

    private void ProcessNewPage(Models.PagesAndLayers.Page pageModel)
    {
        // The name is made unique before the view model is built and before the repository stores
        // the page, so both see the final name.
        this.ActualizeName(pageModel);
        PageViewModel pageViewModel = new PageViewModel(pageModel, this, this.Repository, this.Factory);
        this.PageViewModels.Add(pageViewModel);
        this.Repository.AddPage(pageModel);
        this.Factory.Messenger.Send<PreviewsCollectionChangedNotificationMessage>(new PreviewsCollectionChangedNotificationMessage(this));
    }

    private void ActualizeName(Models.PagesAndLayers.Page page)
    {
        // Names are taken from the current page view models; while a name is taken, a counter is
        // appended to the original base. For example, with "Top" and "Top 1" present, "Top"
        // becomes "Top 2", and a name that is already free stays as it is.
        var existedNames = new HashSet<string>(this.PageViewModels.Select(x => x.Name));
        var baseString = page.Name;
        var name = baseString;
        int idx = 1;
        while (existedNames.Contains(name))
        {
            name = $"{baseString} {idx}";
            ++idx;
        }

        page.Name = name;
    }

    /// <summary>
    /// Returns -1 when the list is null or the view model is not in it.
    /// </summary>
    public int GetIndex(PageViewModel vm) => this.PageViewModels?.IndexOf(vm) ?? -1;

    private void OnFontReplacementMessage(FontReplacementChangedMessage message)
    {
        // The message's State is written to each page's SubstituteFonts, replacing whatever value
        // each page held before.
        foreach (var subControl in PageViewModels)
        {
            subControl.SubstituteFonts = message.State;
        }
    }
}
