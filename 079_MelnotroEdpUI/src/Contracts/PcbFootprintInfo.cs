namespace Melnotro.Edp.UI.Contracts
{
    /// <summary>
    /// Where a footprint was found: its compiled library file and that file's source library. Both
    /// paths are empty when the footprint was not found.
    /// </summary>
    public class PcbFootprintInfo
    {
        public PcbFootprintInfo(string name, string footprintFile, string sourceFootprintFile)
        {
            Name = name;
            FootprintFile = footprintFile;
            SourceFootprintFile = sourceFootprintFile;
        }

        public string Name { get; }

        public string FootprintFile { get; }

        public string SourceFootprintFile { get; }
    }
}
