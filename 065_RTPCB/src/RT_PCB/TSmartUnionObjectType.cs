namespace RT_PCB
{
    /// <summary>
    /// eUnknown is 0, so a zeroed type reads as unknown. Values run up to eReuseBlock at 10.
    /// </summary>
    public enum TSmartUnionObjectType : byte
    {
        eUnknown,
        eDrillTable,
        eViaStitching,
        eLayerStackTable,
        eAccordion,
        eMetaDataSmartUnion,
        eViaShielding,
        eMultilineText,
        eAccordionDiffPair,
        eRectangleSmartUnion,
        eReuseBlock,
    }

    /// <summary>
    /// First and Last bracket 0 to 10 and must move with new members.
    /// </summary>
    public static class TSmartUnionObjectTypeConsts
    {
        public const TSmartUnionObjectType First = TSmartUnionObjectType.eUnknown;
        public const TSmartUnionObjectType Last = TSmartUnionObjectType.eReuseBlock;
    }
}
