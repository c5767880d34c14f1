/*
 * Response carrying the component GUIDs as a list of strings.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Components;

public class GetComponentsResponse
{
    public List<string> ComponentsGuids { get; set; }
}
