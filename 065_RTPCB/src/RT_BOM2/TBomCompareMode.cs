namespace RT_BOM2
{
    /// <summary>
    /// How two BOMs are compared.
    /// </summary>
    public enum TBomCompareMode
    {
        bmcmNormal,
        bmcmBomCodesign,
        bmcmMulticad,
        // The comparison by document ids (unique ids ignored) that 019 and 011's options name.
        CompareByDocumentIds
    }
}
