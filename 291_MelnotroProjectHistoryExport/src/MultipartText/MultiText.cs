using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.ProjectHistory.Export.Report;

namespace Melnotro.ProjectHistory.Export.MultipartText
{
    /// <summary>
    /// A text made of parts with their own settings (plain runs, links, tags), laid out word by word
    /// into lines of a given width: a word that does not fit goes to the next line, each line as high
    /// as its tallest word. Its size, drawing and link regions all come from the same layout.
    /// </summary>
    public class MultiText : List<TextPart>
    {
        private static readonly Regex Placeholder = new Regex(@"\{(\d+)\}");
        private static readonly Regex Words = new Regex(@"\S+\s*|\s+");

        public MultiText()
        {
        }

        public MultiText(string text, TextDrawSettings settings)
        {
            Add(new TextPart(text, settings));
        }

        /// <summary>The format's text in the given settings, each {n} replaced by the parts of the n-th argument.</summary>
        public static MultiText Format(string format, TextDrawSettings settings, params MultiText[] args)
        {
            var result = new MultiText();
            int start = 0;
            foreach (Match match in Placeholder.Matches(format))
            {
                if (match.Index > start)
                    result.Add(new TextPart(format.Substring(start, match.Index - start), settings));
                result.AddRange(args[int.Parse(match.Groups[1].Value)]);
                start = match.Index + match.Length;
            }
            if (start < format.Length)
                result.Add(new TextPart(format.Substring(start), settings));
            return result;
        }

        /// <summary>One laid-out word: its part, text and place relative to the text's top-left corner.</summary>
        public class Fragment
        {
            public TextPart Part { get; set; }
            public string Text { get; set; }
            public RectangleF Bounds { get; set; }
        }

        public List<Fragment> Layout(Graphics graphics, float width)
        {
            var fragments = new List<Fragment>();
            var line = new List<Fragment>();
            float x = 0, y = 0;
            void endLine()
            {
                float height = line.Count == 0 ? 0 : line.Max(f => f.Bounds.Height);
                y += height;
                line.Clear();
                x = 0;
            }
            foreach (var part in this)
            {
                foreach (Match word in Words.Matches(part.Text))
                {
                    var size = graphics.MeasureString(word.Value, part.Settings.Font, PointF.Empty, part.Settings.StringFormat);
                    if (x > 0 && x + size.Width > width && word.Value.Trim().Length > 0)
                        endLine();
                    var fragment = new Fragment { Part = part, Text = word.Value, Bounds = new RectangleF(x, y, size.Width, size.Height) };
                    fragments.Add(fragment);
                    line.Add(fragment);
                    x += size.Width;
                }
            }
            return fragments;
        }

        public SizeF Measure(Graphics graphics, float width)
        {
            var fragments = Layout(graphics, width);
            if (fragments.Count == 0)
                return SizeF.Empty;
            return new SizeF(fragments.Max(f => f.Bounds.Right), fragments.Max(f => f.Bounds.Bottom));
        }

        public void Render(Graphics graphics, RectangleF bounds)
        {
            foreach (var fragment in Layout(graphics, bounds.Width))
            {
                var place = new RectangleF(bounds.Left + fragment.Bounds.Left, bounds.Top + fragment.Bounds.Top, fragment.Bounds.Width, fragment.Bounds.Height);
                graphics.DrawString(fragment.Text, fragment.Part.Settings.Font, fragment.Part.Settings.Brush, place.Location, fragment.Part.Settings.StringFormat);
                if (fragment.Part is TagPart tag && tag.Border != null)
                    graphics.DrawRectangle(tag.Border.Pen, place.Left, place.Top, place.Width, place.Height);
            }
        }

        /// <summary>The links of the text laid out in the bounds, one region per linked word.</summary>
        public IEnumerable<LocatedHyperlink> Hyperlinks(Graphics graphics, RectangleF bounds) =>
            Layout(graphics, bounds.Width).Where(f => f.Part is HyperlinkPart && f.Text.Trim().Length > 0).Select(f =>
            {
                var link = (HyperlinkPart)f.Part;
                return new LocatedHyperlink(new Hyperlink(link.Url, link.Text),
                    new RectangleD(bounds.Left + f.Bounds.Left, bounds.Top + f.Bounds.Top, bounds.Left + f.Bounds.Right, bounds.Top + f.Bounds.Bottom));
            });
    }
}
