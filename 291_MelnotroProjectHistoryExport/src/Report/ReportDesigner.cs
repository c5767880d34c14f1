using System.Drawing;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>The state of laying out the report: the graphics it measures with, the page being filled and where on it, and the page header's height.</summary>
    public class ReportDesigner
    {
        public ReportDesigner(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        public ReportPage Page { get; set; }

        public float Top { get; set; }

        public float PageHeaderSize { get; set; }
    }
}
