/*
 * Wraps a LayerInfo so the merge view can list it by name with a colour swatch. GetSourceObject
 * returns the wrapped LayerInfo itself.
 */
using System.Windows.Media;
using Melnotro.PCB.CollaborateMerge.Module.Models;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

/// <summary>A layer that holds differences, as the merge view lists it.</summary>
public class LayerInfoViewModel : ModelWithColorViewModel
{
    private readonly LayerInfo layerInfo;

    public LayerInfoViewModel(LayerInfo layerInfo)
    {
        this.layerInfo = layerInfo;
    }

    public override string Name => layerInfo.Name;

    /// <summary>
    /// Builds a new brush on each read, so the swatch always shows the current colour of layerInfo.
    /// </summary>
    public override Brush? RectangleBrush => new SolidColorBrush(layerInfo.Color);

    public LayerInfo GetSourceObject() => layerInfo;
}
