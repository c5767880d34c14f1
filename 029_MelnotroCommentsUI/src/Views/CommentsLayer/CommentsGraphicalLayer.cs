/*
 * Connects the current project's comment provider to a marker painter and the active document.
 * When the project changes, it moves its event subscriptions to the new provider. When a document
 * is activated, it wraps that document in an adapter if comments and the graphical layer are
 * supported, gives the adapter to the painter and draws stored thread markers if the provider
 * shows comments. A hit on the document creates a thread, draws its marker, saves the thread with
 * a screenshot and opens its popup; a plain click closes the popup. The fields activeThreadId,
 * isDialogShown and showDialogOnRedraw let later paints open, move or close that popup.
 */
using Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters;
using Melnotro.Comments.UI.Views.CommentsLayer.Painters;
using Rt_Comments.Interfaces;
using System;
using System.Windows;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Events;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Utilities;
using Melnotro.Comments.UI.Views.CommentsLayer.Events;
using Melnotro.Comments.UI.Views.CommentsLayer.Markers;

namespace Melnotro.Comments.UI.Views.CommentsLayer
{
    internal class CommentsGraphicalLayer : ICommentsGraphicalLayer
    {
        #region Fields
        private readonly IGraphicalLayerPainter painter;
        private readonly ICommentServiceInternal commentServiceInternal;

        /// <summary>
        /// Resolved lazily through the CommentService property below; it stays null until first
        /// use.
        /// </summary>
        private ICommentService commentService;
        private Contracts.DataProvider.IProjectCommentServiceInternal projectCommentProvider;
        /// <summary>
        /// When true, the next paint that finds activeThreadId's marker opens the popup instead of
        /// only moving it; that paint resets the flag to false.
        /// </summary>
        private bool showDialogOnRedraw = true;
        private IGraphicalLayerDocumentAdapter activeDocument;
        /// <summary>
        /// Id of the thread whose popup is open or waiting for a paint; empty or null when there is
        /// none.
        /// </summary>
        private string activeThreadId;
        /// <summary>
        /// Lets a drag close the popup once, instead of on every drag paint.
        /// </summary>
        private bool isDialogShown;
        #endregion

        #region Properties
        /// <summary>
        /// Fetched on first access and cached in commentService.
        /// </summary>
        private ICommentService CommentService => commentService ?? (commentService = EDP.Utils.GetCommentService());
        #endregion

        #region Constructor
        public CommentsGraphicalLayer(ICommentServiceInternal commentServiceInternal, IGraphicalLayerPainter painter)
        {
            this.commentServiceInternal = commentServiceInternal;
            this.painter = painter;
            // These handlers wire painter and project changes into the layer for its whole
            // lifetime.
            this.painter.LayerPainted += Painter_LayerPainted;
            painter.CommentMarkerSelected += Painter_CommentMarkerSelected;
            commentServiceInternal.CurrentProjectChanged += CommentServiceInternal_CurrentProjectChanged;
        }
        #endregion

        #region Methods

        #region Event Handlers

        #region Painter

        private void Painter_CommentMarkerSelected(object sender, CommentMarkerSelectedEventArgs e)
        {
            // A moved marker is persisted; any other selection opens that thread's popup at the
            // event's location.
            if (e.LocationChanged)
            {
                // Reads the thread as the painter holds it after the move, then stores it through
                // the comment service.
                _ = painter.GetMarker(e.CommentThreadId, out CommentMarkerModel markerModel);
                CommentService.UpdateCommentThread(markerModel.CommentThread);
            }
            else
            {
                ShowCommentDialog(e.CommentThreadId, (int)e.Location.X, (int)e.Location.Y);
            }
        }

        #endregion

        #region CommentServiceInternal

