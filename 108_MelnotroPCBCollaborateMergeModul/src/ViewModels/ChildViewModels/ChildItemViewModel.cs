using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.CollaborateMerge.Module.Models;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

/// <summary>
/// One view of the panel (main, history, merge): its kind, the messenger it talks to the others
/// through, the data it is shown with, and the board view's notifications it follows.
/// </summary>
public abstract class ChildItemViewModel : NotifyPropertyChangedBase
{
    protected ChildItemViewModel(IMessenger messenger)
    {
        Messenger = messenger;
    }

    protected IMessenger Messenger { get; }

    public abstract ViewModelKind Kind { get; }

    /// <summary>What the view is switched to with (ChangeViewMessage.Data).</summary>
    public object? Data { get; private set; }

    public virtual void SetData(object? data)
    {
        Data = data;
    }

    public virtual void ResetViewState() { }

    public virtual void InitializePainter() { }

    public virtual void ResetPainter() { }

    public virtual void OnVcsStatusChanged() { }

    public virtual void OnViewCameraChanged() { }

    public virtual void OnViewSingleLayerModeChanged() { }

    public virtual void OnViewCurrentLayerChanged() { }

    public virtual void OnShowDifferenceOverlayChanged() { }

    public virtual void Dispose() { }
}
