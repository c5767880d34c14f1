using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    /// <summary>
    /// Detail with Melnotro ids and certification. The count and level are null when absent.
    /// </summary>
    public class MelnotroManufacturerComponent : ManufacturerComponentDetail
    {
        public List<string> MelnotroIds { get; set; }
        public int? SKUCount { get; set; }
        public int? CertLevelId { get; set; }
        public string CertLevelName { get; set; }
    }
}
