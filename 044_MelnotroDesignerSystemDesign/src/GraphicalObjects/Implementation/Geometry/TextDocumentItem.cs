/*
 * Keeps a text page item: a string, a font, a color, a flag choosing the document's font, a
 * rotation and a placing flag, laid out in the rectangle inherited from its base. Every setter
 * except Font raises only on a real change. GetBounds returns the stored rectangle, and
 * CloneToDocument copies the values into a new item.
 */
using System.Windows;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    /// <summary>
    /// A text in its rectangle, in its own font and color or the document's font, turned by its
    /// rotation; while it is being placed it is in creation.
    /// </summary>
    public class TextDocumentItem : RectangularDrawingDocumentItem, IFontStyleHolder
    {
        private string text;
        private FontStyle font;
        private Color color;
        private bool useDocumentFont;
        private OrthogonalRotation rotation;
        private bool inCreation;

        public TextDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Text;

        public string Text
        {
            get => text;
            set
            {
                // The string == operator compares by value, so an equal string raises nothing, and
                // null assigned over null raises nothing either.
                if (text == value)
                    return;
                text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        public FontStyle Font
        {
            get => font;
            set
            {
                // No equality check: every assignment raises Font, the same instance or null
                // included.
                font = value;
                OnPropertyChanged(nameof(Font));
            }
        }

        public Color Color
        {
            get => color;
            set
            {
                if (color == value)
                    return;
                color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        public bool UseDocumentFont
        {
            get => useDocumentFont;
            set
            {
                if (useDocumentFont == value)
                    return;
                useDocumentFont = value;
                OnPropertyChanged(nameof(UseDocumentFont));
            }
        }

        public OrthogonalRotation Rotation
        {
            get => rotation;
            set
            {
                if (Equals(rotation, value))
                    return;
                rotation = value;
                OnPropertyChanged(nameof(Rotation));
            }
        }

        public bool InCreation
        {
            get => inCreation;
            set
            {
                if (inCreation == value)
                    return;
                inCreation = value;
                OnPropertyChanged(nameof(InCreation));
            }
        }

        /// <summary>
        /// The bounds are the stored rectangle unchanged; Rotation is not applied to it here.
        /// </summary>
        public override Rect GetBounds() => Rect;

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // Font goes through its Clone, and a null font stays null. Text is an immutable string
            // and is shared. InCreation is not copied, so the copy starts with it false.
            return new TextDocumentItem(document.GenItemId())
            {
                Document = document,
                Rect = Rect,
                Text = Text,
                Font = Font?.Clone(),
                Color = Color,
                UseDocumentFont = UseDocumentFont,
                Rotation = Rotation,
            };
        }
    }
}
