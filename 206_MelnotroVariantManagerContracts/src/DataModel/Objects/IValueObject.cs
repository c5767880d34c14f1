/*
 * Shared by options and variant values: a single integer Kind code.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IValueObject
    {
        int Kind { get; }
    }
}
