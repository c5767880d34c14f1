using System;
using System.Windows;
using Melnotro.Comments.UI.ViewModels;
using Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters;
using Melnotro.Comments.UI.Views.CommentsLayer.Events;
using Melnotro.Comments.UI.Views.CommentsLayer.Markers;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.UI.Views.CommentsLayer.Painters
{
    /// <summary>
    /// Classes that support IGraphicalLayerPainter can draw comment markers on a source document
    /// </summary>
    internal interface IGraphicalLayerPainter
    {
        /// <summary>
        /// Raised after a paint, so listeners can act on the drawn layer.
        /// </summary>
        event EventHandler<LayerPaintedEventArgs> LayerPainted;
        event EventHandler<CommentMarkerSelectedEventArgs> CommentMarkerSelected;

        /// <summary>
        /// Show graphical layer
        /// </summary>
        void ShowLayer();

        /// <summary>
        /// Hide graphical layer
        /// </summary>
        void HideLayer();

        /// <summary>
        /// Remove all graphics from layer
        /// </summary>
        void ClearLayer();

        /// <summary>
        /// Repaints every marker, not just a single one.
        /// </summary>
        void RedrawLayer();

        /// <summary>
        /// Returns the model of the drawn marker; highlight draws it in the highlighted state.
        /// </summary>
        CommentMarkerModel DrawMarker(ICommentThread argThread, bool highlight = false);

        void DrawMarkers(ICommentThreadList argThreads);

        /// <summary>
        /// Markers are keyed by thread id; the same id is used by the other marker methods.
        /// </summary>
        void RemoveMarker(string argThreadId);

        void SelectMarker(string argThreadId);

        /// <summary>
        /// Try-pattern lookup: false when no marker exists for the id.
        /// </summary>
        bool GetMarker(string argThreadId, out CommentMarkerModel commentMarkerModel);

        /// <summary>
        /// Returns false when the comment has no location on screen.
        /// </summary>
        bool GetCommentLocationOnScreen(string argThreadId, out Point commentScreenPoint);

        bool GetCommentLocationOnScreen(CommentMarkerModel marker, out Point commentScreenPoint);

        bool IsMarkerDrawnFor(string argThreadId);

        /// <summary>
        /// Set focused document to draw only their threads
        /// </summary>
        /// <param name="focusedDocument">focused by user document</param>
        void SetDocument(IGraphicalLayerDocumentAdapter focusedDocument);

        /// <summary>
        /// Returns a native GDI bitmap handle.
        /// </summary>
        IntPtr GetWorkingAreaScreenshotHbitmap();

        void UpdateMarker(ICommentThread commentThread);
    }
}
