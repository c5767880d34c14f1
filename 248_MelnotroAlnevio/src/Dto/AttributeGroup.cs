/*
 * Named group of attribute names; AttributeNames stays null until set.
 */
using System.Collections.Generic;

namespace Melnotro.Alnevio.Dto
{
    public class AttributeGroup
    {
        public string Name { get; set; }
        public List<string> AttributeNames { get; set; }
    }
}
