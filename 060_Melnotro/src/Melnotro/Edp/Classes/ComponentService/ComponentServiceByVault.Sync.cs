using Melnotro.Edp.Interfaces.ComponentService.Data;
using Rt_EDMS;

namespace Melnotro.Edp.Classes.ComponentService;

/// <summary>
/// The blocking half of ComponentServiceByVault (ISpecification.GetComponentDetail), which the
/// class is declared partial for.
/// </summary>
public partial class ComponentServiceByVault
{
    /// <summary>
    /// Blocking twin of GetComponentDetailAsync: the same specification checks, the first component
    /// of the revision, then only the kinds the specification includes, with their files resolved
    /// at once. Not-loaded details come back when the revision has no component.
    /// </summary>
    public ComponentDetails GetComponentDetail(SpecificationComponent specification)
    {
        CheckSpecification(specification, out var vault, out var revisionGuid);

        var components = vault.Request<IULB_ComponentsResult, string>((p, f, c, s) => vault.GetComponentsByRevision(p, f, c, s), revisionGuid!);
        var component = components?.GetResult()?.GetFirst();

        if (component is null)
            return ComponentDetails.GetNotLoadedDetails();

        return GetComponentDetails(specification, vault, component);
    }
}
