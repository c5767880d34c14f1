/*
 * Turns mouse presses on comment marks into thread activation and popup display, and finds marks
 * by thread. A press on a mark makes its thread active without a popup and remembers the mark. The
 * popup opens only if the release lands on that same mark and the event is not already handled. A
 * press anywhere else closes the active comments. The class is exported for composition as
 * ICommentsInteraction, and commentsService is filled by an import.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.Interfaces.Commenting;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.Implementation.Commenting
{
	[Export(typeof(ICommentsInteraction))]
	public class CommentsInteractionController :  ICommentsInteraction
    {
        private readonly IDrawingDocumentUI documentUi;

        [Import]
        private IDrawingCommentsService commentsService;

        public CommentsInteractionController(IDrawingDocumentUI documentUi)
        {
            this.documentUi = documentUi;
        }
        
        /// <summary>
        /// The mark under the last press, or null. It is cleared on every mouse up, so one press
        /// yields at most one popup.
        /// </summary>
        private CommentMarkDocumentItem mouseDownItem;

        public void NotifyMouseDown(DrawingHitTestResult hitTestResult)
        {
            mouseDownItem = hitTestResult.DrawingItem as CommentMarkDocumentItem;
            if (mouseDownItem != null)
            {
                SetActiveCommentThread(mouseDownItem.CommentsThreadId, false);
            }
            else
            {
                CloseActiveComments();
            }
        }

        public void NotifyMouseUp(MouseButtonEventArgs eventArgs, DrawingHitTestResult[] hitTestResult)
        {
            // Example: press on mark A, drag, and release over B only. A is not in the release hit
            // results, so no popup opens.
            if (!eventArgs.Handled && mouseDownItem != null &&  hitTestResult.Any(result => result.DrawingItem == mouseDownItem))
            {
                commentsService.ShowCommentPopup(documentUi, mouseDownItem);
            }
            
            mouseDownItem = null;
        }

        public void CloseActiveComments(CommentMarkDocumentItem exceptItem = null)
        {
            // Before the service is initialized, nothing is closed or deactivated.
            if (!commentsService.Initialized)
            {
                return;
            }

            commentsService.CloseActivePopup();
            var items = FindCommentsItems();
            foreach (var item in items)
            {
                // Marks still being freehand drawn, and the excepted item, keep their Active
                // state.
                if (!item.IsBeingFreehandDrawing && item != exceptItem)
                {
                    item.Active = false;
                }
            }
        }

        public void SetActiveCommentThread(string threadId, bool showPopup, Point? popupSpecificPosition = null)
        {
            // The target is looked up before closing. CloseActiveComments then deactivates it
            // along with the rest, and it is activated again below. With no match, everything ends
            // up closed.
            var commentThreadsDocumentItem = FindCommentsItems(threadId).FirstOrDefault();

            CloseActiveComments();

            if (commentThreadsDocumentItem == null)
            {
                return;
            }

            commentThreadsDocumentItem.Active = true;

            if (showPopup)
            {
                commentsService.ShowCommentPopup(documentUi, commentThreadsDocumentItem, popupSpecificPosition);
            }
        }

        public IEnumerable<CommentMarkDocumentItem> FindCommentsItems(string threadId = null)
        {
            var pages = documentUi.DrawingDocument.Pages;
            foreach (var page in pages)
            {
                // A null threadId yields every mark; otherwise the match ignores case. Because
                // this is an iterator, pages are read only as the caller enumerates.
                var commentMarks = page.Items
                    .OfType<CommentMarkDocumentItem>()
                    .Where(mark => threadId == null || string.Equals(threadId, mark.CommentsThreadId, StringComparison.InvariantCultureIgnoreCase));
                foreach (var commentMarkDocumentItem in commentMarks)
                {
                    yield return commentMarkDocumentItem;
                }
            }
        }
    }
}
