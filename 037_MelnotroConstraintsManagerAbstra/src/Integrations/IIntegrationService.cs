using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;

namespace Melnotro.ConstraintsManager.Abstractions.Integrations
{
    /// <summary>
    /// Used by the Productivity Platform (PP) to expose services to be consumed by the IPP.
    /// </summary>
    public interface IIntegrationService
    {
        /// <summary>
        /// The adapter names the entity affected by the notification kind.
        /// </summary>
        void Notify(object sender, NotificationType notificationType, IConstraintsManagerEntity adapter);

        /// <summary>
        /// Wraps a host object as an entity of the given ObjectType.
        /// </summary>
        IConstraintsManagerEntity ConstructEntityAdapter(ObjectType objectType, object source);

        IConstraintsManagerEntity[] GetSelectedEntities();
    }
}
