namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// The log of the scan results (imsg) the module keeps (JTAGMapsServerModule.Logger).
    /// </summary>
    public class ErrorLog
    {
    }
}