        private void CommentServiceInternal_CurrentProjectChanged(object sender, CurrentProjectChangedArgs e)
        {
            // Detaches from the previous provider and drops its document, so events from the old
            // project no longer reach the painter.
            if (projectCommentProvider != null)
            {
                projectCommentProvider.ActiveDocumentChanged -= ProjectCommentProvider_ActiveDocumentChanged;
                projectCommentProvider.ThreadChanged -= ProjectCommentProvider_ThreadChanged;
                painter.SetDocument(null);
                ResetActiveDocument();
            }

            // A null provider leaves the layer with no document and no subscriptions until the
            // next project change.
            projectCommentProvider = commentServiceInternal.GetProvider(e.NewProject);

            if (projectCommentProvider == null)
            {
                return;
            }

            projectCommentProvider.ActiveDocumentChanged += ProjectCommentProvider_ActiveDocumentChanged;
            projectCommentProvider.ThreadChanged += ProjectCommentProvider_ThreadChanged;
        }

        #endregion

        #region ProjectCommentProvider

        private void ProjectCommentProvider_ThreadChanged(object sender, NotifyThreadChangedEventArgs e)
        {
            if (projectCommentProvider == null) { return; }

            // A null list is treated as empty. Each thread is read back from the service by
            // project GUID and Guid, so its marker shows the stored state.
            foreach (var newThread in (e.NewThreads).AsEmptyIfNull())
            {
                var thread = CommentService.GetCommentThread(projectCommentProvider.ProjectInfo.ManagedProjectGUID, newThread.Guid);
                painter.UpdateMarker(thread);
            }
        }

        private void ProjectCommentProvider_ActiveDocumentChanged(object sender, DocumentActivatedEventArgs e)
        {
            // Runs only while subscribed, which happens only after projectCommentProvider was set
            // to a non-null value.
            var projectGuid = projectCommentProvider.ProjectInfo.ManagedProjectGUID;
            var documentIdentity = e.Document.GetIdentity();
            // Null when the document isn't found for this project or has no server document.
            var serverDocument = EdpHelper.FindDocument(projectGuid, documentIdentity)?.DM_ServerDocument();

            // An unsupported or unknown document clears the painter and detaches the adapter, but
            // does not hide the layer.
            if (serverDocument == null || !GuardDocumentSupportsGraphicalLayer(serverDocument))
            {
                painter.SetDocument(null);
                ResetActiveDocument();
                return;
            }

            // Detaches the previous adapter first, so its handlers never fire after the new one is
            // in place.
            ResetActiveDocument();
            // The adapter is created, handed to the painter, and only then subscribed to document
            // notifications.
            activeDocument = serverDocument.CreateGraphicalLayerDocumentAdapter();
            painter.SetDocument(activeDocument);
            InitActiveDocument();

            // Stored markers are drawn only when the provider shows comments, but the layer is
            // shown in either case.
            if (projectCommentProvider.ShowCommentsOnDocument)
            {
                var threads = CommentService.GetDocumentCommentThreads(projectGuid, activeDocument.ServerDocument.GetDocumentUniqueId());
                painter.DrawMarkers(threads);
            }

            painter.ShowLayer();
        }

        #endregion

        #region Active Document

        private void InitActiveDocument()
        {
            if (activeDocument == null) { return; }

            // Must be paired with ResetActiveDocument, which undoes these three subscriptions in
            // the same way.
            activeDocument.SubscribeOnDocumentNotifications();
            activeDocument.DocumentHitResultReady += ActiveDocument_DocumentHitResultReady;
            activeDocument.DocumentMouseClick += ActiveDocument_DocumentMouseClick;
        }

        private void ResetActiveDocument()
        {
            // Does nothing on null. Afterwards activeDocument is null, so the support guards fail
            // until another document is activated.
            if (activeDocument == null) { return; }

            activeDocument.UnSubscribeFromDocumentNotifications();
            activeDocument.DocumentHitResultReady -= ActiveDocument_DocumentHitResultReady;
            activeDocument.DocumentMouseClick -= ActiveDocument_DocumentMouseClick;
            activeDocument = null;
        }

