namespace DXP
{
    /// <summary>
    /// The documents a local comparison compares. The ND_ names are the same kinds under the
    /// names the Git merge dialog uses (the bill of materials is compared through its output job).
    /// </summary>
    public enum TLocalComparisonDocumentType
    {
        eSchematic,
        ePCB,
        eBillOfMaterials,

        ND_SCH = eSchematic,
        ND_PCB = ePCB,
        ND_OUTJOB = eBillOfMaterials
    }
}
