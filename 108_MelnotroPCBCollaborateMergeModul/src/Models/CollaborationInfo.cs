/*
 * Pairs a collaborator's name with the WPF color used to show them, both read-only.
 */
using System.Windows.Media;

namespace Melnotro.PCB.CollaborateMerge.Module.Models
{
    public sealed class CollaborationInfo(string name, Color color)
    {
        public string Name { get; } = name;
        public Color Color { get; } = color;
    }
}
