using System.Drawing;

namespace Melnotro.Sch.Painter.Properties
{
    /// <summary>
    /// The harness weave brushes' bitmaps. The tree holds neither the .resx nor the images: each is
    /// drawn here as an 8 by 8 diagonal weave of its colour over a darker shade of it (a guess).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap blackWeave, yellowWeave, redWeave;

        internal static Bitmap HarnessBrushBlackWeave => blackWeave ??= Weave(Color.FromArgb(64, 64, 64), Color.Black);
        internal static Bitmap HarnessBrushYellowWeave => yellowWeave ??= Weave(Color.Yellow, Color.FromArgb(160, 160, 0));
        internal static Bitmap HarnessBrushRedWeave => redWeave ??= Weave(Color.Red, Color.FromArgb(128, 0, 0));

        private static Bitmap Weave(Color thread, Color shade)
        {
            var bitmap = new Bitmap(8, 8);
            for (int y = 0; y < 8; y++)
            {
                for (int x = 0; x < 8; x++)
                {
                    // Threads run along both diagonals, crossing every four pixels.
                    bool onThread = ((x + y) % 4 == 0) || ((x - y + 8) % 4 == 0);
                    bitmap.SetPixel(x, y, onThread ? thread : shade);
                }
            }
            return bitmap;
        }
    }
}
