/*
 * Holds one string constant naming an acquisition server, compiled into callers as a const.
 */
namespace RT_AcquisitionServer
{
    public class Consts
    {
        public const string cVaultAcquisitionServerName = "AcquisitionManager";
    }
}
