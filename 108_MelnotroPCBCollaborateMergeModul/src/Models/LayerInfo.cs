/*
 * Describes one board layer with differences: its layer index, its caption and its WPF display
 * color, all read-only.
 */
using System.Windows.Media;

namespace Melnotro.PCB.CollaborateMerge.Module.Models
{
    public sealed class LayerInfo(int index, string name, Color color)
    {
        public int Index { get; } = index;
        public string Name { get; } = name;
        public Color Color { get; } = color;
    }
}
