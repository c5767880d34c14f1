using System;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    /// <summary>
    /// Describes main operations of drawing item editor, such as creation of an item or changing selected one.
    /// </summary>
    public interface IDrawingItemEditor
    {
        /// <summary>
        /// Get or set priority to use editor having higher priority
        /// in case when several editors can edit one item
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Returns true if editor can edit item with specified data.
        /// </summary>
        bool CanEdit(DrawingDocumentEditingData data);

        /// <summary>
        /// Stats editing of item, target item is specified by editing data object.
        /// </summary>
        void OnBeginEdit(DrawingDocumentEditingData data);

        /// <summary>
        /// Editing data for item being edited.
        /// </summary>
        DrawingDocumentEditingData EditingData { get; }

        /// <summary>
        /// Ends editing, commiting all changes made during editing if not cancel is specified.
        /// </summary>
        void OnEndEdit(bool cancel);

        /// <summary>
        /// Will be raised when editing ended - by user pressing Enter/Esc, etc.
        /// </summary>
        event EventHandler<DrawingItemEditingEndedEventArgs> EditEnded;
    }
}
