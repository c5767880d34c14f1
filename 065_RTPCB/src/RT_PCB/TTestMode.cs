/*
 * Two test modes, bare-board fabrication 0 and in-circuit assembly 1.
 */
namespace RT_PCB
{
    public enum TTestMode : byte
    {
        eBareBoardFabrication,
        eInCircuitAssembly,
    }

    public static class TTestModeConsts
    {
        public const TTestMode First = TTestMode.eBareBoardFabrication;
        public const TTestMode Last = TTestMode.eInCircuitAssembly;
    }
}
