/*
 * Request for a single component. The parameterless constructor creates Component, so Component is
 * never null after construction.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

public class ComponentIdRequest : SupplyChainRequestBase
{
    public string VaultGuid { get; set; }

    public ComponentGetDetails Component { get; set; }

    public ComponentIdRequest()
    {
        Component = new ComponentGetDetails();
    }

    /// <summary>
    /// Chains to this() first so that Component exists, then fills it in with a one-element
    /// RevisionGuids array.
    /// </summary>
    public ComponentIdRequest(string vaultGuid, string itemGuid, string revisionGuid) : this()
    {
        VaultGuid = vaultGuid;
        Component.ComponentGuid = itemGuid;
        Component.RevisionGuids = new[] { revisionGuid };
    }
}
