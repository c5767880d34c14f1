/*
 * Status category, given by a numeric id and a name.
 */
namespace Melnotro.Comments.Contracts.Model;

public class StatusCategoryModel
{
    public long Id { get; set; }
    public string Name { get; set; }
}
