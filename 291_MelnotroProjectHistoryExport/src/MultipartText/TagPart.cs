using Melnotro.ProjectHistory.Export.Report;

namespace Melnotro.ProjectHistory.Export.MultipartText
{
    /// <summary>A tag's name, drawn with a border around it.</summary>
    public class TagPart : TextPart
    {
        public TagPart(string text, TextDrawSettings settings, ShapeDrawSettings border) : base(text, settings)
        {
            Border = border;
        }

        public ShapeDrawSettings Border { get; }
    }
}
