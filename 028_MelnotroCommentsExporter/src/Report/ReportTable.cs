using System.Drawing;
using System.IO;
using Melnotro.Comments.Exporter.Helpers;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.Exporter.Report;

/// <summary>
/// The comments report of one document: with the entire design included, a first page that the
/// host fills with the document's design; then a header row (the document, linked to its file,
/// and the period) and a row per comment thread of the document in that period, by number,
/// flowed over pages of the renderer's size.
/// </summary>
public class ReportTable
{
    private const string CommentsServerModuleName = "Comments";

    public List<ReportPage> Pages { get; } = new List<ReportPage>();

    public void Rebuild(string documentPath, IExportCommentsSettings settings, IExportCommentsRendererSettings rendererSettings)
    {
        Pages.Clear();
        var size = new Size(rendererSettings.GetPageWidth(), rendererSettings.GetPageHeight());
        using var graphics = CommonHelpers.PrepareGraphics(rendererSettings.GetReferenceDC());
        string debugInfo = CommonHelpers.BuildDebugInfo(graphics);

        var document = DXP.GlobalVars.DXPWorkSpace?.DM_GetDocumentFromPath(documentPath) as RT_Workspace.IDocument;
        if (settings.GetIncludeEntireDesign())
        {
            Pages.Add(new ReportPage(Pages.Count, size, debugInfo)
            {
                IsEntireDocumentDesign = true,
                EntireDocumentDesignID = document?.DM_DocumentID()
            });
        }

        var rows = new List<ReportTableRow> { HeaderRow(documentPath, settings) };
        rows.AddRange(GetThreads(document, settings).Select(ThreadRow));

        float margin = size.Width / 20f;
        float width = size.Width - 2 * margin;
        ReportPage page = null;
        float top = 0;
        foreach (var row in rows)
        {
            float height = row.Layout(graphics, PointF.Empty, width);
            // A row goes to a new page when it does not fit below the last one; a row taller than
            // a page stands alone on its page.
            if (page == null || (page.Rows.Count > 0 && top + height > size.Height - margin))
            {
                page = new ReportPage(Pages.Count, size, debugInfo);
                Pages.Add(page);
                top = margin;
            }
            row.Layout(graphics, new PointF(margin, top), width);
            page.Rows.Add(row);
            top += height;
        }

        foreach (var reportPage in Pages)
            reportPage.GatherHyperlinks(graphics);
    }

    private static ReportTableRow HeaderRow(string documentPath, IExportCommentsSettings settings)
    {
        string fileName = Path.GetFileName(documentPath);
        var link = Uri.TryCreate(documentPath, UriKind.Absolute, out var uri) ? new ReportTableRow.Link(fileName, uri.AbsoluteUri) : null;
        return new ReportTableRow("Comments: " + fileName, PeriodText(settings), link);
    }

    private static string PeriodText(IExportCommentsSettings settings)
    {
        double from = settings.GetPeriodFrom(), to = settings.GetPeriodTo();
        if (from == 0 && to == 0)
            return "All comments";
        return "Comments " + (from != 0 ? "from " + DateTime.FromOADate(from).ToString("d") + " " : string.Empty)
            + (to != 0 ? "to " + DateTime.FromOADate(to).ToString("d") : string.Empty);
    }

    private static ReportTableRow ThreadRow(ICommentThread thread)
    {
        string state = thread.GetIsClosed() ? " (closed)" : string.Empty;
        string title = $"#{thread.GetNumber()}{state} {thread.GetCreatedBy()}, {DateTime.FromOADate(thread.GetCreatedAt()):g}";
        return new ReportTableRow(title, thread.GetText());
    }

    /// <summary>
    /// The document's threads that the comments server holds, created in the settings' period (a
    /// zero bound is open), by number; none without the document or the comments server.
    /// </summary>
    private static IEnumerable<ICommentThread> GetThreads(RT_Workspace.IDocument document, IExportCommentsSettings settings)
    {
        var service = (DXP.GlobalVars.Client?.GetServerModuleByName(CommentsServerModuleName) as ICommentServerModule)?.GetCommentService();
        var list = document == null ? null : service?.GetDocumentCommentThreads(document.DM_Project()?.DM_ManagedProjectGUID(), document.DM_DocumentID());
        if (list == null)
            return Enumerable.Empty<ICommentThread>();

        double from = settings.GetPeriodFrom(), to = settings.GetPeriodTo();
        return Enumerable.Range(0, list.GetCount())
            .Select(list.GetThread)
            .Where(thread => (from == 0 || thread.GetCreatedAt() >= from) && (to == 0 || thread.GetCreatedAt() <= to))
            .OrderBy(thread => int.TryParse(thread.GetNumber(), out int number) ? number : int.MaxValue)
            .ToList();
    }
}
