/*
 * Bridges drawing-document comment marks and the comments server module. It starts that module
 * lazily, creates and updates comment threads from marks, and copies thread state (kind, id,
 * label, area, text anchor, freehand lines, resolved flag, attached object) back into marks.
 * Positions cross between the two sides through a fixed scale factor, because the service stores
 * integer coordinates and the document uses doubles. Threads are found by project GUID plus thread
 * id, and the project is found from the mark's document file path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using Rt_Comments.Interfaces;
using Melnotro.Controls.Wpf.DragDropSupport;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Commenting;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.Implementation.Commenting
{
    [Export(typeof(IDrawingCommentsService))]
    internal class CommentsDocumentService : IDrawingCommentsService
    {
        /// <summary>
        /// Value stored under the "DocumentType" extra property of every thread this class creates.
        /// </summary>
        private const string ExtraPropertyDocumentTypeMbs = "MBS";
        /// <summary>
        /// Scale between document doubles and service ints that keeps five decimal digits: 1.5
        /// becomes 150000, and a coordinate beyond about ±21474.8 no longer fits in an int.
        /// </summary>
        private const double ServiceIntCoordinatesFactor = 100000;

        private ICommentService commentsService;

        /// <summary>
        /// On first access this starts the "Comments" server module and caches its service. If the
        /// module is missing or is not an ICommentServerModule, the cache stays null, so every
        /// later access starts and looks up the module again.
        /// </summary>
        private ICommentService CommentsService
        {
            get
            {
                if (commentsService == null)
                {
                    GlobalVars.Client.StartServer("Comments");
                    IServerModule serverModule = GlobalVars.Client.GetServerModuleByName("Comments");
                    commentsService = (serverModule as ICommentServerModule)?.GetCommentService();
                }

                return commentsService;
            }
        }

        /// <summary>
        /// Reading this property runs the lazy server start, so a check here has that side effect.
        /// </summary>
        public bool Initialized => CommentsService != null;

        /// <summary>
        /// Returns true only when the project is non-null, the "SdDoc" feature is available, the
        /// project is an IDXPProject and the service allows commenting on it. A missing service
        /// makes the != true checks fail, so the result is false.
        /// </summary>
        public bool IsCommentingAvailable(IProject project)
        {
            if (project == null)
            {
                return false;
            }

            string lastMessage;
            if (CommentsService?.CommentsFeatureAvailable("SdDoc", out lastMessage) != true)
            {
                return false;
            }

            var dxpProject = project as IDXPProject;
            if (dxpProject == null)
            {
                return false;
            }

            if (CommentsService?.CommentingAvailable(dxpProject, string.Empty, string.Empty, out lastMessage) != true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Any open popup is closed first. When the mark's page has a renderer, the popup opens at
        /// the given position, or else at the mark's text anchor, mapped to screen and then to
        /// logical pixels. Without a renderer it opens left-aligned at the top-right corner of the
        /// editor form.
        /// </summary>
        public void ShowCommentPopup(
            IDrawingDocumentUI ui,
            CommentMarkDocumentItem mark,
            Point? specificPosition = null)
        {
            var project = GlobalVars.Client.GetDocumentByPath(mark.Page.Document.FileName)
                    ?.GetProject();
            var projectGuid = GetProjectGuid(project);

            CommentsService?.CloseActiveCommentThreadPopup();

            if (TryGetScreenPosition(ui, mark.Page, specificPosition ?? mark.TextPosition, out var targetedScreenPosition))
            {
                var logicalPosition = DpiHelper.DevicePixelsToLogical(targetedScreenPosition);
                CommentsService.ShowCommentThreadPopup(projectGuid, mark.CommentsThreadId, (int)logicalPosition.X, (int)logicalPosition.Y);
            }
            else
            {
                var position = ui.EditorView.Form.PointToScreen(new System.Drawing.Point(ui.EditorView.Form.Width, 0));
                var logicalPosition = DpiHelper.DevicePixelsToLogical(new Point(position.X, position.Y));
                CommentsService.ShowCommentThreadPopupEx(projectGuid, mark.CommentsThreadId, (int)logicalPosition.X, (int)logicalPosition.Y, TPopupHorizontalAlignment.phaLeft, null, null);
            }
        }

        /// <summary>
        /// The thread's "LwTaskHrid" extra property becomes the label when it is non-empty; both
        /// helper checks read that same key. Otherwise the thread's number is used.
        /// </summary>
        public string GetCommentMarkText(ICommentThread commentThread)
        {
            if (TryGetLwTaskId(commentThread, out string _) &&
                TryGetLwTaskHrid(commentThread, out string taskHrid))
            {
                return taskHrid;
            }

            return commentThread.GetNumber();
        }

        /// <summary>
        /// Builds a graphical thread keyed by the project GUID and the logical document's unique
        /// id, and tags it with the document type and file name. It copies the kind, attached
        /// object id and coordinates from the mark, then registers the thread with the service
        /// using the given screen handle.
        /// </summary>
        public ICommentThreadGraphical CreateCommentsThread(CommentMarkDocumentItem commentMark, IntPtr screen)
        {
            var commnetContainingDocument = commentMark.Page.Document;
            var commentContainingProject = GlobalVars.Client.GetDocumentByPath(commnetContainingDocument.FileName).GetProject();
            var projectGuid = GetProjectGuid(commentContainingProject);
            var newCommentThread = CommentsService.CreateCommentThreadGraphical();
            newCommentThread.SetEntityId(projectGuid);
            newCommentThread.SetDocumentUniqueId(commentMark.Page.Document.LogicalDocument.UniqueId);
            newCommentThread.AddOrSetExtraProperty("DocumentType", ExtraPropertyDocumentTypeMbs);
            newCommentThread.AddOrSetExtraProperty("DocumentName", commnetContainingDocument.FileName);
            newCommentThread.SetKind(commentMark.CommentKind);
            newCommentThread.SetObjectUniqueId(commentMark.CommentedObjectId?.ToString(CultureInfo.InvariantCulture));

            SetCoordinates(newCommentThread, commentMark);

            CommentsService.AddCommentThread(newCommentThread, screen);

            return newCommentThread;
        }

        /// <summary>
        /// Copies thread state into the mark. The casts require an ICommentThreadGraphical; any
        /// other thread type raises InvalidCastException.
        /// </summary>
        public void UpdateCommentMark(CommentMarkDocumentItem commentMark, ICommentThread commentThread)
        {
            commentMark.CommentKind = commentThread.GetKind();
            commentMark.CommentsThreadId = commentThread.GetThreadId();
            commentMark.Text = GetCommentMarkText(commentThread);

            SetCoordinates(commentMark, (ICommentThreadGraphical)commentThread);
            SetFreehandDrawing(commentMark, (ICommentThreadGraphical)commentThread);

            // Only the tcsResolved status counts as resolved; every other status clears the flag.
            commentMark.Resolved = commentThread.GetStatus() == (int)TCommentThreadStatus.tcsResolved;

            var attachedTo = ((ICommentThreadGraphical)commentThread).GetObjectUniqueId();
            // The attached object is found by comparing its persistent id, ignoring case, across
            // all pages. If nothing matches, null is passed to SetAttachedTo, and a match that is
            // not a DrawingDocumentItem makes the cast throw.
            if (string.IsNullOrEmpty(attachedTo) == false)
            {
                var drawinObject = commentMark.Document.Pages
                    .SelectMany(page => page.Items)
                    .OfType<ICommentableDocumentItem>()
                    .FirstOrDefault(drawingItem => string.Equals(attachedTo, drawingItem.PersistentId?.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase));
                commentMark.SetAttachedTo((DrawingDocumentItem)drawinObject, false);
            }
        }

        /// <summary>
        /// Writes the mark's kind into the thread object the service returns, and for graphical
        /// threads also the attached object id and the coordinates. Nothing is sent to the server
        /// here. The thread is looked up by the mark's own CommentsThreadId.
        /// </summary>
        public void UpdateCommentThread(string threadId, CommentMarkDocumentItem commentMark)
        {
            if (!TryGetThreadObject(commentMark, out var commentThread))
            {
                return;
            }

            commentThread.SetKind(commentMark.CommentKind);

            if (commentThread is ICommentThreadGraphical targetCommentThread)
            {
                targetCommentThread.SetObjectUniqueId(commentMark.CommentedObjectId?.ToString(CultureInfo.InvariantCulture));
                SetCoordinates(targetCommentThread, commentMark);
            }
        }

        /// <summary>
        /// Both lookups return the thread for the mark's id, so the second call fetches the object
        /// that was just edited and pushes it. By then the property call inside the lookup has
        /// filled the field.
        /// </summary>
        public void UpdateThreadOnServer(CommentMarkDocumentItem commentMark)
        {
            UpdateCommentThread(commentMark.CommentsThreadId, commentMark);

            if (!TryGetThreadObject(commentMark, out var commentThread))
            {
                return;
            }

            commentsService.UpdateCommentThread(commentThread);
        }

        public void CloseActivePopup()
        {
            CommentsService?.CloseActiveCommentThreadPopup();
        }

        /// <summary>
        /// Converts each point to service coordinates and stores the line as one small polyline
        /// drawing item on the mark's thread. An empty list still adds a polyline that has no
        /// vertices.
        /// </summary>
        public void AddFreehandLine(CommentMarkDocumentItem mark, IList<Point> line)
        {
            var project = GlobalVars.Client.GetDocumentByPath(mark.Page.Document.FileName)?.GetProject();
            // A null project passes a null id to the lookup.
            var commentThreadGraphical = (ICommentThreadGraphical)CommentsService.GetCommentThread(GetProjectGuid(project), mark.CommentsThreadId);
            var drawingItem = (IPolylineDrawingItem)commentThreadGraphical.CreateDrawingItem(TDrawingItemType.ditPolyline);
            drawingItem.SetLineSize(TDrawingLineSize.dlsSmall);

            foreach (var point in line)
            {
                var serviceVertex = new Basic.TPoint()
                {
                    X = ToServiceCoords(point.X),
                    Y = ToServiceCoords(point.Y)
                };
                drawingItem.AddVertex(serviceVertex);
            }

            commentThreadGraphical.AddDrawingItem(drawingItem);
        }

        /// <summary>
        /// Returns the service's answer directly. Unlike the null-checked calls, this throws if the
        /// service could not be obtained.
        /// </summary>
        public bool PreviewPlaceComment()
        {
            return CommentsService.PreviewPlaceComment();
        }

        private bool TryGetLwTaskId(ICommentThread thread, out string taskId)
        {
            taskId = thread.GetExtraProperty("LwTaskHrid");
            return string.IsNullOrEmpty(taskId) == false;
        }

        private bool TryGetLwTaskHrid(ICommentThread thread, out string taskHrid)
        {
            taskHrid = thread.GetExtraProperty("LwTaskHrid");
            return string.IsNullOrEmpty(taskHrid) == false;
        }

        /// <summary>
        /// A null Area is stored as zeros. The text anchor is a single point, so its left and right
        /// both get X and its top and bottom both get Y.
        /// </summary>
        private void SetCoordinates(ICommentThreadGraphical targetCommentThread, CommentMarkDocumentItem documentItem)
        {
            targetCommentThread.SetAreaLeft(ToServiceCoords(documentItem.Area?.Left ?? 0));
            targetCommentThread.SetAreaRight(ToServiceCoords(documentItem.Area?.Right ?? 0));
            targetCommentThread.SetAreaTop(ToServiceCoords(documentItem.Area?.Top ?? 0));
            targetCommentThread.SetAreaBottom(ToServiceCoords(documentItem.Area?.Bottom ?? 0));
            targetCommentThread.SetTextLeft(ToServiceCoords(documentItem.TextPosition.X));
            targetCommentThread.SetTextRight(ToServiceCoords(documentItem.TextPosition.X));
            targetCommentThread.SetTextTop(ToServiceCoords(documentItem.TextPosition.Y));
            targetCommentThread.SetTextBottom(ToServiceCoords(documentItem.TextPosition.Y));
        }

        /// <summary>
        /// Rebuilds Area and TextPosition from the service ints. The Rect constructor accepts two
        /// corners in any order, so swapped edges still give a valid rect.
        /// </summary>
        public void SetCoordinates(CommentMarkDocumentItem targetDocumentItem, ICommentThreadGraphical sourceCommentThread)
        {
            Rect area = new Rect(
                FromServiceCoords(
                    sourceCommentThread.GetAreaLeft(),
                    sourceCommentThread.GetAreaTop()),
                FromServiceCoords(
                    sourceCommentThread.GetAreaRight(),
                    sourceCommentThread.GetAreaBottom()));

            Rect textPosition = new Rect(
                FromServiceCoords(
                    sourceCommentThread.GetTextLeft(),
                    sourceCommentThread.GetTextTop()),
                FromServiceCoords(
                    sourceCommentThread.GetTextRight(),
                    sourceCommentThread.GetTextBottom()));

            // Text edges that are all zero count as never set, and the anchor then falls back to
            // the area's centre. Otherwise the corner nearest that centre is chosen. For a text
            // rect written by the other overload all four corners are the same point, so that
            // point is the one returned.
            bool notInitializedTextPosition = IsNotInitializedRect(textPosition);

            targetDocumentItem.Area = area;
            targetDocumentItem.TextPosition = notInitializedTextPosition ? area.GetCenter() : 
                GetClosesPoint(area.GetCenter(), new[]
                {
                    textPosition.BottomLeft,
                    textPosition.BottomRight,
                    textPosition.TopLeft,
                    textPosition.TopRight,
                });
        }

        /// <summary>
        /// Each polyline with at least one vertex becomes one freehand line on the mark, closed by
        /// StopFreehandDrawingLine. Empty polylines are skipped without calling it, and other
        /// drawing item types are ignored.
        /// </summary>
        private void SetFreehandDrawing(CommentMarkDocumentItem targetDocumentItem, ICommentThreadGraphical sourceCommentThread)
        {
            int drawingItemCount = sourceCommentThread.GetDrawingItemCount();
            for (int i = 0; i < drawingItemCount; i++)
            {
                if (sourceCommentThread.GetDrawingItem(i) is IPolylineDrawingItem drawingItem)
                {
                    int vertexCount = drawingItem.GetVerticesCount();
                    if (vertexCount == 0)
                    {
                        continue;
                    }

                    for (int j = 0; j < vertexCount; j++)
                    {
                        var serviceVertex = drawingItem.GetVertex(j);
                        var vertex = FromServiceCoords(serviceVertex.X, serviceVertex.Y);

                        targetDocumentItem.AppendFreehandPoint(vertex);
                    }

                    targetDocumentItem.StopFreehandDrawingLine();
                }
            }
        }

        /// <summary>
        /// The cast truncates toward zero: 0.0000019 becomes 0 and -1.234567 becomes -123456.
        /// </summary>
        private int ToServiceCoords(double documentCoordinate)
        {
            return (int)(documentCoordinate * ServiceIntCoordinatesFactor);
        }

        /// <summary>
        /// Dividing by the double factor keeps the fraction, so 150000 gives 1.5.
        /// </summary>
        private Point FromServiceCoords(int serviceCoordinateX, int serviceCoordinateY)
        {
            return new Point(
                serviceCoordinateX / ServiceIntCoordinatesFactor,
                serviceCoordinateY / ServiceIntCoordinatesFactor);
        }

        /// <summary>
        /// Returns the first point with the smallest distance, so on a tie the earlier point wins,
        /// and an empty sequence throws ArgumentException. The null check lets the first point be
        /// taken even though minDistance starts as NaN.
        /// </summary>
        private Point GetClosesPoint(Point point, IEnumerable<Point> points)
        {
            Point? closestPoint = null;
            double minDistance = double.NaN;
            foreach (var inputPoint in points)
            {
                var currentDistance = (point - inputPoint).Length;
                if (closestPoint == null || currentDistance < minDistance)
                {
                    closestPoint = inputPoint;
                    minDistance = currentDistance;
                }
            }

            if (closestPoint == null)
            {
                throw new ArgumentException("No actual input points.");
            }

            return closestPoint.Value;
        }

        private bool IsNotInitializedRect(Rect rect)
        {
            return rect.Left == 0 && rect.Top == 0 && rect.Right == 0 && rect.Bottom == 0;
        }

        /// <summary>
        /// Maps a page point to the renderer's canvas and then to screen coordinates in device
        /// pixels, which callers convert to logical units. If the page has no renderer, it returns
        /// false with a NaN point.
        /// </summary>
        private bool TryGetScreenPosition(IDrawingDocumentUI ui, DrawingDocumentPage page, Point drawingPosition, out Point position)
        {
            var pageRenderer = ui.GetPageRenderer(page);
            if (pageRenderer == null)
            {
                position = new Point(double.NaN, double.NaN);
                return false;
            }

            var positionOnCanvas = pageRenderer.PointOnPageToCanvas(drawingPosition);
            position = pageRenderer.Control.PointToScreen(positionOnCanvas);
            return true;
        }

        /// <summary>
        /// Returns false when the service finds no thread for the mark's project and id. A non-null
        /// thread that is not an ICommentThreadGraphical makes the cast throw.
        /// </summary>
        private bool TryGetThreadObject(CommentMarkDocumentItem commentMark, out ICommentThread thread)
        {
            var fakeProject = GlobalVars.Client.GetDocumentByPath(commentMark.Page.Document.FileName)?.GetProject();
            thread = (ICommentThreadGraphical)CommentsService.GetCommentThread(GetProjectGuid(fakeProject), commentMark.CommentsThreadId);
            return thread != null;
        }

        /// <summary>
        /// Prefers the managed project GUID and falls back to the offline GUID when the managed one
        /// is null or empty. A null project gives null.
        /// </summary>
        private string GetProjectGuid(IProject project)
        {
            if (project == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(project.DM_ManagedProjectGUID()))
            {
                return project.DM_OfflineProjectGUID();
            }

            return project.DM_ManagedProjectGUID();
        }
    }
}
