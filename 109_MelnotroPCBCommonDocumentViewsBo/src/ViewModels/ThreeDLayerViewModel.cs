/*
 * Presents a 3D layer model to WPF as color, transparency, visibility and edit state. Transparency
 * is stored in the model as opacity (1 − transparency). It can be set as a number, as percent text
 * or by a spin command, and all three paths go through the Transparency setter. Model writes are
 * bracketed by IgnoreUpdateLayersNotificationMessage true/false on the shared messenger.
 * CanEditLayer combines a local edit flag with Available, so changing either one raises both
 * notifications.
 */
using System;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.Pcb.Common.Helpers;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using DevExpress.Mvvm;
using DevExpress.Xpf.Editors;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;

public class ThreeDLayerViewModel : NotifyPropertyBase, ITransparentViewModel
{
    /// <summary>
    /// Both flags start true, so a new layer can be edited until visibility or Available turns that
    /// off.
    /// </summary>
    private bool available = true;
    private bool canEditLayer = true;
    private readonly DevExpress.Mvvm.IMessenger messenger;
    private readonly ThreeDLayerModelBase model;
    private ICommand spinTransparency;

    public ThreeDLayerViewModel(ThreeDLayerModelBase model, IMessenger messenger)
    {
        this.model = model;
        this.messenger = messenger;
    }

    public bool CanBeHidden => model.CanBeHidden;

    public Brush Color
    {
        get => new SolidColorBrush(model.Color.PcbToWpfColor());
        set
        {
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
            model.Color = ((SolidColorBrush)value).Color.WpfToPcbColor();
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
            RaisePropertyChanged();
        }
    }

    public float Transparency
    {
        // Opacity 0.8 gives 1 − 0.8 = 0.2. Rounding to three decimals removes float noise, so the
        // setter's equality check can match.
        get => (float)Math.Round(1 - model.Opacity, 3);
        set
        {
            // An equal value returns early, so no messages are sent and no notifications are
            // raised.
            if (Transparency == value)
            {
                return;
            }

            messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
            model.Opacity = 1 - value;
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
            RaisePropertyChanged();
            // The percent text comes from Transparency, so it must be refreshed along with it.
            RaisePropertyChanged(nameof(TransparencyText));
        }
    }

    public string TransparencyText
    {
        get => ViewModelHelper.ConvertToPercentString(Transparency * 100);
        set
        {
            // For "25", the parsed 25 becomes Transparency 0.25. Unparseable text or values
            // outside 0–100 are dropped.
            if (ViewModelHelper.TryConvertBackFromPercentString(value, out float result)
                && result >= 0
                && result <= 100)
            {
                Transparency = result / 100;
            }

            // This is raised even on rejected input, so the binding re-reads and the box shows the
            // current value again instead of the invalid text.
            RaisePropertyChanged(nameof(TransparencyText));
        }
    }

    public ICommand SpinTransparency
        => spinTransparency ?? (spinTransparency = new RelayCommand<SpinEventArgs>(args =>
        {
            // Spin up subtracts −0.05, which adds 0.05: 0.98 becomes 1.03 before Clamp is applied
            // with bounds 0 and 1.
            float newValue = Transparency - (args.IsSpinUp ? -0.05f : 0.05f);
            Transparency = ViewModelHelper.Clamp(newValue, 0, 1);
        }));

    public string Name => model.Name;

    public bool IsVisible
    {
        get => model.IsVisible;
        set
        {
            if (IsVisible == value)
            {
                return;
            }

            messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
            model.IsVisible = value;
            // Showing the layer makes it editable again and hiding it makes it read-only. This
            // overwrites any earlier value set through CanEditLayer.
            canEditLayer = value;
            messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
            RaisePropertyChanged();
            RaisePropertyChanged(nameof(CanEditLayer));
        }
    }

    public bool CanEditLayer
    {
        // Editing needs both the local flag and Available, so setting CanEditLayer true has no
        // effect while the layer is unavailable.
        get => canEditLayer && available;
        set
        {
            canEditLayer = value;
            RaisePropertyChanged();
        }
    }

    public bool Available
    {
        get => available;
        set
        {
            available = value;
            RaisePropertyChanged();
            // CanEditLayer depends on available, so its notification is raised as well.
            RaisePropertyChanged(nameof(CanEditLayer));
        }
    }

    public void Update() => RaiseAllPropertiesChanged();
}
