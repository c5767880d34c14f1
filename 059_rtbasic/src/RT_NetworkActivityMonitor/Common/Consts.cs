/*
 * Holds the INI section name under which allowed network activity is listed.
 */
namespace RT_NetworkActivityMonitor.Common
{
    public class Consts
    {
        public const string cAllowedNetworkActivity_IniSection = "AllowedNetworkActivity";
    }

}
