/*
 * The unit list starts empty, not null, on a new instance.
 */
using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    public class ResponseGetAttributeUnitForMelnotro
    {
        public List<AttributeUnit> AttributeUnits { get; set; } = new List<AttributeUnit>();
    }
}
