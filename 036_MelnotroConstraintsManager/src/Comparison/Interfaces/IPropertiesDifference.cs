/*
 * A difference that also names the property where the objects differ.
 */
namespace Melnotro.ConstraintsManager.Comparison.Interfaces
{
    public interface IPropertiesDifference : IDifference
    {
        string PropertyName { get; }
    }
}