        /// <summary>
        /// Handles a hit in the document. It builds a thread, draws its marker unselected, reads
        /// the marker's screen point, and takes the working-area screenshot after the marker is
        /// drawn. It then adds the thread with that screenshot and opens the popup at that point.
        /// </summary>
        private void ActiveDocument_DocumentHitResultReady(object sender, DocumentHitResultEventArgs e)
        {
            // Stops only if the service lookup returned null.
            if (CommentService == null) { return; }
            var threadGraphical = CreateCommentThreadForHitResult(e.Hitresult);
            var marker = painter.DrawMarker(threadGraphical, false);
            _ = painter.GetCommentLocationOnScreen(marker, out System.Windows.Point commentLocation);
            var screenshot = painter.GetWorkingAreaScreenshotHbitmap();
            CommentService.AddCommentThread(threadGraphical, screenshot);
            ShowCommentDialog(threadGraphical.GetThreadId(), (int)commentLocation.X, (int)commentLocation.Y);
        }

        /// <summary>
        /// Needs a non-null activeDocument. The thread gets the current project GUID and the
        /// document's unique id, then the adapter fills in the data for this particular hit.
        /// </summary>
        private ICommentThread CreateCommentThreadForHitResult(object hitresult)
        {
            var projectGuid = commentServiceInternal.CurrentProject.ManagedProjectGUID;
            var threadGraphical = CommentService.CreateCommentThreadGraphical();
            threadGraphical.SetEntityId(projectGuid);
            threadGraphical.SetDocumentUniqueId(activeDocument.ServerDocument.GetDocumentUniqueId());
            activeDocument.PrepareCommentThread(threadGraphical, hitresult);
            return threadGraphical;
        }

        private void ActiveDocument_DocumentMouseClick(object sender, EventArgs e)
        {
            // Any click on the document clears the active thread, deselects every marker and
            // closes the popup.
            CloseCommentDialog();
        }

        #endregion

        #region Painter

        private void Painter_LayerPainted(object sender, LayerPaintedEventArgs e)
        {
            // While dragging, an open popup is closed once and nothing is repositioned.
            if (e.IsDragging)
            {
                if (isDialogShown)
                {
                    isDialogShown = false;
                    CommentService.CloseActiveCommentThreadPopup();
                }

                return;
            }

            // GetCommentLocationOnScreen fails when no marker is drawn for the id, and then the
            // paint leaves the popup alone.
            if (!string.IsNullOrEmpty(activeThreadId)
                && painter.GetCommentLocationOnScreen(activeThreadId, out var point))
            {
                // Example: SetActiveCommentThread zooms and redraws, and that paint opens the
                // popup at the marker. Later paints, such as from HandleDocumentViewChanged, only
                // move the popup to the marker's new point.
                if (showDialogOnRedraw)
                {
                    showDialogOnRedraw = false;
                    ShowCommentDialog(activeThreadId, (int)point.X, (int)point.Y);
                }
                else
                {
                    CommentService.SetActivePopupPosition((int)point.X, (int)point.Y);
                }
            }
        }

        #endregion

        #endregion

        #region ICommentsGraphicalLayer Members

        void ICommentsGraphicalLayer.EnterPlaceCommentMode(string parameters)
        {
            // Does nothing when there is no active document or it doesn't support comments on the
            // graphical layer.
            if (!GuardActiveDocumentSupportsGraphicalLayer())
            {
                return;
            }

            activeDocument.EnterPlaceCommentMode(parameters);
        }

        void ICommentsGraphicalLayer.AddCommentThread(ICommentThread argThread)
        {
            if (!GuardActiveDocumentSupportsGraphicalLayer())
            {
                return;
            }

            // Drawn unselected; only a thread reporting itself as new opens its popup at the
            // marker's pin.
            var marker = painter.DrawMarker(argThread, false);

            if (argThread.GetIsNew())
            {
                ShowCommentDialog(argThread.GetThreadId(), marker.CommentPinLocation.X, marker.CommentPinLocation.Y);
            }
        }

        void ICommentsGraphicalLayer.ClearActiveCommentThread()
        {
        }

        void ICommentsGraphicalLayer.ClearCommentThreads()
        {
            painter.ClearLayer();
        }

        bool ICommentsGraphicalLayer.IsCommentThreadAdded(string argThreadId)
        {
            return painter.IsMarkerDrawnFor(argThreadId);
        }

        void ICommentsGraphicalLayer.RemoveCommentThread(string argThreadId)
        {
            painter.RemoveMarker(argThreadId);
        }

