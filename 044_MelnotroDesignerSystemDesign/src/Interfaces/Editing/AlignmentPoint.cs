using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    // The system designer's own alignment point of an item, which no file of the tree held: written from its callers.
    public class AlignmentPoint
    {
        public AlignmentType AlignmentType { get; set; }

        public Point Point { get; set; }
    }
}
