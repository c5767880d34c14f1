/*
 * Holds two compile-time default constants, a depth and a string.
 */
namespace PinPairsManagerDefs
{
    public class Consts
    {
        public const int cDefaultDepth = 2;
        public const string cDefaultInterimComponenets = "";
    }
}
