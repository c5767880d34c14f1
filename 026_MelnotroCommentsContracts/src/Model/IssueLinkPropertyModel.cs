/*
 * Issue-link property. It displays the Key but sends the Id as the update value. CreateIssueLink
 * sets only Key, so the update value there is null.
 */
namespace Melnotro.Comments.Contracts.Model;

public class IssueLinkPropertyModel: PropertyModel
{
    public IssueLinkPropertyModel() : base(PropertyType.IssueLink)
    {
    }

    public string Id { get; set; }
    public string Key { get; set; }
    
    public override string ToString() => Key;

    public override string UpdateValueString => Id;
}
