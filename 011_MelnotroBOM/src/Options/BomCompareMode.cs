namespace Melnotro.BOM.Options;

/// <summary>
/// How two BOMs are compared.
/// </summary>
public enum BomCompareMode
{
    Normal,
    BomCodesign,
    Multicad,
    CompareByDocumentIds
}
