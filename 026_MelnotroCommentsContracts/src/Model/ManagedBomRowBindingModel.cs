/*
 * Binds an annotation to a BOM row by its row id.
 */
namespace Melnotro.Comments.Contracts.Model;

public class ManagedBomRowBindingModel : BindingModel
{
    public string BomRowId { get; set; }
}
