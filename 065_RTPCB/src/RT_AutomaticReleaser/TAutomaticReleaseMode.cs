/*
 * Names the two automatic release targets, a local zip or a managed release, as byte values.
 */
namespace RT_AutomaticReleaser
{
    /// <summary>
    /// The possible automatic release targets.
    /// </summary>
    public enum TAutomaticReleaseMode : byte
    {
        LocalZip = 0x00,
        Managed = 0x01,
    }

    /// <summary>
    /// First and Last bound the range 0x00 to 0x01.
    /// </summary>
    public static class TAutomaticReleaseModeConsts
    {
        public const TAutomaticReleaseMode First = TAutomaticReleaseMode.LocalZip;
        public const TAutomaticReleaseMode Last = TAutomaticReleaseMode.Managed;
    }
}
