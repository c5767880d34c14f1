using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

namespace Melnotro.Comments.UI.Utilities
{
    /// <summary>
    /// WPF helpers of the comment views: an image as PNG bytes, and a comment's text as runs with
    /// its web addresses as hyperlinks.
    /// </summary>
    internal static class WpfExtensionsInternal
    {
        private static readonly Regex UrlPattern = new Regex(@"\b(?:https?://|www\.)[^\s<>""]+[^\s<>"".,;:!?)\]]", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public static byte[] EncodeToPng(this BitmapSource source)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            using var stream = new MemoryStream();
            encoder.Save(stream);
            return stream.ToArray();
        }

        /// <summary>
        /// The text split into runs and hyperlinks, in order: each web address (http, https or
        /// www.) a hyperlink to it (www. addresses opened over http), the rest plain runs.
        /// </summary>
        public static IEnumerable<Inline> WpfFormatTextWithUrls(this string text)
        {
            int start = 0;
            foreach (Match match in UrlPattern.Matches(text ?? string.Empty))
            {
                if (match.Index > start)
                    yield return new Run(text.Substring(start, match.Index - start));
                string address = match.Value.StartsWith("www.", StringComparison.OrdinalIgnoreCase) ? "http://" + match.Value : match.Value;
                var link = new Hyperlink(new Run(match.Value));
                if (Uri.TryCreate(address, UriKind.Absolute, out var uri))
                    link.NavigateUri = uri;
                yield return link;
                start = match.Index + match.Length;
            }
            if (start < (text?.Length ?? 0))
                yield return new Run(text.Substring(start));
        }
    }
}
