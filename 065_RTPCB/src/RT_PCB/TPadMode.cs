/*
 * Six byte-sized pad modes, 0 to 5, followed by alias names. First and Last span only the six
 * distinct values.
 */
namespace RT_PCB
{
    public enum TPadMode : byte
    {
        ePadMode_Simple,
        ePadMode_LocalStack,
        ePadMode_ExternalStack,
        ePadFullStack,
        ePadManual,
        ePadTopMiddleBottom,
        /// <summary>
        /// Simple, pmSimple and ePadModeSimple all equal 0, so only one of them may appear in a
        /// switch.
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
        public const TPadMode Last = TPadMode.ePadTopMiddleBottom;
    }
}
