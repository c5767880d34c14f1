/*
 * Byte-sized security mode with three values; First and Last bound the range smTrial (0) to
 * smCorporate (2).
 */
namespace RT_Security
{
    public enum TSecurityMode : byte
    {
        smTrial = 0,
        smNormal = 1,
        smCorporate = 2
    }
    public static class TSecurityModeConsts
    {
        public const TSecurityMode First = TSecurityMode.smTrial;
        public const TSecurityMode Last = TSecurityMode.smCorporate;
    }
}
