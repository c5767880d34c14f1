/*
 * Holds a settable font style and a settable WPF color.
 */
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public interface IFontStyleHolder
    {
        FontStyle Font { get; set; }
        Color Color { get; set; }
    }
}
