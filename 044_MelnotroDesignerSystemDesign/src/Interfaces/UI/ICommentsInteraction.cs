/*
 * Comment-thread operations on the drawing: activating a thread by id with an optional popup
 * position, closing active comments while keeping one mark, and finding comment mark items.
 */
using System.Collections.Generic;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;

namespace Melnotro.Designer.SystemDesign.Interfaces.UI
 {
    public interface ICommentsInteraction
    { 
        /// <summary>
        /// popupSpecificPosition and, below, exceptItem and threadId are optional and default to
        /// null.
        /// </summary>
        void SetActiveCommentThread(string threadId, bool showPopup, Point? popupSpecificPosition = null);
        void CloseActiveComments(CommentMarkDocumentItem exceptItem = null);
        IEnumerable<CommentMarkDocumentItem> FindCommentsItems(string threadId = null);
    }
}
