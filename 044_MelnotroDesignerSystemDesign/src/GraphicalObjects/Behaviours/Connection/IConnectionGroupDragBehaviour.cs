using System.Collections.Generic;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection
{
    /// <summary>
    /// Describes the interface which allows to implement the editor of <see cref="Disconnect.GroupItems"/>.
    /// </summary>
    public interface IConnectionGroupDragBehaviour
    {
        /// <summary>
        /// Begins the drag process.
        /// </summary>
        /// <param name="host">The <see cref="ConnectionGroupDrawingItem"/>.</param>
        /// <param name="items"><see cref="DrawingDocumentItem"/> to be edited.</param>
        void BeginDragItems(ItemsHostDrawingDocumentItem host, IEnumerable<DrawingDocumentItem> items);

        /// <summary>
        /// Ends the drag process.
        /// </summary>
        /// <param name="position">Position where <see cref="ItemDrag.MovedItems"/> were moved.</param>
        void EndDrag(Point position);
        
        /// <summary>
        /// Indicates whether <see cref="ItemDrag.MovedItems"/> are correct after editing.
        /// </summary>
        /// <returns><see langword="true"/> if some of <see cref="ItemDrag.MovedItems"/> are incorrect, <see langword="false"/> otherwise. </returns>
        bool HasErrors { get; }
        
        /// <summary>
        /// Ends the edit process, cancelling the edit if needed.
        /// </summary>
        /// <param name="cancel">The value that indicates whether the edit should be cancelled or not.</param>
        void EndEdit(bool cancel);
        
        /// <summary>
        /// Invalidates <see cref="ConnectionGroupDrawingItem"/> which applied this behavior.
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Validates relocated items to check for possible logical errors.
        /// </summary>
        void ValidateItems();
    }
}
