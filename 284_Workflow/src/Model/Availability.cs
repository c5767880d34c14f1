/*
 * A stock entry with a lead time kept as free text and an integer quantity, listed in
 * SupplierSearchResult.Availabilities.
 */
namespace Workflow.Model;

public class Availability
{
    public string? LeadTime { get; set; }

    public int Quantity { get; set; }
}