        void ICommentsGraphicalLayer.SetActiveCommentThread(string argThreadId, bool argShowPopup)
        {
            if (!GuardActiveDocumentSupportsGraphicalLayer())
            {
                return;
            }

            SetActiveCommentThreadInt(argThreadId, argShowPopup);
        }

        void ICommentsGraphicalLayer.SetActiveCommentThreadShowPopup(string argThreadId, int argX, int argY)
        {
            // The popup's position comes from the marker at the next paint, not from the given
            // coordinates.
            SetActiveCommentThreadInt(argThreadId, true);
        }

        void ICommentsGraphicalLayer.SetCommentThreads(ICommentThreadList argThreads)
        {
            if (!GuardActiveDocumentSupportsGraphicalLayer())
            {
                return;
            }

            painter.DrawMarkers(argThreads);
        }

        void ICommentsGraphicalLayer.UpdateCommentThread(ICommentThread argThread)
        {
            var threadId = argThread.GetThreadId();

            // Only a thread already drawn is redrawn. Removing and redrawing it keeps its selected
            // state when it is the active thread.
            if (painter.IsMarkerDrawnFor(threadId))
            {
                var isActive = activeThreadId.SameText(threadId);
                painter.RemoveMarker(threadId);
                painter.DrawMarker(argThread, isActive);
            }
        }

        void ICommentsGraphicalLayer.HandleDocumentClosing(IDocumentInfo documentInfo)
        {
            // Null-conditionals make a missing adapter, server document or documentInfo compare as
            // not equal, so the layer stays as it is.
            if (activeDocument?.ServerDocument?.GetDocumentUniqueId().SameText(documentInfo?.DocumentUniqueId) == true)
            {
                ResetActiveDocument();
                painter.SetDocument(null);
                painter.HideLayer();
            }
        }

        void ICommentsGraphicalLayer.HandleDocumentViewChanged()
        {
            // The redraw raises LayerPainted, which moves an open popup to follow its marker.
            painter.RedrawLayer();
        }

        #endregion

        #region Helper members

        private void SetActiveCommentThreadInt(string argThreadId, bool argShowPopup)
        {
            // Cleared first, so an unknown id or a failed zoom leaves no active thread.
            activeThreadId = string.Empty;

            if (!painter.GetMarker(argThreadId, out CommentMarkerModel marker))
            {
                return;
            }

            // The popup is opened later, on the redraw, and only when the zoom succeeds and a
            // popup was asked for.
            if (activeDocument.ZoomToCommentPoint(marker) && argShowPopup)
            {
                showDialogOnRedraw = true;
                activeThreadId = argThreadId;
                painter.RedrawLayer();
            }
        }

        private void ShowCommentDialog(string threadId, int posX, int posY)
        {
            // Selects the marker, records the active thread, and asks the service for the popup at
            // screen coordinates in the current project.
            painter.SelectMarker(threadId);
            var projectGuid = commentServiceInternal.CurrentProject.ManagedProjectGUID;
            activeThreadId = threadId;
            CommentService.ShowCommentThreadPopup(projectGuid, threadId, posX, posY);
            isDialogShown = true;
        }

        private void CloseCommentDialog()
        {
            // Undoes ShowCommentDialog: it clears the active thread, deselects all markers via an
            // empty id, and closes the popup.
            activeThreadId = string.Empty;
            painter.SelectMarker(string.Empty);
            CommentService.CloseActiveCommentThreadPopup();
            isDialogShown = false;
        }

        private bool GuardActiveDocumentSupportsGraphicalLayer()
        {
            return GuardDocumentSupportsGraphicalLayer(activeDocument?.ServerDocument);
        }

        private bool GuardDocumentSupportsGraphicalLayer(RT_ClientServerInterface.IServerDocument serverDocument)
        {
            if (serverDocument == null)
            {
                return false;
            }

            // Both checks must pass: the comments feature for the document's kind, whose message
            // is discarded, and graphical layer support for the document.
            return CommentService.CommentsFeatureAvailable(serverDocument.GetKind(), out string _)
                   && EdpHelper.GraphicalCommentLayerSupport(serverDocument);
        }

        #endregion

        #endregion
    }
}
