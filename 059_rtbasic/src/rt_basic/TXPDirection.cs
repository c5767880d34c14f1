/*
 * Four directions stepping clockwise: left 0, up 1, right 2, down 3.
 */
namespace rt_basic
{
    public enum TXPDirection : byte
    {
        dirLeft,
        dirUp,
        dirRight,
        dirDown,
    }
    public static class TXPDirectionConsts
    {
        public const TXPDirection First = TXPDirection.dirLeft;
        public const TXPDirection Last = TXPDirection.dirDown;
    }
}
