/*
 * Reports or sets whether one parameter is available, naming it by an id of at most 120
 * characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{    
    public class PartExtraDataItemAvailability
    {
        [MaxLength(120)] 
        public string ParameterId { get; set; }

        public bool Available { get; set; }
    }
}
