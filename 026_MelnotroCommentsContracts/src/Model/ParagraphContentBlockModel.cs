/*
 * Content block grouping other content blocks in order.
 */
namespace Melnotro.Comments.Contracts.Model;

public class ParagraphContentBlockModel : ContentBlockModel
{
    public AnnotationItemsList<ContentBlockModel> Content { get; } = new ();
}
