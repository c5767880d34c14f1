namespace Melnotro.ProjectHistory.Export
{
    using System.Drawing;

    /// <summary>
    /// Provides access to the settings for text colors, fonts, line formatting,
    /// and drawing settings to customize the appearance of reports.
    /// </summary>
    public static class Palette
    {
        /// <summary>
        /// Provides static access to avatar-related settings, including padding and image layout
        /// configurations, for use in report generation.
        /// </summary>
        public static class Avatar
        {
            public static readonly Report.Margins Padding = new(0, 4, 0, 0);

            /// <summary>
            /// ClipRound draws the 14x14 avatar clipped to a round shape.
            /// </summary>
            public static readonly Report.ImageLayoutSettings Image = new()
            {
                Size = new SizeF(14, 14),
                ClipRound = true,
            };
        }

        /// <summary>
        /// Provides predefined brushes for rendering different types of text within a report,
        /// including custom colors for commit, hyperlink, minor, release, regular, and tag text elements.
        /// </summary>
        public static class Brushes
        {
            /// <summary>
            /// All brushes are static and shared by every report. They are never disposed and live
            /// for the whole process.
            /// </summary>
            public static readonly System.Drawing.Brush CommitText = new SolidBrush(Palette.Colors.CommitText);
            public static readonly System.Drawing.Brush Hyperlink = new SolidBrush(Palette.Colors.Hyperlink);
            public static readonly System.Drawing.Brush MinorText = new SolidBrush(Palette.Colors.MinorText);
            /// <summary>
            /// This is the shared system brush, unlike the others created here. Never dispose it.
            /// </summary>
            public static readonly System.Drawing.Brush RegularText = System.Drawing.Brushes.Black;
            public static readonly System.Drawing.Brush ReleaseText = new SolidBrush(Palette.Colors.ReleaseText);
            public static readonly System.Drawing.Brush TagText = new SolidBrush(Palette.Colors.Tag);
        }

        /// <summary>
        /// Provides predefined text drawing settings for captions, including variations for commits,
        /// releases, and generic text, specifying brush style, font, and alignment options.
        /// </summary>
        public static class Caption
        {
            /// <summary>
            /// All captions use the bold font. They differ only in brush, and take the format's
            /// default alignment.
            /// </summary>
            public static readonly Report.TextDrawSettings CommitText = new(Palette.Brushes.CommitText, Palette.Fonts.Bold);
            public static readonly Report.TextDrawSettings ReleaseText = new(Palette.Brushes.ReleaseText, Palette.Fonts.Bold);
            public static readonly Report.TextDrawSettings Text = new(Palette.Brushes.RegularText, Palette.Fonts.Bold);
        }

        /// <summary>
        /// Provides a collection of predefined color values representing various elements in the project history export settings.
        /// </summary>
        public static class Colors
        {
            public static readonly Color CommitText = Color.FromArgb(43, 147, 242);

            public static readonly Color Hyperlink = Color.FromKnownColor(KnownColor.HotTrack);

            public static readonly Color Line = Color.FromArgb(204, 204, 204);

            public static readonly Color MinorText = Color.FromArgb(117, 117, 117);

            public static readonly Color ReleaseText = Color.FromArgb(255, 55, 95);

            public static readonly Color Tag = Color.FromArgb(88, 86, 214);
        }

        /// <summary>
        /// Provides access to settings for column header padding and text drawing in project history export.
        /// </summary>
        public static class ColumnHeader
        {
            public static readonly Report.Margins Padding = new(0, 1f, 8, 1);
            /// <summary>
            /// Aliases the caption settings rather than copying them, so changing Caption.Text also
            /// changes column headers.
            /// </summary>
            public static readonly Report.TextDrawSettings Text = Palette.Caption.Text;
        }

        /// <summary>
        /// Provides font resources for text drawing throughout the project history export.
        /// </summary>
        public static class Fonts
        {
            public static readonly FontFamily Arial = new FontFamily("Arial");

            /// <summary>
            /// Bold and Regular share one 11-point Arial family, so regular and bold text measure
            /// on the same scale.
            /// </summary>
            public static readonly Font Bold = new Font(Arial, 11f, FontStyle.Bold);

            public static readonly Font Regular = new Font(Arial, 11f, FontStyle.Regular);
        }

        /// <summary>
        /// Provides static access to predefined string formats for text alignment within the project history export.
        /// </summary>
        public static class Formats
        {
            /// <summary>
            /// These formats are shared instances built from GenericTypographic. Changing a
            /// property on one changes every report element that uses it.
            /// </summary>
            public static readonly System.Drawing.StringFormat Center = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic)
            {
                Alignment = System.Drawing.StringAlignment.Center,
                LineAlignment = System.Drawing.StringAlignment.Center,
                FormatFlags =
                    System.Drawing.StringFormatFlags.NoClip |
                    System.Drawing.StringFormatFlags.MeasureTrailingSpaces,
            };

            /// <summary>
            /// Alignment stays at its default (Near), so text is left-aligned and centred
            /// vertically.
            /// </summary>
            public static readonly System.Drawing.StringFormat CenterLeft = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic)
            {
                LineAlignment = System.Drawing.StringAlignment.Center,
                FormatFlags =
                    System.Drawing.StringFormatFlags.NoClip |
                    System.Drawing.StringFormatFlags.MeasureTrailingSpaces,
            };

            public static readonly System.Drawing.StringFormat CenterRight = new System.Drawing.StringFormat(System.Drawing.StringFormat.GenericTypographic)
            {
                Alignment = System.Drawing.StringAlignment.Far,
                LineAlignment = System.Drawing.StringAlignment.Center,
                FormatFlags =
                    System.Drawing.StringFormatFlags.NoClip |
                    System.Drawing.StringFormatFlags.MeasureTrailingSpaces,
            };
        }

        /// <summary>
        /// Provides padding and text drawing settings for note elements in the project history export,
        /// including margins for top, left, right, and bottom and text alignment options.
        /// </summary>
        public static class Note
        {
            public static readonly Report.Margins Padding = new(0f, 0f, 4f, 4f);
            /// <summary>
            /// Notes use the minor colour, centred in both directions.
            /// </summary>
            public static readonly Report.TextDrawSettings Text = new(Palette.Brushes.MinorText, Palette.Fonts.Regular, Palette.Formats.Center);
        }

        /// <summary>
        /// Provides information about page number details, such as width of spaces, text formatting, and alignment options.
        /// </summary>
        public static class PageNumbers
        {
            /// <summary>
            /// Measures the width taken by the page numbers text, including its right padding.
            /// </summary>
            /// <returns>The width reserved for the page numbers.</returns>
            private static float CalculateSpaceWidth()
            {
                // The 1x1 bitmap exists only to obtain a Graphics object for measuring; nothing is
                // drawn on it.
                using (Bitmap bitmap = new Bitmap(1, 1))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        // Apply the same rendering configuration used when drawing, so the
                        // measured width matches the printed width.
                        RendererSettings.ConfigureGraphicsRendering(graphics);
                        // Sized for a page number and a page count of two digits each. With
                        // NoClip, longer numbers draw past the reserved width instead of being cut
                        // off.
                        SizeF size = graphics.MeasureString(
                            string.Format(Properties.Resources.PageNumbers, 99, 99),
                            Palette.PageNumbers.Text.Font,
                            new PointF(0f, 0f),
                            Palette.PageNumbers.Text.StringFormat);

                        // Reads Padding and Text, which are declared above SpaceWidth. Static
                        // fields initialize in textual order, so moving SpaceWidth above them
                        // would make this method read null.
                        return size.Width + Palette.PageNumbers.Padding.Right;
                    }
                }
            }

            /// <summary>
            /// Reads Title.ImageSpaceWidth, while Title.TextPadding reads PageNumbers.SpaceWidth.
            /// The two classes depend on each other, so whichever is touched first decides what
            /// partially initialized values the other sees.
            /// </summary>
            public static readonly Report.Margins Padding = new(Palette.Title.ImageSpaceWidth + 2, 0f, 0f, 0f);
            public static readonly Report.TextDrawSettings Text = new(Palette.Brushes.MinorText, Palette.Fonts.Regular, Palette.Formats.CenterRight);
            /// <summary>
            /// Computed once per process. The result depends on the installed Arial and the
            /// rendering settings at that moment.
            /// </summary>
            public static readonly float SpaceWidth = CalculateSpaceWidth();
        }

        /// <summary>
        /// Provides settings and constants related to graphical elements of the project history export, such as pens.
        /// </summary>
        public static class Pens
        {
            /// <summary>
            /// Line widths are in the page units of the Graphics object used for drawing.
            /// </summary>
            public const float Thin = 0.2f;
            public const float Medium = 0.3f;
            /// <summary>
            /// The Pen objects are shared. Altering their width or colour affects every later
            /// drawing.
            /// </summary>
            public static readonly Pen Line = new(Colors.Line, Thin);
            public static readonly Pen TagBorder = new(Colors.Tag, Medium);
        }

        /// <summary>
        /// Provides predefined settings for drawing regular text elements within the project history export,
        /// including text color, font, alignment, and line formatting options.
        /// </summary>
        public static class Regular
        {
            public static readonly Report.TextDrawSettings Hyperlink = new(Palette.Brushes.Hyperlink, Palette.Fonts.Regular);
            public static readonly Report.ShapeDrawSettings Line = new(Palette.Pens.Line);
            public static readonly Report.TextDrawSettings MinorText = new(Palette.Brushes.MinorText, Palette.Fonts.Regular);
            public static readonly Report.Margins Padding = new(0, 1, 1, 1);
            public static readonly Report.TextDrawSettings Text = new(Palette.Brushes.RegularText, Palette.Fonts.Regular);
        }

        /// <summary>
        /// Provides settings for tag elements within the export styles,
        /// including settings for the border, text, and padding of tags.
        /// </summary>
        public static class Tag
        {
            public static readonly Report.ShapeDrawSettings Border = new(Palette.Pens.TagBorder);
            public static readonly Report.Margins Padding = new(1, 2, 1, 1);
            public static readonly Report.TextDrawSettings Text = new(Palette.Brushes.TagText, Palette.Fonts.Regular);
        }

        /// <summary>
        /// Provides configuration and styling options for title rendering in the project history export,
        /// encapsulating settings for text drawing, image layout, and padding for title-specific usage.
        /// </summary>
        public static class Title
        {
            public static readonly Report.TextDrawSettings Hyperlink = new(Palette.Brushes.Hyperlink, Palette.Fonts.Bold, Palette.Formats.CenterLeft);
            /// <summary>
            /// Size must stay set; ImageSpaceWidth reads Size.Value.
            /// </summary>
            public static readonly Report.ImageLayoutSettings Image = new() { Size = new SizeF(8, 8) };
            public static readonly Report.Margins ImagePadding = new(0f, 0f, 0f, 4f);
            /// <summary>
            /// Size is nullable and read through Value, so Image must keep an explicit Size or this
            /// initializer throws. It must stay below ImagePadding and Image, because fields
            /// initialize top to bottom.
            /// </summary>
            public static readonly float ImageSpaceWidth = Palette.Title.ImagePadding.Left + Palette.Title.Image.Size.Value.Width;
            public static readonly Report.TextDrawSettings MinorText = new(Palette.Brushes.MinorText, Palette.Fonts.Bold, Palette.Formats.CenterLeft);
            /// <summary>
            /// Reserves the title image column on one side and the page number column plus one unit
            /// on the other, so the title text never overlaps either.
            /// </summary>
            public static readonly Report.Margins TextPadding = new(Palette.Title.ImageSpaceWidth + 2, Palette.PageNumbers.SpaceWidth + 1, 0f, 0f);
        }

        /// <summary>
        /// Provides predefined image layout and drawing settings for export rendering.
        /// </summary>
        public static class Change
        {
            /// <summary>
            /// Provides configuration settings for rendering types in the project history export.
            /// </summary>
            public static class Type
            {
                public static readonly Report.Margins Padding = new(0f, 3f, 1f, 0f);
                /// <summary>
                /// Change type marker images are drawn at 4x4.
                /// </summary>
                public static readonly Report.ImageLayoutSettings Image = new() { Size = new SizeF(4, 4) };
            }
        }
    }
}
