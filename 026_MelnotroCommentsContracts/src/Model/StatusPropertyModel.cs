/*
 * Status property that displays Text and sends Id as the update value. These hold CreateStatus's
 * spaced name and its original key.
 */
namespace Melnotro.Comments.Contracts.Model;

public class StatusPropertyModel : PropertyModel
{
    public StatusPropertyModel() : base(PropertyType.Status)
    {
    }

    public string Id { get; set; }
    public string Text { get; set; }
        
    public StatusCategoryModel Category { get; set; }

    public override string ToString() => Text;

    public override string UpdateValueString => Id;
}
