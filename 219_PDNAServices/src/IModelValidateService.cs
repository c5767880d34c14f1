/*
 * Contract for checking whether a component pin model is complete.
 */
using PDNA.DataModel;


namespace PDNA.Services
{
    public interface IModelValidateService
    {
        bool IsValidModel(CompPinModel model, bool isLoad, out string errorMessage);
    }
}
