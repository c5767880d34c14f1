/*
 * Attribute filter entry holding an id, a count, text and decimal value.
 */
namespace Melnotro.Alnevio.Dto
{
    public class AttributeFilterValue
    {
        public string Id { get; set; }
        public int Count { get; set; }
        public string Value { get; set; }
        public decimal RealValue { get; set; }
    }
}
