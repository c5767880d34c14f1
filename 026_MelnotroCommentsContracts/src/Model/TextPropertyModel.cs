/*
 * Plain-text property whose display value and update value are both the raw string, which may be
 * null.
 */
namespace Melnotro.Comments.Contracts.Model;

public class TextPropertyModel : PropertyModel
{
    public TextPropertyModel() : base(PropertyType.Text)
    {
    }

    public string Value { get; set; }
    
    public override string ToString() => Value;

    public override string UpdateValueString => Value;
}
