namespace SchLibGenerationTool.Common
{
    public static class ColorExtensions
    {
        /// <summary>A WPF colour as the Windows Forms controls take it.</summary>
        public static System.Drawing.Color ToDrawingColor(this System.Windows.Media.Color color) =>
            System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
    }
}
