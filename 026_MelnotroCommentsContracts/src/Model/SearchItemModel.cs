/*
 * Search result with an id and a title, and ToString returns the title.
 */
namespace Melnotro.Comments.Contracts.Model;

public class SearchItemModel
{
    public string Id { get; set; }
    public string Title { get; set; }

    public override string ToString()
    {
        return Title;
    }
}
