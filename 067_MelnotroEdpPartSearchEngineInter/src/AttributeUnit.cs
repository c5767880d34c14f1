/*
 * Plain data record for a unit: id, name, aliases, optional parent id and conversion factor.
 */
namespace Melnotro.Edp.PartSearch.Engine.Interfaces
{
    public class AttributeUnit
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Aliases { get; set; }

        public string ParentId { get; set; }

        public double? Conversion { get; set; }
    }
}
