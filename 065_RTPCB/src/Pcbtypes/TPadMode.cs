/*
 * Byte enum of three pad modes with values 0 to 2, plus aliases.
 */
namespace Pcbtypes
{
    public enum TPadMode : byte
    {
        ePadMode_Simple = 0,
        ePadMode_LocalStack = 1,
        ePadMode_ExternalStack = 2,
        /// <summary>
        /// These six aliases repeat values 0 to 2 under other spellings, so they widen no range and
        /// Last stays ePadMode_ExternalStack.
        /// </summary>
        LayerStack = ePadMode_LocalStack,
        Simple = ePadMode_Simple,
        pmExternalStack = ePadMode_ExternalStack,
        pmLocalStack = ePadMode_LocalStack,
        pmSimple = ePadMode_Simple,
        ePadModeSimple = ePadMode_Simple,
    }

    public static class TPadModeConsts
    {
        public const TPadMode First = TPadMode.ePadMode_Simple;
        public const TPadMode Last = TPadMode.ePadMode_ExternalStack;
    }
}
