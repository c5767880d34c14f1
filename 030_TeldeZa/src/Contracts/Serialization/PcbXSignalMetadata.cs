namespace TeldeZa.Contracts.Serialization
{
    /// <summary>
    /// Lengths of one signal; every field is always written.
    /// </summary>
    public class PcbXSignalMetadata
    {
        public string PinNames { get; set; }
        public double Length { get; set; }
        public double RoutedLength { get; set; }
        public double UnroutedLength { get; set; }
    }
}
