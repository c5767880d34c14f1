using System.Windows.Media;

namespace Melnotro.Controls.Wpf
{
    /// <summary>An entry of a layer or colour selector: the name it shows and its colour swatch.</summary>
    public interface ILayerSelectorItem
    {
        string Name { get; }

        Brush Color { get; }
    }
}
