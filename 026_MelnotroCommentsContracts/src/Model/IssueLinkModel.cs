/*
 * Identifies an issue link by its id and key.
 */
namespace Melnotro.Comments.Contracts.Model;

public class IssueLinkModel
{
    public string Id { get;set; }
    public string Key { get;set; }
}
