/*
 * A suggested part given by id, manufacturer and part number.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto.Suggestions
{
    public class Suggestion
    {
        public string Id { get; set; }
        
        public string Manufacturer { get; set; }
        
        public string PartNumber { get; set; }
    }
}
