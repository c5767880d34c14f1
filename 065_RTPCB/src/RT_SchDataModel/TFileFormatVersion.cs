namespace RT_SchDataModel
{
    /// <summary>
    /// Version of the schematic file format that a document is saved in or loaded from.
    /// </summary>
    public enum TFileFormatVersion
    {
        FFV_V4 = 0,
        FFV_V5 = 1
    }
}
