using Melnotro.Sdk.DxpAppServer.ProjectsProxy;

namespace Melnotro.ProjectDialogs.Interfaces.Dto;

/// <summary>
/// Kind of member a project is shared with.
/// </summary>
public enum ShareProjectMemberType
{
    EveryoneInTeam,
    User,
    Group,
    Organization,
    // Another version's name of the same kind.
    Everyone = EveryoneInTeam,
    TenantUser = User,
    TenantGroup = Group,
    ExternalOrganization = Organization
}
