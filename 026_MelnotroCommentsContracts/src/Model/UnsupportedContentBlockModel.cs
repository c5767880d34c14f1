/*
 * Placeholder block that keeps the name of a content type it could not represent.
 */
namespace Melnotro.Comments.Contracts.Model;

public class UnsupportedContentBlockModel : ContentBlockModel
{
    public string UnsupportedType { get; set; }
}
