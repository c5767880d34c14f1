using System;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    /// <summary>
    /// Settings record linked to a part source by PartSourceGuid.
    /// </summary>
    public class PartSourceOptions
    {
        public string Guid { get; set; }

        public string PartSourceGuid { get; set; }

        /// <summary>
        /// Custom part source specific serialized settings.
        /// </summary>
        public string Data { get; set; }
    }
}
