/*
 * Carries one vault GUID plus a list of components, each with its revision GUIDs. The
 * parameterless form starts with an empty list.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto.Batch;
public class BatchComponentIdRequest : SupplyChainRequestBase
{
    public string VaultGuid { get; set; }

    public IEnumerable<ComponentGetDetails> ComponentsList { get; set; }

    public BatchComponentIdRequest()
    {
        ComponentsList = new List<ComponentGetDetails>();
    }

    public BatchComponentIdRequest(
        string vaultGuid,
        IEnumerable<ComponentGetDetails> componentsList
    )
    {
        VaultGuid = vaultGuid;
        // The list is stored as given, so a null argument leaves ComponentsList null.
        ComponentsList = componentsList;
    }
}
