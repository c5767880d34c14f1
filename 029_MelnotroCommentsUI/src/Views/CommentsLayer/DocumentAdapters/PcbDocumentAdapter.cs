/*
 * Adapts a PCB server document to the comments layer, using the board's graphical view to convert
 * between board and client coordinates. When the document or its board yields no such view, the
 * conversions fail and marker positioning returns false, while zooming does nothing but still
 * returns true. Comment placement is started by sending a command to the current view, and the
 * subscription methods do nothing. Marker positioning converts a graphical thread's area corners
 * and pin point into client space, then writes the pin location and the highlighted rectangle back
 * onto the marker.
 */
using System;
using System.Drawing;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Views.CommentsLayer.Events;
using Melnotro.Comments.UI.Views.CommentsLayer.Markers;
using GraphicalInterface;
using PCBInterfaces;
using RT_ClientServerInterface;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters
{
    internal class PcbDocumentAdapter : IGraphicalLayerDocumentAdapter
    {
        private const string CreateCommentThreadCommand = "CreateCommentThread";
        /// <summary>
        /// This stays null unless the document is a PCB document whose board returns a graphical
        /// view. Every method that uses it checks for null first.
        /// </summary>
        private readonly IPCBGraphicalViewInterface pcbGraphicalView;
        /// <summary>
        /// A 10 by 10 box that is centred on an area's midpoint by offsetting it by the 5 px
        /// radius.
        /// </summary>
        private readonly Size commentPinSizePx = new Size(10, 10);
        private const int commentPinRadiusPx = 5;
        /// <summary>
        /// The minimum half-extent, in client pixels, of the window zoomed to around a comment.
        /// </summary>
        private const int minViewAreaSize = 500;
        public event EventHandler<EventArgs> DocumentViewChanged;

        public bool CommentMarkerDragSupport { get; } = true;
        public event EventHandler<EventArgs> DocumentMouseClick;
        public event EventHandler<DocumentHitResultEventArgs> DocumentHitResultReady;

        public PcbDocumentAdapter(IServerDocument serverDocument)
        {
            ServerDocument = serverDocument;
            if (ServerDocument is IPCBDocumentInterface pcbDocument)
            {
                // The ?. yields null when GetIBoard returns null, so the type test fails and the
                // view stays null.
                if (pcbDocument.GetIBoard()?.GetState_GraphicalView() is IPCBGraphicalViewInterface graphicalViewInterface)
                {
                    this.pcbGraphicalView = graphicalViewInterface;
                }
            }
        }

        public IServerDocument ServerDocument { get; }

        public void EnterPlaceCommentMode(string parameters)
        {
            // A null parameter string is sent as an empty string.
            DxpHelper.SendCommandToCurrentView(CreateCommentThreadCommand, parameters ?? string.Empty);
        }

        public bool TryFixMarkerPositionOnScreen(CommentMarkerModel commentMarker, out bool isCommentedPartVisible)
        {
            // Visibility starts as true. It is still true when the method returns false because
            // there is no view or the thread is not graphical.
            isCommentedPartVisible = true;
            if (pcbGraphicalView != null)
            {
                if (commentMarker.CommentThread is ICommentThreadGraphical pcbCommentThread)
                {
                    bool isAreaThread = pcbCommentThread.GetKind() == TCommentThreadKind.ctkArea;
                    // A custom pin needs both text coordinates to be positive. A zero or negative
                    // value means the pin is derived from the area.
                    commentMarker.IsCustomPinLocation = pcbCommentThread.GetTextLeft() > 0 && pcbCommentThread.GetTextBottom() > 0;

                    // Both area corners must convert. A corner that maps to int.MinValue on either
                    // axis counts as off-screen.
                    if (!ToClientPoint(pcbCommentThread.GetAreaLeft(), pcbCommentThread.GetAreaBottom(), out int left, out int bottom) ||
                        !ToClientPoint(pcbCommentThread.GetAreaRight(), pcbCommentThread.GetAreaTop(), out int right, out int top))
                    {
                        isCommentedPartVisible = false;
                        return false;
                    }

                    // These flags record whether the corners come out reversed in client space.
                    // They choose both the rectangle's top-left corner and the board corner used
                    // as the default pin.
                    bool areaExpandToLeft = right < left;
                    bool areaExpandToTop = bottom < top;

                    int xPinLocation;
                    int yPinLocation;

                    if (commentMarker.IsCustomPinLocation)
                    {
                        xPinLocation = pcbCommentThread.GetTextLeft();
                        yPinLocation = pcbCommentThread.GetTextBottom();
                    }
                    else
                    {
                        // Example: area left 100, right 300, bottom 200, top 400, mapping to
                        // client left 50, right 150, bottom 200, top 100. Neither flag is set, so
                        // a non-area thread pins at board (300, 400). An area thread instead pins
                        // at the MidPoint of each axis.
                        xPinLocation = isAreaThread ? Utils.MidPoint(pcbCommentThread.GetAreaRight(), pcbCommentThread.GetAreaLeft()) :
                                       areaExpandToLeft ? pcbCommentThread.GetAreaLeft() : pcbCommentThread.GetAreaRight();
                        yPinLocation = isAreaThread ? Utils.MidPoint(pcbCommentThread.GetAreaTop(), pcbCommentThread.GetAreaBottom()) :
                                       areaExpandToTop ? pcbCommentThread.GetAreaBottom() : pcbCommentThread.GetAreaTop();
                    }

                    // A custom pin's text coordinates are treated as board coordinates and
                    // converted like the area corners.
                    if (!ToClientPoint(xPinLocation, yPinLocation, out int screenX, out int screenY))
                    {
                        isCommentedPartVisible = false;
                        return false;
                    }

                    commentMarker.CommentPinLocation = new Point(screenX, screenY);

                    Point lt;
                    Size size;
                    if (isAreaThread)
                    {
                        // Area threads get a pin-sized box. If MidPoint gives (100, 150), the
                        // offset moves it to (95, 145) with size 10 by 10.
                        lt = new Point(Utils.MidPoint(left, right), Utils.MidPoint(top, bottom));
                        lt.Offset(-commentPinRadiusPx, -commentPinRadiusPx);
                        size = commentPinSizePx;
                    }
                    else
                    {
                        // Other threads get a box spanning both client corners. With left 50,
                        // right 150, top 100, bottom 200, that is (50, 100) with size 100 by 100.
                        lt = new Point(areaExpandToLeft ? right : left, areaExpandToTop ? bottom : top);
                        size = new Size(Math.Abs(right - left), Math.Abs(bottom - top));
                    }

                    commentMarker.CommentedAreaRect = new Rectangle(lt, size);
                    return true;
                }
            }

            return false;
        }

        public bool ZoomToCommentPoint(CommentMarkerModel commentMarkerModel)
        {
            if (this.pcbGraphicalView != null)
            {
                if (commentMarkerModel.CommentThread is ICommentThreadGraphical pcbCommentThread)
                {
                    // Unlike TryFixMarkerPositionOnScreen, these conversions do not check for
                    // int.MinValue.
                    pcbGraphicalView.PCBLocationToClient(pcbCommentThread.GetAreaLeft(), pcbCommentThread.GetAreaTop(), out int left, out int top);
                    pcbGraphicalView.PCBLocationToClient(pcbCommentThread.GetAreaRight(), pcbCommentThread.GetAreaBottom(), out int right, out int bottom);

                    Rectangle rect = new Rectangle(left, top, right - left, bottom - top);
                    // For example, an 80 by 40 rect gives 500, and a 900 by 300 rect gives 900.
                    int viewAreaSize = Math.Max(minViewAreaSize, Math.Max(rect.Height, rect.Width));

                    // The window is centred on the client point (right, top) and extends
                    // viewAreaSize each way. With right 400, top 300 and size 500, it spans client
                    // (-100, -200) to (900, 800), which is then converted back to board
                    // coordinates.
                    pcbGraphicalView.ClientToPCBLocation(right - viewAreaSize, top - viewAreaSize,
                        out int docLeft, out int docTop);
                    pcbGraphicalView.ClientToPCBLocation(right + viewAreaSize, top + viewAreaSize,
                        out int docRight, out int docBottom);

                    this.pcbGraphicalView.ZoomOnRect(docLeft, docTop, docRight, docBottom, false, true);
                }
            }

            // Returns true even when there is no view or the thread is not graphical.
            return true;
        }

        public void PrepareCommentThread(ICommentThread thread, object hitResult)
        {
            // do nothing here for Comments in free space and area comments (they are just generic comments)
        }

        public void SubscribeOnDocumentNotifications()
        {
            //do nothing
        }

        public void UnSubscribeFromDocumentNotifications()
        {
            //do nothing
        }

        /// <summary>
        /// Within this class, the three events are raised only through these private helpers.
        /// </summary>
        private void RaiseDocumentViewChanged()
        {
            DocumentViewChanged?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseDocumentMouseClick()
        {
            DocumentMouseClick?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseDocumentHitResultReady()
        {
            // no context for document point needed for PCB, so all data needed for marker
            // can be initialized in CommentMarkerModel
            DocumentHitResultReady?.Invoke(this, new DocumentHitResultEventArgs(null));
        }

        public bool ToDocumentPoint(Point clientPoint, out Point documentPoint)
        {
            documentPoint = Point.Empty;
            if (pcbGraphicalView == null)
            {
                return false;
            }

            pcbGraphicalView.ClientToPCBLocation(clientPoint.X, clientPoint.Y, out int x, out int y);
            // Negative board coordinates are rejected, leaving the output as Point.Empty.
            if (x < 0 || y < 0)
            {
                return false;
            }

            documentPoint.X = x;
            documentPoint.Y = y;
            return true;
        }

        public bool ToClientPoint(Point documentPoint, out Point clientPoint)
        {
            clientPoint = Point.Empty;
            if (pcbGraphicalView == null)
            {
                return false;
            }
            
            pcbGraphicalView.PCBLocationToClient(documentPoint.X, documentPoint.Y, out int x, out int y);
            clientPoint.X = x;
            clientPoint.Y = y;
            // The point is filled in even on failure. int.MinValue on either axis marks the
            // conversion as failed.
            return clientPoint.X != int.MinValue && clientPoint.Y != int.MinValue;
        } 

        /// <summary>
        /// A wrapper over the Point overload. Its outputs are set even when it returns false.
        /// </summary>
        private bool ToClientPoint(int documentX, int documentY, out int clientX, out int clientY)
        {
            bool result = ToClientPoint(new Point(documentX, documentY), out Point clientPoint);
            clientX = clientPoint.X;
            clientY = clientPoint.Y;
            return result;
        }
    }
}
