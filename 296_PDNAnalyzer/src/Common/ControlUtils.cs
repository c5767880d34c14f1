/*
 * WinForms layout and appearance helpers. They center or margin-align controls against their
 * parent, set enabled state and cursor from a ControlStatus, and reshape a control to the opaque
 * area of a bitmap. CreateControlRegion builds a clipping region with
 * CalculateControlGraphicsPath, which scans the bitmap row by row.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace PDNAnalyzer.Common
{
    static class ControlUtils
    {
        /// <summary>
        /// Needs label.Parent to be set. Example: parent width 200 and label width 50 give X = 75,
        /// with Y unchanged. It also forces a transparent background and the default font.
        /// </summary>
        public static void MakeLabelInCenterWidth(this Label label)
        {
            label.Location = new Point((label.Parent.Width - label.Width) / 2, label.Location.Y);
            label.BackColor = System.Drawing.Color.Transparent;

            label.Font = GraphicConstants.DefaultFont;
        }

        public static void MakeLabelInCenterHeight(this Label label)
        {
            // Integer division rounds down. Parent height 101 and label height 20 give Y = 40.
            label.Location = new Point(label.Location.X, (label.Parent.Height - label.Height) / 2);
        }

        public static void MakeControlBottomMargin(this Control control, int margin)
        {
            // Parent height 300, control height 40 and margin 20 give Top = 240, so a gap of 20 is
            // left at the bottom.
            control.Top = control.Parent.Height - control.Height - margin;
        }

        /// <summary>
        /// Unlike its neighbours this is not an extension method, and it sets Left directly from
        /// the margin.
        /// </summary>
        public static void MakeControlLeftMargin(Control control, int margin)
        {
            control.Left = margin;
        }

        public static Rectangle GetControlRectangle(Control control)
        {
            return new Rectangle(control.Location.X, control.Location.Y, control.Width, control.Height);
        }

        public static void SetControlStatus(Control control, ControlStatus status)
        {
            // All three status colors are transparent, so the states differ only in Enabled and
            // Cursor.
            Color undefinedBackGroundColor = Color.Transparent;
            Color disabledBackGroundColor = Color.Transparent;
            Color definedBackGroundColor = Color.Transparent;

            switch (status)
            {
                case ControlStatus.Undefined:
                    control.Enabled = true;
                    control.BackColor = undefinedBackGroundColor;
                    control.Cursor = Cursors.Hand;
                    break;
                case ControlStatus.Disabled:
                    control.Enabled = false;
                    control.BackColor = disabledBackGroundColor;
                    control.Cursor = Cursors.No;
                    break;
                case ControlStatus.Defined:
                    control.Enabled = true;
                    control.BackColor = definedBackGroundColor;
                    control.Cursor = Cursors.Hand;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sizes the control to the bitmap and clips it to the non-background pixels. A form gets
        /// 15 extra width and 35 extra height before its border is removed. A button is made flat,
        /// borderless and textless. Null inputs do nothing.
        /// </summary>
        public static void CreateControlRegion(this Control control, Bitmap bitmap)
        {
            if (control == null || bitmap == null) return;

            control.Width = bitmap.Width;
            control.Height = bitmap.Height;

            if (control is Form)
            {
                Form form = (Form)control;

                form.Width += 15;
                form.Height += 35;

                form.FormBorderStyle = FormBorderStyle.None;

                form.BackgroundImage = bitmap;

                var path = CalculateControlGraphicsPath(bitmap);
                form.Region = new Region(path);
            }
            else if (control is Button)
            {
                Button button = (Button)control;
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.Text = "";

                button.Cursor = Cursors.Hand;
                button.BackgroundImage = bitmap;


                var path = CalculateControlGraphicsPath(bitmap);
                button.Region = new Region(path);
            }
            else if (control is UserControl)
            {
                ((UserControl)control).BorderStyle = BorderStyle.None;
                control.BackgroundImage = bitmap;

                var path = CalculateControlGraphicsPath(bitmap);
                control.Region = new Region(path);
            }
            else
            {
                control.BackgroundImage = bitmap;

                var path = CalculateControlGraphicsPath(bitmap);
                control.Region = new Region(path);
            }
        }

        /// <summary>
        /// The colour of the top-left pixel counts as background. Each row is scanned for runs of
        /// other colours, and each run becomes a 1-pixel-high rectangle. Example: a row K A A K A
        /// gives rectangles at x=1 width 2 and at x=4 width 1.
        /// </summary>
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath path = new GraphicsPath();

            Color transparentColor = bitmap.GetPixel(0, 0);
            int objectPixelStartX = 0, objectPixelEndX;
            for (int i = 0; i < bitmap.Height; i++)
            {
                objectPixelStartX = 0;
                for (int j = 0; j < bitmap.Width; j++)
                {
                    if (bitmap.GetPixel(j, i) != transparentColor)
                    {
                        objectPixelStartX = j;

                        objectPixelEndX = objectPixelStartX;
                        while (objectPixelEndX < bitmap.Width)
                        {
                            if (bitmap.GetPixel(objectPixelEndX, i) == transparentColor)
                            {
                                break;
                            }
                            objectPixelEndX++;
                        }

                        path.AddRectangle(new Rectangle(objectPixelStartX, i, objectPixelEndX - objectPixelStartX, 1));

                        // Jumping to the end of the run skips pixels already covered. The loop's
                        // j++ then passes the background pixel that ended it.
                        j = objectPixelEndX;
                    }
                }
            }

            return path;
        }
    }
}
