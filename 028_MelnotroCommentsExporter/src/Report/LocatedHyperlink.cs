using RT_CommonInterfaces;
using RT_Outputs;

namespace Melnotro.Comments.Exporter.Report;

/// <summary>
/// Tooltips position for PDF
/// </summary>
public class LocatedHyperlink : ILocatedHyperlink
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LocatedHyperlink"/> class.
    /// </summary>
    public LocatedHyperlink(IHyperlink hyperlink, IRectangleD region)
    {
        // The region is given in page coordinates, the same space that RenderToDC draws in.
        Hyperlink = hyperlink;
        Region = region;
    }

    /// <summary>
    /// Gets and sets the hyperlink object
    /// </summary>
    public IHyperlink Hyperlink { get; set; }

    /// <summary>
    /// Gets and sets the region rectangle
    /// </summary>
    public IRectangleD Region { get; set; }

    // ILocatedHyperlink
    public IHyperlink GetHyperlink() => Hyperlink;

    /// <summary>
    /// Returns the stored reference, not a copy.
    /// </summary>
    public IRectangleD GetRegion() => Region;
}
