using System.Collections.Generic;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Rt_Comments.Interfaces;
using RT_Dxp;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.Interfaces.Commenting
{
    /// <summary>
    /// Review comments on drawing items; check Initialized and IsCommentingAvailable before
    /// creating threads.
    /// </summary>
    public interface IDrawingCommentsService
    {
        bool Initialized { get; }

        /// <summary>
        /// Commenting depends on the project, so callers have to check each project.
        /// </summary>
        bool IsCommentingAvailable(IProject project);

        /// <summary>
        /// screen is a native handle for the window that hosts the thread UI.
        /// </summary>
        ICommentThreadGraphical CreateCommentsThread(CommentMarkDocumentItem commentMark, nint screen);

        /// <summary>
        /// Copies the state of a thread onto its mark on the page.
        /// </summary>
        void UpdateCommentMark(CommentMarkDocumentItem commentMark, ICommentThread commentThread);

        /// <summary>
        /// Updates the thread from the mark, the reverse of UpdateCommentMark.
        /// </summary>
        void UpdateCommentThread(string threadId, CommentMarkDocumentItem commentMark);

        /// <summary>
        /// Sends the mark's thread state to the server.
        /// </summary>
        void UpdateThreadOnServer(CommentMarkDocumentItem commentMark);

        void CloseActivePopup();

        /// <summary>
        /// With no specificPosition given, the popup placement is left to the service.
        /// </summary>
        void ShowCommentPopup(IDrawingDocumentUI drawingDocumentUi, CommentMarkDocumentItem commentImage, Point? specificPosition = null);

        /// <summary>
        /// Adds a freehand line to the comment mark.
        /// </summary>
        /// <param name="model">Comment mark to add the freehand line to.</param>
        /// <param name="completedLine">Line to add.</param>
        void AddFreehandLine(CommentMarkDocumentItem model, IList<Point> completedLine);

        /// <summary>
        /// Checks whether it is possible to place a comment item using mouse.
        /// If true is returned comment item is placed near the mouse cursor.
        /// </summary>
        /// <returns>True when it is possible to place a comment item following the mouse cursor.</returns>
        bool PreviewPlaceComment();
    }
}
