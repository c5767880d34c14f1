/*
 * Base contract for model objects: a readable Name and nothing more.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IDataModel
    {
        string Name { get; }
    }
}
