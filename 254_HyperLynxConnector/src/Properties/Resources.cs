using System.Drawing;

namespace HyperLynxConnector.Properties
{
    /// <summary>
    /// The panel's light logos. Their images are not in the tree: each is its name drawn in white on a
    /// clear ground, a plain working value chosen here.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Hyperlynx_white => Logo("HyperLynx");

        internal static Bitmap Calledex_white => Logo("Calledex");

        private static Bitmap Logo(string text)
        {
            var bitmap = new Bitmap(120, 32);
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                graphics.Clear(Color.Transparent);
                graphics.DrawString(text, font, Brushes.White, 2, 7);
            }
            return bitmap;
        }
    }
}
