/*
 * Acts as the COM automation facade that the host uses to configure and query a modal vault
 * explorer. Filters, visibility flags, browse options and panel sets are kept in fields, and most
 * setters announce changes through events for the view to pick up. Selection and vault queries are
 * forwarded to a CustomForm. Two form references are tracked: NextModalForm receives the modal
 * action and is returned by Internal_AsForm. ClosedModalForm answers queries: it is the form
 * displaced by the latest ModalFormClosed call, or the next form before any displacement has
 * happened. Several panel-size and navigation methods only log.
 */
namespace VaultExplorer.Source_Code.Classes.SDK;

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DXP;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Managers;
using VaultExplorer.Source_Code.Utils;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class VaultExplorerForm : SupportService, IVaultExplorerForm
{
    /// <summary>
    /// Stored as given. OnSetContentTypeFilter subscribers read it back through
    /// GetContentTypeFilter.
    /// </summary>
    private string? contentTypeFilter;
    private string? folderTypeFilter;
    private bool showVaultRoot;
    private IModalAction? modalAction;
    private bool showSearch;
    /// <summary>
    /// Kept as an opaque object and returned unchanged by Internal_GetFolderSelectionChange.
    /// </summary>
    private object? folderSelectionChange;
    private TBrowseItemsOptionSet? browseItemsOptionSet;
    private TVaultExplorerPanelsSet? visiblePanels;
    /// <summary>
    /// Changed only through SetVisible, which has no DispId.
    /// </summary>
    private bool visible;

    /// <summary>
    /// Null until NextModalForm has been replaced once. Until then ClosedModalForm falls back to
    /// the next form.
    /// </summary>
    private CustomForm? closedModalForm;
    private CustomForm? nextModalForm;

    public event EventHandler? OnSetContentTypeFilter;
    public event EventHandler? OnSetFolderTypeFilter;
    public event EventHandler? OnSetBrowseData;
    public event EventHandler<VaultStateEventArg>? OnSetVaultState;
    public event EventHandler? OnSetVisiblePanels;

    /// <summary>
    /// Overwritten with the closed form's list on every GetSelectedItemGUIDs call.
    /// </summary>
    public IInterfaceList? SelectedItems { get; set; }

    public IInterfaceList? SelectedRevisions { get; set; }

    /// <summary>
    /// Holds what Clone() returns for the last state built in SetState_Vault. OnSetVaultState
    /// subscribers receive the instance that was built, not this one.
    /// </summary>
    public VaultStateEventArg? VaultState { get; set; }

    public TVaultExplorerPanelsSet? VisiblePanels => this.visiblePanels;

    /// <summary>
    /// The setter assigns when nothing is stored yet, or when the new set differs element-wise from
    /// the stored one. Unlike SetBrowseItemsOption, it raises no event.
    /// </summary>
    public TBrowseItemsOptionSet? BrowseItemsOptionSet
    {
        get => this.browseItemsOptionSet;

        set
        {
            if (this.browseItemsOptionSet == null || !this.browseItemsOptionSet.SetEquals(value))
            {
                this.browseItemsOptionSet = value;
            }
        }
    }

    /// <summary>
    /// Before replacing, the setter moves the current next form into closedModalForm, so each
    /// assignment shifts the pair by one. A null value throws ArgumentNullException, so both the
    /// constructor and ModalFormClosed need a non-null form.
    /// </summary>
    private CustomForm? NextModalForm
    {
        get => this.nextModalForm;
        set
        {
            this.closedModalForm = this.nextModalForm;
            this.nextModalForm = value ?? throw new ArgumentNullException();
        }
    }

    /// <summary>
    /// Falls back to NextModalForm when no form has been displaced yet.
    /// </summary>
    private CustomForm? ClosedModalForm => this.closedModalForm ?? this.NextModalForm;

    /// <summary>
    /// Called once a modal form has closed, passing the form for the next show. The form that just
    /// closed keeps answering selection queries.
    /// </summary>
    public void ModalFormClosed(CustomForm? nextForm) => this.NextModalForm = nextForm;

    public VaultExplorerForm(CustomForm? nextModalForm)
    {
        this.NextModalForm = nextModalForm;
    }

    [DispId(3662)]
    public string CurrentFolderGUID()
    {
        Logger.Debug("VaultExplorerForm:  CurrentFolderGUID");
        return this.ClosedModalForm!.CurrentFolderGUID();
    }

    [DispId(3663)]
    public string CurrentVaultGUID()
    {
        Logger.Debug("VaultExplorerForm:  CurrentVaultGUID");

        return this.ClosedModalForm!.CurrentVaultGUID();
    }

    [DispId(3664)]
    public string CurrentItemGUID()
    {
        Logger.Debug("VaultExplorerForm:  CurrentItemGUID");

        return this.ClosedModalForm!.CurrentItemGUID();
    }

    [DispId(3665)]
    public string CurrentRevisionGUID()
    {
        Logger.Debug("VaultExplorerForm:  CurrentRevisionGUID");

        return this.ClosedModalForm!.CurrentRevisionGUID();
    }

    [DispId(3666)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object? Internal_CurrentFolder()
    {
        var folder = this.ClosedModalForm!.CurrentFolder();

        Logger.Debug($"VaultExplorerForm:  internal_CurrentFolder {folder != null}");

        return folder;
    }

    [DispId(3667)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object? Internal_CurrentVault()
    {
        var vault = this.ClosedModalForm!.CurrentVault();

        Logger.Debug($"VaultExplorerForm:  internal_CurrentVault {vault != null}");

        return vault;
    }

    [DispId(3668)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object? Internal_CurrentItem()
    {
        var item = this.ClosedModalForm!.CurrentItem();

        Logger.Debug($"VaultExplorerForm:  internal_CurrentItem {item != null}");

        return item;
    }

    [DispId(3669)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object? Internal_CurrentRevision()
    {
        var revision = this.ClosedModalForm!.CurrentRevision();

        Logger.Debug($"VaultExplorerForm:  internal_CurrentRevision {revision != null}");

        return revision;
    }

    [DispId(3670)]
    public void SetState_RefreshCurrentVault()
    {
        Logger.Debug("VaultExplorerForm:  SetState_RefreshCurrentVault");
        // Triggers a Normal refresh on the closed form's presenter.
        ClosedModalForm!.RefreshVaultCommand();
    }

    [DispId(3671)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void GetSelectedItemGUIDs(object? argItems)
    {
        var outputItems = argItems as IStrings;

        this.SelectedItems = this.ClosedModalForm!.SelectedItems;

        if (this.SelectedItems == null || this.SelectedItems.GetCount() <= 0)
        {
            return;
        }

        for (var i = 0; i < this.SelectedItems.GetCount(); i++)
        {
            var inputItem = this.SelectedItems.Get(i) as IULB_Item;
            outputItems!.Add(inputItem!.GetGUID());
        }
    }

    [DispId(3672)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void GetSelectedItemRevisionGUIDs(object? argItemRevisons)
    {
        var outputItemRevisions = argItemRevisons as IStrings;

        this.SelectedRevisions = this.ClosedModalForm!.SelectedRevisions;

        if (this.SelectedRevisions == null || this.SelectedRevisions.GetCount() <= 0)
        {
            return;
        }

        for (var i = 0; i < this.SelectedRevisions.GetCount(); i++)
        {
            var inputItemRevision = this.SelectedRevisions.Get(i) as IULB_ItemRevision;
            outputItemRevisions!.Add(inputItemRevision!.GetGUID());
        }
    }

    [DispId(3673)]
    public string? GetContentTypeFilter()
    {
        Logger.Debug("VaultExplorerForm:  GetContentTypeFilter");

        return this.contentTypeFilter;
    }

    [DispId(3674)]
    public void SetContentTypeFilter(string? argValue)
    {
        Logger.Debug($"VaultExplorerForm:  SetContentTypeFilter {argValue}");

        // The value is stored before the event fires, so handlers see the new filter.
        this.contentTypeFilter = argValue;

        this.OnSetContentTypeFilter?.Invoke(this, EventArgs.Empty);
    }

    [DispId(3675)]
    public string? GetFolderTypeFilter()
    {
        Logger.Debug("VaultExplorerForm:  GetFolderTypeFilter");

        return this.folderTypeFilter;
    }

    [DispId(3676)]
    public void SetFolderTypeFilter(string? argValue)
    {
        Logger.Debug($"VaultExplorerForm:  SetFolderTypeFilter {argValue}");

        // The event fires before the field is assigned, so a handler that calls
        // GetFolderTypeFilter reads the previous value.
        this.OnSetFolderTypeFilter?.Invoke(this, EventArgs.Empty);

        this.folderTypeFilter = argValue;
    }

    [DispId(3677)]
    public bool GetShowVaultRoot()
    {
        Logger.Debug("VaultExplorerForm:  GetShowVaultRoot");

        return this.showVaultRoot;
    }

    [DispId(3678)]
    public void SetShowVaultRoot(bool argShow)
    {
        Logger.Debug($"VaultExplorerForm:  SetShowVaultRoot {argShow}");

        // Only stored. No event announces the change.
        this.showVaultRoot = argShow;
    }

    [DispId(3679)]
    public bool GetShowSearch()
    {
        Logger.Debug("VaultExplorerForm:  GetShowSearch");

        return this.showSearch;
    }

    [DispId(3680)]
    public void SetShowSearch(bool argShow)
    {
        Logger.Debug($"VaultExplorerForm:  SetShowSearch {argShow}");

        // Only stored, with no event.
        this.showSearch = argShow;
    }

    [DispId(3681)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object? Internal_GetModalAction()
    {
        Logger.Debug("VaultExplorerForm:  internal_GetModalAction ");

        return this.modalAction;
    }

    [DispId(3682)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetModalAction(object? argValue)
    {
        Logger.Debug($"VaultExplorerForm:  SetModalAction {argValue}");

        // Any argument that is not an IModalAction becomes null. The action is also pushed onto
        // NextModalForm so the upcoming ShowModal reports its result there.
        this.modalAction = argValue as IModalAction;
        this.NextModalForm!.ModalAction = this.modalAction;
    }

    [DispId(3683)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object? Internal_GetFolderSelectionChange()
    {
        Logger.Debug("VaultExplorerForm:  internal_GetFolderSelectionChange");

        return this.folderSelectionChange;
    }

    [DispId(3684)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetFolderSelectionChange(object? argValue)
    {
        Logger.Debug($"VaultExplorerForm:  SetFolderSelectionChange {argValue}");

        // Stored without conversion or event.
        this.folderSelectionChange = argValue;
    }

    [DispId(3685)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetVisiblePanels(ITransportSet? argVisiblePanels)
    {
        // Decodes the transport set through SetHelper with the same argument 7 that
        // Internal_GetVisiblePanels uses when encoding. The event fires after the new set is
        // stored.
        this.visiblePanels = new TVaultExplorerPanelsSet(SetHelper<TVaultExplorerPanels>
            .GetEnumSet(argVisiblePanels, 7));

        this.OnSetVisiblePanels?.Invoke(this, EventArgs.Empty);

        Logger.Debug($"VaultExplorerForm:  SetVisiblePanels: {string.Join(", ", this.visiblePanels)}");
    }

    [DispId(3686)]
    public void SetTreePanelWidth(int argWidth)
    {
        // Only logs. The width is not stored, and GetTreePanelWidth keeps returning 220.
        Logger.Debug($"VaultExplorerForm:  SetTreePanelWidth {argWidth}");
    }

    [DispId(3687)]
    public void SetDetailsPanelHeight(int argHeight)
    {
        // Only logs. GetDetailsPanelHeight is unaffected.
        Logger.Debug($"VaultExplorerForm:  SetDetailsPanelHeight {argHeight}");
    }

    [DispId(3688)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetBrowseItemsOption(ITransportSet? argOptions)
    {
        // Assigns the field directly, bypassing the property's comparison, and then raises
        // OnSetBrowseData.
        this.browseItemsOptionSet = Helper.ConvertToBrowseOptions(argOptions);

        this.OnSetBrowseData?.Invoke(this, EventArgs.Empty);
    }

    [DispId(3689)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ITransportSet? Internal_GetBrowseItemsOption()
    {
        Logger.Debug("VaultExplorerForm:  internal_GetBrowseItemsOption");

        // Replaces the stored set with the closed form's presenter options before converting. The
        // result therefore reflects the presenter, not necessarily the last SetBrowseItemsOption
        // argument.
        this.browseItemsOptionSet = this.ClosedModalForm!.BrowseItemsOptions;

        return Helper.ConvertFromBrowseItems(this.browseItemsOptionSet);
    }

    [DispId(3690)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ITransportSet? Internal_GetVisiblePanels()
    {
        Logger.Debug("VaultExplorerForm: internal_GetVisiblePanels");

        // Encodes the stored panel set with the same 7 used when decoding in SetVisiblePanels.
        return new TransportSet(SetHelper<TVaultExplorerPanels>
            .GetSetMask(this.visiblePanels, 7));
    }

    [DispId(3691)]
    public int GetTreePanelWidth()
    {
        Logger.Debug("VaultExplorerForm: GetTreePanelWidth");

        // Fixed value, independent of any SetTreePanelWidth call.
        return 220;
    }

    [DispId(3692)]
    public int GetDetailsPanelHeight()
    {
        Logger.Debug("VaultExplorerForm:  GetDetailsPanelHeight");

        return 220;
    }

    [DispId(3693)]
    public void ShowHidePanelButtons(bool argShow)
    {
        Logger.Debug($"VaultExplorerForm:  ShowHidePanelButtons {argShow}");
    }

    [DispId(3694)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public object? Internal_AsForm() => this.NextModalForm;

    [DispId(3695)]
    public string SectionNamePrefix()
    {
        Logger.Debug("VaultExplorerForm:  SectionNamePrefix");

        // Matches the section name CustomForm uses outside compact mode.
        return "ModalVaultExplorer";
    }

    [DispId(3696)]
    public void SetState_Vault(
        bool argWait,
        string? argVaultGUID,
        string? argFocusFolderGUID,
        string? argItemGUID,
        string? argRevisionGUID,
        int argPageInFolder,
        int argPageSize,
        bool argFiltered)
    {
        Logger.Debug("VaultExplorerForm:  SetState_Vault");

        var vaultState = new VaultStateEventArg
        {
            Wait = argWait,
            VaultGUID = argVaultGUID,
            FocusFolderGUID = argFocusFolderGUID,
            ItemGUID = argItemGUID,
            RevisionGUID = argRevisionGUID,
            PageInFolder = argPageInFolder,
            PageSize = argPageSize,
            Filtered = argFiltered,
        };

        // Stores a clone and then raises the event with the original, so subscribers and
        // VaultState hold separate objects.
        VaultState = vaultState.Clone();

        this.OnSetVaultState?.Invoke(this, vaultState);
    }

    [DispId(3697)]
    public void AddNavigationWayPoint(
        string? argVaultGUID,
        string? argFolderGUID,
        string? argItemGUID,
        string? argRevisionGUID,
        string? argDescription,
        int argPageInFolder,
        int argPageSize,
        bool argFiltered)
    {
        // Only logs. Waypoints are not recorded.
        Logger.Debug("VaultExplorerForm:  AddNavigationWayPoint");
    }

    [DispId(3698)]
    public void ClearModalNavigation()
    {
        Logger.Debug("VaultExplorerForm:  ClearModalNavigation");
    }

    [DispId(3699)]
    public bool GetVisible()
    {
        Logger.Debug("VaultExplorerForm:  GetVisible");

        return this.visible;
    }

    /// <summary>
    /// Has no DispId. It is set from .NET code, not by COM callers.
    /// </summary>
    public void SetVisible(bool value) => this.visible = value;

    [DispId(3700)]
    public void EnsureFormInitialized(bool argctivateVault)
    {
        // Only logs. The flag has no effect.
        Logger.Debug($"VaultExplorerForm:  EnsureFormInitialized {argctivateVault}");
    }

    [DispId(3701)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReceiveNotification(object? argNotification)
    {
        // Only logs. Notifications are discarded.
        Logger.Debug("VaultExplorerForm:  ReceiveNotification NOT IMPLEMENTED");
    }

    /// <summary>
    /// Adds "VaultExplorerForm" to the service names the base class accepts.
    /// </summary>
    protected override bool SupportsServiceImpl(string argServiceName) =>
        base.SupportsServiceImpl(argServiceName) || argServiceName == "VaultExplorerForm";
}
