/*
 * Pairs a difference category name with its display color, both read-only.
 */
using System.Windows.Media;

namespace Melnotro.PCB.CollaborateMerge.Module.Models
{
    public class DifferenceTypeInfo(string name, Color color)
    {
        public string Name { get; } = name;
        public Color Color { get; } = color;
    }
}
