/*
 * Name, value and optional metadata of one property; Json.NET omits Metadata when it is null.
 */
namespace TeldeZa.Serialization
{
    public class PropertyValue
    {
        public string PropertyName { get; set; }
        public string Value { get; set; }
        public string Metadata { get; set; }

        public bool ShouldSerializeMetadata()
        {
            return Metadata != null;
        }
    }
}
