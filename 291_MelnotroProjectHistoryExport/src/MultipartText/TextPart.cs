using Melnotro.ProjectHistory.Export.Report;

namespace Melnotro.ProjectHistory.Export.MultipartText
{
    /// <summary>A run of text drawn with its own settings, one part of a MultiText.</summary>
    public class TextPart
    {
        public TextPart(string text, TextDrawSettings settings)
        {
            Text = text ?? string.Empty;
            Settings = settings;
        }

        public string Text { get; }

        public TextDrawSettings Settings { get; }
    }
}
