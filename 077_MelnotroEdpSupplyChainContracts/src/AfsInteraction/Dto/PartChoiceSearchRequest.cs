/*
 * Search input made of a manufacturer name and a part number.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

public class PartChoiceSearchRequest 
{
    public string Manufacturer { get; set; }

    public string PartNumber { get; set; }
}
