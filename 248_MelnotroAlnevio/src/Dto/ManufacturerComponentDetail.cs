/*
 * Adds detail lists to ManufacturerComponent. RoHSCompliant and LifeCycleStatusId are nullable, so
 * they can be absent. No list here is initialized, so each one stays null until it is set.
 */
using System.Collections.Generic;
namespace Melnotro.Alnevio.Dto
{
    public class ManufacturerComponentDetail : ManufacturerComponent
    {
        public List<string> Categories { get; set; }
        public bool? RoHSCompliant { get; set; }
        public List<string> DatasheetURLs { get; set; }
        public List<NormalizedTechnicalDetail> NormalisedParametricParameter { get; set; }
        public int? LifeCycleStatusId { get; set; }
        public List<string> ManufacturerNameAlias { get; set; }
        public List<string> Packaging { get; set; }
    }
}
