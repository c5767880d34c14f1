/*
 * ComponentCount is a separate integer, not derived from the returned component list.
 */
using System.Collections.Generic;
namespace Melnotro.Alnevio.Dto
{
    public class ResponseManufacturerComponentsForMelnotroEx
    {
        public int ComponentCount { get; set; }
        public List<MelnotroManufacturerComponent> ManufacturerComponents { get; set; }
    }
}
