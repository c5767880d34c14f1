/*
 * Request for alternatives to one manufacturer component, paged by Limit and Offset and narrowed
 * by stock, minimum confidence and related options.
 */
using System.Collections.Generic;
using Melnotro.Alnevio.Attributes;
using System.ComponentModel;

namespace Melnotro.Alnevio.Dto
{
    [Route("/4322A156-A806-4538-8D4C-8DE6FD7DE406")]
    public class RequestAlternativeManufacturerComponentsById
    {
        [Category("Required")]
        [Description("Id of manufacturer component.")]
        public long ManufacturerComponentId { get; set; }

        /// <summary>
        /// DefaultValue(20) is only metadata: the int still starts at 0 unless the caller sets it.
        /// </summary>
        [Category("Required")]
        [Description("Max mumber of records to return; in range 0..100.")]
        [DefaultValue(20)]
        public int Limit { get; set; }

        public int Offset { get; set; }

        public bool InStock { get; set; }

        public bool AllowShadowComponents { get; set; }

        public bool IncludeTechs { get; set; }

        public int MinConfidence { get; set; }

        public List<string> Include { get; set; }

        public string Metadata { get; set; }
    }
}
