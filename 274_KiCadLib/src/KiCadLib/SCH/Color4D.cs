/*
 * Holds an RGB color plus alpha; each channel starts at -1 and alpha at 1.0 until assigned.
 */
namespace KiCadLib.SCH
{
    class Color4D
    {
        #region Properties......................................................
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
        public double A { get; set; }   // Alpha channel
        #endregion

        public Color4D()
        {
            R = -1;
            G = -1;
            B = -1;
            A = 1.0;
        }
    }
}
