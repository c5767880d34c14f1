using System.Drawing;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>How a text is drawn: its brush, font and format (the typographic default when none is given).</summary>
    public class TextDrawSettings
    {
        public TextDrawSettings(Brush brush, Font font, StringFormat stringFormat = null)
        {
            Brush = brush;
            Font = font;
            StringFormat = stringFormat ?? StringFormat.GenericTypographic;
        }

        public Brush Brush { get; }
        public Font Font { get; }
        public StringFormat StringFormat { get; }
    }
}
