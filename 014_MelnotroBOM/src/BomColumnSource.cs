namespace Melnotro.BOM
{
    /// <summary>
    /// Where the values of a BOM column come from, as the column lists group and filter them; the
    /// names are shown ("PCB parameters").
    /// </summary>
    public enum BomColumnSource
    {
        Undefined,
        Static,
        System,
        Schematic,
        PCB,
        Database,
        Server,
        Document,
        Cloud,
        Custom,
        BOM,
        Legacy,
        Live,
        Supplier,
        VaultSupplierChain,
        CloudSupplierChain,
        // The BOM report's (021) name for the PCB source.
        Pcb = PCB
    }
}
