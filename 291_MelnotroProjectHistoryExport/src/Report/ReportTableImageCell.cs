/*
 * An image cell sizes itself from its layout's size plus padding. It draws the image at the top
 * left of its content bounds, clipped to an ellipse when the layout asks for round clipping.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>A cell holding an image at its layout's size (clipped round for avatars); a missing image leaves the space empty.</summary>
    public class ReportTableImageCell : ReportTableCell
    {
        public ReportTableImageCell(Image image, ReportTableColumn column, ReportTableDataRow row, Margins padding, ImageLayoutSettings layout)
            : base(column, column, row, padding)
        {
            Image = image;
            // A null layout is replaced by a default one, so Layout is never null.
            Layout = layout ?? new ImageLayoutSettings();
        }

        public Image Image { get; }

        public ImageLayoutSettings Layout { get; }

        /// <summary>
        /// With no layout size the width is only the padding, and the result is capped at maxWidth,
        /// e.g. width 32 with padding 4 and 4 gives 40, or 30 when maxWidth is 30.
        /// </summary>
        public override float PreferredWidth(Graphics graphics, float maxWidth) => System.Math.Min((Layout.Size?.Width ?? 0) + Padding.Horizontal, maxWidth);

        public override float MeasureHeight(Graphics graphics) => (Layout.Size?.Height ?? 0) + Padding.Vertical;

        public override void Render(Graphics graphics)
        {
            if (Image == null)
                return;
            // Falls back to the image's own size when the layout sets none.
            var place = new RectangleF(ContentBounds.Location, Layout.Size ?? Image.Size);
            if (!Layout.ClipRound)
            {
                graphics.DrawImage(Image, place);
                return;
            }
            // Saving and then restoring the state keeps the ellipse clip on this image only, not
            // on later cells.
            var state = graphics.Save();
            using (var path = new GraphicsPath())
            {
                path.AddEllipse(place);
                // Intersect keeps any clip already set, so the image stays inside both.
                graphics.SetClip(path, CombineMode.Intersect);
                graphics.DrawImage(Image, place);
            }
            graphics.Restore(state);
        }
    }
}
