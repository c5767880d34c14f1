/*
 * Defines a byte enum of sixteen classification fields, numbered 0 to 15, with First and Last
 * constants.
 */
namespace RT_PCB
{
    public enum TClassificationField : byte
    {
        /// <summary>
        /// The values are contiguous with no gaps, so each one can serve directly as an index into
        /// a 16-slot array.
        /// </summary>
        cfToolSize = 0,
        cfLength = 1,
        cfHoleType = 2,
        cfPlated = 3,
        cfLayerPairIndex = 4,
        cfObjectId = 5,
        cfPadShape = 6,
        cfTemplateName = 7,
        cfTemplateDescription = 8,
        cfHoleCombinedTolerance = 9,
        cfHolePositiveTolerance = 10,
        cfHoleNegativeTolerance = 11,
        cfDrillType = 12,
        cfViaStructureType = 13,
        cfCounterHoleDepth = 14,
        cfCounterHoleAngle = 15
    }

    public static class TClassificationFieldConsts
    {
        public const TClassificationField First = TClassificationField.cfToolSize;
        public const TClassificationField Last = TClassificationField.cfCounterHoleAngle;
    }
}
