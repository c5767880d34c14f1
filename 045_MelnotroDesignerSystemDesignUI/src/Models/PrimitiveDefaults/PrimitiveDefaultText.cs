using Melnotro.Designer.SystemDesign.UI.Graphics.Font;

namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// Defaults of a text: its font (or the document's), whether it is clipped to its bounds, its
    /// rotation and its alignments (as the panel gives them, by number).
    /// </summary>
    public class PrimitiveDefaultText
    {
        public FontStyle FontStyle { get; set; } = new FontStyle();

        public bool UseDocumentFont { get; set; }

        public bool ClipTextToBounds { get; set; }

        public int Rotation { get; set; }

        public int HorizontalAlignment { get; set; }

        public int VerticalAlignment { get; set; }
    }

    /// <summary>
    /// Defaults of a picture: its rotation (by number) and whether it keeps its aspect ratio.
    /// </summary>
    public class PrimitiveDefaultPicture
    {
        public int Rotation { get; set; }

        public bool MaintainAspectRatio { get; set; }
    }
}
