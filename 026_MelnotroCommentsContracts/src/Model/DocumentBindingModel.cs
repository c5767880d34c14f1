/*
 * Binds an annotation to a document by its type, name and unique id.
 */
namespace Melnotro.Comments.Contracts.Model;

public class DocumentBindingModel: BindingModel
{
    public string DocumentType { get; set; }
        
    public string DocumentName { get; set; }
        
    public string DocumentUniqueId { get; set; }
}
