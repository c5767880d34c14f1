/*
 * Keeps the comment marks on the drawing document in step with a list of comment threads, and
 * tracks which thread is active. The constructor fills the two imported services through
 * composition and then subscribes to selection changes. Dispose unsubscribes and sets the disposed
 * flag, after which GetIsCommentingEnabled reports false and SetCommentThreads and
 * AddCommentThread do nothing. Marks are CommentMarkDocumentItem objects: new ones go on the first
 * page only, while removal and lookup scan every page. The remembered active thread id lets marks
 * rebuilt by SetCommentThreads or AddCommentThread come back already active.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.Interfaces.Commenting;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Composition;
using Rt_Comments.Interfaces;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.Implementation.Commenting
{
    public class CommentsController : IDisposable
    {
        private readonly IServerDocument serverDocument;
        private readonly IDrawingDocumentUI documentUi;

        private bool disposed;

        /// <summary>
        /// Id of the thread last made active here, or null after ClearActiveCommentThread.
        /// AddCommentThread compares it to each new mark's thread, ignoring case.
        /// </summary>
        private string activeThreadId;

        /// <summary>
        /// Both imported fields stay null until SatisfyImportsOnce runs in the constructor.
        /// </summary>
        [Import]
        private IPrimitiveDefaultsService primitivesDefaultsService;

        [Import]
        private IDrawingCommentsService commentsService;

        public CommentsController(IServerDocument serverDocument, IComponentCompositionService componentCompositionService, IDrawingDocumentUI documentUi)
        {
            // Imports are satisfied first, so the services exist before the selection handler can
            // fire.
            componentCompositionService.SatisfyImportsOnce(this);
            this.serverDocument = serverDocument;
            this.documentUi = documentUi;
            this.documentUi.Editing.SelectionChanged += OnUiEditingSelectionChanged;
        }

        public void Dispose()
        {
            disposed = true;
            this.documentUi.Editing.SelectionChanged -= OnUiEditingSelectionChanged;
        }

        public bool GetIsCommentingEnabled()
        {
            if (disposed)
            {
                return false;
            }
            return commentsService.IsCommentingAvailable(serverDocument.GetProject());
        }

        public void ClearCommentThreads()
        {
            var drawingDocument = documentUi.DrawingDocument;
            // The removals across all pages are bracketed in one update, and finally makes sure
            // EndUpdate runs even if Remove throws.
            drawingDocument.BeginUpdate();
            try
            {
                foreach (var page in documentUi.DrawingDocument.Pages)
                {
                    // ToArray takes a snapshot of the marks, so the page's item collection is not
                    // enumerated while it is being changed.
                    var items = page.Items.OfType<CommentMarkDocumentItem>().ToArray();
                    page.Remove(items);
                }
            }
            finally
            {
                drawingDocument.EndUpdate();
            }
        }

        public void SetCommentThreads(ICommentThreadList threads)
        {
            if (!GetIsCommentingEnabled())
            {
                return;
            }

            var drawingDocument = documentUi.DrawingDocument;
            drawingDocument.BeginUpdate();
            try
            {
                // Clearing first means the result holds one new mark per list entry, as long as a
                // first page exists. An empty list just removes all marks.
                ClearCommentThreads();
                for (var i = 0; i < threads.GetCount(); i++)
                {
                    var thread = threads.GetThread(i);
                    AddCommentThread(thread);
                }
            }
            finally
            {
                drawingDocument.EndUpdate();
            }
        }

        public void AddCommentThread(ICommentThread thread)
        {
            if (!GetIsCommentingEnabled())
            {
                return;
            }

            var drawingDocument = documentUi.DrawingDocument;
            // Marks are always placed on the first page. With no pages the thread is skipped
            // without any error.
            var page = drawingDocument.Pages.FirstOrDefault();
            if (page == null)
            {
                return;
            }

            var commentMark = (CommentMarkDocumentItem)primitivesDefaultsService.CreateUserPrimitive(DrawingDocumentItemType.CommentMark, drawingDocument);
            // Example: an activeThreadId of "abc" and a thread id of "ABC" match under
            // OrdinalIgnoreCase, so the new mark starts active.
            if (!string.IsNullOrEmpty(activeThreadId) && string.Equals(thread.GetThreadId(), activeThreadId, StringComparison.OrdinalIgnoreCase))
            {
                commentMark.Active = true;
            }

            // The service fills the mark from the thread before the mark is added to the page.
            commentsService.UpdateCommentMark(commentMark, thread);
            page.Add(commentMark);
        }

        public void RemoveCommentThread(string threadId)
        {
            var drawingDocument = documentUi.DrawingDocument;
            drawingDocument.BeginUpdate();
            try
            {
                foreach (var page in documentUi.DrawingDocument.Pages)
                {
                    // Matches on CommentsThreadId with InvariantCultureIgnoreCase and takes a
                    // snapshot before removal, so every matching mark on every page is removed.
                    var items = page.Items
                        .OfType<CommentMarkDocumentItem>()
                        .Where(mark => string.Equals(threadId, mark.CommentsThreadId, StringComparison.InvariantCultureIgnoreCase))
                        .ToArray();
                    page.Remove(items);
                }
            }
            finally
            {
                drawingDocument.EndUpdate();
            }
        }

        public void UpdateCommentThread(ICommentThread thread)
        {
            var drawingDocument = documentUi.DrawingDocument;
            drawingDocument.BeginUpdate();
            try
            {
                // Only the first existing mark for the thread is updated. This path does not check
                // GetIsCommentingEnabled. The AddCommentThread fallback does check it, and may add
                // nothing.
                var item = documentUi.Editing.Comments.FindCommentsItems(thread.GetThreadId()).FirstOrDefault();
                if (item != null)
                {
                    commentsService.UpdateCommentMark(item, thread);
                }
                else
                {
                    AddCommentThread(thread);
                }
            }
            finally
            {
                drawingDocument.EndUpdate();
            }
        }

        public bool IsCommentThreadAdded(string threadId)
        {
            var pages = documentUi.DrawingDocument.Pages;
            // Returns on the first case-insensitive match. With no pages or no marks the result is
            // false.
            foreach (var page in pages)
            {
                foreach (var item in page.Items.OfType<CommentMarkDocumentItem>())
                {
                    if (string.Equals(threadId, item.CommentsThreadId, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void SetActiveCommentThread(string threadId, bool showPopup)
        {
            // The id is stored before forwarding, so marks rebuilt later by AddCommentThread keep
            // the active state.
            activeThreadId = threadId;
            documentUi.Editing.Comments.SetActiveCommentThread(threadId, showPopup);
        }

        public void SetActiveCommentThreadShowPopup(string threadId, int argX, int argY)
        {
            activeThreadId = threadId;
            // Works like SetActiveCommentThread, but always shows the popup, at the given
            // coordinates.
            this.documentUi.Editing.Comments.SetActiveCommentThread(threadId, true, new Point(argX, argY));
        }

        public void ClearActiveCommentThread()
        {
            activeThreadId = null;
            documentUi.Editing.Comments.CloseActiveComments();
        }

        private void OnUiEditingSelectionChanged(object sender, EventArgs e)
        {
            // Any selection change drops the active thread and closes open comments.
            ClearActiveCommentThread();
        }
    }
}
