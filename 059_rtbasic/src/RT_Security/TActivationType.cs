/*
 * Byte-sized activation type, primary or secondary server, with First and Last marking the 0 to 1
 * range.
 */
namespace RT_Security
{
    public enum TActivationType : byte
    {
        atPrimaryServer = 0,
        atSecondaryServer = 1
    }
    public static class TActivationTypeConsts
    {
        public const TActivationType First = TActivationType.atPrimaryServer;
        public const TActivationType Last = TActivationType.atSecondaryServer;
    }
}
