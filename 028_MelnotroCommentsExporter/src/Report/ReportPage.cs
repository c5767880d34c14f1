using Melnotro.Comments.Exporter.Helpers;
using Rt_Comments.Interfaces;
using RT_Outputs;
using System.Drawing;
using System.Text;

namespace Melnotro.Comments.Exporter.Report;

/// <summary>
/// Comments report page
/// </summary>
public class ReportPage : IExportCommentsPage
{

    /// <summary>
    /// Stays null until GatherHyperlinks runs, so GetHyperlinks and the debug drawing in RenderToDC
    /// depend on it having run first.
    /// </summary>
    ILocatedHyperlinkList hyperlinks;

    /// <summary>
    /// Gets and sets entire document design Id
    /// </summary>
    public string EntireDocumentDesignID { get; set; }

    /// <summary>
    /// Gets the graphic debug information
    /// </summary>
    public string GraphicDebugInfo { get; }

    /// <summary>
    /// Gets and sets if page is for an entire document
    /// </summary>
    public bool IsEntireDocumentDesign { get; set; }

    /// <summary>
    /// Gets the page number
    /// </summary>
    public int PageNumber { get; }

    /// <summary>
    /// Gets the report rows
    /// </summary>
    public List<ReportTableRow> Rows => rows;

    /// <summary>
    /// Gets the page size
    /// </summary>
    public Size Size { get; }

    /// <summary>
    /// Rows are drawn in list order, so later rows paint over earlier ones where they overlap.
    /// </summary>
    readonly List<ReportTableRow> rows = new List<ReportTableRow>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ReportPage"/> class.
    /// </summary>
    /// <param name="pageNumber">Page number</param>
    /// <param name="size">Page size</param>
    public ReportPage(int pageNumber, Size size, string graphicDebugInfo)
    {
        PageNumber = pageNumber;
        Size = size;
        GraphicDebugInfo = graphicDebugInfo;
    }

    /// <summary>
    /// Gathers the required anchors for <see cref="IExportCommentsPage.GetHyperlinks()"/>
    /// </summary>
    /// <param name="graphics">Graphics to gather from</param>
    public void GatherHyperlinks(Graphics graphics)
    {
        // A new list replaces the old one, so calling this again does not add duplicate links.
        var graphicHyperlinks = new LocatedHyperlinkList();

        // Each row adds its own link regions, measured with the given graphics so they line up
        // with the drawn text.
        rows.ForEach(row => row.GatherHyperlinks(graphicHyperlinks, graphics));

        hyperlinks = graphicHyperlinks;
    }

    // IExportCommentsPage
    public int GetHeight() => Size.Height;

    public int GetWidth() => Size.Width;

    public ILocatedHyperlinkList GetHyperlinks() => hyperlinks;

    public void RenderToDC(nint argDC)
    {
        // The graphics object is disposed at the end of the block; the device context itself stays
        // with the caller.
        using (var graphics = CommonHelpers.PrepareGraphics(argDC))
        {
            foreach (var row in Rows)
                row.Draw(graphics);

            // The debug overlay is drawn after the rows so it sits on top of the content.
            if (CommonHelpers.ShowDebugInfo)
            {
                // The orange frame marks the page bounds so layout overflow is easy to see.
                graphics.DrawRectangle(new Pen(Color.DarkOrange, 3), 0, 0, Size.Width, Size.Height);

                var tooltips = GetHyperlinks();
                // Outlines each link region in blue to check it against the drawn text.
                for (int index = 0; index < tooltips.GetCount(); index++)
                {
                    var region = tooltips.GetLocatedHyperlinkByIndex(index).GetRegion();
                    graphics.DrawRectangle(new Pen(Color.Blue), Convert.ToSingle(region.GetLeft()),
                        Convert.ToSingle(region.GetTop()), Convert.ToSingle(region.GetRight() - region.GetLeft()),
                        Convert.ToSingle(region.GetBottom() - region.GetTop()));
                }

                // Puts the layout-time graphics state next to the paint-time state so differences
                // between the two contexts can be seen.
                StringBuilder debugInfo = new StringBuilder();
                debugInfo.AppendLine($"PageNumber : {PageNumber}");
                debugInfo.AppendLine($"PageWidth : {Size.Width}");
                debugInfo.AppendLine($"PageHeight : {Size.Height}");
                debugInfo.AppendLine("");
                debugInfo.AppendLine("Calculate graphics:");
                debugInfo.AppendLine(GraphicDebugInfo);
                debugInfo.AppendLine("");
                debugInfo.AppendLine("Paint graphics:");
                debugInfo.AppendLine(CommonHelpers.BuildDebugInfo(graphics));

                // The text is rotated 45 degrees counterclockwise and starts at mid-height, so it
                // runs up across the page like a watermark.
                graphics.RotateTransform(-45);
                graphics.DrawString($"{debugInfo}", new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold), new SolidBrush(System.Drawing.Color.DarkGray), 0, Size.Height / 2,
                    new StringFormat(StringFormatFlags.NoClip));
                // Resets the rotation so nothing drawn after this point is rotated.
                graphics.ResetTransform();
            }
        }
    }

    public bool GetIsEntireDocumentDesign() => IsEntireDocumentDesign;

    public string GetEntireDocumentDesignID() => EntireDocumentDesignID;
}
