/*
 * Wraps a layer for a reference-layer choice and raises change notifications on request. With a
 * null layer the name shows "None".
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melnotro.LayerStackManager.UI.ViewModels;

public class ImpedanceRefLayerViewModel : INotifyPropertyChanged
{
    public ImpedanceRefLayerViewModel(ILayer layer)
    {
        Layer = layer;
    }

    public ILayer Layer { get; }
    public string? DisplayName => Layer?.DisplayName ?? "None";
    /// <summary>
    /// With a null layer this gives Guid.Empty rather than null.
    /// </summary>
    public Guid? Id => Layer?.Id ?? Guid.Empty;

    public event PropertyChangedEventHandler? PropertyChanged;

    public void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
