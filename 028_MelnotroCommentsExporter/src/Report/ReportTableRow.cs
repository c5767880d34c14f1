using System.Drawing;
using RT_Outputs;

namespace Melnotro.Comments.Exporter.Report;

/// <summary>
/// One row of the comments report: a bold title line over its text, with a rule under it. The
/// row sits where the table laid it out (Bounds, in page pixels); a row with a hyperlink makes its
/// title a link region.
/// </summary>
public class ReportTableRow
{
    private const float Padding = 12;
    private static readonly StringFormat Wrapping = new StringFormat(StringFormatFlags.LineLimit);

    public ReportTableRow(string title, string text, IHyperlink hyperlink = null)
    {
        Title = title ?? string.Empty;
        Text = text ?? string.Empty;
        Hyperlink = hyperlink;
    }

    public string Title { get; }

    public string Text { get; }

    public IHyperlink Hyperlink { get; }

    public RectangleF Bounds { get; private set; }

    public Font TitleFont { get; set; } = new Font(FontFamily.GenericSansSerif, 36, FontStyle.Bold, GraphicsUnit.Pixel);

    public Font TextFont { get; set; } = new Font(FontFamily.GenericSansSerif, 32, FontStyle.Regular, GraphicsUnit.Pixel);

    /// <summary>
    /// Places the row at the top-left point with the given width; its height is that of its
    /// wrapped title and text, measured with the graphics it will be painted with.
    /// </summary>
    public float Layout(Graphics graphics, PointF location, float width)
    {
        float height = TitleHeight(graphics, width) + Padding;
        if (Text.Length > 0)
            height += graphics.MeasureString(Text, TextFont, (int)width, Wrapping).Height + Padding;
        Bounds = new RectangleF(location, new SizeF(width, height + Padding));
        return Bounds.Height;
    }

    public void Draw(Graphics graphics)
    {
        float titleHeight = TitleHeight(graphics, Bounds.Width);
        graphics.DrawString(Title, TitleFont, Hyperlink != null ? Brushes.Blue : Brushes.Black,
            new RectangleF(Bounds.Left, Bounds.Top, Bounds.Width, titleHeight), Wrapping);
        if (Text.Length > 0)
        {
            float top = Bounds.Top + titleHeight + Padding;
            graphics.DrawString(Text, TextFont, Brushes.Black, new RectangleF(Bounds.Left, top, Bounds.Width, Bounds.Bottom - top), Wrapping);
        }
        graphics.DrawLine(Pens.Gray, Bounds.Left, Bounds.Bottom - 1, Bounds.Right, Bounds.Bottom - 1);
    }

    /// <summary>Adds the title's region as a link when the row has a hyperlink.</summary>
    public void GatherHyperlinks(LocatedHyperlinkList hyperlinks, Graphics graphics)
    {
        if (Hyperlink == null)
            return;
        var titleSize = graphics.MeasureString(Title, TitleFont, (int)Bounds.Width, Wrapping);
        hyperlinks.Add(new LocatedHyperlink(Hyperlink, RectangleD.FromRectangleF(new RectangleF(Bounds.Location, titleSize))));
    }

    private float TitleHeight(Graphics graphics, float width) => graphics.MeasureString(Title, TitleFont, (int)width, Wrapping).Height;

    /// <summary>A link of the report: the text it shows and the address it opens.</summary>
    public class Link : IHyperlink
    {
        private readonly string displayText;
        private readonly string url;

        public Link(string displayText, string url)
        {
            this.displayText = displayText;
            this.url = url;
        }

        public string GetDisplayText() => displayText;

        public string GetURL() => url;
    }
}
