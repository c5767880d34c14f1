namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// A scanned device's ID code and the manufacturer read from it (IdInfoWrapper.AnalyzeIDCode).
    /// </summary>
    public class DeviceInformation
    {
        public string IdCode { get; set; }

        public string Manufacturer { get; set; }
    }
}
