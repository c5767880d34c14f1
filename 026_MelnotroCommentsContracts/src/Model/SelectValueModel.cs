/*
 * The chosen value of a select field, with id, text and icon.
 */
namespace Melnotro.Comments.Contracts.Model;

public class SelectValueModel
{
    public string Id { get; set; }
    public string Text { get; set; }
    public string IconUrl { get; set; }
}
