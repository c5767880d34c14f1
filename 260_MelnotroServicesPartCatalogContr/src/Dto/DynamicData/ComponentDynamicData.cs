using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData
{
    /// <summary>
    /// The parts chosen for one component, each with its live supply data.
    /// </summary>
    public class ComponentDynamicData
    {
        public string ComponentGuid { get; set; }
        public string ComponentRevisionGuid { get; set; }

        public List<ManufacturerPartWithPartChoiceInfo> ManufacturerParts { get; set; }
    }
}
