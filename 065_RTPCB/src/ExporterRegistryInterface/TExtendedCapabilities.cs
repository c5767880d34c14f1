/*
 * Defines two byte-backed extended capabilities, numbered 0 and 1, with First and Last constants
 * bounding that range.
 */
namespace ExporterRegistryInterface
{
    public enum TExtendedCapabilities : byte
    {
        eExportEx = 0,
        eRunSettings = 1
    }
    public static class TExtendedCapabilitiesConsts
    {
        public const TExtendedCapabilities First = TExtendedCapabilities.eExportEx;
        public const TExtendedCapabilities Last = TExtendedCapabilities.eRunSettings;
    }
}
