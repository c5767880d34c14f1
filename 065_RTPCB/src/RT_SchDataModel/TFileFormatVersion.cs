namespace RT_SchDataModel
{
    /// <summary>
    /// Version of the schematic file format that a document is saved in or loaded from.
    /// </summary>
    public enum TFileFormatVersion
    {
        FFV_V4 = 0,
        FFV_V5 = 1,
        eFileFormatDefault = 2,
        RAD19_0 = 3,
        e12LeFileFormatVersion1 = 4,
        eBinary86 = 5,
        eFormatVersion1 = 6,
        eSch_83 = 7,
        eCurrent = 8,
        eEDFileVersion_1 = 9,
        eAD176OrEarlier = 10,
        ePRE_VERSION_TEXTKIND = 11,
        eCURRENT = 12,
        eSch6 = 13,
        eFormat_1 = 14,
        eFFV1 = 15,
        eFFV2 = 16,
        TFileFormatVersion_v1 = 17,
        eSchDoc = 18,
        sffvDXP = 19,
        ffvCurrent = 20,
        ffv1 = 21,
        eUnknown = 22,
        eOriginal_325_326 = 23,
        eOldFormat = 24,
        ePrior152 = 25,
        eFormat2001 = 26,
        e_FileFormat0001 = 27,
        eVersion_1 = 28,
        eSchDataFormat_VersionInvalid = 29,
        pfvDXP = 30,
        eFormatText = 31,
        eSchDoc140_1004 = 32,
        FFV_2_9 = 33,
        eFormatVersionJSON = 34,
        eFileFormatVersion_2020 = 35,
        // Part 086's format of a wiring object replicated into a layout drawing (the older format's
        // objects), after the last id.
        eFileFormatVersion_AD16_Compatible = 36,
        // Part 085's name of the newest harness file format (the harness files are read and
        // written in V4 or V5).
        ffv6 = FFV_V5
    }
}
