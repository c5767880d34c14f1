/*
 * Enumerates file data source formats, with Unknown as a separate value.
 */
namespace ComponentSync.Core.Data
{
    public enum FileDataSourceType
    {
        Excel2003,
        Excel,
        Access,
        Csv,
        Unknown
    }
}
