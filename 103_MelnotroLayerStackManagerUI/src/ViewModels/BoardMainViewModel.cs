/*
 * Presents a layer stack document's branches and stack templates as a board, and tracks a
 * cascading selection of branch, branch section and section stack. Selection lives both as Guid
 * ids and as view-model references: each setter updates its counterpart and pushes branch or
 * section ids to the parent DocumentViewModel, while navigation changes made elsewhere come back
 * in through OnNavigationChanged. Commands go through BoardEditor inside UpdateSource calls
 * labelled with a description. Messenger handlers, filtered by DocumentId, resync the lists and
 * restore the selection, and most changes end in NotifyIntegrationServices.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Input;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity.Choice;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Dialogs;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.Infrastructure.Wpf.Interactivity.Choice;
using Melnotro.LayerStackManager.Data.Abstracts.Constants;
using Melnotro.LayerStackManager.DataModel.Branches;
using Melnotro.LayerStackManager.Integrations;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Messages;
using Melnotro.LayerStackManager.UI.Properties;
using Melnotro.LayerStackManager.UI.ViewModels.Abstracts;
using Melnotro.LayerStackManager.UI.ViewModels.Board;
using Melnotro.LayerStackManager.UI.ViewModels.Board.Models;
using Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels;
using Melnotro.LayerStackManager.UI.ViewModels.Layers.Boards;
using Melnotro.LayerStackManager.UI.ViewModels.Stackup;
using Melnotro.LayerStackManager.UI.ViewModels.Stackup.Models;
using Melnotro.LayerStackManager.UI.ViewBuilders;
using Melnotro.LayerStackManager.UI.Services;
using JetBrains.Annotations;
using PropertyChanged;
using DevExpress.Data;

namespace Melnotro.LayerStackManager.UI.ViewModels;

/// <summary>
/// Implements IIntegrationDataSource so the integration service can build a board entity adapter
/// from this instance in NotifyIntegrationServices.
/// </summary>
public class BoardMainViewModel : DocumentViewChildViewModelBase, IIntegrationDataSource
{
    /// <summary>
    /// The view id is compared with DocumentViewModel.SelectedDocumentPartViewId and with message
    /// view ids to decide whether this board is the active part.
    /// </summary>
    public const string CViewId = "Board";
    public const string CViewDisplayName = "Board";

    #region Private fields

    /// <summary>
    /// Command objects are created on first access and then cached; addBranchSectionCommand backs
    /// AddBranchCommand.
    /// </summary>
    private ICommand insertRawStackCommand, removeSelectedItemCommand, addBranchSectionCommand, navigateToSelectedItemCommand, insertStackCommand;

    /// <summary>
    /// SetSelectSectionId and the SelectedBranch setter write these id fields directly, bypassing
    /// SetAndNotify, so the id change handlers do not run again and loop back into the object
    /// setters.
    /// </summary>
    private Guid? selectedBranchId, selectionSectionId, selectedStackId;
    private LayerStackSource layerStackSource;
    private BranchSectionViewModel selectedBranchSection;
    private BoardBranchViewModel selectedBranch;
    private BranchSectionStackViewModel selectedBranchSectionStack;

    private IIntegrationService integrationService;

    #endregion

    #region Public Properties

    /// <summary>
    /// Filled by UpdateBranchFromSource; every lookup of a branch by id, from selection, navigation
    /// or messages, searches this list.
    /// </summary>
    [UsedImplicitly]
    public ObservableList<BoardBranchViewModel> BoardBranches { get; } = [];

    /// <summary>
    /// Holds only stack templates whose IsManaged is false, as filtered in UpdateStacksFromSource.
    /// </summary>
    public ObservableList<LayerStackViewModel> Stacks { get; } = [];

    #endregion

    #region Constructors

    public BoardMainViewModel(DocumentViewModelBase documentViewModel)
        : base(documentViewModel)
    {
        // Subscribed here and detached in DisposeCore; it lets navigation done in other views move
        // this board's selection.
        DocumentViewModel.NavigationPathChanged += OnNavigationChanged;
    }

    #endregion

    #region Public Properties

    public override string ViewId => CViewId;

    public override string ViewDisplayName => CViewDisplayName;

    /// <summary>
    /// Null when the document has no services; the command predicates then return false and most
    /// edits are skipped.
    /// </summary>
    public IBoardEditor BoardEditor => Document.DocumentServices?.BoardEditor;

    public Guid? SelectedBranchId
    {
        get => selectedBranchId;
        // A new id resolves SelectedBranch, whose setter then selects that branch's first section.
        set => this.SetAndNotify(ref selectedBranchId, value, OnSelectedBranchIdChanged);
    }

    public Guid? SelectedSectionId
    {
        get => selectionSectionId;
        set => this.SetAndNotify(ref selectionSectionId, value, OnSelectedSectionIdChanged);
    }

    public Guid? SelectedStackId
    {
        get => selectedStackId;
        set => this.SetAndNotify(ref selectedStackId, value, OnSelectedStackIdChanged);
    }

    /// <summary>
    /// The stack id changes only through SelectedBranchSectionStack or AddBranch; each change is
    /// reported to integrations.
    /// </summary>
    private void OnSelectedStackIdChanged()
    {
        NotifyIntegrationServices(ViewId);
    }

    /// <summary>
    /// Resolves the stored id against the current branch's sections. The stack selection is cleared
    /// when no section matches or when the stack is not in the new section, and this happens before
    /// SelectedBranchSection is assigned so its setter sees a consistent stack. Example: an id
    /// absent from the branch gives a null section, a null stack and a null section id on the
    /// document.
    /// </summary>
    private void OnSelectedSectionIdChanged()
    {
        var section = SelectedSectionId.HasValue
            ? SelectedBranch?.BranchSections.FirstOrDefault(x => x.Id == SelectedSectionId.Value)
            : null;

        if (section == null)
            SelectedBranchSectionStack = null;
        else if (SelectedBranchSectionStack != null && !section.Stacks.Contains(SelectedBranchSectionStack))
            SelectedBranchSectionStack = null;

        SelectedBranchSection = section;
        // The document receives the section's BranchSectionId, not the view-model Id used for the
        // local selection.
        DocumentViewModel.SelectedSectionId = section?.BranchSectionId;
    }

    public BranchSectionViewModel SelectedBranchSection
    {
        get => selectedBranchSection;
        set
        {
            // The callback keeps the id field and the document in step with the object; the two
            // lines after it run on every assignment, changed or not.
            this.SetAndNotify(ref selectedBranchSection, value, () => SetSelectSectionId(value));
            this.NotifyPropertyChanged(() => IsAddProcessAvailable);
            NotifyIntegrationServices(ViewId);
        }
    }

    /// <summary>
    /// Writes the field rather than the SelectedSectionId property, so OnSelectedSectionIdChanged
    /// is not re-entered.
    /// </summary>
    private void SetSelectSectionId(BranchSectionViewModel value)
    {
        selectionSectionId = value?.Id;
        DocumentViewModel.SelectedSectionId = value?.BranchSectionId;
    }

    private void OnSelectedBranchIdChanged()
    {
        // If no branch has that id, the result is null, which the SelectedBranch setter ignores,
        // so the previous branch object stays selected.
        SelectedBranch = SelectedBranchId.HasValue
            ? BoardBranches.FirstOrDefault(b => b.Id == SelectedBranchId.Value)
            : null;

        // The document gets the id as assigned, even when no branch matched it.
        DocumentViewModel.SelectedBranchId = SelectedBranchId;
    }

    /// <summary>
    /// Assigning null is ignored, so this property cannot clear the branch selection.
    /// </summary>
    public BoardBranchViewModel SelectedBranch
    {
        get => selectedBranch;
        set
        {
            if (value == null)
                return;

            // The handler is moved off the previous branch so section changes of a branch that is
            // no longer shown do not reach this view model.
            if (selectedBranch != null)
                selectedBranch.BranchSectionChanged -= OnBranchSectionChanged;

            // The callback sets only the id field, so OnSelectedBranchIdChanged does not run
            // again.
            this.SetAndNotify(ref selectedBranch, value, () => selectedBranchId = value.Id);
            selectedBranch.BranchSectionChanged += OnBranchSectionChanged;

            this.NotifyPropertyChanged(() => IsAddProcessAvailable);
            // The old stack is cleared before the first section of the new branch is chosen; an
            // empty branch leaves the section selection null.
            SelectedBranchSectionStack = null;
            SelectedBranchSection = selectedBranch.BranchSections.FirstOrDefault();
        }
    }

    /// <summary>
    /// Raised by the selected branch only. It re-resolves the section by its Id and the stack by
    /// LayerStackId against the branch's current collections, so the selection points at the
    /// objects the branch now holds.
    /// </summary>
    private void OnBranchSectionChanged(object sender, EventArgs e)
    {
        if (SelectedSectionId.HasValue)
            SelectedBranchSection = SelectedBranch.BranchSections.FirstOrDefault(x => x.Id == SelectedSectionId);

        if (SelectedStackId.HasValue && SelectedBranchSection != null)
            SelectedBranchSectionStack = SelectedBranchSection.Stacks.FirstOrDefault(x => x.LayerStackId == SelectedStackId);

        NotifyIntegrationServices(ViewId);
    }

    public BranchSectionStackViewModel SelectedBranchSectionStack
    {
        get => selectedBranchSectionStack;
        set
        {
            // The callback copies the stack's LayerStackId into SelectedStackId, or null when the
            // stack is cleared.
            this.SetAndNotify(ref selectedBranchSectionStack, value, OnSelectedBranchSectionStackChanged);
            this.NotifyPropertyChanged(() => IsAddProcessAvailable);
            NotifyIntegrationServices(ViewId);
        }
    }

    private void OnSelectedBranchSectionStackChanged()
    {
        SelectedStackId = selectedBranchSectionStack?.LayerStackId;
    }

    #endregion

    #region Integrations

    public LayerStackSource LayerStackSource
    {
        get => layerStackSource;
        set => this.SetAndNotify(ref layerStackSource, value);
    }
    
    /// <summary>
    /// Resolved from the document container on first use; if the service is not registered it stays
    /// null and the lookup is tried again on the next access.
    /// </summary>
    public IIntegrationService IntegrationService
    {
        get
        {
            if (integrationService == null)
            {
                var container = Document.GetDocumentContainer();
                if (container.IsRegistered(typeof(IIntegrationService)))
                    integrationService = container.Resolve<IIntegrationService>();
            }
            return integrationService;
        }
    }

    #endregion

    #region Commands

    public ICommand RemoveSelectedItemCommand => removeSelectedItemCommand ??=
        new SimpleCommand(RemoveSelectedItem, CanRemoveSelectedItem);

    /// <summary>
    /// With no stack selected the section is removed, otherwise only the selected stack is removed
    /// from the section. In both cases TryRemoveBranch takes over when the section connects a
    /// branch. Ids are captured before the selection is cleared because the deferred lambdas must
    /// not read the cleared properties.
    /// </summary>
    private void RemoveSelectedItem()
    {
        if (SelectedBranchSectionStack == null)
        {
            if (TryRemoveBranch())
                return;

            var branchSectionId = SelectedBranchSection.BranchSectionId;
            SelectedBranchSection = null;
            UpdateSource("Remove Selected Section",
                () => BoardEditor.DeleteBranchSection(branchSectionId));
        }
        else
        {
             if (TryRemoveBranch(true))
                 return;

             var branchSectionStackId = SelectedBranchSectionStack.BranchSectionStackId;
             SelectedBranchSectionStack = null;

             // Only the stack selection was cleared, so SelectedBranchSection is still set when
             // the lambda reads it.
             UpdateSource("Remove Selected Stack Section",
                 () => BoardEditor.DeleteBranchStackSection(SelectedBranchSection.BranchSectionId, branchSectionStackId));
        }
    }
    
    /// <summary>
    /// Returns false only when the section is not a branch connection or BoardEditor is null. It
    /// returns true whether it shows the blocking dialog, the user cancels, or the branch is
    /// deleted, so in every such case the caller stops.
    /// </summary>
    private bool TryRemoveBranch(bool isStackRemoving = false)
    {
        string branchName = string.Empty;
        // Comparing with true makes a null BoardEditor count as no connection.
        if (BoardEditor?.IsBranchConnection(SelectedBranchSection.BranchSectionId,out branchName) != true)
            return false;
        
        // A branch whose stacks are still assigned cannot be removed; the assigned stack names are
        // formatted into the message.
        if (BoardEditor.IsAnyStacksInBranchAssigned(SelectedBranchId, out var stackNames))
        {
            UIService.DialogService.ShowDialog(
                Resources.UIBoard_CannotRemoveBranchTittle,
                string.Format(Resources.UIBoard_CannotRemoveBranchMessage, stackNames),
                [DialogButton.OK],
                DialogButton.OK);
            return true;
        }

        if (UIService.DialogService.ShowConfirmation(
                string.Format(Resources.UIBoard_RemoveBranchMessage, branchName),
                [DialogButton.OK, DialogButton.Cancel],
                DialogButton.Cancel) == DialogResult.OK)
        {
            var branchSectionId = SelectedBranchSection.BranchSectionId;
            var branchSectionStackId = SelectedBranchSectionStack?.BranchSectionStackId;
            // The stack id reaches DeleteBranch only when a stack is being removed; for section
            // removal it is forced to null.
            if (!isStackRemoving)
                branchSectionStackId = null;
            else
                SelectedBranchSectionStack = null;
            UpdateSource("Remove Selected Branch",
                () => BoardEditor.DeleteBranch(branchSectionId, branchSectionStackId));
            return true;
        }

        return true;
    }

    /// <summary>
    /// Section removal needs the section to be deletable with no stacks assigned in it; stack
    /// removal needs the stack entry to be deletable and not assigned. An exception in any check is
    /// caught by the barrier and yields false.
    /// </summary>
    private bool CanRemoveSelectedItem()
    {
        if (BoardEditor == null)
            return false;

        bool canExecute = false;

        if (SelectedBranchSectionStack == null)
            UIService.ExceptionBarrier(
                () => canExecute = SelectedBranchSection != null
                                   && BoardEditor?.CanDeleteBranchSection(SelectedBranchSection.BranchSectionId) == true
                                   && !BoardEditor.IsAnyStacksInSectionAssigned(SelectedBranchSection.BranchSectionId),
                "Remove Selected Section Can Execute", this, ex => canExecute = false);
        else
            UIService.ExceptionBarrier(() => canExecute = SelectedBranchSection != null
                                               && BoardEditor?.CanDeleteBranchStackSection(SelectedBranchSection.BranchSectionId, SelectedBranchSectionStack.BranchSectionStackId) == true
                                               && !BoardEditor.IsStackAssigned(SelectedBranchSection.BranchSectionId, SelectedBranchSectionStack.BranchSectionStackId),
                "Remove Selected Stack Section Can Execute", this, ex => canExecute = false);

        return canExecute;
    }


    public ICommand InsertRawStackCommand => insertRawStackCommand ??=
        new RelayCommand<InsertStackRowData>(InsertRawStack, CanInsertRawStack);

    /// <summary>
    /// Needs both a branch id and a section id; this check passes no direction, and InsertRawStack
    /// then asks again for each direction.
    /// </summary>
    private bool CanInsertRawStack(InsertStackRowData settings)
    {
        if (settings == null || !SelectedBranchId.HasValue || !SelectedSectionId.HasValue)
            return false;

        return BoardEditor?.CanInsertRawLayerStack(SelectedBranchId.Value, SelectedSectionId.Value,
            settings.RefLayerId, settings.LayersCount) == true;
    }

    /// <summary>
    /// Offers a choice between inserting after, before or into the reference layer. Each option is
    /// enabled only if BoardEditor allows that direction, and After is the default. The chosen
    /// direction drives the insert, and the returned section becomes the selection.
    /// </summary>
    private void InsertRawStack(InsertStackRowData settings)
    {
        LayerStackInsertDirection direction;

        // The details table is built from the reference layer and the layer count and is shown in
        // the choice dialog.
        var detailsTable = StackupInsertRawDetailsCreator.Create(Document,
            settings.RefLayerId, settings.LayersCount);
        var scope = new ChoiceScope(Resources.Choice_InsertRawSelected_DisplayName, detailsTable,
            Resources.Choice_InsertRawSelected_Description)
        {
            HelpTopic = new HelpTopic("LayerStackManager", "InsertDirectionDetails"),
        };

        scope.Options.Add(new ChoiceOption(LayerStackInsertDirection.After, Resources.Choice_InsertRawAfter_Description)
        {
            IsEnabled = BoardEditor.CanInsertRawLayerStack(SelectedBranchId.Value, SelectedSectionId.Value,
            settings.RefLayerId, settings.LayersCount, LayerStackInsertDirection.After)
        });

        scope.Options.Add(new ChoiceOption(LayerStackInsertDirection.Before, Resources.Choice_InsertRawBefore_Description)
        {
            IsEnabled = BoardEditor.CanInsertRawLayerStack(SelectedBranchId.Value, SelectedSectionId.Value,
            settings.RefLayerId, settings.LayersCount, LayerStackInsertDirection.Before)
        });

        scope.Options.Add(new ChoiceOption(LayerStackInsertDirection.In, Resources.Choice_InsertRawInto_Description)
        {
            IsEnabled = BoardEditor.CanInsertRawLayerStack(SelectedBranchId.Value, SelectedSectionId.Value,
            settings.RefLayerId, settings.LayersCount, LayerStackInsertDirection.In)
        });

        scope.DefaultAutomaticOptionId = LayerStackInsertDirection.After;

        (Document.InteractiveProcessFactory.CreateFor(new ChoiceContext(scope)) as ChoiceProcess)?.
            Run(source =>
            {
                // The dialog fits its height to its content, capped at 640 wide and 610 high.
                source.Window.SizeToContent = System.Windows.SizeToContent.Height;
                source.Window.MaxWidth = 640;
                source.Window.MaxHeight = 610;
            });

        // When no direction is selected, for example because the dialog was dismissed, the method
        // returns without any edit.
        if (scope.SelectedOptionId is LayerStackInsertDirection val)
            direction = val;
        else
            return;

        // Assigned inside the lambda; it stays null if the insert returns nothing, and then the
        // selection is left unchanged.
        IBranchSection section = null;
        UpdateSource("Add Layer Stack to Branch Section",
            () => section = BoardEditor.InsertLayerStack(SelectedBranchId.Value, SelectedSectionId, settings.RefLayerId, settings.LayersCount, direction));

        // The new section is selected through the Id of its BranchSectionId.
        if (section != null)
            SelectedSectionId = section.BranchSectionId.Id;
    }


    public ICommand InsertStackCommand => insertStackCommand ??=
            new RelayCommand<InsertStackSettings>(InsertStack, CanInsertStack);

    /// <summary>
    /// Unlike InsertRawStack, the target section and direction come from the settings rather than
    /// from the current selection.
    /// </summary>
    private void InsertStack(InsertStackSettings settings)
    {
        if (!SelectedBranchId.HasValue)
            return;

        IBranchSection section = null;
        UpdateSource("Add Layer Stack to Branch Section",
            () => section = BoardEditor.InsertLayerStack(SelectedBranchId.Value, settings.RefSection.Id,
                settings.RefLayer.LayerId, settings.LayersCount, settings.Direction));

        if (section != null)
            SelectedSectionId = section.BranchSectionId.Id;
    }

    /// <summary>
    /// Dispatches on direction; any other value returns false.
    /// </summary>
    private bool CanInsertStack(InsertStackSettings settings)
    {
        if (settings == null || BoardEditor == null)
            return false;

        switch (settings.Direction)
        {
            case LayerStackInsertDirection.Before:
                return CanInsertStackBefore(settings);
            case LayerStackInsertDirection.After:
                return CanInsertStackAfter(settings);
            case LayerStackInsertDirection.In:
                return CanInsertInto(settings);
        }
        return false;
    }

    /// <summary>
    /// Before needs a reference section that has a parent, a reference layer, and a matching
    /// section in the selected branch. In single-layer mode the parent must also have a parent, so
    /// for a section whose parent is the root this returns false.
    /// </summary>
    private bool CanInsertStackBefore(InsertStackSettings settings)
    {
        if (settings == null || selectedBranch == null || settings.RefSection == null || selectedBranchSection == null || BoardEditor == null)
            return false;

        if (!settings.RefSection.ParentSectionId.HasValue)
            return false;

        if (settings.RefLayer == null)
            return false;

        var section = selectedBranch.BranchSections.FirstOrDefault(x => x.Id == settings.RefSection.Id);
        if (section?.ParentSectionId == null)
            return false;

        if (IsSingleLayerMode)
        {
            var parentSection = selectedBranch.BranchSections.FirstOrDefault(x => x.Id == section.ParentSectionId);
            if (parentSection?.ParentSectionId == null)
                return false;
        }

        return BoardEditor.CanInsertLayerStack(selectedBranch.Id, settings.RefSection.Id,
            settings.RefLayer?.LayerId, settings.LayersCount, LayerStackInsertDirection.Before);
    }

    /// <summary>
    /// After puts no parent requirement on the reference section, but it still needs a reference
    /// layer.
    /// </summary>
    private bool CanInsertStackAfter(InsertStackSettings settings)
    {
        if (settings == null || selectedBranch == null || settings.RefSection == null || selectedBranchSection == null || BoardEditor == null)
            return false;

        if (settings.RefLayer == null)
            return false;

        return BoardEditor.CanInsertLayerStack(selectedBranch.Id, settings.RefSection.Id,
            settings.RefLayer?.LayerId, settings.LayersCount, LayerStackInsertDirection.After);
    }

    /// <summary>
    /// Into is checked with CanMergeOrAddLayerStack and accepts a null reference layer, passing a
    /// null layer id.
    /// </summary>
    private bool CanInsertInto(InsertStackSettings settings)
    {
        if (settings == null || selectedBranch == null || settings.RefSection == null || selectedBranchSection == null || BoardEditor == null)
            return false;

        if (!settings.RefSection.ParentSectionId.HasValue)
            return false;

        return BoardEditor.CanMergeOrAddLayerStack(selectedBranch.Id, 
            settings.RefSection.Id, settings.RefLayer?.LayerId, settings.LayersCount);
    }


    public ICommand NavigateToSelectedItemCommand =>
        navigateToSelectedItemCommand ??= new SimpleCommand(NavigateToSelectedItem);

    /// <summary>
    /// If no stack is selected and the section is not blank, its first stack is selected and sent
    /// to the document; otherwise the current stack id, possibly null, is sent. The document then
    /// switches to the "Stackup" part.
    /// </summary>
    private void NavigateToSelectedItem()
    {
        if (SelectedStackId == null
            && SelectedBranchSection != null && !SelectedBranchSection.IsBlank)
        {
            SelectedBranchSectionStack = SelectedBranchSection.Stacks.FirstOrDefault();
            DocumentViewModel.SelectedStackId = SelectedBranchSectionStack?.LayerStackId;
        }
        else
        {
            DocumentViewModel.SelectedStackId = SelectedStackId;
        }

        DocumentViewModel.SelectedDocumentPartViewId = "Stackup";
    }

    public bool IsAddProcessAvailable => SelectedBranchSection != null;

    public ICommand AddBranchCommand => addBranchSectionCommand ??= new Melnotro.Controls.Wpf.SimpleCommand(AddBranch, CanAddBranch);

    /// <summary>
    /// Branches cannot be added in single-layer mode or from a blank section.
    /// </summary>
    private bool CanAddBranch()
        => !IsSingleLayerMode &&
           SelectedBranchSection != null && !SelectedBranchSection.IsBlank
           && BoardEditor != null;

    /// <summary>
    /// Inserts a branch at the current branch, section and stack, then selects the new branch.
    /// Setting SelectedBranchId already picks its first section through the branch setter; the
    /// assignments below repeat that by id and also select the first stack.
    /// </summary>
    private void AddBranch()
    {
        IBranch newBranch = null;

        if (SelectedBranchSection == null)
            return;

        // The stack is passed by its view-model Id, not by BranchSectionStackId.
        UpdateSource("Add branch", () =>
            newBranch = BoardEditor?.InsertBranch(SelectedBranchId, SelectedSectionId, SelectedBranchSectionStack?.Id));

        if (newBranch != null)
        {
            SelectedBranchId = newBranch.Id;
            var newSection = SelectedBranch.BranchSections?.FirstOrDefault();
            if (newSection != null)
            {
                SelectedSectionId = newSection.BranchSectionId.Id;
                SelectedStackId = newSection.Stacks.FirstOrDefault()?.LayerStackId;
            }
            else
            {
                // Clearing the section id runs OnSelectedSectionIdChanged, which also clears the
                // section and stack objects.
                SelectedStackId = null;
                SelectedSectionId = null;
            }
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Does nothing for a read-only document or when the selected part differs from viewId; with
    /// the default null it passes only when no part is selected. A non-null id first sends a view
    /// notification, and an Update notification with a freshly built board adapter follows in every
    /// case that passes the guard.
    /// </summary>
    public void NotifyIntegrationServices(string viewId = null)
    {
        if (Document.IsReadOnly || DocumentViewModel.SelectedDocumentPartViewId != viewId)
            return;

        if (viewId != null)
            IntegrationService?.Notify(this, Document.DocumentId, viewId);

        var adapter = IntegrationService?.ConstructBoardEntityAdapter(Document, this);
        IntegrationService?.Notify(this, Document.DocumentId, NotificationType.Update, adapter);
    }
    #endregion

    #region Protected Methods

    /// <summary>
    /// Each registration here is matched by an Unregister in UnsubscribeMessenger; a new message
    /// type needs both.
    /// </summary>
    protected override void SubscribeMessenger()
    {
        base.SubscribeMessenger();

        Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
        Messenger.Register<BranchSectionRemovedMessage>(this, OnBranchSectionRemovedMessage);
        Messenger.Register<SelectedStackChangedMessage>(this, OnSelectedLayerStackChanged);
        Messenger.Register<BranchSectionStackChangedMessage>(this, OnBranchSectionStackChangedMessage);
        Messenger.Register<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
        Messenger.Register<StackupChangedMessage>(this, OnStackupChangedMessage);
    }

    protected override void DisposeCore()
    {
        // The navigation handler is detached before base disposal so a later path change does not
        // reach a disposed instance.
        DocumentViewModel.NavigationPathChanged -= OnNavigationChanged;
        base.DisposeCore();
    }

    /// <summary>
    /// Applies the document's navigation state to the board. The branch changes only when the
    /// document names a different one; a missing section on the document clears section and stack;
    /// otherwise the section is matched by BranchSectionId within the current branch.
    /// </summary>
    private void OnNavigationChanged(object sender, EventArgs e)
    {
        if (DocumentViewModel.SelectedBranchId != null &&
            SelectedBranchId != DocumentViewModel.SelectedBranchId)
        {
            // A branch id with no match returns null, which the setter ignores.
            SelectedBranch = BoardBranches.FirstOrDefault(x => x.Id == DocumentViewModel.SelectedBranchId);
        }

        if (!DocumentViewModel.SelectedSectionId.HasValue)
        {
            SelectedBranchSectionStack = null;
            SelectedBranchSection = null;
        }
        else if (SelectedBranch != null && SelectedSectionId != DocumentViewModel.SelectedSectionId.Value.Id)
        {
            SelectedBranchSection = SelectedBranch.BranchSections.FirstOrDefault(
                x => x.BranchSectionId == DocumentViewModel.SelectedSectionId);
        }
    }
    
    /// <summary>
    /// Rebuilds all branches, then restores the selection level by level by Id. A level is restored
    /// only if the level above was restored and its Id still exists. Example: if the section is
    /// gone, the branch is restored, the section stays as chosen by the branch setter (its first
    /// section), and the stack is not restored.
    /// </summary>
    private void OnStackupChangedMessage(StackupChangedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
            return;

        var currentBranch = SelectedBranch;
        var currentSection = SelectedBranchSection;
        var currentStack = SelectedBranchSectionStack;

        // Clearing first makes the sync create new branch view models instead of reusing the old
        // ones, which is why the captured objects are matched by Id.
        BoardBranches.Clear();
        UpdateBranchFromSource();
        
        if (currentBranch != null && BoardBranches.Any(x => x.Id == currentBranch.Id))
            SelectedBranch = BoardBranches.FirstOrDefault(x => x.Id == currentBranch.Id);

        if (SelectedBranch != null && currentSection != null && SelectedBranch.BranchSections.Any(x => x.Id == currentSection.Id))
            SelectedBranchSection = SelectedBranch.BranchSections.FirstOrDefault(x => x.Id == currentSection.Id);
        
        if (SelectedBranchSection != null && currentStack != null && SelectedBranchSection.Stacks.Any(x => x.Id == currentStack.Id))
            SelectedBranchSectionStack = SelectedBranchSection.Stacks.FirstOrDefault(x => x.Id == currentStack.Id);
    }

    private void OnSelectedPartChangedMessage(SelectedDocumentPartChangedMessage message)
    {
        // Reports to integrations only when this board became the selected part of this document.
        if (message.DocumentId != Document.DocumentId || message.SelectedDocumentPartViewId != ViewId)
            return;

        NotifyIntegrationServices(ViewId);
    }

    /// <summary>
    /// When the changed stack is the selected one, the instance is re-read from the section so the
    /// setter notifies with current data; otherwise only integrations are notified.
    /// </summary>
    private void OnBranchSectionStackChangedMessage(BranchSectionStackChangedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
            return;

        if (SelectedBranchSectionStack != null &&
            SelectedBranchSectionStack.BranchSectionStackId == message.BranchSectionStackId)
        {
            SelectedBranchSectionStack = SelectedBranchSection.Stacks
                .FirstOrDefault(x => x.BranchSectionStackId == message.BranchSectionStackId);
        }
        else
        {
            NotifyIntegrationServices(ViewId);
        }
    }

    /// <summary>
    /// Clearing the id runs OnSelectedSectionIdChanged with no match, which clears both the section
    /// and the stack.
    /// </summary>
    private void OnBranchSectionRemovedMessage(BranchSectionRemovedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
            return;

        if (message.BranchSectionId == SelectedBranchSection?.BranchSectionId)
            SelectedSectionId = null;
    }

    protected override void UnsubscribeMessenger()
    {
        base.UnsubscribeMessenger();

        Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
        Messenger.Unregister<BranchSectionRemovedMessage>(this, OnBranchSectionRemovedMessage);
        Messenger.Unregister<SelectedStackChangedMessage>(this, OnSelectedLayerStackChanged);
        Messenger.Unregister<BranchSectionStackChangedMessage>(this, OnBranchSectionStackChangedMessage);
        Messenger.Unregister<SelectedDocumentPartChangedMessage>(this, OnSelectedPartChangedMessage);
        Messenger.Unregister<StackupChangedMessage>(this, OnStackupChangedMessage);
    }

    /// <summary>
    /// Searches the current branch first, then every branch in list order, the current one included
    /// again. The first section containing a stack with that LayerStackId wins.
    /// </summary>
    private void OnSelectedLayerStackChanged(SelectedStackChangedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
            return;

        if (TrySelectBranchHierarchy(SelectedBranch, message.SelectedStackId))
            return;

        foreach (var branch in BoardBranches)
        {
            if (TrySelectBranchHierarchy(branch, message.SelectedStackId))
                return;
        }
    }

    /// <summary>
    /// Sets only the section and the stack; SelectedBranch is not changed, even when the match is
    /// in another branch.
    /// </summary>
    private bool TrySelectBranchHierarchy(BoardBranchViewModel branch, Guid? stackId)
    {
        if (branch == null)
            return false;

        foreach (var section in branch.BranchSections)
        {
            var stack = section.Stacks.FirstOrDefault(x => x.LayerStackId == stackId);
            if (stack != null)
            {
                SelectedBranchSection = section;
                SelectedBranchSectionStack = stack;
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// Handles a batch of changes in a fixed order: stacks, added branches, changed branches,
    /// removed branches, then changed layer stacks. A batch may carry several kinds at once.
    /// </summary>
    private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
    {
        if (message.DocumentId != Document.DocumentId)
            return;

        if (message.GetMessages<LayerStackCollectionChangedMessage>().Any() || message.HasStackMessages)
            UpdateStacksFromSource();

        if (message.GetMessages<BranchAddedMessage>().Any())
        {
            UpdateBranchFromSource();
            // When several branches were added, the first message's BranchId is selected.
            SelectedBranchId = message.GetMessages<BranchAddedMessage>().First().BranchId;
        }

        if (message.GetMessages<BranchChangedMessage>().Any())
        {
            foreach (var branch in BoardBranches)
                branch.UpdateProperties();
        }

        if (message.GetMessages<BranchRemovedMessage>().Any())
        {
            UpdateBranchFromSource();
            // If the selected branch is gone, the first remaining branch is selected, or null when
            // none remain.
            if (BoardBranches.All(x => x.Id != SelectedBranchId))
                SelectedBranchId = BoardBranches.FirstOrDefault()?.Id;
        }

        // если удалили используемый слой, возможно пришло сообщение LayerStackChangedMessage
        // проверяем это и обновляем стеки
        var layerStackChanged = message.GetMessages<LayerStackChangedMessage>().ToArray();
        // The selected entry is re-read by BranchSectionStackId from the current section; the
        // lambda reads the old selection before the assignment replaces it.
        if (layerStackChanged.Any() && SelectedBranchSectionStack != null &&
            layerStackChanged.Any(x => x.StackId == SelectedBranchSectionStack.LayerStackId))
        {
            SelectedBranchSectionStack = SelectedBranchSection.Stacks.FirstOrDefault(
                x => x.BranchSectionStackId == SelectedBranchSectionStack.BranchSectionStackId);
        }
    }

    /// <summary>
    /// Stacks sync before branches; after a first load the first branch is selected if none was.
    /// </summary>
    protected override void UpdateFromSourceCore(bool initializing)
    {
        base.UpdateFromSourceCore(initializing);

        UpdateStacksFromSource();
        UpdateBranchFromSource();

        SelectedBranchId ??= BoardBranches.FirstOrDefault()?.Id;
    }

    /// <summary>
    /// Branches are matched to the document's branches by Id, and a BoardBranchViewModel is created
    /// for each new one inside an update-from-source scope. The first branch is selected when no
    /// branch id is set.
    /// </summary>
    private void UpdateBranchFromSource()
    {
        using (NewUpdateFromSourceScope())
        {
            BoardBranches.SynchronizeVMWith(Document.Stackup.Branches,
                (src, dst) => src.Id == dst.Id,
                src => new BoardBranchViewModel(this, src));
        }
        SelectedBranchId ??= BoardBranches.FirstOrDefault()?.Id;
    }

    /// <summary>
    /// After the template list is synced, integrations are notified because the board's stack data
    /// changed.
    /// </summary>
    private void UpdateStacksFromSource()
    {
        using (NewUpdateFromSourceScope())
        {
            // синхронизируем VM'ы со слоями
            Stacks.SynchronizeVMWith(Document.Stackup.StackTemplates.Where(x => !x.IsManaged),
                (src, dst) => src.Id == dst.Id,
                src => new LayerStackViewModel(this, src, true));
        }

        NotifyIntegrationServices(ViewId);
    }

    #endregion
}
