/*
 * Run of text with its list of annotation marks.
 */
namespace Melnotro.Comments.Contracts.Model;

public class TextContentBlockModel : ContentBlockModel
{
    public string Text { get; set; }
    public AnnotationItemsList<AnnotationMark> Marks { get; } = new ();
}
