/*
 * Adds a settable Saved flag to a named model object.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface ISavedDataModel: IDataModel
    {
        bool Saved { get; set; }
    }
}
