using RT_Importer;

namespace SDKImporter.LogReport
{
    /// <summary>
    /// One error, warning or event of an import log section.
    /// </summary>
    public class LogText
    {
        public LogText(TLogTextType textType, string text)
        {
            TextType = textType;
            Text = text;
        }

        public TLogTextType TextType { get; private set; }

        public string Text { get; private set; }
    }
}
