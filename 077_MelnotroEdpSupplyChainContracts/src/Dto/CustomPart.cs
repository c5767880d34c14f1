namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    /// <summary>
    /// A manufacturer part from a custom database (an ODBC part source) rather than from a part
    /// catalog; the part search keeps such a part and a catalog part of the same key apart.
    /// </summary>
    public class CustomPart : ManufacturerPart
    {
    }
}
