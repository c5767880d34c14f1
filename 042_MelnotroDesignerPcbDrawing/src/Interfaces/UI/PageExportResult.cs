// The drawing designer's own page export result, which no file of the tree held: written from its
// callers in this part (a written file and the id of the page it holds; none for all pages in one).
namespace Melnotro.Designer.PcbDrawing.Interfaces.UI
{
    public class PageExportResult
    {
        public PageExportResult(string fileName, string pageId)
        {
            FileName = fileName;
            PageId = pageId;
        }

        public string FileName { get; }

        public string PageId { get; }
    }
}
