/*
 * Four GUID-format string constants identifying the vault content types for components, PCB
 * footprints, symbols and simulation. As const strings they are copied into calling code at
 * compile time, so changing one requires rebuilding the callers.
 */
namespace Melnotro.Edp.Interfaces
{
    public static class VaultContentTypes
    {
        public const string Component = "CB3C11C4-E317-11DF-B822-12313F0024A2";
        public const string PcbFootprint = "CB09A478-E317-11DF-B822-12313F0024A2";
        public const string Symbol = "CB22DA24-E317-11DF-B822-12313F0024A2";
        public const string Simulation = "CB8A2ED6-E317-11DF-B822-12313F0024A2";
    }
}
