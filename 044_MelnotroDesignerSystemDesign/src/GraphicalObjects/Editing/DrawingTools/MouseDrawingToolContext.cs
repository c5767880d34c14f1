using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    /// <summary>
    /// Where the mouse is, from the latest hit test: its point on the page, whether it is on a page,
    /// and the items under it, the topmost first.
    /// </summary>
    public class MouseDrawingToolContext : DrawingToolContextBase
    {
        public MouseDrawingToolContext()
        {
            RegisterSourceHandler<DrawingHitTestResult[]>(Update);
        }

        public Point Position { get; private set; }

        public bool IsInsidePage { get; private set; }

        public DrawingDocumentItem[] ItemsOver { get; private set; } = new DrawingDocumentItem[0];

        /// <summary>
        /// Null when no item is under the mouse.
        /// </summary>
        public DrawingDocumentItem TopItemOver => ItemsOver.FirstOrDefault();

        private void Update(DrawingHitTestResult[] hitTestResults)
        {
            DrawingHitTestResult pageResult = hitTestResults.FirstOrDefault(r => r.Page != null);
            IsInsidePage = pageResult != null;
            if (pageResult != null)
            {
                Position = pageResult.PointOnPage;
            }

            ItemsOver = hitTestResults.Where(r => r.DrawingItem != null).Select(r => r.DrawingItem).ToArray();
        }
    }
}
