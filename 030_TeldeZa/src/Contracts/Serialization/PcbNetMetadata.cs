/*
 * Serialized net metadata holding only the routed length, which is always written.
 */
namespace TeldeZa.Contracts.Serialization
{
    public class PcbNetMetadata
    {
        public double RoutedLength { get; set; }
    }
}
