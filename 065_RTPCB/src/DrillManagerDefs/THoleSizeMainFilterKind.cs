/*
 * Defines five byte-backed main filter kinds for hole sizes, numbered 0 to 4, with constants
 * naming the lowest and highest.
 */
namespace DrillManagerDefs
{
    public enum THoleSizeMainFilterKind : byte
    {
        hsFilterPrimitive = 0,
        hsFilterPlating = 1,
        hsFilterOwnerShip = 2,
        hsFilterHoleType = 3,
        hsFilterSelection = 4
    }
    public static class THoleSizeMainFilterKindConsts
    {
        public const THoleSizeMainFilterKind First = THoleSizeMainFilterKind.hsFilterPrimitive;
        public const THoleSizeMainFilterKind Last = THoleSizeMainFilterKind.hsFilterSelection;
    }
}
