namespace RT_BOM2
{
    /// <summary>
    /// How two BOMs are compared.
    /// </summary>
    public enum TBomCompareMode
    {
        bmcmNormal,
        bmcmBomCodesign,
        bmcmMulticad
    }
}
