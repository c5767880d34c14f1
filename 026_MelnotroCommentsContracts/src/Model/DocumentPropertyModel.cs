/*
 * Rich-text property whose value is a list of content blocks. ToString returns
 * CommonHelper.AsPlainText over those blocks, and turns a null result into an empty string.
 */
using Melnotro.Comments.Helpers;

namespace Melnotro.Comments.Contracts.Model;

public class DocumentPropertyModel : PropertyModel
{
    public AnnotationItemsList<ContentBlockModel> Content { get; } = new ();
        
    public DocumentPropertyModel() : base(PropertyType.Document)
    {
    }

    public override string ToString() => CommonHelper.AsPlainText(Content) ?? string.Empty;
}
