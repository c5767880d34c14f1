using System;
using System.Drawing;
using Melnotro.Comments.UI.ViewModels;
using Melnotro.Comments.UI.Views.CommentsLayer.Events;
using Melnotro.Comments.UI.Views.CommentsLayer.Markers;
using Rt_Comments.Interfaces;
using RT_ClientServerInterface;

namespace Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters
{
    /// <summary>
    /// Unified way of work with different kinds of documents adapters
    /// </summary>
    internal interface IGraphicalLayerDocumentAdapter
    {
        // let IGraphicalLayerPainter subscribe on these events by his own
        // we pass EventArgs because of different reasons what to repaint
        // for example: in one case we should repaint only source document, in another 
        // the whole layer
        event EventHandler<EventArgs> DocumentViewChanged;
        /// <summary>
        /// Raised for mouse clicks on the document view; subscribers get plain EventArgs.
        /// </summary>
        event EventHandler<EventArgs> DocumentMouseClick;
        /// <summary>
        /// Carries the result of a hit test on the document, used to place a new comment thread.
        /// </summary>
        event EventHandler<DocumentHitResultEventArgs> DocumentHitResultReady;

        /// <summary>
        /// will return RT Server document, associated with founded document open document modal
        /// </summary>
        IServerDocument ServerDocument { get; }

        /// <summary>
        /// will return true if comment markers can be dragged on the document
        /// </summary>
        bool CommentMarkerDragSupport { get; }

        /// <summary>
        /// Subscribe and unsubscribe should be paired so document events do not reach an adapter no
        /// longer in use.
        /// </summary>
        void SubscribeOnDocumentNotifications();
        void UnSubscribeFromDocumentNotifications();

        /// <summary>
        /// shows comment panel in CommentPlaceMode
        /// </summary>
        /// <param name="parameters">two nested json objects enclosed in {}</param>
        /// {
        ///     "mode": "oneshot"/"staying",
        ///     "toggle": true/false,
        ///     "breakOnDocumentChanged": true/false/undefined,
        ///     "autoOpenDocumentWindow": true/false/undefined
        /// }
        void EnterPlaceCommentMode(string parameters);

        /// <summary>
        /// Returns false when the marker cannot be placed; the out flag tells whether the commented
        /// part is visible on screen.
        /// </summary>
        bool TryFixMarkerPositionOnScreen(CommentMarkerModel commentMarker, out bool isCommentedPartVisible);

        /// <summary>
        /// Prepares a new thread from the hit result delivered by DocumentHitResultReady; the
        /// result type depends on the adapter.
        /// </summary>
        void PrepareCommentThread(ICommentThread thread, object hitResult);

        /// <param name="commentMarkerModel">comment thread marker</param>
        /// <returns>True, if zoom was successfully</returns>
        bool ZoomToCommentPoint(CommentMarkerModel commentMarkerModel);

        /// <summary>
        /// Converts between client coordinates and document coordinates; false means the point
        /// could not be converted and the out value should not be used.
        /// </summary>
        bool ToDocumentPoint(Point clientPoint, out Point documentPoint);

        bool ToClientPoint(Point documentPoint, out Point clientPoint);
    }
}
