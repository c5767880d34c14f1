using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;

/// <summary>
/// Gives the component type settings' access to a server.
/// </summary>
public interface IComponentSettingsServerInteractionFactory
{
    IComponentSettingsServerInteraction GetSettingsServerInteraction(IAfsConnectionInfo connectionInfo);
}
