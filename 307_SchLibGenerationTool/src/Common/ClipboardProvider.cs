using System.Windows;

namespace SchLibGenerationTool.Common
{
    /// <summary>The text on the clipboard that pins are copied to and pasted or imported from.</summary>
    public static class ClipboardProvider
    {
        public static bool ContainsText() => Clipboard.ContainsText();

        public static string GetText() => Clipboard.GetText();

        public static void SetText(string text) => Clipboard.SetText(text);
    }
}
