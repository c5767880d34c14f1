/*
 * Wraps the modal vault-explorer dialog as a COM automation object that also reports the current
 * selection. ShowModal raises OnModalShow, restores the stored size and position, shows the
 * dialog, turns its boolean result into 1 or 2, saves size and position back, passes that result
 * to ModalAction and finally raises OnModalClose. Between shows, the view calls OnSelectionChanged
 * to refresh the cached folder, item, revision and multi-selection lists, and the Current*
 * accessors read from that cache. The vault is not part of that cache: it comes only from
 * SetCurrentVault. The position and size setters are kept for callers but do nothing.
 */
namespace VaultExplorer.Source_Code.Classes.SDK;

using System;
using System.Runtime.InteropServices;
using DXP;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Source_Code.Classes.Interfaces;
using VaultExplorer.Source_Code.Utils;
using VaultExplorer.Wpf.Utilities;

[ClassInterface(ClassInterfaceType.AutoDispatch)]
public class CustomForm : SupportService, ICurrentSelection, ICustomForm
{
    /// <summary>
    /// The window that ShowModal displays. It also supplies the caption, geometry and compact-mode
    /// flag.
    /// </summary>
    private readonly IMainVaultExplorerServerDialog dialog;
    /// <summary>
    /// Provides browse options, vault refresh, the disabled flag and the multi-selection lists.
    /// </summary>
    private readonly ISingleVaultPresenter dialogPresenter;

    /// <summary>
    /// Assigned only through SetCurrentVault. CurrentVaultGUID dereferences it with !, so a vault
    /// must be set before that call or it throws NullReferenceException.
    /// </summary>
    private IEDMS_Vault? currentVault;

    public CustomForm(IMainVaultExplorerServerDialog dialog, ISingleVaultPresenter dialogPresenter)
    {
        this.dialog = dialog;
        this.dialogPresenter = dialogPresenter;
    }

    public event EventHandler? OnModalShow;
    public event EventHandler? OnModalClose;

    public IModalAction? ModalAction { get; set; }
    public IULB_Folder? SelectedFolder { get; private set; }
    public IULB_Item? SelectedItem { get; private set; }
    public IULB_ItemRevision? SelectedRevision { get; private set; }

    public IInterfaceList? SelectedItems { get; private set; }
    public IInterfaceList? SelectedRevisions { get; private set; }

    /// <summary>
    /// Answers true for "CustomForm" in addition to whatever service names the base class accepts.
    /// </summary>
    protected override bool SupportsServiceImpl(string argServiceName) =>
        base.SupportsServiceImpl(argServiceName) || argServiceName == "CustomForm";

    public IEDMS_Vault? CurrentVault() => this.currentVault;

    public void SetCurrentVault(IEDMS_Vault? value) => this.currentVault = value;

    /// <summary>
    /// Returns an empty string when no folder is selected. The item and revision GUID accessors
    /// below behave the same way.
    /// </summary>
    public string CurrentFolderGUID() => this.SelectedFolder?.GetGUID() ?? string.Empty;

    /// <summary>
    /// Precondition: SetCurrentVault has been called with a non-null vault.
    /// </summary>
    public string CurrentVaultGUID() => this.currentVault!.GetVaultGUID();

    public string CurrentItemGUID() => this.SelectedItem?.GetGUID() ?? string.Empty;

    public string CurrentRevisionGUID() => this.SelectedRevision?.GetGUID() ?? string.Empty;

    public TBrowseItemsOptionSet BrowseItemsOptions => this.dialogPresenter.BrowseItemsOptions;

    public void RefreshVaultCommand()
    {
        // Always requests the Normal refresh kind. Callers cannot choose another.
        this.dialogPresenter.RefreshVaultCommand(RefreshVaultActionKind.Normal);
    }

    public IULB_Folder? CurrentFolder() => this.SelectedFolder;

    public IULB_Item? CurrentItem() => this.SelectedItem;

    public IULB_ItemRevision? CurrentRevision() => this.SelectedRevision;

    [DispId(3651)]
    public string GetCaption() => this.dialog.Title;

    [DispId(3652)]
    public void SetCaption(string argValue) => this.dialog.Title = argValue ?? string.Empty;

    [DispId(3661)]
    public int ShowModal()
    {
        this.OnModalShow?.Invoke(this, EventArgs.Empty);

        this.RestoreSettings();

        // Reset before showing, so a dialog closed without setting ModalResult yields 2 rather
        // than a result left over from the previous show.
        dialog.ModalResult = false;
        dialog.ShowDialog();

        // true maps to 1 and false maps to 2. The same number is cast to TModalActionResult and
        // returned.
        var modalResult = this.dialog.ModalResult ? 1 : 2;

        // Runs after the dialog closes, so any resizing or moving done by the user is persisted
        // for the next show.
        this.SaveSettings();

        this.ModalAction?.SetModalActionResult((TModalActionResult)modalResult);

        this.OnModalClose?.Invoke(this, EventArgs.Empty);

        return modalResult;
    }

    public void OnSelectionChanged(VaultSelectionEventArgs e)
    {
        this.SelectedFolder = e.SelectedFolder;
        // Item and revision both become null when the event carries no revision notification.
        this.SelectedItem = e.SelectedRevisionNotification?.VaultNotification.Item;
        this.SelectedRevision = e.SelectedRevisionNotification?.VaultNotification.Revision;

        // While the presenter is disabled, the multi-selection lists are cleared to null.
        // VaultExplorerForm's GUID collectors then add nothing.
        if (this.dialogPresenter.IsDisabled)
        {
            this.SelectedItems = null;
            this.SelectedRevisions = null;
        }
        else
        {
            this.SelectedItems = this.dialogPresenter.GetSelectedItems;
            this.SelectedRevisions = this.dialogPresenter.GetSelectedRevisions;
        }
    }

