namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// A colour of the scan results' display states, as red, green and blue.
    /// </summary>
    public class ImsgColor
    {
        public ImsgColor(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }

        public int R { get; }

        public int G { get; }

        public int B { get; }

        /// <summary>The colour packed blue-green-red, as the underline colour of a wire takes it.</summary>
        public int ToIntBGR()
        {
            return (B << 16) | (G << 8) | R;
        }
    }
}
