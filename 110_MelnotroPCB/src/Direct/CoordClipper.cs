/*
 * Clamps an integer in place to the range low..high; for example 12 with range 0..10 becomes 10.
 */
namespace Melnotro.Pcb.Direct
{
    internal static class CoordClipper
    {
        public static void ClipCoord(ref int value, int low, int high)
        {
            if (value > high)
            {
                value = high;
            }
            if (value < low)
            {
                value = low;
            }
        }
    }
}