    /// <summary>
    /// Keeps positive values and replaces zero or negative ones with the default, e.g. 0 gives 800.
    /// </summary>
    private static double GetValidSizeValue(double value, double defaultValue = 800) =>
        value > 0 ? value : defaultValue;

    /// <summary>
    /// Yields "ModalVaultExplorer" or "ModalVaultExplorerCompact", so compact and full modes keep
    /// separate stored geometry.
    /// </summary>
    private string GetOptionSectionName() =>
        $"ModalVaultExplorer{(this.dialog.IsCompactMode ? "Compact" : string.Empty)}";

    /// <summary>
    /// Fallback used when no width is stored: 360 in compact mode, 1200 otherwise.
    /// </summary>
    private double WidthDefault => this.dialog.IsCompactMode ? 360 : 1200;

    private double HeightDefault => 800;

    private double TopDefault => 600;

    private double LeftDefault => 600;

    /// <summary>
    /// Resets the cached DPI factor and converts the top-left corner from DIPs to pixels. If that
    /// point lies outside the working area of the screen nearest to it (for example, a position
    /// saved on a monitor that is now absent), the dialog is centred on the primary work area
    /// instead. For example, a 1200-wide dialog on a 1920-wide work area starting at 0 gets Left =
    /// 360.
    /// </summary>
    private void FitDialogIntoMonitor(IMainVaultExplorerServerDialog dlg)
    {
        WinFormsWpfInteroperabilityHelper.ResetDpiFactor();

        var left = WinFormsWpfInteroperabilityHelper.GetWidthInPixelsFromDips(dlg.Left);
        var top = WinFormsWpfInteroperabilityHelper.GetHeightInPixelsFromDips(dlg.Top);

        if (!System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point(left, top)).WorkingArea.Contains(left, top))
        {
            dlg.Left = ((System.Windows.SystemParameters.WorkArea.Width - dlg.Width) / 2) + System.Windows.SystemParameters.WorkArea.Left;
            dlg.Top = ((System.Windows.SystemParameters.WorkArea.Height - dlg.Height) / 2) + System.Windows.SystemParameters.WorkArea.Top;
        }
    }

    /// <summary>
    /// Must run before ShowDialog so the stored geometry applies to this show. Each key falls back
    /// to its default when absent.
    /// </summary>
    private void RestoreSettings()
    {
        var sectionName = this.GetOptionSectionName();

        var optionsReader = VaultManager.Instance.OptionsManager.OptionsReader;

        this.dialog.Width = optionsReader.ReadDouble(sectionName, "Width", this.WidthDefault);
        this.dialog.Height = optionsReader.ReadDouble(sectionName, "Height", this.HeightDefault);
        this.dialog.Top = optionsReader.ReadDouble(sectionName, "Top", this.TopDefault);
        this.dialog.Left = optionsReader.ReadDouble(sectionName, "Left", this.LeftDefault);

        this.FitDialogIntoMonitor(this.dialog);
    }

    /// <summary>
    /// Writes the same four keys, under the same section name, that RestoreSettings reads.
    /// </summary>
    private void SaveSettings()
    {
        var sectionName = this.GetOptionSectionName();

        var optionsWriter = VaultManager.Instance.OptionsManager.OptionsWriter;

        optionsWriter.WriteDouble(sectionName, "Width", this.dialog.Width);
        optionsWriter.WriteDouble(sectionName, "Height", this.dialog.Height);
        optionsWriter.WriteDouble(sectionName, "Top", this.dialog.Top);
        optionsWriter.WriteDouble(sectionName, "Left", this.dialog.Left);
    }

    private const string ObsoleteMessage =
        "Vault Explorer size and position controled internaly and this method call won't have any effect.";

    /// <summary>
    /// The getters still return the live dialog geometry, truncated toward zero by the int cast.
    /// </summary>
    [Obsolete(ObsoleteMessage)]
    [DispId(3653)]
    public int GetLeft() => (int)this.dialog.Left;

    [Obsolete(ObsoleteMessage)]
    [DispId(3655)]
    public int GetTop() => (int)this.dialog.Top;

    [Obsolete(ObsoleteMessage)]
    [DispId(3657)]
    public int GetWidth() => (int)this.dialog.Width;

    [Obsolete(ObsoleteMessage)]
    [DispId(3659)]
    public int GetHeight() => (int)this.dialog.Height;

    /// <summary>
    /// The argument is ignored. Position and size come only from stored settings and the monitor
    /// check.
    /// </summary>
    [Obsolete(ObsoleteMessage)]
    [DispId(3654)]
    public void SetLeft(int argValue)
    {
        // Nothing to do, obsolete method
    }

    [Obsolete(ObsoleteMessage)]
    [DispId(3656)]
    public void SetTop(int argValue)
    {
        // Nothing to do, obsolete method
    }

    [Obsolete(ObsoleteMessage)]
    [DispId(3658)]
    public void SetWidth(int argValue)
    {
        // Nothing to do, obsolete method
    }

    [Obsolete(ObsoleteMessage)]
    [DispId(3660)]
    public void SetHeight(int argValue)
    {
        // Nothing to do, obsolete method
    }
}
