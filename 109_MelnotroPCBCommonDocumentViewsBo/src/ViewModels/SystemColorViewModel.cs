/*
 * Exposes a SystemColorModel for WPF binding, passing name, visibility and two colors through to
 * the model and converting colors between the PCB and WPF types. Each setter wraps the model write
 * in an IgnoreUpdateLayersNotificationMessage true/false pair on the shared messenger and then
 * raises PropertyChanged. IsVisible also sends a VisibilityChangedMessage after that. Update
 * re-raises every property once the model has been changed elsewhere.
 */
using System.Windows.Media;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;

public class SystemColorViewModel : NotifyPropertyBase
{
    private readonly DevExpress.Mvvm.IMessenger messenger;
    private readonly SystemColorModel model;

    public SystemColorViewModel(SystemColorModel model, IMessenger messenger)
    {
        this.model = model;
        this.messenger = messenger;
    }

    public string Name => model.Name;

    public bool IsVisible
    {
        get => model.IsVisible;
        set
        {
            // The flag is set just before the model write and cleared right after it, so it is on
            // only while the assignment runs.
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
            model.IsVisible = value;
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
            RaisePropertyChanged();
            messenger.Send(new VisibilityChangedMessage(this));
        }
    }

    public Brush Color1
    {
        // A new brush is built on each read, so a binding never holds a brush that is shared with
        // the model.
        get => new SolidColorBrush(model.Color1.PcbToWpfColor());
        set
        {
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
            // The cast expects a SolidColorBrush, and any other Brush throws InvalidCastException.
            model.Color1 = ((SolidColorBrush)value).Color.WpfToPcbColor();
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
            RaisePropertyChanged();
        }
    }

    public bool HasColor1 => model.HasColor1;

    public Brush Color2
    {
        get => new SolidColorBrush(model.Color2.PcbToWpfColor());
        set
        {
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
            model.Color2 = ((SolidColorBrush)value).Color.WpfToPcbColor();
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
            RaisePropertyChanged();
        }
    }

    public virtual bool CanBeHidden => model.CanBeHidden;

    public override string ToString() => Name;

    internal void Update() => RaiseAllPropertiesChanged();
}
