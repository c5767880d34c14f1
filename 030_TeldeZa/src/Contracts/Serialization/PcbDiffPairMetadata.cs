/*
 * Serialized differential pair data, kept as parallel negative and positive fields for net name,
 * handle, signal length and routed length; every value is always written.
 */
namespace TeldeZa.Contracts.Serialization
{
    public class PcbDiffPairMetadata
    {
        public string NegativeNetName { get; set; }
        public string PositiveNetName { get; set; }
        public string NegativeNetHandle { get; set; }
        public string PositiveNetHandle { get; set; }
        public double NegativeNetSignalLength { get; set; }
        public double PositiveNetSignalLength { get; set; }
        public double NegativeNetRoutedLength { get; set; }
        public double PositiveNetRoutedLength { get; set; }
    }
}
