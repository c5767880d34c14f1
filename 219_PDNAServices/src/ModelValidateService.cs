/*
 * Checks that a power/ground pin model names both its components and has at least one pin on each
 * side. It also checks that a current load does not have a zero current parameter, and it reports
 * the first failure through the out parameter.
 */
using PDNA.DataModel;
using System;
using System.Linq;

namespace PDNA.Services
{
    internal class ModelValidateService : IModelValidateService
    {
        public bool IsValidModel(CompPinModel pinModel, bool isLoad, out string errorMessage)
        {
            // Set before any check, so the success path also leaves an empty message.
            errorMessage = "";
            // Models of any other type skip every check and count as valid.
            if (pinModel is PowerGroundCompPinModel)
            {
                var model = pinModel as PowerGroundCompPinModel;
                // Checks run in a fixed order and stop at the first failure, e.g. a model missing
                // both its power component and its ground pins reports only the power component
                // message.
                if (model.PwrComponent == null)
                {
                    errorMessage = ModelErrorMessages.PowerComponentMissingMessage;
                    return false;
                }
                if (model.PowerPins == null || model.PowerPins.Count() == 0)
                {
                    errorMessage = ModelErrorMessages.PowerPinsMissingMessage;
                    return false;
                }
                if (model.RefComponent == null)
                {
                    errorMessage = ModelErrorMessages.GroundComponentMissingMessage;
                    return false;
                }
                if (model.GroundPins == null || model.GroundPins.Count() == 0)
                {
                    errorMessage = ModelErrorMessages.GroundPinsMissingMessage;
                    return false;
                }
                // Compares against exact zero, so any nonzero value passes this check.
                if (model is CurrentLoadModel && (model as CurrentLoadModel).LoadCurrentParameter==0)
                {
                    errorMessage = ModelErrorMessages.LoadZeroAmpErrorMessage;
                    return false;
                }
            }
            return true;
        }
    }
}
