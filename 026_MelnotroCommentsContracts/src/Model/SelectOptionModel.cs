/*
 * One selectable option, with id, display text and icon.
 */
namespace Melnotro.Comments.Contracts.Model;

public class SelectOptionModel
{
    public string Id { get; set; }
    public string Text { get; set; }
    public string IconUrl { get; set; }
}
