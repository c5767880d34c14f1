/*
 * Seven ways to handle a same-name padstack, numbered 0 to 6. Asking the user is 0, so a zeroed
 * value asks.
 */
namespace RT_PCB
{
    public enum TSameNamePadstackReplacementMode : byte
    {
        eAskUser,
        eReplaceOne,
        eReplaceAll,
        eRenameOne,
        eRenameAll,
        eKeepOneExisting,
        eKeepAllExisting,
    }

    public static class TSameNamePadstackReplacementModeConsts
    {
        public const TSameNamePadstackReplacementMode First = TSameNamePadstackReplacementMode.eAskUser;
        public const TSameNamePadstackReplacementMode Last = TSameNamePadstackReplacementMode.eKeepAllExisting;
    }
}
