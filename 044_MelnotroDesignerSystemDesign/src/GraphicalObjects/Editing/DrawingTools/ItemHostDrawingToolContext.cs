using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools
{
    /// <summary>
    /// The item a drawn item would connect to (its host), chosen among the items under the mouse,
    /// and where and in which direction it connects, as the host's drag-drop behaviour sees it from
    /// the points it is looked at from.
    /// </summary>
    public class ItemHostDrawingToolContext : DrawingToolContextBase
    {
        private Func<IEnumerable<DrawingDocumentItem>, DrawingDocumentItem> hostSelector = items => items.FirstOrDefault();
        private Point positionLookFrom;
        private Point directionLookFrom;

        public ItemHostDrawingToolContext()
        {
            RegisterSourceHandler<DrawingHitTestResult[]>(Update);
            RegisterSourceHandler<ItemHostDrawingToolContext>(Update);
        }

        /// <summary>
        /// A host given directly, looked at from the position.
        /// </summary>
        public ItemHostDrawingToolContext(DrawingDocumentItem host, Point position) : this()
        {
            Host = host;
            positionLookFrom = position;
            directionLookFrom = position;
        }

        public DrawingDocumentItem Host { get; private set; }

        /// <summary>
        /// The host itself when it is a drag-drop host, else its drag-drop behaviour; null without one.
        /// </summary>
        public IDragDropHost HostDragDropBehaviour => Host as IDragDropHost ?? Host?.GetBehaviours<IDragDropHost>().FirstOrDefault();

        public Point? HostConnectPosition => HostDragDropBehaviour?.GetObservablePoint(positionLookFrom);

        public Vector HostConnectDirection => HostDragDropBehaviour?.GetDirection(directionLookFrom) ?? Vectors.Empty;

        /// <summary>
        /// A host that gives a point to connect to.
        /// </summary>
        public bool ValidHost => HostConnectPosition.HasValue;

        public void SetHostSelector(Func<IEnumerable<DrawingDocumentItem>, DrawingDocumentItem> selector)
        {
            hostSelector = selector;
        }

        public void SetHost(DrawingDocumentItem host)
        {
            Host = host;
        }

        public void SetPositionLookFrom(Point point)
        {
            positionLookFrom = point;
        }

        public void SetDirectionLookFrom(Point point)
        {
            directionLookFrom = point;
        }

        /// <summary>
        /// The host is chosen among the items hit; both points it is looked at from become the
        /// mouse's point on the page.
        /// </summary>
        private void Update(DrawingHitTestResult[] hitTestResults)
        {
            Host = hostSelector(hitTestResults.Where(r => r.DrawingItem != null).Select(r => r.DrawingItem));
            DrawingHitTestResult pageResult = hitTestResults.FirstOrDefault(r => r.Page != null);
            if (pageResult != null)
            {
                positionLookFrom = pageResult.PointOnPage;
                directionLookFrom = pageResult.PointOnPage;
            }
        }

        private void Update(ItemHostDrawingToolContext other)
        {
            Host = other.Host;
            positionLookFrom = other.positionLookFrom;
            directionLookFrom = other.directionLookFrom;
        }
    }
}
