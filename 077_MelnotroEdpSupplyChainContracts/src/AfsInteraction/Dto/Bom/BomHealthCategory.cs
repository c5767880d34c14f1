namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Bom;

/// <summary>
/// One category of a BOM's health (its issues of one kind): name, colour, how many items have
/// it, its place in the list and the page that shows them.
/// </summary>
public class BomHealthCategory
{
    public string Name { get; set; }

    public string Color { get; set; }

    public int Counter { get; set; }

    public int Index { get; set; }

    public string Url { get; set; }
}
