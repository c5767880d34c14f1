namespace RT_PCB
{
    /// <summary>
    /// eUnknown is 0, so a zeroed type reads as unknown. Values run up to eSimpleUnion at 12.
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
        eSmartUnionObjectType_OLE,
        eSimpleUnion,
        sphUnionObjectType_Arc,
        sphUnionObjectType_Fill,
        sphUnionObjectType_Pad,
        sphUnionObjectType_Region,
        sphUnionObjectType_StrokeShape,
        sphUnionObjectType_Text,
        sphUnionObjectType_Track,
        sphUnionObjectType_Via,
        eShieldingSmartUnion = eViaShielding,
        eSmartUnion_Accordion = eAccordion,
        eViaStitchingSmartUnion = eViaStitching,
    }

    /// <summary>
    /// First and Last bracket 0 to 12 and must move with new members.
    /// </summary>
    public static class TSmartUnionObjectTypeConsts
    {
        public const TSmartUnionObjectType First = TSmartUnionObjectType.eUnknown;
        public const TSmartUnionObjectType Last = TSmartUnionObjectType.sphUnionObjectType_Via;
    }
}
