/*
 * Attribute unit with id, name and alias; ParentId and Conversion may be null.
 */
namespace Melnotro.Alnevio.Dto
{
    public class AttributeUnit
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        public int? ParentId { get; set; }
        public double? Conversion { get; set; }
    }
}
