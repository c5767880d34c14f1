using System;
using DXP;
using SIAnalyzer.UI.View;
using IntPtrConversion = DXP.Utils;

namespace SIAnalyzer.PcbIntegration;

/// <summary>
/// Represents a view of the panel
/// </summary>
public class SiaServerDocumentPanelView : ServerDocumentPanelView
{
  private const int ViewConfigurationDisplayUnitsChangedCode = 52;
  private const int ViewConfigurationChangedCode = 56;

  /// <summary>
  /// Trigerred when view configuration is changed
  /// </summary>
  public event EventHandler? ViewConfigurationChanged;

  /// <summary>
  /// Trigerred when views display units is changed
  /// </summary>
  public event EventHandler? ViewConfigurationDisplayUnitsChanged;

  /// <summary>
  /// Constructor
  /// </summary>
  /// <param name="argFrm"></param>
  /// <param name="argViewName"></param>
  /// <param name="argOwnerDocument"></param>
  public SiaServerDocumentPanelView(ServerPanelForm argFrm, string argViewName, IServerDocument argOwnerDocument)
      : base(argFrm, argViewName, argOwnerDocument)
  {
  }

  protected override void ReceiveNotificationImpl(INotification argNotification)
  {
    // The base handler runs first. Each code then raises at most one of the two events.
    base.ReceiveNotificationImpl(argNotification);

    var notificationCode = argNotification.GetCode();
    if (notificationCode == ViewConfigurationChangedCode)
    {
      ViewConfigurationChanged?.Invoke(this, EventArgs.Empty);
    }

    if (notificationCode == ViewConfigurationDisplayUnitsChangedCode)
    {
      ViewConfigurationDisplayUnitsChanged?.Invoke(this, EventArgs.Empty);
    }
  }

  public bool SuspendChangeParent { get; set; }

  /// <summary>
  /// Places the WPF UI into the panel
  /// </summary>
  public void ReInitViewSource(EpScanPanelView siaPanelView)
  {
    // Does nothing when the frame is any other form type.
    if (Frm is EpScanPanelForm form)
    {
      form.SetContentHost(siaPanelView);
    }
  }

  /// <summary>
  /// Sets dummy DocumentObject as DataContext in Power Integrity UI
  /// </summary>
  public void ClearViewSource()
  {
    if (Frm is EpScanPanelForm form)
    {
      // The placeholder's action sends the open-document command with an empty parameter. A
      // content child must already be set.
      form.SetContentHostDataContext(new EmptyEpScanPanelViewModel(() => DxpHelper.SendCommandToModule("SIAnalyzerKeysight", "OpenSIAnalyzerDocument", "")));
    }
  }

  protected override void SetParentWindowImpl(IExternalFormHolder? argParentWindow)
  {
    var getViewParentWindowResult = (argParentWindow == null ? (uint?)null : VaultExplorer.Common.Wpf.Utils.IExternalFormHolderHelper.GetParentWindow(argParentWindow));
    // A missing result and a zero handle are treated alike, as no usable parent.
    var parentWindow = getViewParentWindowResult.HasValue ? IntPtrConversion.ToIntPtr(getViewParentWindowResult.Value) : IntPtr.Zero;

    // While SuspendChangeParent is set, a call with no usable parent is ignored and the current
    // parent is kept.
    if ((!getViewParentWindowResult.HasValue || parentWindow == IntPtr.Zero) && SuspendChangeParent == true)
    {
      return;
    }

    // only set parent window if the current one is missing or has no window handle
    if ((base.ParentWindow == null || IntPtrConversion.ToIntPtr(VaultExplorer.Common.Wpf.Utils.IExternalFormHolderHelper.GetParentWindow(base.ParentWindow)) == IntPtr.Zero))
    {
      base.SetParentWindowImpl(argParentWindow);
    }
  }
}
