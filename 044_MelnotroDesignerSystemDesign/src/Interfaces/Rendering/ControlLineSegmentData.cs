namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering
{
    // The tag of a renderer's hit-test area that lies along a line between its control points (the index of the
    // first of them), which no file of the tree held: written from its callers.
    public class ControlLineSegmentData
    {
        public int Point1Index { get; set; }
    }
}
