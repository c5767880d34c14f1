using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration
{
    /// <summary>
    /// Defines methods that are used to convert native rule model to domain rule models.
    /// </summary>
    public interface IRuleModelBridge
    {
        /// <summary>
        /// Returns rule model created by the native integration service. Used as a dimensional source for the UI components.
        /// </summary>
        /// <param name="ruleData">Domain rule model.</param>
        /// <returns>IRule.</returns>
        object GetNativeModel(IRuleData ruleData);

        /// <summary>
        /// Returns domain model that is used to synchronize rules between board and ConstraintsManager.
        /// </summary>
        /// <param name="nativeModel">Native rule model.</param>
        /// <param name="additionalInfo">Additional info used to perform conversion.</param>
        /// <returns>IRuleData.</returns>
        IRuleData GetDomainModel(object nativeModel, object additionalInfo = null);

        /// <summary>
        /// Restores an object to the state stored in specified native model. ! The operation can have no direct relevance to released implementations of the constraints manager service.
        /// </summary>
        void UpdateDomainModel(IRuleData domainModel, object ruleModel);
        /// <summary>
        /// Restores a state of the specified native model with values from domain model.
        /// </summary>
        /// <param name="ruleModel">Native rule model. Must not be null, otherwise ArgumentNullException will be thrown.</param>
        /// <param name="domainModel">Domain rule model. Cannot be null.</param>
        void UpdateNativeModel(object ruleModel,IRuleData domainModel);
    }
}
