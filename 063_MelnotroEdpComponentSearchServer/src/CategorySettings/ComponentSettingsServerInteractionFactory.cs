/*
 * Creates a new settings interaction for the given server connection on every call. Each one
 * shares the single component service given at construction and uses the connection's session id
 * as read at the moment of the call.
 */
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Edp.Search.Common.AFS;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.CategorySettings
{
    /// <summary>
    /// Gives the component type settings' access to a server, in the server's current session.
    /// </summary>
    public class ComponentSettingsServerInteractionFactory : IComponentSettingsServerInteractionFactory
    {
        private readonly IAfsComponentService afsComponentService;

        public ComponentSettingsServerInteractionFactory(IAfsComponentService afsComponentService)
        {
            this.afsComponentService = afsComponentService;
        }

        /// <summary>
        /// A null connection throws here, when its session id is read.
        /// </summary>
        public IComponentSettingsServerInteraction GetSettingsServerInteraction(IAfsConnectionInfo connectionInfo) =>
            new ComponentSettingsServerInteraction(connectionInfo, afsComponentService, connectionInfo.GetSessionId());
    }
}
