using System.Drawing;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>How a line or border is drawn: its pen.</summary>
    public class ShapeDrawSettings
    {
        public ShapeDrawSettings(Pen pen)
        {
            Pen = pen;
        }

        public Pen Pen { get; }
    }
}
