using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Graphical object that is drawn as rectangle.
    /// </summary>
    public abstract class RectangularDrawingDocumentItem : DrawingDocumentItem
    {
        private Rect rect;

        /// <summary>
        /// Initializes a new instance of the <see cref="RectangularDrawingDocumentItem"/> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        protected RectangularDrawingDocumentItem(int id)
            : base(id)
        {

        }

        /// <summary>
        /// Assigning an equal Rect raises no change notification.
        /// </summary>
        public Rect Rect
        {
            get => rect;
            set
            {
                if (rect == value)
                {
                    return;
                }

                rect = value;
                OnPropertyChanged(nameof(Rect));
            }
        }
    }
}
