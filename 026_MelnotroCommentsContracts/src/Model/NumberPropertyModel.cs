/*
 * Numeric property stored as a double.
 */
namespace Melnotro.Comments.Contracts.Model;

public class NumberPropertyModel : PropertyModel
{
    public NumberPropertyModel() : base(PropertyType.Number)
    {
    }

    public double Value { get; set; }
    
    /// <summary>
    /// Formatted with the current culture.
    /// </summary>
    public override string ToString() => Value.ToString();
}
