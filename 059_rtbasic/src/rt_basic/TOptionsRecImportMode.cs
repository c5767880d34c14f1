/*
 * Four byte-valued import modes, 0 to 3. The last uses an "or" prefix, unlike the "im" ones, yet
 * Last still names it.
 */
namespace rt_basic
{
    public enum TOptionsRecImportMode : byte
    {
        imApplyAndLock,
        imApplyFirstTime,
        imDoNotApply,
        orImportOverwrite,
    }
    public static class TOptionsRecImportModeConsts
    {
        public const TOptionsRecImportMode First = TOptionsRecImportMode.imApplyAndLock;
        public const TOptionsRecImportMode Last = TOptionsRecImportMode.orImportOverwrite;
    }
}
