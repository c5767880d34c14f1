namespace RT_NetworkActivityMonitor
{
    /// <summary>
    /// No constants are defined in this namespace.
    /// </summary>
    public class Consts
    {
    }
}
