// A note on a drawing page (a title and numbered elements from its start point, its width, spacings, colours and fonts, the element selected in it), which no file of the tree held: written from its callers.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note
{
    /// <summary>
    /// Each setter compares through object.Equals and returns on a match, so PropertyChanged fires
    /// only for a real change. Elements and ElementCount raise nothing. CloneToDocument builds a
    /// copy through the setters and leaves its selection at the defaults.
    /// </summary>
    public class NoteDocumentItem : DrawingDocumentItem
    {
        /// <summary>
        /// Point is a struct, so Equals compares X and Y by value. Moving the note to (20, 40) when
        /// it is already there raises nothing.
        /// </summary>
        private Point startPoint;
        private double width;
        private double verticalSpacing;
        private double horizontalSpacing;
        /// <summary>
        /// object.Equals on strings compares their characters, so assigning a new string equal to
        /// the old title raises nothing. Null equals null.
        /// </summary>
        private string title;
        private bool titleVisible;
        /// <summary>
        /// Color is a struct compared by value, so a colour built anew from the same channels
        /// counts as unchanged.
        /// </summary>
        private Color titleTextColor;
        private Color elementTextColor;
        private FontStyle titleFont;
        private FontStyle elementFont;
        /// <summary>
        /// Both flags are copied alongside the fonts, so a copy keeps the flag and its own clone of
        /// TitleFont or ElementFont.
        /// </summary>
        private bool useDocumentFontForTitle;
        private bool useDocumentFontForElements;
        /// <summary>
        /// CloneToDocument copies neither Selected nor SelectedElement, so a copy starts unselected
        /// with no element chosen.
        /// </summary>
        private bool selected;
        /// <summary>
        /// This setter does not check whether the element belongs to Elements; it only compares the
        /// value through Equals.
        /// </summary>
        private NoteElementItem selectedElement;
        private int elementPosition;

        public NoteDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Note;

        public Point StartPoint
        {
            get => startPoint;
            set
            {
                if (Equals(startPoint, value))
                    return;
                startPoint = value;
                OnPropertyChanged(nameof(StartPoint));
            }
        }

        public double Width
        {
            get => width;
            set
            {
                if (Equals(width, value))
                    return;
                width = value;
                OnPropertyChanged(nameof(Width));
            }
        }

        public double VerticalSpacing
        {
            get => verticalSpacing;
            set
            {
                if (Equals(verticalSpacing, value))
                    return;
                verticalSpacing = value;
                OnPropertyChanged(nameof(VerticalSpacing));
            }
        }

        public double HorizontalSpacing
        {
            get => horizontalSpacing;
            set
            {
                if (Equals(horizontalSpacing, value))
                    return;
                horizontalSpacing = value;
                OnPropertyChanged(nameof(HorizontalSpacing));
            }
        }

        public string Title
        {
            get => title;
            set
            {
                if (Equals(title, value))
                    return;
                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public bool TitleVisible
        {
            get => titleVisible;
            set
            {
                if (Equals(titleVisible, value))
                    return;
                titleVisible = value;
                OnPropertyChanged(nameof(TitleVisible));
            }
        }

        public Color TitleTextColor
        {
            get => titleTextColor;
            set
            {
                if (Equals(titleTextColor, value))
                    return;
                titleTextColor = value;
                OnPropertyChanged(nameof(TitleTextColor));
            }
        }

        public Color ElementTextColor
        {
            get => elementTextColor;
            set
            {
                if (Equals(elementTextColor, value))
                    return;
                elementTextColor = value;
                OnPropertyChanged(nameof(ElementTextColor));
            }
        }

        public FontStyle TitleFont
        {
            get => titleFont;
            set
            {
                if (Equals(titleFont, value))
                    return;
                titleFont = value;
                OnPropertyChanged(nameof(TitleFont));
            }
        }

        public FontStyle ElementFont
        {
            get => elementFont;
            set
            {
                if (Equals(elementFont, value))
                    return;
                elementFont = value;
                OnPropertyChanged(nameof(ElementFont));
            }
        }

        public bool UseDocumentFontForTitle
        {
            get => useDocumentFontForTitle;
            set
            {
                if (Equals(useDocumentFontForTitle, value))
                    return;
                useDocumentFontForTitle = value;
                OnPropertyChanged(nameof(UseDocumentFontForTitle));
            }
        }

        public bool UseDocumentFontForElements
        {
            get => useDocumentFontForElements;
            set
            {
                if (Equals(useDocumentFontForElements, value))
                    return;
                useDocumentFontForElements = value;
                OnPropertyChanged(nameof(UseDocumentFontForElements));
            }
        }

        public bool Selected
        {
            get => selected;
            set
            {
                if (Equals(selected, value))
                    return;
                selected = value;
                OnPropertyChanged(nameof(Selected));
            }
        }

        public NoteElementItem SelectedElement
        {
            get => selectedElement;
            set
            {
                if (Equals(selectedElement, value))
                    return;
                selectedElement = value;
                OnPropertyChanged(nameof(SelectedElement));
            }
        }

        public int ElementPosition
        {
            get => elementPosition;
            set
            {
                if (Equals(elementPosition, value))
                    return;
                elementPosition = value;
                OnPropertyChanged(nameof(ElementPosition));
            }
        }

        /// <summary>
        /// The note's elements, in order; who changes the list reports it through ElementCount.
        /// </summary>
        public List<NoteElementItem> Elements { get; set; } = new List<NoteElementItem>();

        /// <summary>
        /// The count is read from Elements on each call, so it follows the list without being
        /// stored. It raises no change of its own, and it throws if Elements has been set to null.
        /// </summary>
        public int ElementCount => Elements.Count;


        /// <summary>
        /// A copy with a new id of the document, its styles and parts copied too.
        /// </summary>
        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The new id comes from the target document, so the copy does not share the original's
            // id. Every element is rebuilt with the same Id, Text and BorderStyle. The copy's
            // elements therefore keep the original's ids, but the lists are separate: adding to
            // one leaves the other as it was. Elements is read without a null check, unlike the
            // fonts, which are cloned or stay null. Each setter raises PropertyChanged on an item
            // that has no listeners yet.
            return new NoteDocumentItem(document.GenItemId())
            {
                StartPoint = StartPoint,
                Width = Width,
                VerticalSpacing = VerticalSpacing,
                HorizontalSpacing = HorizontalSpacing,
                Title = Title,
                TitleVisible = TitleVisible,
                TitleTextColor = TitleTextColor,
                ElementTextColor = ElementTextColor,
                UseDocumentFontForTitle = UseDocumentFontForTitle,
                UseDocumentFontForElements = UseDocumentFontForElements,
                ElementPosition = ElementPosition,
                Elements = Elements.Select(element => new NoteElementItem { Id = element.Id, Text = element.Text, BorderStyle = element.BorderStyle }).ToList(),
                TitleFont = TitleFont?.Clone(),
                ElementFont = ElementFont?.Clone(),
            };
        }
    }
}
