using Melnotro.Comments.Exporter.Report;
using Rt_Comments.Interfaces;
using System.Linq;

namespace Melnotro.Comments.Exporter;

/// <summary>
/// Page renderer for comments report
/// </summary>
public class ExportCommentsPageRenderer : IExportCommentsPageRenderer
{
    /// <summary>
    /// The settings objects are held by reference, so changes made to them take effect only on the
    /// next Refresh.
    /// </summary>
    private readonly IExportCommentsSettings commentsSettings;
    private readonly string documentPath;
    private readonly IExportCommentsRendererSettings rendererSettings;
    private readonly ReportTable table;

    /// <summary>
    /// Initializes a new instance of the <see cref="ExportCommentsPageRenderer"/> class.
    /// </summary>
    /// <param name="documentPath">Document path.</param>
    /// <param name="commentsSettings">Export comments settings.</param>
    /// <param name="rendererSettings">Export comments renderere settings.</param>
    public ExportCommentsPageRenderer(string documentPath,
        IExportCommentsSettings commentsSettings, IExportCommentsRendererSettings rendererSettings)
    {
        this.documentPath = documentPath;
        this.commentsSettings = commentsSettings;
        this.rendererSettings = rendererSettings;

        // The table starts empty; GetPage and GetPageCount see no pages until Refresh has run
        // Rebuild.
        table = new ReportTable();
    }

    // IExportCommentsPageRenderer
    /// <summary>
    /// Gets a page.
    /// </summary>
    /// <param name="argPageNumber">Page number.</param>
    /// <returns>Returns comments export page instance.</returns>
    public IExportCommentsPage GetPage(int argPageNumber) => table.Pages[argPageNumber];

    /// <inheritdoc />
    public int GetPageCount() => table.Pages.Count();

    /// <inheritdoc />
    public void Refresh()
    {
        // Rebuilds every page from the current settings, so page numbers and counts from before
        // this call no longer hold.
        table.Rebuild(documentPath, commentsSettings, rendererSettings);
    }
}
