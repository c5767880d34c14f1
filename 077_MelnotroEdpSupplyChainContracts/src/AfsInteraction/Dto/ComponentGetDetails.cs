/*
 * Names one component by GUID, together with the revision GUIDs requested for it.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;

public class ComponentGetDetails
{
    public string ComponentGuid { get; set; }

    public IReadOnlyList<string> RevisionGuids { get; set; }
}
