using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;

namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// Defaults of a note: its title (text, font, shown or not), its elements' font and spacing,
    /// and the elements a new note starts with.
    /// </summary>
    public class PrimitiveDefaultNote
    {
        public string Title { get; set; }

        public bool TitleVisible { get; set; }

        public FontStyle TitleFontStyle { get; set; } = new FontStyle();

        public bool TitleUseDocumentFont { get; set; }

        public FontStyle ElementFontStyle { get; set; } = new FontStyle();

        public bool ElementUseDocumentFont { get; set; }

        public double ElementHorizontalSpacing { get; set; }

        public double ElementVerticalSpacing { get; set; }

        public List<PrimitiveDefaultNoteElement> Elements { get; set; } = new List<PrimitiveDefaultNoteElement>();
    }

    /// <summary>
    /// One element a new note starts with: its identity among the note's elements, its number, its
    /// text and its border style (by number).
    /// </summary>
    public class PrimitiveDefaultNoteElement
    {
        public int Identity { get; set; }

        public string Number { get; set; }

        public string Text { get; set; }

        public int BorderStyle { get; set; }
    }
}
