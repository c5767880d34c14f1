using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    // A line drawn while items are moved to show what they align with (from its start to its end point, by edge or
    // centre), which no file of the tree held: written from its callers.
    public class AlignmentLine
    {
        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }

        public AlignmentType AlignmentType { get; set; }
    }
}
